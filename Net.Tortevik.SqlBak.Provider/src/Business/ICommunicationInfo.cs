namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Segments of the product's service links.
    /// </summary>
    public interface ICommunicationInfo
    {
        string ProducerUriSegmentName { get; }
        string ProductUriSegmentName { get; }
    }
}
