using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.SqlBak.Provider.Business;
using Net.Tortevik.SqlBak.Provider.Context;

namespace Net.Tortevik.PRINORA.Context.Model
{
    /// <summary>What the About and update windows show: the product, and the key typed but not yet confirmed.</summary>
    public class AppAboutModel : ModelBase
    {
        private string _noConfirmedKey;

        public IProductProvider ProductProvider => ProductInfo.ProductProvider;

        public string NoConfirmedKey
        {
            get => _noConfirmedKey;
            set => SetProperty(ref _noConfirmedKey, value);
        }
    }
}
