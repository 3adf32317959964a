using System.Windows.Forms;
using LormeVan.TeltaRex.FrontOffice;

namespace LormeVan
{
    public static partial class Program
    {
        static partial void RunShop(ref bool isOpened, ref bool isNeedToReopen)
        {
            var form = new FShopStatic();
            Application.Run(form);
            isOpened = true;
            isNeedToReopen = form.isNeedToReopen;
        }
    }
}
