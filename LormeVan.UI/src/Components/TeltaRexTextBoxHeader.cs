using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Поле ввода с заголовком над ним (Header); Text, ReadOnly и фокус - поля ввода.
    /// </summary>
    public class TeltaRexTextBoxHeader : UserControl
    {
        readonly Label lblHeader = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 16, ForeColor = Color.DimGray };
        readonly TextBox tbValue = new TextBox { Dock = DockStyle.Top, BorderStyle = BorderStyle.FixedSingle };

        public TeltaRexTextBoxHeader()
        {
            Controls.Add(tbValue);
            Controls.Add(lblHeader);
            Height = 40;
            tbValue.TextChanged += (s, e) => OnTextChanged(e);
            tbValue.KeyDown += (s, e) => OnKeyDown(e);
            tbValue.Leave += (s, e) => OnLeave(e);
        }

        public string Header { get => lblHeader.Text; set => lblHeader.Text = value; }

        public override string Text { get => tbValue.Text; set => tbValue.Text = value; }

        public bool ReadOnly { get => tbValue.ReadOnly; set => tbValue.ReadOnly = value; }

        public int MaxLength { get => tbValue.MaxLength; set => tbValue.MaxLength = value; }

        /// <summary>Переводит фокус в поле ввода, как щелчок мышью по нему.</summary>
        public void PerformMouseClick()
        {
            tbValue.Focus();
            tbValue.SelectionStart = tbValue.TextLength;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            tbValue.Focus();
        }
    }
}
