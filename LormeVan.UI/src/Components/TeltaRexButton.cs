using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Кнопка товара фронта: основной текст, цена (TextInfo) и картинка; вид задаёт ButtonStyle.
    /// Нажатие на любую часть кнопки вызывает ClickSpecial. Кнопка, созданная с opData, сама
    /// показывается и скрывается при смене группы (как TeltaRexButtonRound).
    /// </summary>
    public class TeltaRexButton : UserControl
    {
        public enum EStyleButton
        {
            /// <summary>Только текст</summary>
            Text,
            /// <summary>Картинка слева от текста</summary>
            Logo1,
            /// <summary>Картинка над текстом</summary>
            Logo2
        }

        private readonly Label lblMain = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label lblInfo = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleRight };
        private readonly PictureBox pbImage = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Visible = false };
        private readonly BusinesLogic.OperationData opData;
        private EStyleButton buttonStyle = EStyleButton.Text;
        private Image imageButton;

        [Description("Вид кнопки"), Category("TeltaRex")]
        public EStyleButton ButtonStyle { get => buttonStyle; set { buttonStyle = value; LayoutImage(); } }

        [Description("Основной текст"), Category("TeltaRex")]
        public string TextMain { get => lblMain.Text; set => lblMain.Text = value; }

        [Description("Фон основного текста"), Category("TeltaRex")]
        public Color BackColorMain { get => BackColor; set => BackColor = value; }

        [Description("Цвет основного текста"), Category("TeltaRex")]
        public Color ForeColorMain { get => lblMain.ForeColor; set => lblMain.ForeColor = value; }

        [Description("Шрифт основного текста"), Category("TeltaRex")]
        public Font FontMain { get => lblMain.Font; set => lblMain.Font = value; }

        [Description("Дополнительный текст (цена)"), Category("TeltaRex")]
        public string TextInfo { get => lblInfo.Text; set => lblInfo.Text = value; }

        [Description("Цвет дополнительного текста"), Category("TeltaRex")]
        public Color ForeColorInfo { get => lblInfo.ForeColor; set => lblInfo.ForeColor = value; }

        [Description("Показывать цену"), Category("TeltaRex")]
        public bool IsPriceVisible { get => lblInfo.Visible; set => lblInfo.Visible = value; }

        [Description("Картинка товара"), Category("TeltaRex")]
        public Image ImageButton { get => imageButton; set { imageButton = value; pbImage.Image = value; LayoutImage(); } }

        public event EventHandler ClickSpecial;

        public TeltaRexButton()
        {
            BackColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.FixedSingle;
            Margin = new Padding(2);
            Controls.Add(lblMain);
            Controls.Add(pbImage);
            Controls.Add(lblInfo);
            foreach (Control control in new Control[] { this, lblMain, lblInfo, pbImage })
            {
                control.Click += (s, e) => ClickSpecial?.Invoke(this, e);
            }
        }

        public TeltaRexButton(BusinesLogic.OperationData opData) : this()
        {
            this.opData = opData;
            if (this.opData != null)
                this.opData.VisibleGroup += Button_Visible;
        }

        /// <summary>
        /// Выделяет кнопку при выборе с клавиатуры.
        /// </summary>
        public void FocusActive()
        {
            BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// Снимает выделение FocusActive.
        /// </summary>
        public void NotFocus()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        private void LayoutImage()
        {
            pbImage.Visible = imageButton != null && buttonStyle != EStyleButton.Text;
            pbImage.Dock = buttonStyle == EStyleButton.Logo1 ? DockStyle.Left : DockStyle.Top;
            pbImage.Width = Height / 2;
            pbImage.Height = Height / 2;
        }

        private void Button_Visible(int activeGroupId, bool isFavorite)
        {
            if (!(Tag is BusinesLogic.Good_v3 good))
                return;

            switch ((BusinesLogic.EDictionaryStatus)good.Status)
            {
                case BusinesLogic.EDictionaryStatus.Отключен:
                    Visible = false;
                    break;
                case BusinesLogic.EDictionaryStatus.Вебкаталог:
                    Visible = isFavorite;
                    break;
                default:
                    if (BusinesLogic.CurrentSettings_v2.HideGoodsZeroInObject)
                    {
                        var goodStore = opData.store.FirstOrDefault(s => s.GoodID == good.ID);
                        if (goodStore != null && goodStore.Quantity <= 0)
                        {
                            Visible = false;
                            break;
                        }
                    }
                    Visible = BusinesLogic.CurrentSettings_v2.MenuTemplate > 0 ? good.MenuGroupID.Any(m => m == activeGroupId) : good.GroupID == activeGroupId;
                    break;
            }
        }
    }
}
