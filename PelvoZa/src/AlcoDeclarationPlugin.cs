/*
 * Exports, as an IPlugin for the host to discover, a plugin that opens the FAlcoDecl_v2 form for
 * Russia. Execute shows the form as a modal dialog. OpenTabPage returns a new, unshown instance,
 * which fits IsTabPage being true. Version comes from the host application's product version.
 */
using LormeVan.Plugins;
using System;
using Forms = System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Drawing;

namespace PelvoZa
{
    [Export(typeof(IPlugin))]
    public class AlcoDeclarationPlugin : IPlugin
    {
        public EType Type => EType.IntegrationLocaleAPI;
        public String Name => "AlcoDeclarationPlugin";
        public String Version => Forms.Application.ProductVersion;
        public Image Icon => Properties.Resources.AlcoholDeclaration32_2;
        public ECountry Country => ECountry.Russia;
        public String Title => "Алкогольные декларации";
        public Boolean IsTabPage => true;
        public Boolean Execute()
        {
            var AlcoDecl = new FAlcoDecl_v2();
            AlcoDecl.ShowDialog();
            // Returns true once the modal dialog closes, whatever happened inside it.
            return true;
        }

        public Forms.Form OpenTabPage()
        {
            return new FAlcoDecl_v2();

        }
    }
}
