namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product's CommunicationInfo part; a provider builds it with itself.
    /// </summary>
    public abstract class CommunicationInfoBase : ICommunicationInfo
    {
        protected CommunicationInfoBase(IProductProvider productProvider)
        {
            ProductProvider = productProvider;
        }

        protected IProductProvider ProductProvider { get; }

        public abstract string ProducerUriSegmentName { get; }
        public abstract string ProductUriSegmentName { get; }
    }
}
