using System.Drawing;
using System.Windows.Controls;
namespace Net.Tortevik.SqlBak.Provider.Business
{
    /// <summary>
    /// Branding images of the product.
    /// </summary>
    public interface IProductImages
    {
        Icon ApplicationIcon { get; }
        Bitmap Logo64 { get; }
        ContentControl LogoControl { get; }
    }
}
