using System.Windows.Forms;
using FastColoredTextBoxNS;
using Krypton.Navigator;
using Krypton.Toolkit;
using Krypton.Workspace;

namespace Console
{
    /// <summary>
    /// One query tab: the SQL editor above, the result grids and the server messages below. fConsole_v2 finds
    /// the editor by child index (workspace, cell, group panel, page, editor) and the results by the names
    /// kryptonWorkspace1, kryptonWorkspaceCell2, kpGrid, kryptonWorkspace2, kpMessage and krtbMessage.
    /// </summary>
    public class fQuery : Form
    {
        /// <summary>
        /// False when the user kept the tab open on closing.
        /// </summary>
        public bool isClose = true;

        private readonly FastColoredTextBox fctb = new FastColoredTextBox { Name = "fctbQuery", Dock = DockStyle.Fill, Language = Language.SQL };

        public fQuery()
        {
            KryptonWorkspace kryptonWorkspace1 = new KryptonWorkspace { Name = "kryptonWorkspace1", Dock = DockStyle.Fill };

            KryptonPage kpQuery = new KryptonPage(ConsoleOptions.isLanguageBg ? "Заявка" : "Запрос") { Name = "kpQuery" };
            kpQuery.Controls.Add(fctb);
            KryptonWorkspaceCell kryptonWorkspaceCell1 = new KryptonWorkspaceCell { Name = "kryptonWorkspaceCell1", NavigatorMode = NavigatorMode.Panel };
            kryptonWorkspaceCell1.Pages.Add(kpQuery);

            KryptonPage kpGrid = new KryptonPage(ConsoleOptions.isLanguageBg ? "Резултат" : "Результат") { Name = "kpGrid" };
            kpGrid.Controls.Add(new KryptonWorkspace { Name = "kryptonWorkspace2", Dock = DockStyle.Fill });
            KryptonPage kpMessage = new KryptonPage(ConsoleOptions.isLanguageBg ? "Съобщения" : "Сообщения") { Name = "kpMessage" };
            kpMessage.Controls.Add(new KryptonTextBox { Name = "krtbMessage", Multiline = true, ReadOnly = true, Dock = DockStyle.Fill });
            KryptonWorkspaceCell kryptonWorkspaceCell2 = new KryptonWorkspaceCell { Name = "kryptonWorkspaceCell2" };
            kryptonWorkspaceCell2.Pages.Add(kpGrid);
            kryptonWorkspaceCell2.Pages.Add(kpMessage);

            kryptonWorkspace1.Root.Orientation = Orientation.Vertical;
            kryptonWorkspace1.Root.Children.Add(kryptonWorkspaceCell1);
            kryptonWorkspace1.Root.Children.Add(kryptonWorkspaceCell2);
            Controls.Add(kryptonWorkspace1);

            FormClosing += FQuery_FormClosing;
        }

        private void FQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClose = string.IsNullOrWhiteSpace(fctb.Text)
                || MessageBox.Show(ConsoleOptions.isLanguageBg ? "Да се затвори ли заявката?" : "Закрыть запрос?", "Console", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            e.Cancel = !isClose;
        }
    }
}
