using Krypton.Toolkit;
using ZalvaLio.Common;
using CylaRen.Models;
using CylaRen.Models.by_SchemsDoc;
using CylaRen.Models.by_v2.EsfsSendersOut;
using TeltaRexResources.Properties;
using System.Windows.Forms;

namespace CylaRen.Methods
{
    /// <summary>
    /// Holds no state and no operations yet; constructing it has no effect.
    /// </summary>
    public class ByNoProviderMethods
    {
        public ByNoProviderMethods() { }
    }
}
