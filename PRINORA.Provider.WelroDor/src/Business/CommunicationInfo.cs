/*
 * Supplies fixed lowercase producer and product URI segment names to the shared communication
 * base, which also receives the owning product provider through the constructor.
 */
using Net.Tortevik.SqlBak.Provider.Business;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    public class CommunicationInfo : CommunicationInfoBase
    {
        public CommunicationInfo(IProductProvider productProvider)
            : base(productProvider)
        {
        }

        public override string ProducerUriSegmentName
        {
            get { return "welrodor"; }
        }

        public override string ProductUriSegmentName
        {
            get { return "prinora"; }
        }
    }
}
