using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Console
{
    /// <summary>
    /// The help window: the program's name and version.
    /// </summary>
    public class fAboutApp : Form
    {
        public fAboutApp()
        {
            Text = ConsoleOptions.isLanguageBg ? "За програмата" : "О программе";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label
            {
                AutoSize = true,
                Location = new Point(12, 12),
                Text = "SQL Console\n" + (ConsoleOptions.isLanguageBg ? "Версия " : "Версия ") + Assembly.GetExecutingAssembly().GetName().Version
            });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 76) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
