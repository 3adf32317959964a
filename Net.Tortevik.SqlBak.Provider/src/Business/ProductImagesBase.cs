using System.Drawing;
using System.Windows.Controls;
namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Base of a product's ProductImages part; a provider builds it with itself.
    /// </summary>
    public abstract class ProductImagesBase : IProductImages
    {
        protected ProductImagesBase(IProductProvider productProvider)
        {
            ProductProvider = productProvider;
        }

        protected IProductProvider ProductProvider { get; }

        public abstract Icon ApplicationIcon { get; }
        public abstract Bitmap Logo64 { get; }
        public abstract ContentControl LogoControl { get; }
    }
}
