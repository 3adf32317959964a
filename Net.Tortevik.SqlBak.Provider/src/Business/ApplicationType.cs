namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Kind of program a provider describes.
    /// </summary>
    public enum ApplicationType
    {
        Client
    }
}
