/*
 * Decodes Base64 text, decrypts it with DES, using the key also as the IV, and returns the result
 * as ASCII text.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Text;
using System.Security.Cryptography;

namespace calbetia
{
    class Enc
    {
        public static string DecryptText(string str, byte[] Key)
        {
            string Data = "error";
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            // Key and IV are set outside the try, so a key of the wrong length for DES throws to
            // the caller instead of returning "error".
            DES.Key = Key;
            DES.IV = Key;
            byte[] buf = null;
            try
            {
                buf = Convert.FromBase64String(str);
                // 復号化
                ICryptoTransform decryptor = DES.CreateDecryptor();
                byte[] outbytes = decryptor.TransformFinalBlock(buf, 0, buf.Length);
                decryptor.Dispose();
                Data = Encoding.ASCII.GetString(outbytes);

            }
            catch (System.Exception )
            {
                
            }
            // Returns "error" when either the Base64 decoding or the decryption throws.
            return Data;

        }
    }
}
