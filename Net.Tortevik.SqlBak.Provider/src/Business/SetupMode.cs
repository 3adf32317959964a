namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// How setup runs: with the user, or silently.
    /// </summary>
    public enum SetupMode
    {
        Interactive,
        Silent
    }
}
