/*
 * A touch-screen number pad that types into whatever control has keyboard focus. On Load it fills
 * its flow panel with the button set chosen by TypeNumPad. Digit, separator and backspace buttons
 * send keystrokes with SendKeys. Function buttons such as OK, Price or Scale send nothing and
 * raise the matching public event instead. The underlined 5 key also has a long press: holding it
 * for 500 ms or more sends a different key, tracked by a stopwatch that MouseDown starts and
 * MouseUp reads.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace LormeVan.UI.Components
{
    public partial class TeltaRexNumPad : UserControl
    {
        /// <summary>
        /// Created on the first MouseDown of the underlined 5 key and reused afterwards. MouseUp
        /// relies on a MouseDown having come first on the same button.
        /// </summary>
        private Stopwatch mousePress;

        #region Events region

        /// <summary>
        /// Every event below is raised with the pressed button as sender and that button's original
        /// EventArgs. Each one fires only if the current TypeNumPad layout contains that button.
        /// </summary>
        [Description("Событие возникает при нажатии кнопки поиск, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickSearch;

        [Description("Событие возникает при нажатии кнопки +1, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickQuantityPlus;

        [Description("Событие возникает при нажатии кнопки -1, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickQuantityMinus;

        [Description("Событие возникает при нажатии кнопки количество, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickQuantity;

        [Description("Событие возникает при нажатии кнопки весов, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickScale;

        [Description("Событие возникает при нажатии кнопки скидка, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickDiscount;

        [Description("Событие возникает при нажатии кнопки скидка на чек, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickDiscountReceipt;

        [Description("Событие возникает при нажатии кнопки цена, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickPrice;

        [Description("Событие возникает при нажатии кнопки ОК, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickOK;

        [Description("Событие возникает при нажатии кнопки ОТМЕНА, если такая присутствует в выбранном типе цифрового блока"), Category("TeltaRex")]
        public event EventHandler ClickCancel;

        #endregion

        #region Properties region

        /// <summary>
        /// Read once, in the Load handler, and again inside CreateButton to pick widths and
        /// captions. Setting it after the control has loaded does not rebuild the buttons.
        /// </summary>
        [Description("Тип цифрового блока"), Category("TeltaRex")]
        public ETypeNumPad TypeNumPad { get; set; } = ETypeNumPad.Numeric;

        /// <summary>
        /// Chooses what a long press of the underlined 5 sends: the numpad Subtract key when true,
        /// a literal percent sign when false.
        /// </summary>
        [Description("Замена дополнительного действия на вычитание"), Category("TeltaRex")]
        public bool IsFiveSubtract { get; set; } = false;

        /// <summary>
        /// The key string that the underlined 5 button sends on release. MouseDown resets it to
        /// "5", and MouseUp may replace it after a long press.
        /// </summary>
        private string fiveButton = "5";

        /// <summary>
        /// The side of one button in pixels. Wide keys use whole multiples of it so that rows line
        /// up. Like TypeNumPad, it must be set before Load.
        /// </summary>
        [Description("Размер кнопок"), Category("TeltaRex")]
        public int SizeButtons { get; set; } = 56;

        #endregion

        #region Enum region

        public enum ETypeNumPad
        {
            Full,
            WithSearch,
            FrontDefault,
            OkCancel,
            OkCancelBackspace,
            Numeric,
            /// <summary>Фронт: две колонки круглых кнопок (FShopStatic)</summary>
            TwoColumnRound,
            /// <summary>Фронт: одна колонка больших кнопок (FShopStatic)</summary>
            Big,
            /// <summary>Фронт магазина: цифры с кнопками поиска и количества (FShopStatic)</summary>
            Shop,
            /// <summary>Ввод кода клиента с OK/Отмена (FAuthClient)</summary>
            Code
        }

        #endregion

        #region Constructor region

        public TeltaRexNumPad()
        {
            InitializeComponent();
        }

        #endregion

        #region Events Handler region

        /// <summary>
        /// Clears any existing buttons first, so reloading never stacks a second set of keys into
        /// the panel.
        /// </summary>
        private void TeltaRexNumPad_Load(object sender, EventArgs e)
        {
            flpNumPad.Controls.Clear();
            LoadDesign();
        }

        /// <summary>
        /// Every loader returns at once unless TypeNumPad matches its own value, so at most one of
        /// them fills the panel.
        /// </summary>
        private void LoadDesign()
        {
            LoadTypeNumeric();
            LoadTypeSearch();
            LoadTypeFull();
            LoadTypeFrontDefault();
            LoadTypeOkCancel();
            LoadTypeOkCancelBackspace();
        }

        /// <summary>
        /// Builds one square key from its token. Plain tokens become digit keys whose Tag is the
        /// text to send. Named tokens get their own captions or images, and most of them swap the
        /// keystroke handler for one that raises an event.
        /// </summary>
        private ButtonNotFocus CreateButton(string num)
        {
            ButtonNotFocus btn = new ButtonNotFocus
            {
                BackColor = Color.Silver,
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Century Gothic", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))),
                Margin = new Padding(0),
                Size = new Size(SizeButtons, SizeButtons),
                Name = "btnNum" + num
            };
            btn.FlatAppearance.BorderColor = Color.White;
            // Wired for every button here. The special cases below remove it again when the key
            // should raise an event instead of sending a keystroke.
            btn.Click += Btn_Click;

            switch (num)
            {
                case "Backspace":
                    btn.Image = Properties.Resources.Backspace_DarkGray64;
                    btn.Name = "btnBackspace";
                    if (TypeNumPad == ETypeNumPad.OkCancelBackspace)
                    {
                        // In OkCancelBackspace, Backspace and OK are both two cells wide. With a
                        // three-cell-wide control the last rows become "0 + Backspace", then "OK +
                        // Cancel".
                        btn.Width = SizeButtons * 2;
                    }
                    break;
                case "Separator":
                    // Uses the first character of the current culture's decimal separator. Under a
                    // culture that uses a comma, the key shows and sends ",".
                    btn.Text = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0].ToString();
                    btn.Name = "btnSeparator";
                    break;
                // A plain 5 with no long-press handling, used by the OK/Cancel layouts. Its name
                // becomes "btnNum_5", so Btn_Click reaches the default branch and sends its Tag,
                // "5".
                case "_5":
                    btn.Text = "5";
                    btn.Tag = "5";
                    break;
                case "5":
                    // The underline marks the key that has the long-press behaviour. Its name
                    // stays "btnNum5", which Btn_Click deliberately ignores.
                    btn.Font = new Font("Century Gothic", 20.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)));
                    btn.Text = num;
                    btn.Tag = num;
                    btn.MouseDown += Btn_MouseDown;
                    btn.MouseUp += Btn_MouseUp;
                    break;
                case "+1":
                    btn.Font = new Font("Century Gothic", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    btn.Text = num;
                    btn.Name = "btnNumQttyPlus";
                    btn.BackColor = Color.DarkOrange;
                    btn.ForeColor = Color.White;
                    // Removes the keystroke handler so that this key only raises ClickQuantityPlus
                    // and types nothing.
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickQuantityPlus;
                    break;
                case "-1":
                    btn.Font = new Font("Century Gothic", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    btn.Text = num;
                    btn.Name = "btnNumQttyMinus";
                    btn.BackColor = Color.DarkOrange;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickQuantityMinus;
                    break;
                case "OK":
                    btn.Image = LormeVan.UI.Properties.Resources.OK_Black;
                    if (TypeNumPad == ETypeNumPad.OkCancelBackspace)
                    {
                        btn.Width = SizeButtons * 2;
                    }
                    btn.BackColor = Color.DarkOrange;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickOK;
                    break;
                case "Equal":
                    btn.Text = num;
                    btn.Tag = num;
                    break;
                case "Scale":
                    this.ttMain.SetToolTip(btn, "Получить вес");
                    btn.Image = global::LormeVan.UI.Properties.Resources.ScaleWhite32;
                    btn.BackColor = Color.DarkOrange;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickScale;
                    break;
                case "Price":
                    btn.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    // FrontDefault and WithSearch give Price one cell, so the caption is split
                    // over two lines. Every other layout gets a double-width "ЦЕНА" key; in Full
                    // that makes Discount, DiscountReceipt and Price fill a four-cell row.
                    if (TypeNumPad == ETypeNumPad.FrontDefault)
                    {
                        btn.Text = "ЦЕ НА";
                    }
                    else
                    {
                        if (TypeNumPad == ETypeNumPad.WithSearch)
                        {
                            btn.Text = "ЦЕ НА";
                        }
                        else
                        {
                            btn.Width = SizeButtons * 2;
                            btn.Text = "ЦЕНА";
                        }
                    }
                    this.ttMain.SetToolTip(btn, "Изменить цену");
                    btn.BackColor = Color.DimGray;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickPrice;
                    break;
                case "Quantity":
                    this.ttMain.SetToolTip(btn, "Указать количество");
                    // The reverse of Price: FrontDefault and WithSearch make Quantity double
                    // width, and other layouts keep one cell with a split caption.
                    if (TypeNumPad == ETypeNumPad.FrontDefault)
                    {
                        btn.Width = SizeButtons * 2;
                        btn.Text = "КОЛ-ВО";
                    }
                    else
                    {
                        if (TypeNumPad == ETypeNumPad.WithSearch)
                        {
                            btn.Width = SizeButtons * 2;
                            btn.Text = "КОЛ-ВО";
                        }
                        else
                        {
                            btn.Text = "КОЛ ВО";
                        }
                    }
                    btn.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    btn.BackColor = Color.DarkOrange;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickQuantity;
                    break;
                case "Discount":
                    this.ttMain.SetToolTip(btn, "Указать скидку");
                    btn.Image = LormeVan.UI.Properties.Resources.Discount48;
                    btn.BackColor = Color.DimGray;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickDiscount;
                    break;
                case "DiscountReceipt":
                    this.ttMain.SetToolTip(btn, "Указать скидку на чек");
                    btn.Image = LormeVan.UI.Properties.Resources.DiscountReceipt32;
                    btn.BackColor = Color.DimGray;
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickDiscountReceipt;
                    break;
                case "SearchSpecial":
                    btn.Font = new Font("Century Gothic", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                    // Three cells in Full, so that "=" plus Search fill a four-cell row. Two cells
                    // in every other layout.
                    btn.Width = TypeNumPad == ETypeNumPad.Full ? SizeButtons * 3 : SizeButtons * 2;
                    btn.Image = LormeVan.UI.Properties.Resources.Search32;
                    btn.ImageAlign = ContentAlignment.MiddleRight;
                    btn.Text = "Поиск";
                    btn.TextAlign = ContentAlignment.MiddleLeft;
                    btn.Name = "btn" + num;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickSearch;
                    break;
                case "Cancel":
                    btn.Image = global::LormeVan.UI.Properties.Resources.CancelWhite48;
                    btn.BackColor = Color.FromArgb(64, 64, 64);
                    btn.ForeColor = Color.White;
                    btn.Click -= Btn_Click;
                    btn.Click += btn_ClickCancel;
                    break;
                default:
                    btn.Text = num;
                    btn.Tag = num;
                    break;
            }
            return btn;
        }

        #endregion

        #region Load Numpads by type

        /// <summary>
        /// Rows come only from the panel wrapping at the control's width, so the key order is row
        /// by row. At four cells wide this gives "7 8 9 +1 / 6 5 4 -1 / 1 2 3 Quantity / 0
        /// Separator Backspace Scale / = Search / Discount DiscountReceipt Price".
        /// </summary>
        private void LoadTypeFull()
		{
			if (TypeNumPad != ETypeNumPad.Full)
			{
				return;
			}
			flpNumPad.Controls.Clear();
			string[] keys = new string[]
			{
				"7",
				"8",
				"9",
				"+1",
				"6",
				"5",
				"4",
				"-1",
				"1",
				"2",
				"3",
				"Quantity",
				"0",
				"Separator",
				"Backspace",
				"Scale",
				"=",
				"SearchSpecial",
				"Discount",
				"DiscountReceipt",
				"Price"
			};
			// Holds layout while the buttons are added, so the panel reflows once instead of once
			// for each button.
			flpNumPad.SuspendLayout();
			foreach (string key in keys)
			{
				flpNumPad.Controls.Add(CreateButton(key));
			}
			flpNumPad.ResumeLayout();
		}

		private void LoadTypeFrontDefault()
		{
			if (TypeNumPad != ETypeNumPad.FrontDefault)
			{
				return;
			}
			flpNumPad.Controls.Clear();
			string[] keys = new string[]
			{
				"7",
				"8",
				"9",
				"6",
				"5",
				"4",
				"1",
				"2",
				"3",
				"0",
				"Separator",
				"Backspace",
				"Quantity",
				"Scale",
				"Price",
				"Discount",
				"DiscountReceipt"
			};
			flpNumPad.SuspendLayout();
			foreach (string key in keys)
			{
				flpNumPad.Controls.Add(CreateButton(key));
			}
			flpNumPad.ResumeLayout();
		}

		/// <summary>
		/// At three cells wide the digits form "7 8 9 / 6 5 4 / 1 2 3 / 0 Separator Backspace".
		/// After that, "=" and the two-cell Search share a row, and so do the two-cell Quantity and
		/// Scale.
		/// </summary>
		private void LoadTypeSearch()
		{
			if (TypeNumPad != ETypeNumPad.WithSearch)
			{
				return;
			}
			flpNumPad.Controls.Clear();
			string[] keys = new string[]
			{
				"7",
				"8",
				"9",
				"6",
				"5",
				"4",
				"1",
				"2",
				"3",
				"0",
				"Separator",
				"Backspace",
				"=",
				"SearchSpecial",
				"Quantity",
				"Scale",
				"Price",
				"Discount",
				"DiscountReceipt"
			};
			flpNumPad.SuspendLayout();
			foreach (string key in keys)
			{
				flpNumPad.Controls.Add(CreateButton(key));
			}
			flpNumPad.ResumeLayout();
		}

		/// <summary>
		/// The plain digit pad: twelve one-cell keys, which make four rows of three at a three-cell
		/// width.
		/// </summary>
		private void LoadTypeNumeric()
		{
			if (TypeNumPad != ETypeNumPad.Numeric)
			{
				return;
			}
			flpNumPad.Controls.Clear();
			string[] keys = new string[]
			{
				"7",
				"8",
				"9",
				"6",
				"5",
				"4",
				"1",
				"2",
				"3",
				"0",
				"Separator",
				"Backspace"
			};
			flpNumPad.SuspendLayout();
			foreach (string key in keys)
			{
				flpNumPad.Controls.Add(CreateButton(key));
			}
			flpNumPad.ResumeLayout();
		}

		private void LoadTypeOkCancel()
		{
			if (TypeNumPad != ETypeNumPad.OkCancel)
			{
				return;
			}
			flpNumPad.Controls.Clear();
			// Digits run in ascending order here and use "_5", so these pads have no long-press
			// key.
			string[] keys = new string[]
			{
				"1",
				"2",
				"3",
				"4",
				"_5",
				"6",
				"7",
				"8",
				"9",
				"0",
				"OK",
				"Cancel"
			};
			flpNumPad.SuspendLayout();
			foreach (string key in keys)
			{
				flpNumPad.Controls.Add(CreateButton(key));
			}
			flpNumPad.ResumeLayout();
		}

		private void LoadTypeOkCancelBackspace()
		{
			if (TypeNumPad != ETypeNumPad.OkCancelBackspace)
			{
				return;
			}
			flpNumPad.Controls.Clear();
			string[] keys = new string[]
			{
				"1",
				"2",
				"3",
				"4",
				"_5",
				"6",
				"7",
				"8",
				"9",
				"0",
				"Backspace",
				"OK",
				"Cancel"
			};
			flpNumPad.SuspendLayout();
			foreach (string key in keys)
			{
				flpNumPad.Controls.Add(CreateButton(key));
			}
			flpNumPad.ResumeLayout();
		}

        #endregion
        
        /// <summary>
        /// Sends the key only on release. A hold of 500 ms or more replaces "5" with the alternate
        /// key; for example, 700 ms with IsFiveSubtract false sends "{%}", a literal percent sign.
        /// The stopwatch is reset so that the next press is timed from zero.
        /// </summary>
        private void Btn_MouseUp(object sender, MouseEventArgs e)
        {
            this.mousePress.Stop();
            if (this.mousePress.ElapsedMilliseconds >= 500L)
            {
                this.fiveButton = this.IsFiveSubtract ? "{Subtract}" : "{%}";
            }
            this.mousePress.Reset();
            SendKeys.Send(this.fiveButton);
        }

        /// <summary>
        /// Starts timing the hold and restores "5" as the default, so a short press always sends a
        /// plain 5.
        /// </summary>
        private void Btn_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.mousePress == null)
            {
                this.mousePress = new Stopwatch();
            }
            this.mousePress.Start();
            this.fiveButton = "5";
        }

        /// <summary>
        /// Turns a plain key press into keystrokes sent to the focused control, based on the button
        /// name that CreateButton assigned.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Name)
            {
                case "btnBackspace":
                    SendKeys.Send("{BACKSPACE}");
                    break;

                case "btnSeparator":
                    SendKeys.Send(btn.Text);
                    break;

                // The underlined 5 already sends its key from Btn_MouseUp, so sending it here as
                // well would type it twice.
                case "btnNum5":
                case "btnNumScale":
                case "btnNumMinus":
                case "btnNumPlus":
                case "btnNumQuantity":
                case "btnSearchSpecial":
                    break;

                default:
                    // Reached by digits, "=", "_5" and Equal. CreateButton sets Tag for each of
                    // these, so the Tag holds the exact text to send.
                    SendKeys.Send(btn.Tag.ToString());
                    break;
            }
        }

        /// <summary>
        /// Each of these handlers replaces Btn_Click on one function key and only forwards the
        /// click to subscribers. If nothing is subscribed, the press does nothing.
        /// </summary>
        private void btn_ClickSearch(object sender, EventArgs e)
        {
            ClickSearch?.Invoke(sender, e);
        }

        private void btn_ClickQuantityPlus(object sender, EventArgs e)
        {
            ClickQuantityPlus?.Invoke(sender, e);
        }

        private void btn_ClickQuantityMinus(object sender, EventArgs e)
        {
            ClickQuantityMinus?.Invoke(sender, e);
        }

        private void btn_ClickScale(object sender, EventArgs e)
        {
            ClickScale?.Invoke(sender, e);
        }

        private void btn_ClickQuantity(object sender, EventArgs e)
        {
            ClickQuantity?.Invoke(sender, e);
        }

        private void btn_ClickDiscount(object sender, EventArgs e)
        {
            ClickDiscount?.Invoke(sender, e);
        }

        private void btn_ClickDiscountReceipt(object sender, EventArgs e)
        {
            ClickDiscountReceipt?.Invoke(sender, e);
        }

        private void btn_ClickPrice(object sender, EventArgs e)
        {
            ClickPrice?.Invoke(sender, e);
        }

        private void btn_ClickOK(object sender, EventArgs e)
        {
            ClickOK?.Invoke(sender, e);
        }

        private void btn_ClickCancel(object sender, EventArgs e)
        {
            ClickCancel?.Invoke(sender, e);
        }

    }
}
