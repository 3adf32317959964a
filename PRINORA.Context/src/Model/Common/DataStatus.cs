namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>Whether a model holds its data yet.</summary>
    public enum DataStatus
    {
        NoData,
        Data
    }
}
