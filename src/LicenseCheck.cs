namespace calbetia
{
    /// <summary>
    /// Licence state. Nothing registers a licence, so ok stays false and the customer limit
    /// (ConfOpt.cstmLimit) stays in force.
    /// </summary>
    public class LicenseCheck
    {
        public static bool ok = false;
    }
}
