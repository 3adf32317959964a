/*
 * Edits one BeerTap record in a dialog. On load, the name, mark, note and status controls are
 * bound to the record, while the expiration date, connect date, good and object are shown as
 * read-only text. The good and the object are picked through an FDictionary selection dialog, and
 * each pick is refused while a mark is set; the chosen ID is written to the record and its display
 * name to the text box. Saving checks that a good and an object are set, fills in the object when
 * exactly one exists, calls AddEdit and closes with OK only if that returns true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.UI.Dictionaries.FormsEdit
{
    public partial class FBeerTapEdit : Form
    {
        private BeerTap beerTap;

        public FBeerTapEdit(BeerTap beerTap)
        {
            this.beerTap = beerTap;
            InitializeComponent();
            TranslateUI();
        }

        private void TranslateUI()
        {
            cbStatus.Items.Clear();
            // Item order matters because Status is bound to SelectedIndex: the first item stores
            // Status 0 and the second stores 1, so reordering the items changes what each choice
            // saves.
            cbStatus.Items.AddRange(new object[] { Lang.Скрытый, Lang.Доступен });
        }

        private void FBeerTapEdit_Load(object sender, EventArgs e)
        {
            // With OnPropertyChanged, each edit is written to beerTap as soon as the control's
            // value changes, not when focus leaves the control.
            ktbName.DataBindings.Add("Text", beerTap, "DisplayName", false, DataSourceUpdateMode.OnPropertyChanged);
            ktbMark.DataBindings.Add("Text", beerTap, "Mark", false, DataSourceUpdateMode.OnPropertyChanged);
            ktbNote.DataBindings.Add("Text", beerTap, "Note", false, DataSourceUpdateMode.OnPropertyChanged);
            cbStatus.DataBindings.Add("SelectedIndex", beerTap, "Status", false, DataSourceUpdateMode.OnPropertyChanged);

            ktbExpirationDate.Text = beerTap.ExpirationDate.ToLongDateString();
            // MMMM gives the full month name from the current culture, between dots.
            ktbOpenDate.Text = beerTap.ConnectDate.ToString($"dd.MMMM.yyyy HH:mm");
            // The null-conditional leaves the box empty when Good or ObjectDict is null.
            ktbGood.Text = beerTap.Good?.DisplayName;
            ktbObject.Text = beerTap.ObjectDict?.DisplayName;
        }

        private void bsaOpenGoods_Click(object sender, EventArgs e)
        {
            // A mark that is not blank locks the good; a mark of only whitespace counts as blank.
            if (!string.IsNullOrWhiteSpace(beerTap.Mark))
            {
                AppLogs.MessageLog("Нельзя изменить товар если марка закреплена за краном", ELogStatus.Error, true);

                return;
            }

            using (FDictionary fch = new FDictionary("", "", false))
            {
                fch.TypeData = (int)EDictType.Goods;
                fch.TypeChange = (int)ETypeOperationsOnData.SelectedRow;
                fch.selectedRecordId = beerTap.GoodID;

                if (fch.ShowDialog(this) != DialogResult.OK)
                    return;

                // OK with nothing selected leaves the tap unchanged.
                if (fch.selectedItems == null || fch.selectedItems.Count == 0)
                    return;

                Good_v3 good = (Good_v3)fch.selectedItems[0];

                if (good.Property.GoodSubType != EGoodSubType.DraftBeer && good.Property.GoodSubType != EGoodSubType.DraftNonAlcohol)
                {
                    AppLogs.MessageLog($"Нельзя добавить товар, который не имеет тип [{Lang.DraftBeer}] или [{Lang.DraftNonAlcohol}]", ELogStatus.Error, true);
                    return;
                }

                // Only these three unit spellings pass, with case ignored; there is no trimming,
                // so a unit with a trailing space is rejected.
                if (!good.MeasureMain.Equals("л.", StringComparison.OrdinalIgnoreCase) &&
                    !good.MeasureMain.Equals("литр", StringComparison.OrdinalIgnoreCase) &&
                    !good.MeasureMain.Equals("л", StringComparison.OrdinalIgnoreCase))
                {
                    AppLogs.MessageLog("Нельзя добавить товар с единицей измерения отличающейся от \"литра\"", ELogStatus.Error, true);
                    return;
                }

                // If any tap already uses this good, the user must answer Yes to reuse it; any
                // other answer keeps the old good.
                if (TeltaRexData.BeerTaps.Any(b => b.GoodID == fch.selectedItems[0].ID))
                {
                    if (MessageBox.Show("Выбранный товар указан и для другого крана.", "Всё равно выбрать товар?", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                }

                beerTap.GoodID = fch.selectedItems[0].ID;
                ktbGood.Text = fch.selectedItems[0].DisplayName;
            }
        }

        private void tsbSaveApply_Click(object sender, EventArgs e)
        {
            // A GoodID of 0 means no good has been picked.
            if (beerTap.GoodID == 0)
            {
                AppLogs.MessageLog("Не выбран товар для привязки к крану", ELogStatus.Error, true);
                return;
            }

            // When exactly one object exists, it is assigned whatever was picked before; otherwise
            // an ObjectID of 0 blocks saving.
            if (TeltaRexData.Objects.Count() == 1)
            {
                beerTap.ObjectID = TeltaRexData.Objects.FirstOrDefault().ID;
            }
            else if (beerTap.ObjectID == 0)
            {
                AppLogs.MessageLog("Не выбран объект для привязки к крану", ELogStatus.Error, true);
                return;
            }

            // If AddEdit returns false, the dialog stays open so the user can correct the data and
            // retry.
            if (!beerTap.AddEdit())
                return;

            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        private void bsaOpenObjects_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(beerTap.Mark))
            {
                AppLogs.MessageLog("Нельзя изменить объект если марка закреплена за краном", ELogStatus.Error, true);

                return;
            }

            using (FDictionary fch = new FDictionary("", "", false))
            {
                fch.TypeData = (int)EDictType.Object;
                fch.TypeChange = (int)ETypeOperationsOnData.SelectedRow;
                fch.selectedRecordId = beerTap.ObjectID;

                if (fch.ShowDialog(this) != DialogResult.OK)
                    return;

                if (fch.selectedItems == null || fch.selectedItems.Count == 0)
                    return;

                beerTap.ObjectID = fch.selectedItems[0].ID;
                ktbObject.Text = fch.selectedItems[0].DisplayName;
            }
        }

        private void bsaClearObject_Click(object sender, EventArgs e)
        {
            beerTap.ObjectID = 0;
            // The text is read back from ObjectDict after the reset, so the box is empty when
            // ObjectDict is null.
            ktbObject.Text = beerTap.ObjectDict?.DisplayName;
        }
    }
}
