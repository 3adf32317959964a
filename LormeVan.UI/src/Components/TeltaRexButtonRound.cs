/*
 * A product tile user control with a label above a rounded action button, inside a rounded group.
 * Its properties push text, colours and a resized background image into those child controls. When
 * built with an OperationData, it subscribes to VisibleGroup and shows or hides itself according
 * to the good stored in Tag. DisposeAll removes that subscription and disposes the children.
 * Clicks on the label, the button or the control itself copy Tag onto the sender and raise
 * ClickSpecial.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace LormeVan.UI.Components
{
    public partial class TeltaRexButtonRound : UserControl
    {
        [System.ComponentModel.Description("Основной текст")]
        [System.ComponentModel.Category("TeltaRex")]
        public string TextMain
        {
            get => textMain;
            set { textMain = value; lblMain.Text = TextMain; }
        }

        [System.ComponentModel.Description("Фон основного текста")]
        [System.ComponentModel.Category("TeltaRex")]
        public Color BackColorMain
        {
            get => backColorMain;
            // Only stores the field; the colour reaches the group background in Load, so a change
            // made after the control has loaded has no visible effect.
            set { backColorMain = value; }
        }

        [System.ComponentModel.Description("Цвет основного текста")]
        [System.ComponentModel.Category("TeltaRex")]
        public Color ForeColorMain
        {
            get => foreColorMain;
            set { foreColorMain = value; lblMain.ForeColor = ForeColorMain; }
        }

        [System.ComponentModel.Description("Дополнительный текст")]
        [System.ComponentModel.Category("TeltaRex")]
        public string TextInfo
        {
            get => textInfo;
            // The caption keeps its fixed first line and appends TextInfo below it, for example
            // 0.00.
            set { textInfo = value; kbAction.Values.Text = "В корзину\n" + TextInfo; }
        }

        [System.ComponentModel.Description("Изображение фоном")]
        [System.ComponentModel.Category("TeltaRex")]
        public System.Drawing.Image ImageButton
        {
            get => imageButton;
            // Resized to kgMain's size at the moment of assignment; later resizing of the control
            // does not rescale the image.
            set { imageButton = value; kgMain.StateCommon.Back.Image = (Image)BusinesLogic.GlobalCommon.ResizeImage(ImageButton, kgMain.Width, kgMain.Height); }
        }

        string textMain = "Просто текст";
        string textInfo = "0.00";
        Color backColorMain = Color.WhiteSmoke;
        Color foreColorMain = Color.Black;
        Color mainColorTemp;
        System.Drawing.Image imageButton;
        BusinesLogic.OperationData opData;

        public TeltaRexButtonRound(BusinesLogic.OperationData opData)
        {
            this.opData = opData;
            InitializeComponent();
            // Clears the designer placeholder text; the parameterless constructor keeps it.
            lblMain.Text = string.Empty;

            if (this.opData != null)
                this.opData.VisibleGroup += Button_Visible;
        }

        public TeltaRexButtonRound()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tiles whose Tag is not a Good_v3 keep their current visibility. Otherwise the rules are:
        /// Отключен goods are hidden, and Вебкаталог goods are shown only when isFavorite is set.
        /// Any other good can be hidden for zero stock, or else it must match the active group.
        /// With MenuTemplate 1 and MenuGroupID {3, 7}, activeGroupId 7 shows the tile; with
        /// MenuTemplate 0 only GroupID is compared.
        /// </summary>
        private void Button_Visible(int activeGroupId, bool isFavorite)
        {            
            if (Tag == null)
                return;

            if (!(Tag is BusinesLogic.Good_v3))
                return;

            var good = (BusinesLogic.Good_v3)Tag;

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
                        // A good with no store entry is not hidden; only a found entry with
                        // Quantity at or below zero hides it.
                        var goodStore = opData.store.FirstOrDefault(s => s.GoodID == good.ID);
                        if(goodStore != null && goodStore.Quantity <= 0)
                        {
                            Visible = false;
                            break;
                        }
                    }
                    Visible = BusinesLogic.CurrentSettings_v2.MenuTemplate > 0 ? good.MenuGroupID.Any(m => m == activeGroupId) : good.GroupID == activeGroupId;
                    break;
            }
        }

        private void TeltaRexButton_Load(object sender, EventArgs e)
        {
            mainColorTemp = BackColorMain;
            // The same colour goes into both gradient ends, so the background is a solid fill.
            kgMain.StateCommon.Back.Color1 = mainColorTemp;
            kgMain.StateCommon.Back.Color2 = mainColorTemp;
        }

        private void btnTeltaRex_Click(object sender, EventArgs e)
        {
            ((Control)sender).Tag = Tag;
            // The sender now carries this control's Tag, so handlers can read the good from
            // whichever child was clicked.
            ClickSpecial?.Invoke(sender, e);
        }


        public event EventHandler ClickSpecial;

        public void DisposeAll()
        {
            if (opData != null)
                opData.VisibleGroup -= Button_Visible;
            // The children are copied to an array before Controls.Clear, so disposal does not walk
            // the collection while it changes.
            var children = Controls.Cast<Control>().ToArray();
            Controls.Clear();
            foreach (var child in children)
                child.Dispose();
        }

        /// <summary>
        /// Every child forwards MouseMove and MouseLeave here, so the border stays highlighted
        /// while the pointer is anywhere over the tile.
        /// </summary>
        private void kgbMain_MouseMove(object sender, MouseEventArgs e)
        {
            kgMain.StateCommon.Border.Color1 = Color.DarkOrange;
        }

        private void kgbMain_MouseLeave(object sender, EventArgs e)
        {
            kgMain.StateCommon.Border.Color1 = Color.DimGray;
        }
    }
}
