namespace Galbevex.Licensing
{
    /// <summary>
    /// Result codes of CLicense.openLicenseFile.
    /// </summary>
    public enum Errors : short
    {
        SUCCESSFUL = 1,
        FILE_NOT_FOUND = -1,
        MODIFIED_FILE = -2
    }
}
