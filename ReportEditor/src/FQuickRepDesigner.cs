/*
 * Adds one extended window style flag to those the form's window is created with.
 */
#region Using
using System.Windows.Forms;
#endregion
namespace ReportEditor
{
	partial class FQuickRepDesigner
	{
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x02000000;
				return cp;
			}
		}
	}
}
