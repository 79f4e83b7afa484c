// Stand-in for Windows drive letters, which Mono does not have. The program's paths such as
// c:\0mktrns\data\trns.mdb or E:\0mkTrnsBU are mapped to folders: X:\a\b becomes <root>/X/a/b,
// where <root> is the folder named by the environment variable DRIVE_ROOT (else the current
// folder). File, Directory and DriveInfo take the framework's names and hand on to FileInfo and
// DirectoryInfo with only the members that the program calls.
using System.Text.RegularExpressions;

namespace System.IO
{
    internal static class WindowsPath
    {
        public static string Map(string path)
        {
            Match m = Regex.Match(path, @"^([A-Za-z]):[\\/]?(.*)$");
            if (!m.Success)
                return path.Replace('\\', '/');
            string root = Environment.GetEnvironmentVariable("DRIVE_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Environment.CurrentDirectory;
            return Path.Combine(root, m.Groups[1].Value.ToUpperInvariant(), m.Groups[2].Value.Replace('\\', '/'));
        }
    }

    public static class File
    {
        public static bool Exists(string path) { return new FileInfo(WindowsPath.Map(path)).Exists; }
        public static void Copy(string from, string to, bool overwrite) { new FileInfo(WindowsPath.Map(from)).CopyTo(WindowsPath.Map(to), overwrite); }
        public static void Delete(string path) { new FileInfo(WindowsPath.Map(path)).Delete(); }
    }

    public static class Directory
    {
        public static bool Exists(string path) { return new DirectoryInfo(WindowsPath.Map(path)).Exists; }
        public static void CreateDirectory(string path) { new DirectoryInfo(WindowsPath.Map(path)).Create(); }

        /// <summary>Full paths in the form the caller gave the folder, so that File takes them back.</summary>
        public static string[] GetFiles(string path, string pattern)
        {
            return Array.ConvertAll(new DirectoryInfo(WindowsPath.Map(path)).GetFiles(pattern), f => path + @"\" + f.Name);
        }
    }

    /// <summary>
    /// A drive is ready when its folder under the root exists. A name that does not begin with a
    /// letter throws, as on Windows.
    /// </summary>
    public sealed class DriveInfo
    {
        readonly string folder;
        public DriveInfo(string driveName)
        {
            if (!Regex.IsMatch(driveName, "^[A-Za-z]"))
                throw new ArgumentException("Drive name must be a letter from a to z.", nameof(driveName));
            folder = WindowsPath.Map(driveName.Substring(0, 1) + @":\");
        }
        public bool IsReady { get { return new DirectoryInfo(folder).Exists; } }
    }
}
