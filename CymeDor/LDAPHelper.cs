namespace CymeDor
{
    /// <summary>
    /// Small string helpers.
    /// </summary>
    internal static class LDAPHelper
    {
        /// <summary>True for null, empty or white-space-only text.</summary>
        internal static bool IsNullOrWhiteSpace(string value)
        {
            return value == null || value.Trim().Length == 0;
        }
    }
}
