// Stand-in for the Ookii.Dialogs.WinForms library: the task dialog (icon, main instruction, content,
// expandable information, footer and buttons), shown here as a plain WinForms form.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ookii.Dialogs.WinForms
{
    public enum TaskDialogIcon { Custom, Warning, Error, Information, Shield }

    public enum TaskDialogButtonStyle { Standard, CommandLinks, CommandLinksNoIcon }

    public enum ButtonType { Custom, Ok, Yes, No, Cancel, Retry, Close }

    public class TaskDialogButton
    {
        public TaskDialogButton(ButtonType type)
        {
            ButtonType = type;
        }

        public ButtonType ButtonType { get; set; }
        public string Text { get; set; }

        internal string DisplayText => ButtonType == ButtonType.Custom ? Text : ButtonType == ButtonType.Ok ? "OK" : ButtonType.ToString();
    }

    public class TaskDialogButtonCollection : Collection<TaskDialogButton>
    {
    }

    public class TaskDialog : Component
    {
        public TaskDialogButtonCollection Buttons { get; } = new TaskDialogButtonCollection();
        public TaskDialogIcon MainIcon { get; set; }
        public TaskDialogButtonStyle ButtonStyle { get; set; }
        public string WindowTitle { get; set; }
        public string MainInstruction { get; set; }
        public string Content { get; set; }
        public string Footer { get; set; }
        public bool AllowDialogCancellation { get; set; }
        public bool ExpandedByDefault { get; set; }
        public string ExpandedControlText { get; set; }
        public bool ExpandFooterArea { get; set; }
        public string ExpandedInformation { get; set; }

        /// <summary>Shows the dialog and returns the button pressed (null when it was cancelled).</summary>
        public TaskDialogButton ShowDialog(IWin32Window owner)
        {
            TaskDialogButton result = null;
            using (var form = new Form())
            {
                form.Text = WindowTitle ?? string.Empty;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ControlBox = AllowDialogCancellation;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.KeyPreview = true;
                form.KeyDown += (s, e) =>
                {
                    if (AllowDialogCancellation && e.KeyCode == Keys.Escape)
                        form.Close();
                };

                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
                form.Controls.Add(layout);

                var top = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true };
                Icon icon = IconOf(MainIcon);
                if (icon != null)
                    top.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
                if (!string.IsNullOrEmpty(MainInstruction))
                    top.Controls.Add(Text(MainInstruction, new Font(form.Font.FontFamily, form.Font.Size * 1.3f, FontStyle.Bold)));
                layout.Controls.Add(top);
                if (!string.IsNullOrEmpty(Content))
                    layout.Controls.Add(Text(Content, null));

                Label expanded = null;
                CheckBox expander = null;
                if (!string.IsNullOrEmpty(ExpandedInformation))
                {
                    expanded = Text(ExpandedInformation, null);
                    expanded.Visible = ExpandedByDefault;
                    expander = new CheckBox { Text = ExpandedControlText ?? "...", Checked = ExpandedByDefault, AutoSize = true };
                    expander.CheckedChanged += (s, e) => expanded.Visible = expander.Checked;
                    if (!ExpandFooterArea)
                        layout.Controls.Add(expanded);
                }

                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
                var list = Buttons.Count == 0 ? new[] { new TaskDialogButton(ButtonType.Ok) } : ((System.Collections.Generic.IEnumerable<TaskDialogButton>)Buttons);
                foreach (TaskDialogButton b in list)
                {
                    var button = new Button { Text = b.DisplayText, AutoSize = true };
                    TaskDialogButton pressed = b;
                    button.Click += (s, e) => { result = pressed; form.Close(); };
                    buttons.Controls.Add(button);
                    if (form.AcceptButton == null)
                        form.AcceptButton = button;
                }
                if (expander != null)
                    layout.Controls.Add(expander);
                layout.Controls.Add(buttons);
                if (!string.IsNullOrEmpty(Footer))
                    layout.Controls.Add(Text(Footer, null));
                if (expanded != null && ExpandFooterArea)
                    layout.Controls.Add(expanded);

                if (owner == null)
                    form.ShowDialog();
                else
                    form.ShowDialog(owner);
            }
            return result;
        }

        private static Label Text(string text, Font font)
        {
            var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(420, 0) };
            if (font != null)
                label.Font = font;
            return label;
        }

        private static Icon IconOf(TaskDialogIcon icon)
        {
            switch (icon)
            {
                case TaskDialogIcon.Warning: return SystemIcons.Warning;
                case TaskDialogIcon.Error: return SystemIcons.Error;
                case TaskDialogIcon.Information: return SystemIcons.Information;
                case TaskDialogIcon.Shield: return SystemIcons.Shield;
                default: return null;
            }
        }
    }
}
