using System.Windows.Forms;
using System.CodeDom;


using Newtonsoft.Json;

using RestSharp;
using Newtonsoft.Json.Linq;

using TeltaRexCommon;

using TeltaRexPlugins;
using TeltaRexPlugins.Extension;
using TeltaRexPlugins.Druid.DataSource;
using TeltaRexPlugins.Druid.Template;

using PelvoZa._enum;
using PelvoZa.Source.Scripts;
using PelvoZa.Source.Caches;
using PelvoZa.Source.DataQueries;
using PelvoZa.Source.MyClasses;
using PelvoZa.Source.DAO;
using PelvoZa.Source.XmlDoc;
using PelvoZa.UI.Form._00._Dialogs.Common;
using PelvoZa.UI.Form._00._Dialogs.Connect;
using PelvoZa.UI.Form._00._Dialogs;
using PelvoZa.UI.Form._1._Docs;
using PelvoZa.UI.Form._2._Info;
using PelvoZa.UI.Form._3._Report;
using PelvoZa.UI.UserControls._00._Common;
using PelvoZa.Source.Additional;

using FastColoredTextBoxNS;

using ExtensionMethods;

using static PelvoZa.Source.Caches.Enums;
using static PelvoZa.Source.MyClasses.Preferences;
using static PelvoZa.Source.Caches.GlobalVariables;
using static PelvoZa.Source.Additional.Log.LogTM;
using PelvoZa.Source.HTTP;
using PelvoZa.Source.DataQueries.Local;

namespace PelvoZa
{
    public partial class FAlcoDecl_v2 : Form
    {
    }
}
