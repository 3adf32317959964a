/*
 * Supplies the product's branding images: the icon and logo bitmap come from the embedded project
 * resources, and the WPF logo control is created on demand.
 */
using System.Drawing;
using System.Windows.Controls;
using Net.Tortevik.SqlBak.Provider.Business;
using PRINORA.Provider.WelroDor.Controls;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    public class ProductImages : ProductImagesBase
    {
        public ProductImages(IProductProvider productProvider)
            : base(productProvider)
        {
        }

        public override Icon ApplicationIcon
        {
            get
            {
                return Properties.Resources.AppIcon;
            }
        }

        public override Bitmap Logo64
        {
            get
            {
                return Properties.Resources.Logo64;
            }
        }

        public override ContentControl LogoControl
        {
            get
            {
                // A new control is built on every read, so each caller gets its own instance,
                // since a WPF element can sit under only one parent.
                return new LogoControl();
            }
        }
    }
}
