/*
 * Builds the goods list of an EGAIS waybill (FileWaybillV3_v2) for a transfer, a return or a
 * wholesale sale, and hands the result back through a ReturnTransfer. The caller passes in both
 * objects. The grid edits fwb.Positions directly. The counterparty picker writes its fields into
 * tr and rebuilds fwb.Consignee, and Load builds fwb.Shipper from the current settings when it is
 * missing. Rows come from a scanned mark or code, a text file of marks, the catalogue or a sale
 * document, and every lookup searches the register stock list bsQuantityList. Save serializes fwb
 * into tr.FileTTNxml with the row total. Reject does the same with zero sums and status 10, and
 * the caller reads tr after DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using LormeVan.UI.Properties;
using DataTable = System.Data.DataTable;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// The form works on the objects given to its constructor rather than on data of its own. tr
    /// receives the counterparty, status, XML and sums, and fwb receives the parties and positions.
    /// </summary>
    public class FReturnShipper : ThemeForm
    {
        public DataSet dsGlobalData { get; set; }
        TeltaRexBindingList<Good_v3> GoodList;
        /// <summary>
        /// This starts as an empty list, but the constructor replaces it with fwb.Positions. Every
        /// add, delete and renumber here therefore changes the waybill itself.
        /// </summary>
        TeltaRexBindingList<Position_v2> Positions = new TeltaRexBindingList<Position_v2>();
        /// <summary>
        /// Register stock searched by every row lookup. Marks are found through EgaisGood, then
        /// FormsAB, then Excises, and codes are found through Code. While this list is empty, no
        /// path can add a row.
        /// </summary>
        TeltaRexBindingList<QuantityR1> bsQuantityList;
        /// <summary>
        /// The document record the dialog fills. Load reads its StatusInt and shipper fields, and
        /// Save and Reject write its status, XML and sums.
        /// </summary>
        private ReturnTransfer tr;
        /// <summary>
        /// The waybill being edited. Its Positions list is the grid's data source, and its Shipper
        /// and Consignee parties are built here when missing.
        /// </summary>
        private FileWaybillV3_v2 fwb;
        readonly BindingSource BsReturnTransfer = new BindingSource();
        /// <summary>
        /// Chooses the window title, the visible price column, where the counterparty is picked
        /// from (objects or partners) and which price the sum recalculations use.
        /// </summary>
        EnumInfoTypeDocs.InfoTypeDocs typeDoc;
        public static int CountReadExcise = 0;
        public int ObjectID;
        /// <summary>
        /// Set to the picked counterparty's ID, or to tr.ShipperID on load when that is non-zero.
        /// </summary>
        public int PartnerID;
        public string PartnerDisplayName;
        public DataRow[] dictRows;
        public DataRow DrPartner;
        public int StatusInt;

        private System.ComponentModel.IContainer components = null;
        private LormeVan.UI.Components.TeltaRexDataGridView dgvGoodsReturn;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeleteRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn Identity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Measure;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityRegBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormA;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormB;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBottlingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurshaseQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn PriceIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PriceOut;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumPriceIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackID;
        private System.Windows.Forms.DataGridViewTextBoxColumn alcPerccent;
        private System.Windows.Forms.DataGridViewTextBoxColumn alcPercentMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn alcPercentMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlkoCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Capacity;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlcVolume;
        private System.Windows.Forms.DataGridViewTextBoxColumn FormBRegInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductVCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn BottlingDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Producer;
        private System.Windows.Forms.DataGridViewTextBoxColumn oldPriceIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantityReg;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.FlowLayoutPanel flpSpecial;
        private System.Windows.Forms.Panel pSearch;
        private Krypton.Toolkit.KryptonTextBox ktbSearch;
        private System.Windows.Forms.FlowLayoutPanel flpTop;
        private Krypton.Toolkit.KryptonButton kbClose;
        private System.Windows.Forms.TableLayoutPanel tlpInfoPartners;
        private Krypton.Toolkit.KryptonGroupBox kgbShipper;
        private Krypton.Toolkit.KryptonGroupBox kgbMain;
        private Krypton.Toolkit.ButtonSpecAny bsaSearch;
        private Krypton.Toolkit.KryptonTextBox ktbShipper;
        private Krypton.Toolkit.ButtonSpecAny bsaSelectPartner;
        private System.Windows.Forms.TableLayoutPanel tlpShipper;
        private Krypton.Toolkit.KryptonLabel klShipperFSRARID;
        private Krypton.Toolkit.KryptonLabel klShipperKPP;
        private Krypton.Toolkit.KryptonLabel klShipperINN;
        private Krypton.Toolkit.KryptonLabel klShipperAddress;
        private Krypton.Toolkit.KryptonGroupBox kgbConsigne;
        private System.Windows.Forms.TableLayoutPanel tlpConsigne;
        private Krypton.Toolkit.KryptonLabel klConsigneFSRARID;
        private Krypton.Toolkit.KryptonLabel klConsigneKPP;
        private Krypton.Toolkit.KryptonLabel klConsigneINN;
        private Krypton.Toolkit.KryptonLabel klConsigneAddress;
        private Krypton.Toolkit.KryptonLabel klConsigne;
        private Krypton.Toolkit.KryptonButton kbSaveAndClose;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewMarks;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private Krypton.Toolkit.KryptonButton kbReject;
        private Krypton.Toolkit.KryptonButton kbTransport;
        private Krypton.Toolkit.KryptonButton kbAddFromOp;

        /// <summary>
        /// tr is taken by ref, but only its value is stored in the field. Assigning a different
        /// object to the caller's variable afterwards therefore does not reach the form.
        /// </summary>
        public FReturnShipper(EnumInfoTypeDocs.InfoTypeDocs typeDoc, ref ReturnTransfer tr, FileWaybillV3_v2 fwb,
            TeltaRexBindingList<Good_v3> GoodList, TeltaRexBindingList<QuantityR1> BsQuantityR1_List)
        {
            this.typeDoc = typeDoc;
            this.GoodList = GoodList;
            this.tr = tr;
            this.fwb = fwb;
            this.bsQuantityList = BsQuantityR1_List;
            // The grid binds to the waybill's own Positions list, so rows added or edited here are
            // the ones that get serialized on save.
            this.Positions = fwb.Positions;
            // Controls exist only after InitializeComponent, so the visibility and column changes
            // below must come after this call.
            InitializeComponent();
            // Hidden by default. Only the OptSale branch below shows it.
            kbAddFromOp.Visible = false;

            // Transfer uses a fixed title and Return uses the localized one. Any other type keeps
            // the designer title "Возврат поставщику" and the PriceIn column.
            switch (typeDoc)
            {
                case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                    this.Text = "Перемещение в подразделение";
                    break;

                case EnumInfoTypeDocs.InfoTypeDocs.Return:
                    Text = Lang.RefundSupplier;
                    break;

                // For a wholesale sale, the selling price is shown instead of the purchase price,
                // and the "from document" button is enabled.
                case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                    this.Text = Lang.ОптоваяПродажа;
                    kbAddFromOp.Visible = true;
                    dgvGoodsReturn.Columns["PriceIn"].Visible = false;
                    dgvGoodsReturn.Columns["PriceOut"].Visible = true;
                    break;
            }

            // Columns come only from the designer, each bound by its DataPropertyName. Without
            // this setting the grid would add a column for every Position_v2 property.
            dgvGoodsReturn.AutoGenerateColumns = false;
            dgvGoodsReturn.DataSource = Positions;
        }

        /// <summary>
        /// Keeps the fact quantity from exceeding the quantity and recalculates the sum from it.
        /// For example, fact 5 against quantity 3 is cut to 3, giving a sum of 3 × PriceIn.
        /// </summary>
        private void BsReturnTransfer_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (BsReturnTransfer.Current == null) { return; }
            // The clamp runs before the sum, so the sum always uses the clamped fact quantity. For
            // example, fact 2 against quantity 3 stays 2, and the sum is 2 × PriceIn.
            if (((Position_v2)BsReturnTransfer.Current).PurshaseQuantity > ((Position_v2)BsReturnTransfer.Current).Quantity)
                ((Position_v2)BsReturnTransfer.Current).PurshaseQuantity = ((Position_v2)BsReturnTransfer.Current).Quantity;
            ((Position_v2)BsReturnTransfer.Current).SumPriceIn = ((Position_v2)BsReturnTransfer.Current).PurshaseQuantity *
                                                                   ((Position_v2)BsReturnTransfer.Current).PriceIn;

        }
        /// <summary>
        /// Writes the window's size, position and state under the form's Name. Any exception is
        /// logged and swallowed, so closing continues.
        /// </summary>
        private void Serializing()
        {
            try
            {
                SerializationData settings = new SerializationData();
                settings.FormDetailsTTN = new FormDetailsTTN();
                settings.FormDetailsTTN.Width = Width;
                settings.FormDetailsTTN.Height = Height;
                settings.FormDetailsTTN.LocationX = Location.X;
                settings.FormDetailsTTN.LocationY = Location.Y;
                settings.FormDetailsTTN.windowState = WindowState;
                // Deserializing reads back the same key, the form's Name.
                Serializing_v2.Save(Name, settings, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализации просмотра ТТН.");
            }

        }
        /// <summary>
        /// Restores the geometry saved by Serializing. When Serializing_v2.Load returns false, the
        /// designer size and the CenterParent start position stay in effect.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                SerializationData settingsLoad;
                if (Serializing_v2.Load(Name, out settingsLoad))
                {
                    // The restored size is never below 700 × 400. Position and window state are
                    // taken as saved.
                    Width = settingsLoad.FormDetailsTTN.Width < 700 ? 700 : settingsLoad.FormDetailsTTN.Width;
                    Height = settingsLoad.FormDetailsTTN.Height < 400 ? 400 : settingsLoad.FormDetailsTTN.Height;
                    // The saved location is applied without any check against the screens
                    // currently attached.
                    Location = new Point(settingsLoad.FormDetailsTTN.LocationX, settingsLoad.FormDetailsTTN.LocationY);
                    WindowState = settingsLoad.FormDetailsTTN.windowState;
                }

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализации справочника.");
            }

        }

        /// <summary>
        /// Picks the counterparty. A transfer chooses from objects (branches), and a return or
        /// wholesale sale chooses from partners. Cancelling, or a result with RecordID 0, changes
        /// nothing.
        /// </summary>
        private void LblTxtCurrentPartner_Click(object sender, EventArgs e)
        {
            FDictionary fd = new FDictionary("", "", false);
            fd.TypeChange = 5;
            // Any other document type leaves TypeData unset and the dialog title unchanged.
            switch (typeDoc)
            {
                case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                    fd.TypeData = 4;
                    fd.Text = Lang.Objects;
                    break;
                case EnumInfoTypeDocs.InfoTypeDocs.Return:
                case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                    fd.TypeData = 3;
                    fd.Text = Lang.Partners;
                    break;
            }
            if (fd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            if (fd.RecordID == 0)
            {
                return;
            }

            // Only the first selected item is used, even if the dictionary returned several.
            IDictionary_v2 partner = fd.selectedItems[0];
            PartnerID = partner.ID;
            switch (typeDoc)
            {
                case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                    // For a transfer, the INN comes from the object's organization, while the KPP,
                    // FSRAR ID and address come from the object itself.
                    Organization_v3 org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == ((Object_v3)partner).OrganizationID);
                    // For a transfer the display name is shown as it is, even when blank. The
                    // Return and OptSale branch below falls back to the placeholder instead.
                    ktbShipper.Text = partner.DisplayName;
                    klShipperINN.Values.ExtraText = string.IsNullOrWhiteSpace(org.IdentityNumber) ? Lang.НеУказан : org.IdentityNumber;
                    klShipperFSRARID.Values.ExtraText = string.IsNullOrWhiteSpace(((Object_v3)partner).UniqueCode) ? Lang.НеУказан : ((Object_v3)partner).UniqueCode;
                    klShipperKPP.Values.ExtraText = string.IsNullOrWhiteSpace(((Object_v3)partner).TaxNumber) ? Lang.НеУказан : ((Object_v3)partner).TaxNumber;
                    klShipperAddress.Values.ExtraText = string.IsNullOrWhiteSpace(((Object_v3)partner).Address) ? Lang.НеУказан : ((Object_v3)partner).Address;
                    break;
                case EnumInfoTypeDocs.InfoTypeDocs.Return:
                case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                    ktbShipper.Text = string.IsNullOrWhiteSpace(partner.DisplayName) ? Lang.НеУказан : partner.DisplayName;
                    klShipperINN.Values.ExtraText = string.IsNullOrWhiteSpace(((Partner_v3)partner).IdentityNumber) ? Lang.НеУказан : ((Partner_v3)partner).IdentityNumber;
                    klShipperFSRARID.Values.ExtraText = string.IsNullOrWhiteSpace(((Partner_v3)partner).UniqueCode) ? Lang.НеУказан : ((Partner_v3)partner).UniqueCode;
                    klShipperKPP.Values.ExtraText = string.IsNullOrWhiteSpace(((Partner_v3)partner).TaxNumber) ? Lang.НеУказан : ((Partner_v3)partner).TaxNumber;
                    klShipperAddress.Values.ExtraText = string.IsNullOrWhiteSpace(((Partner_v3)partner).Address) ? Lang.НеУказан : ((Partner_v3)partner).Address;
                    break;
            }

            // The labels above change even when tr is null. Only this block writes the choice into
            // the document record.
            if (tr != null)
            {
                // A non-zero tr.ShipperID is what makes Load refill the shipper labels the next
                // time the document is opened.
                tr.ShipperID = partner.ID;
                tr.Shipper = partner.DisplayName;
                switch (typeDoc)
                {
                    case EnumInfoTypeDocs.InfoTypeDocs.Transfer:
                        tr.ShipperFSRARID = ((Object_v3)partner).UniqueCode;
                        tr.ShipperKPP = ((Object_v3)partner).TaxNumber;
                        var org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == ((Object_v3)partner).OrganizationID);
                        // The INN stored in tr comes from the object's organization, matching the
                        // INN label shown above, while the other fields come from the object.
                        tr.ShipperINN = org.IdentityNumber;
                        tr.ShipperAddress = ((Object_v3)partner).Address;
                        break;
                    case EnumInfoTypeDocs.InfoTypeDocs.Return:
                    case EnumInfoTypeDocs.InfoTypeDocs.OptSale:
                        tr.ShipperFSRARID = ((Partner_v3)partner).UniqueCode;
                        tr.ShipperKPP = ((Partner_v3)partner).TaxNumber;
                        tr.ShipperINN = ((Partner_v3)partner).IdentityNumber;
                        tr.ShipperAddress = ((Partner_v3)partner).Address;
                        break;
                }

            }
            // The consignee XML is rebuilt from the new counterparty, then the labels are
            // recoloured.
            GetConsigne(tr);
            CheckValues();
        }

        /// <summary>
        /// Any party field still showing the "not specified" placeholder is painted red, so missing
        /// identifiers stand out before saving.
        /// </summary>
        private void CheckValues()
        {
            // Equals is called on ExtraText itself. The designer gives every label an initial
            // ExtraText, and each fill path writes either a value or the placeholder, so the text
            // here is not null.
            klShipperINN.StateCommon.LongText.Color1 = klShipperINN.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klShipperFSRARID.StateCommon.LongText.Color1 = klShipperFSRARID.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klShipperKPP.StateCommon.LongText.Color1 = klShipperKPP.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klShipperAddress.StateCommon.LongText.Color1 = klShipperAddress.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klConsigneINN.StateCommon.LongText.Color1 = klConsigneINN.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klConsigneFSRARID.StateCommon.LongText.Color1 = klConsigneFSRARID.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klConsigneKPP.StateCommon.LongText.Color1 = klConsigneKPP.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
            klConsigneAddress.StateCommon.LongText.Color1 = klConsigneAddress.Values.ExtraText.Equals(Lang.НеУказан) ? Color.Red : Color.Black;
        }

        /// <summary>
        /// Добавить строку
        /// </summary>
        /// <returns></returns>
        private bool CreateReturn(int irow, string writeCode, ref Position_v2 Position_v2)
        {
            string error;
            return CreateReturn(irow, writeCode, ref Position_v2, true, out error);
        }

        /// <summary>
        /// Добавить строку
        /// </summary>
        /// <returns></returns>
        private bool CreateReturn(int irow, string writeCode, ref Position_v2 Position_v2, bool showMessages, out string error)
        {
            error = null;

            // AmcList is reset on the passed object. When a mark merges into an existing row,
            // Position_v2 is reassigned below, and that row's own AmcList receives the entry.
            Position_v2.AmcList = new List<ReadInfo_v2>();
            // One ReadInfo_v2 is built per call, and it is added to AmcList only when a mark is
            // recorded.
            ReadInfo_v2 rInfo = new ReadInfo_v2();

            QuantityR1 good = null;
            FormsAB fabPosition = null;
            EgaisGood eg = null;

            // Nothing can be added without register stock. Every lookup below searches
            // bsQuantityList.
            if (!bsQuantityList.Any())
            {
                const string message = "На 1 регистре нет товаров, запросите остатки из УТМ и должитесь их прихода.";
                return SetCreateReturnError(showMessages, message, out error);
            }

            //глянуть крепкий алкоголь или пиво
            if (!showMessages && writeCode.Length < 68)
            {
                return SetCreateReturnError(showMessages, "[" + writeCode + "] не является маркой. Заполнение из файла только для крепкого алкоголя.", out error);
            }

            //crepkii alkogol
            if (writeCode.Length >= 68)
            {
                //ищу по Excise
                good = bsQuantityList.FirstOrDefault(x => x.EgaisGood != null && x.EgaisGood.Any(c => c.FormsAB != null && c.FormsAB.Any(b => b.Excises != null && b.Excises.Any(a => a.Excise == writeCode))));

                // The register search tests each nested list for null. The narrowing steps that
                // follow run only on the good already known to contain the mark.
                if (good == null)
                {
                    return SetCreateReturnError(showMessages, "Товар с маркой " + writeCode + " не найден на регистре. Возможно, остатки не актуальны", out error);
                }

                // The search narrows in three steps: the register row holding the mark, then its
                // EgaisGood, then the FormsAB entry. Each step returns the same "not found" text,
                // so the caller cannot tell which level failed.
                eg = good.EgaisGood.FirstOrDefault(x => x.FormsAB.Any(b => b.Excises.Any(a => a.Excise == writeCode)));

                if (eg == null)
                {
                    return SetCreateReturnError(showMessages, "Товар с маркой " + writeCode + " не найден на регистре. Возможно, остатки не актуальны", out error);
                }

                // The form B found here owns the mark. Its FormaB later decides whether the mark
                // joins an existing row or starts a new one.
                fabPosition = eg.FormsAB.FirstOrDefault(x => x.Excises.Any(a => a.Excise == writeCode));

                if (fabPosition == null)
                {
                    return SetCreateReturnError(showMessages, "Товар с маркой " + writeCode + " не найден на регистре. Возможно, остатки не актуальны", out error);
                }
            }
            else
            {
                //Пивка код написали
                //ищу по коду
                good = bsQuantityList.FirstOrDefault(x => x.Code == writeCode);
            }
            // For a mark, good is already non-null at this point. This test matters for the code
            // branch, where the first register row with an equal Code is taken.
            if (good == null)
            {
                return SetCreateReturnError(showMessages, "Товар с кодом " + writeCode + " не найден на регистре. Возможно, остатки не актуальны", out error);
            }

            // A short code is accepted only for beer. Other alcohol has to be added mark by mark,
            // so each bottle's mark ends up in MarkCodes and AmcList.
            if (writeCode.Length < 68 && good.IsBeer == false)
            {
                return SetCreateReturnError(showMessages, "Для алкогольного товара считайте пожалуйста марку", out error);
            }

            // Beer path. A selection dialog opens only when there is more than one EgaisGood or
            // form B to choose from. If the user cancels, the method returns false with error left
            // null, and the file import then falls back to its generic "not added" text.
            if (writeCode.Length < 68 && good.IsBeer == true)
            {
                //выводим на выбор формы
                if (good.EgaisGood.Count > 1)
                {
                    using (FSelectFormsAB SelectFA = new FSelectFormsAB(good.EgaisGood))
                    {
                        if (SelectFA.ShowDialog(this) != DialogResult.OK) return false;
                        eg = SelectFA.selectPositionEg;
                    }
                }
                else
                {
                    // With zero or one EgaisGood no dialog opens. With zero, eg stays null, and
                    // the next line returns false without any message.
                    eg = good.EgaisGood.FirstOrDefault();
                }
                if (eg == null) return false;

                // The same pattern one level down: a selection dialog opens only when the chosen
                // EgaisGood has more than one form B.
                if (eg.FormsAB.Count() > 1)
                {
                    using (FSelectFormsAB SelectFA = new FSelectFormsAB(eg.FormsAB))
                    {
                        if (SelectFA.ShowDialog(this) != DialogResult.OK) return false;
                        fabPosition = SelectFA.selectPosition;
                    }
                }
                else
                {
                    fabPosition = eg.FormsAB.FirstOrDefault();
                }

                //Проверить добавляемую строку, если это строка с выбранной справкой Б, то остановить добавление
                if (Positions.Where(x => x.FormB == fabPosition.FormaB).Count() > 0)
                {
                    return SetCreateReturnError(showMessages, "Товар с выбранной справкой Б уже добавлен документ. Продолжение невозможно", out error);
                }

                GetPositions(ref Position_v2, good, eg, fabPosition);

                // The beer row takes the whole register quantity of the chosen form B. For
                // example, 24.00 on the register gives Quantity 24, a fact quantity of 24 and a
                // sum of 24 × CurPriceIN.
                Position_v2.Quantity = fabPosition.QuantityRegBase;
                Position_v2.PurshaseQuantity = Position_v2.Quantity;
                Position_v2.SumPriceIn = Position_v2.Quantity * good.CurPriceIN;

                // Inserting at Count appends the row at the end. GetPositions has already numbered
                // it Count + 1, so it must be called before the insert.
                Positions.Insert(Positions.Count, Position_v2);
                dgvGoodsReturn.DataSource = Positions;

                good = null;

                return true;
            }

            //поиск строки с той же справкой Б. Если есть, добавить количество в строку
            if (Positions.Where(x => x.FormBRegInfo == fabPosition.FormaB).Count() > 0)
            {
                // If several rows share this form B, only the first one is updated.
                Position_v2 = Positions.Where(x => x.FormBRegInfo == fabPosition.FormaB).First();

                //проверить, не добавлена ли марка в строку
                if (writeCode.Length >= 68 && Position_v2.MarkCodes.Where(x => x.Contains(writeCode)).Count() > 0)
                {
                    // Contains is a substring test on each stored mark. A stored mark that
                    // includes the new value therefore also counts as already added.
                    return SetCreateReturnError(showMessages, "Товар с маркой " + writeCode + " уже добавлен в документ", out error);
                }

                // The fact quantity follows the quantity, so adding a mark never leaves the row
                // showing a discrepancy.
                Position_v2.Quantity++;
                Position_v2.PurshaseQuantity = Position_v2.Quantity;
                Position_v2.SumPriceIn = Position_v2.PriceIn * Position_v2.Quantity;
                Position_v2.MarkCodes.Add(writeCode);
                // The AmcList entry records the mark with an empty box number and Status true. The
                // "view marks" action opens only for rows whose AmcList has entries.
                rInfo.BoxNumber = string.Empty;
                rInfo.Mark = writeCode;
                rInfo.Status = true;
                Position_v2.AmcList.Add(rInfo);
                return true;

            }
            // This is the first mark or code for this form B, so a new row starts at quantity 1.
            GetPositions(ref Position_v2, good, eg, fabPosition);

            // Each mark is one unit. For example, three marks of the same form B give one row with
            // Quantity 3, three MarkCodes and three AmcList entries.
            Position_v2.Quantity = 1;
            Position_v2.PurshaseQuantity = Position_v2.Quantity;
            Position_v2.SumPriceIn = Position_v2.PriceIn * Position_v2.Quantity;
            // Only a mark is recorded in MarkCodes and AmcList. A plain code adds a row with no
            // marks, and the "view marks" action then shows nothing for it.
            if (writeCode.Length >= 68)
            {
                Position_v2.MarkCodes.Add(writeCode);
                rInfo.BoxNumber = string.Empty;
                rInfo.Mark = writeCode;
                rInfo.Status = true;
                Position_v2.AmcList.Add(rInfo);
            }
            // Unlike the beer path, the grid's DataSource is not reassigned here. AddPosition and
            // CompleteFromFile refresh the grid after this returns.
            Positions.Insert(Positions.Count, Position_v2);

            return true;
        }

        /// <summary>
        /// One exit for every failure in CreateReturn. The message is shown only in interactive
        /// mode, but it is always returned through error so that batch callers can collect it.
        /// </summary>
        private static bool SetCreateReturnError(bool showMessages, string message, out string error)
        {
            if (showMessages)
            {
                AppLogs.ShowInfo(message);
            }
            error = message;
            // The result is always false, so every failure site can write return
            // SetCreateReturnError(...) in one statement.
            return false;

        }

        /// <summary>
        /// Добавить строку документом
        /// </summary>
        /// <returns></returns>
        private bool CreateReturnFromDoc(int irow, string writeCode, ref Position_v2 Position_v2, ref int errCount, ref StringBuilder errString, decimal priceIn, decimal priceOut, int idRowOp)
        {
            Position_v2.AmcList = new List<ReadInfo_v2>();

            QuantityR1 good = null;
            FormsAB fabPosition = null;
            EgaisGood eg = null;

            // This test runs once for each document line, so an empty register logs one error per
            // line.
            if (!bsQuantityList.Any())
            {
                AppLogs.MessageLog("На 1 регистре нет товаров, запросите остатки из УТМ и должитесь их прихода.", ELogStatus.Error, true);
                return false;
            }

            // Lookup is by code only, and the first register row with that code is used.
            good = bsQuantityList.FirstOrDefault(x => x.Code == writeCode);

            if (good == null)
            {
                // errCount is shared by ref with GetGoodsFromOp, which counts its own skipped
                // lines in the same sequence. The numbering in the report therefore runs through
                // both.
                errCount++;
                errString.AppendLine($"{errCount}. Товар с кодом [{writeCode}] не найден на регистре. Возможно, остатки не актуальны");
                return true;
            }

            if (good.IsBeer == false)
            {
                errCount++;
                errString.AppendLine($"{errCount}. Товар с кодом [{writeCode}] [{good.FullName}] крепкий алкоголь. Добавление из документа возможно только для пивных товаров.");
                return true;
            }

            // Only the first EgaisGood is used. No selection dialog opens in this batch path.
            eg = good.EgaisGood.FirstOrDefault();

            // An empty EgaisGood list adds nothing and records no error, so that line silently
            // drops out of the result.
            if (eg == null) { return true; }

            // Only this first form B is compared with the request. If it falls short, the else
            // branch walks all form B entries.
            fabPosition = eg.FormsAB.FirstOrDefault();

            // If the first form B covers the requested quantity, one row is made with the
            // operation's prices and the operation line id, so saving can link the sale back to
            // that line.
            if (Position_v2.PurshaseQuantity <= fabPosition.QuantityRegBase)
            {
                GetPositions(ref Position_v2, good, eg, fabPosition);
                Position_v2.IDRowOp = idRowOp;
                Position_v2.PriceIn = priceIn;
                Position_v2.PriceOut = priceOut;

                Position_v2.QuantityRegBase = fabPosition.QuantityRegBase;
                // Quantity takes the requested amount, which PurshaseQuantity already holds. The
                // row therefore shows no discrepancy.
                Position_v2.Quantity = Position_v2.PurshaseQuantity;
                Position_v2.SumPriceIn = Position_v2.Quantity * priceIn;

                Positions.Insert(Positions.Count, Position_v2);
            }
            else
            {
                // Otherwise the quantity is spread across the form B entries in order. For
                // example, a request of 10 against forms holding 6 and 8 gives rows of 6 and 4.
                decimal FormQuantity = eg.QuantityRegBase;
                decimal purchaseQuantity = Position_v2.PurshaseQuantity;
                // When the good's total on the register is below the request, a warning is logged
                // but the rows are still filled as far as stock allows. For example, a request of
                // 10 against 7 on the register gives rows totalling 7.
                if (FormQuantity < purchaseQuantity)
                {
                    errCount++;
                    errString.AppendLine($"⚡⚡⚡ {errCount}. Товар с кодом [{writeCode}] [{good.FullName}] добавлен в операцию, но количество в операции меньше, чем в выбранном документе.");
                }

                // The first pass fills the object created by the caller. Later passes fill the
                // fresh objects made at the end of each pass.
                foreach (FormsAB fb in eg.FormsAB)
                {
                    GetPositions(ref Position_v2, good, eg, fb);
                    Position_v2.IDRowOp = idRowOp;
                    Position_v2.PriceIn = priceIn;
                    Position_v2.PriceOut = priceOut;

                    Position_v2.QuantityRegBase = fb.QuantityRegBase;
                    // Each row takes the smaller of what this form B holds and what is still
                    // outstanding.
                    Position_v2.Quantity = (fb.QuantityRegBase < purchaseQuantity ? fb.QuantityRegBase : purchaseQuantity);
                    Position_v2.PurshaseQuantity = Position_v2.Quantity;
                    Position_v2.SumPriceIn = Position_v2.Quantity * priceIn;

                    Positions.Insert(Positions.Count, Position_v2);

                    // For example, a request of 5 against forms holding 2, 2 and 3 gives rows of
                    // 2, 2 and 1, with 5, 3, 1 and then 0 outstanding before the loop stops.
                    purchaseQuantity -= Position_v2.PurshaseQuantity;
                    // The loop stops once the request is covered, so later form B entries are not
                    // touched.
                    if (purchaseQuantity <= 0) break;

                    // The previous object is already in Positions. A fresh Position_v2 is needed,
                    // because reusing it would overwrite the row just inserted.
                    Position_v2 = new Position_v2();
                    Position_v2.AmcList = new List<ReadInfo_v2>();
                }
            }

            dgvGoodsReturn.DataSource = Positions;
            good = null;

            return true;
        }

        /// <summary>
        /// Sets the mode buttons and fills both party panels from tr and fwb before the window is
        /// first shown.
        /// </summary>
        private void FReturnShipper_Load(object sender, EventArgs e)
        {
            // Statuses 8, 9 and 10 switch the window into the discrepancy mode: the Reject button
            // appears, Save becomes "confirm discrepancy" and the fact quantity column is shown.
            switch (tr.StatusInt)
            {
                case 8:
                case 9:
                case 10:
                    kbReject.Visible = true;
                    kbSaveAndClose.Text = "Подтвердить расхождение";
                    dgvGoodsReturn.Columns["PurshaseQuantity"].Visible = true;
                    break;

                default:
                    kbSaveAndClose.Text = Lang.СохранитьИЗакрыть;
                    kbReject.Visible = false;
                    dgvGoodsReturn.Columns["PurshaseQuantity"].Visible = false;
                    break;
            }

            // The shipper labels are refilled from the saved document only when a counterparty was
            // already chosen (ShipperID not 0). Otherwise they keep their designer text until a
            // partner is picked.
            if (tr != null)
            {
                if (tr.ShipperID != 0)
                {
                    PartnerID = tr.ShipperID;
                    ktbShipper.Text = tr.Shipper;
                    klShipperFSRARID.Values.ExtraText = string.IsNullOrWhiteSpace(tr.ShipperFSRARID) ? Lang.НеУказан : tr.ShipperFSRARID;
                    klShipperINN.Values.ExtraText = string.IsNullOrWhiteSpace(tr.ShipperINN) ? Lang.НеУказан : tr.ShipperINN;
                    klShipperKPP.Values.ExtraText = string.IsNullOrWhiteSpace(tr.ShipperKPP) ? Lang.НеУказан : tr.ShipperKPP;
                    klShipperAddress.Values.ExtraText = string.IsNullOrWhiteSpace(tr.ShipperAddress) ? Lang.НеУказан : tr.ShipperAddress;
                }
            }

            // Missing parties are built before display. Our own organization goes into fwb.Shipper
            // and the chosen counterparty goes into fwb.Consignee.
            if (fwb.Shipper == null || fwb.Shipper.Item == null)
                GetShipper();
            // GetConsigne runs only when fwb has no consignee yet, so a consignee already present
            // in the waybill is kept.
            if (fwb.Consignee == null || fwb.Consignee.Item == null)
                GetConsigne(tr);
            // fwb.Shipper, which is our own organization, is shown in the group headed
            // "Отправитель" (the klConsigne labels). An FLType carries no KPP, so that label gets
            // fixed text.
            if (fwb.Shipper.Item != null)
            {
                var shipper = fwb.Shipper.Item;
                // FLType and ULType are the two kinds GetShipper creates. An item of any other
                // kind leaves these labels with their designer text.
                if (shipper is FLType)
                {
                    klConsigne.Text = string.IsNullOrWhiteSpace(((FLType)shipper).FullName) ? Lang.НеУказан : ((FLType)shipper).FullName;
                    klConsigneAddress.Values.ExtraText = string.IsNullOrWhiteSpace(((FLType)shipper).address.description) ? Lang.НеУказан : ((FLType)shipper).address.description;
                    klConsigneFSRARID.Values.ExtraText = string.IsNullOrWhiteSpace(((FLType)shipper).ClientRegId) ? Lang.НеУказан : ((FLType)shipper).ClientRegId;
                    klConsigneINN.Values.ExtraText = string.IsNullOrWhiteSpace(((FLType)shipper).INN) ? Lang.НеУказан : ((FLType)shipper).INN;
                    klConsigneKPP.Values.ExtraText = "Не указан";
                }
                else if (shipper is ULType)
                {
                    klConsigne.Values.ExtraText = string.IsNullOrWhiteSpace(((ULType)shipper).FullName) ? Lang.НеУказан : ((ULType)shipper).FullName;
                    klConsigneAddress.Values.ExtraText = string.IsNullOrWhiteSpace(((ULType)shipper).address.description) ? Lang.НеУказан : ((ULType)shipper).address.description;
                    klConsigneFSRARID.Values.ExtraText = string.IsNullOrWhiteSpace(((ULType)shipper).ClientRegId) ? Lang.НеУказан : ((ULType)shipper).ClientRegId;
                    klConsigneINN.Values.ExtraText = string.IsNullOrWhiteSpace(((ULType)shipper).INN) ? Lang.НеУказан : ((ULType)shipper).INN;
                    klConsigneKPP.Values.ExtraText = string.IsNullOrWhiteSpace(((ULType)shipper).KPP) ? Lang.НеУказан : ((ULType)shipper).KPP;
                }
            }

            // The window size is restored after the data is filled, and the label colours are set
            // last so that they reflect the final texts.
            Deserializing();
            CheckValues();
        }

        /// <summary>
        /// Builds fwb.Shipper from the current EGAIS object and its organization. The organization
        /// comes from the settings when present, otherwise from the list by the object's
        /// OrganizationID.
        /// </summary>
        private void GetShipper()
        {
            object item = null;
            Object_v3.GetObjects();
            Object_v3 ob = TeltaRexData.Objects.FirstOrDefault(o => o.ID == CurrentSettings_v2.Egais_ObjectID);
            Organization_v3 org;
            if (CurrentSettings_v2.Egais_CurrentOrganization != null)
                org = CurrentSettings_v2.Egais_CurrentOrganization;
            else
            {
                Organization_v3.GetOrganizations();
                org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == ob.OrganizationID);
            }

            // An object with no tax number (KPP) is written as FLType without KPP. Otherwise it is
            // written as ULType with the object's KPP and the organization's INN.
            if (string.IsNullOrWhiteSpace(ob.TaxNumber))
                item = new FLType()
                {
                    FullName = org.DisplayName,
                    ShortName = org.DisplayName,
                    ClientRegId = CurrentSettings_v2.Egais_FsrarID,
                    INN = org.IdentityNumber,
                    address = new OrgAddressTypeULFL()
                    {
                        description = ob.Address,
                        Country = "643",
                        RegionCode = org.IdentityNumber.Length >= 2 ? org.IdentityNumber.Substring(0, 2) : string.Empty
                    }

                };
            else
                item = new ULType()
                {
                    FullName = org.DisplayName,
                    ShortName = org.DisplayName,
                    ClientRegId = CurrentSettings_v2.Egais_FsrarID,
                    KPP = ob.TaxNumber,
                    INN = org.IdentityNumber,
                    address = new OrgAddressTypeULFL()
                    {
                        description = ob.Address,
                        Country = "643",
                        RegionCode = org.IdentityNumber.Length >= 2 ? org.IdentityNumber.Substring(0, 2) : string.Empty
                    }

                };
            // The item built above becomes the single Item of an OrgInfoRus_v2. In both kinds,
            // RegionCode is the first two characters of the organization's INN, or empty when the
            // INN is shorter. For an INN of "1234567890" that gives "12".
            OrgInfoRus_v2 Shipper = new OrgInfoRus_v2()
            {
                Item = item
            };
            // This replaces any existing fwb.Shipper. Load calls the method only when the shipper
            // or its Item is missing.
            fwb.Shipper = Shipper;
        }
        /// <summary>
        /// Builds fwb.Consignee from the counterparty fields stored in the ReturnTransfer. The type
        /// depends on which identifiers are present.
        /// </summary>
        private void GetConsigne(ReturnTransfer rt)
        {
            object item = null;
            // No KPP and no INN gives FOType, which has no INN or region code. No KPP but an INN
            // gives FLType. A KPP gives ULType.
            if (string.IsNullOrWhiteSpace(rt.ShipperKPP)) // FL
            {
                if (string.IsNullOrWhiteSpace(rt.ShipperINN)) // FO
                    item = new FOType()
                    {
                        FullName = rt.Shipper,
                        ShortName = rt.Shipper,
                        ClientRegId = rt.ShipperFSRARID,
                        address = new OrgAddressTypeFOTS()
                        {
                            description = rt.ShipperAddress,
                            Country = "643"
                        }
                    };
                else
                    item = new FLType()
                    {
                        FullName = rt.Shipper,
                        ShortName = rt.Shipper,
                        ClientRegId = rt.ShipperFSRARID,
                        INN = rt.ShipperINN,
                        address = new OrgAddressTypeULFL()
                        {
                            description = rt.ShipperAddress,
                            Country = "643",
                            RegionCode = rt.ShipperINN.Substring(0, 2)
                        }
                    };
            }
            else
                item = new ULType()
                {
                    FullName = rt.Shipper,
                    ShortName = rt.Shipper,
                    ClientRegId = rt.ShipperFSRARID,
                    KPP = rt.ShipperKPP,
                    INN = rt.ShipperINN,
                    address = new OrgAddressTypeULFL()
                    {
                        description = rt.ShipperAddress,
                        Country = "643",
                        RegionCode = rt.ShipperINN != null && rt.ShipperINN.Length >= 2 ? rt.ShipperINN.Substring(0, 2) : string.Empty
                    }
                };
            // The ULType branch tests the INN for null and length before taking the region. A KPP
            // with a blank INN therefore still gives ULType, with an empty RegionCode.
            OrgInfo_v2 Consignee = new OrgInfo_v2()
            {
                Item = item
            };
            // This replaces the previous consignee entirely, so picking another counterparty
            // leaves nothing from the earlier one.
            fwb.Consignee = Consignee;
        }

        /// <summary>
        /// Prepares tr for the caller in order: status change, links to sale lines, waybill XML and
        /// sums. It then closes the dialog with OK.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // A waybill with no rows is not saved. The dialog ends with Cancel so the caller keeps
            // its previous data.
            if (fwb.Positions.Count == 0)
            {
                AppLogs.ShowInfo("В документе нет строк. Документ будет закрыт без сохранения.");
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Saving from statuses 8 or 10 moves the document to status 9. Other statuses are left
            // as they are.
            switch (tr.StatusInt)
            {
                case 8:
                case 10:
                    tr.StatusInt = 9;
                    break;
            }

            // For a wholesale sale, every row that came from a sale operation (IDRowOp not 0)
            // records this document's number and the row's form B against that operation line.
            if (typeDoc == EnumInfoTypeDocs.InfoTypeDocs.OptSale)
                foreach (Position_v2 pos in fwb.Positions)
                {
                    if (pos.IDRowOp != 0)
                    {
                        int irow = tr.Number;
                        DataBaseEgaisManager.UpdateOperationsSale(irow.ToString(), pos.FormB, pos.IDRowOp);
                    }
                }

            var xmlS = new XmlSerializer(typeof(FileWaybillV3_v2));
            string xmlN;
            try
            {
                using (MemoryStream strm = new MemoryStream())
                {
                    // The whole waybill, including Positions, which is shared with the grid, is
                    // serialized to XML and read back as UTF-8.
                    xmlS.Serialize(strm,
                        fwb);
                    strm.Position = 0;
                    xmlN = new StreamReader(strm, System.Text.Encoding.UTF8).ReadToEnd();
                }
            }
            catch
            {
                // On a serialization exception the handler returns without setting DialogResult,
                // so the form stays open. The status and sale-line steps above are not undone.
                return;
            }
            tr.FileTTNxml = xmlN;
            // The document sum is the sum of the rows' SumPriceIn. The confirmed sum is set equal
            // to it.
            tr.DocSum = fwb.Positions.Sum(x => x.SumPriceIn);
            tr.DocSumConfirm = tr.DocSum;

            // Setting DialogResult on a modal form closes it. That raises FormClosing and
            // FormClosed, which save the window geometry.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without touching tr. Rows already added or removed stay changed in fwb.Positions,
        /// because the grid edits that list directly.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Rejecting sets status 10 and still stores the current XML, but zeroes both sums. Unlike
        /// Save, an empty document is not checked here.
        /// </summary>
        private void BtnReject_Click(object sender, EventArgs e)
        {
            tr.StatusInt = 10;
            var xmlS = new XmlSerializer(typeof(FileWaybillV3_v2));
            string xmlN;
            using (MemoryStream strm = new MemoryStream())
            {
                xmlS.Serialize(strm,
                    fwb);
                strm.Position = 0;
                xmlN = new StreamReader(strm, System.Text.Encoding.UTF8).ReadToEnd();
            }
            tr.FileTTNxml = xmlN;
            tr.DocSum = 0;
            tr.DocSumConfirm = 0;

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Window geometry is saved on both FormClosing and FormClosed. Serializing_v2.Save runs
        /// twice for each close.
        /// </summary>
        private void FReturnShipper_FormClosed(object sender, FormClosedEventArgs e)
        {
            Serializing();
        }

        private void FReturnShipper_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serializing();
        }

        /// <summary>
        /// Opens the marks viewer for the current row, taken from the grid's bound list by the row
        /// index. Rows with no AmcList entries open nothing. These include beer rows, code-only
        /// rows and rows from a sale document.
        /// </summary>
        private void btnViewExcise_Click(object sender, EventArgs e)
        {
            if (dgvGoodsReturn.CurrentRow == null) return;
            Position_v2 Position_v2 = (Position_v2)((System.ComponentModel.IBindingList)dgvGoodsReturn.DataSource)[dgvGoodsReturn.CurrentRow.Index];

            if (Position_v2.AmcList == null || Position_v2.AmcList.Count() == 0) return;

            using (FViewExciseQuantity fve = new FViewExciseQuantity(Position_v2))
            {
                fve.ShowDialog(this);
            }
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form even while the grid or the search
        /// box has focus.
        /// </summary>
        private void FReturnShipper_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+M runs the file import, then recalculates every row's sum as PriceIn ×
            // Quantity.
            if (e.KeyCode == Keys.M && e.Alt && e.Control)
            {
                CompleteFromFile();
                foreach (Position_v2 Position_v2 in Positions)
                {
                    Position_v2.SumPriceIn = Position_v2.PriceIn * Position_v2.Quantity;
                }
            }

            // Ctrl+F4 is the keyboard form of the "from document" button and works only for a
            // wholesale sale. The sums here use PriceOut without rounding, whereas the button
            // rounds it.
            if (e.KeyCode == Keys.F4 && e.Control)
            {
                if (typeDoc != EnumInfoTypeDocs.InfoTypeDocs.OptSale) return;

                CompleteFromOperation();
                foreach (Position_v2 Position_v2 in Positions)
                {
                    Position_v2.SumPriceIn = Position_v2.PriceOut * Position_v2.Quantity;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then lets the user pick a sale operation for this EGAIS object.
        /// The current rows are cleared only after a document has actually been chosen.
        /// </summary>
        void CompleteFromOperation()
        {
            if (MessageExtra.ShowQuestion(this, "Выбрать операцию-основание?",
                "Вы действительно хотите выбрать ранее созданную операцию [Продажа]?",
                Lang.Да, "После нажатия будет открыт менеджер документов для выбора операции [Продажа]. После выбора операции будет очищен набранный список товаров и заменён на товары из операции.",
                Lang.Нет, "", "", "", "", "") == DialogResult.No) return;

            using (FDocuments docs = new FDocuments(EDocOpen.ShowAsDialog))
            {
                docs.objectId = CurrentSettings_v2.Egais_ObjectID;
                docs.typeOperation = 2;
                if (docs.ShowDialog(this) != DialogResult.OK) { return; }

                Positions.Clear();
                GetGoodsFromOp(docs.selectedDocument);
            }
        }

        /// <summary>
        /// Replaces the rows with the beer lines of the chosen sale document and stores its number
        /// in tr.OperNumber. Lines not marked as beer are skipped and listed in the error report.
        /// </summary>
        void GetGoodsFromOp(BusinesLogic.Document doc)
        {
            int errCount = 0;
            StringBuilder sbErrString = new StringBuilder();
            AppLogs.Info($"Заполнение операции из документа продажи №[{doc.DocNumber}].");

            // OperNumber is set before any line is checked, so it is stored even when every line
            // is skipped.
            tr.OperNumber = doc.DocNumber;

            foreach (Operation op in doc.Items)
            {
                // A fresh row object is made for each operation line. CreateReturnFromDoc may add
                // several rows starting from it.
                Position_v2 Position_v2 = new Position_v2();
                Position_v2.MarkCodes = new List<string>();

                // This filter uses the catalogue's goods subtype. CreateReturnFromDoc then checks
                // IsBeer on the register row, so a line can pass here and still be reported there.
                if (op.Good.Property.GoodSubType != EGoodSubType.BeerWithExcise
                    && op.Good.Property.GoodSubType != EGoodSubType.BeerWithoutExcise)
                {
                    errCount++;
                    sbErrString.AppendLine($"{errCount}. Товар Код [{op.Code}] [{op.DisplayName}] не был добавлен в операцию, т.к. не отмечен как пиво.");
                    continue;
                }

                // The operation's quantity is passed in as the fact quantity. CreateReturnFromDoc
                // reads it as the amount to take from the register.
                Position_v2.PurshaseQuantity = op.Quantity;
                // The return value is ignored. Only an empty register returns false, and that case
                // is already logged inside.
                CreateReturnFromDoc(0, op.Code, ref Position_v2, ref errCount, ref sbErrString, op.PriceIn, op.PriceOut, op.ID);
            }

            if (errCount > 0)
            {
                AppLogs.Info("Не все товары были добавлены из документа.");
                MessageExtra.ShowWarning_ExpandText(this, "Имеются ошибки при добавлении товаров.",
                  "Не все товары из документа были добавлены в операцию.",
                  "", "", "Подробнее..", sbErrString.ToString(), true);
            }
        }

        /// <summary>
        /// Copies goods, EGAIS and form A/B data into a row and numbers it Count + 1. FormB and
        /// FormBRegInfo both get FormaB: the visible "Справка Б" column binds to FormBRegInfo, and
        /// the duplicate checks compare both.
        /// </summary>
        private void GetPositions(ref Position_v2 Position_v2, QuantityR1 good, EgaisGood eg, FormsAB fab)
        {
            // RowNumber and Identity are Count + 1 at the moment of the call, so callers insert
            // the row right after. The loop in CreateReturnFromDoc keeps this order by inserting
            // each row before building the next.
            Position_v2.RowNumber = Positions.Count + 1;
            Position_v2.Identity = (Positions.Count + 1).ToString();
            Position_v2.ID = good.ID;
            Position_v2.Code = good.Code;
            Position_v2.AlkoCode = eg.AlcoCode;
            Position_v2.FormA = fab.FormaA;
            Position_v2.FormB = fab.FormaB;
            Position_v2.FormBRegInfo = fab.FormaB;
            Position_v2.FullName = good.FullName;
            Position_v2.QuantityBase = good.QuantityBase;
            // QuantityRegBase and QuantityReg both take the form B's register amount. Every caller
            // then overwrites Quantity with its own value.
            Position_v2.QuantityRegBase = fab.QuantityRegBase;
            Position_v2.QuantityReg = fab.QuantityRegBase;
            Position_v2.AlcVolume = eg.AlcVolume;
            // Prices start from the register row. CreateReturnFromDoc then replaces them with the
            // sale operation's prices.
            Position_v2.PriceIn = good.CurPriceIN;
            Position_v2.PriceOut = good.PriceOut;
            Position_v2.Producer = eg.Producer;
            Position_v2.ProductVCode = eg.ProductVCode;
            Position_v2.Measure = good.Measure;
            Position_v2.WbUnitType1 = eg.WbUnitType1;
            Position_v2.Capacity = eg.Capacity;
            DateTime tmp;
            // A bottling date that cannot be parsed leaves BottlingDate as it was, rather than
            // failing the row.
            if (DateTime.TryParse(fab.BottlingDate, out tmp))
            {
                Position_v2.BottlingDate = tmp;
            }
        }

        private void dgvGoodsReturn_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (dgvGoodsReturn.DataSource == null) return;
            // The bound list is Positions, the list the constructor assigned.
            var srcList = ((IBindingList)dgvGoodsReturn.DataSource);
            // Only the last grid row passes this index test. For that row the fact quantity cell
            // turns red when it differs from the quantity.
            var editedEmp = (e.RowIndex + 1 >= dgvGoodsReturn.Rows.Count) ? (Position_v2)srcList?[e.RowIndex] : null;
            if (editedEmp == null) return;

            // Only the red case is set here. A row whose quantities match keeps whatever cell
            // style it already has.
            if (editedEmp.PurshaseQuantity != editedEmp.Quantity)
                dgvGoodsReturn.Rows[e.RowIndex].Cells["PurshaseQuantity"].Style.ForeColor = Color.Red;
        }

        /// <summary>
        /// Removes the current row and renumbers the rest. CurrentRow is used directly, so the menu
        /// must open only over a row, which CellMouseClick ensures by ignoring header clicks.
        /// </summary>
        private void tsmiDeleteRow_Click(object sender, EventArgs e)
        {
            Position_v2 Position_v2 = (Position_v2)((IBindingList)dgvGoodsReturn.DataSource)[dgvGoodsReturn.CurrentRow.Index];

            // The last remaining row is never removed, so the grid always keeps at least one line
            // once filled. The remaining rows are then renumbered 1..n in both RowNumber and
            // Identity.
            if (Positions.Count > 1) Positions.Remove(Position_v2);
            int ir = 1;
            foreach (Position_v2 Position_v2_upd in Positions)
            {
                Position_v2_upd.RowNumber = ir;
                Position_v2_upd.Identity = ir.ToString();
                ir++;
            }
        }

        /// <summary>
        /// A right click first makes the clicked cell current, so the context menu actions (view
        /// marks, delete) work on that row. Header clicks (row -1) are ignored.
        /// </summary>
        private void dgvGoodsReturn_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (e.Button == MouseButtons.Right)
            {
                // Selecting the row does not move CurrentRow. Setting CurrentCell does, and the
                // menu handlers read CurrentRow.
                dgvGoodsReturn.Rows[e.RowIndex].Selected = true;
                dgvGoodsReturn.CurrentCell = dgvGoodsReturn.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // MousePosition is in screen coordinates, so the menu opens at the cursor wherever
                // the grid sits.
                cmsMain.Show(MousePosition);
            }
        }

        /// <summary>
        /// Enter in the search box adds what was typed or scanned. Other keys are ignored by this
        /// handler.
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            AddPosition(ktbSearch.Text);
        }

        /// <summary>
        /// The search button inside the box does the same as pressing Enter.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            AddPosition(ktbSearch.Text);
        }

        /// <summary>
        /// Adds a row from the search box. Empty input offers two choices: Yes imports from a file,
        /// and Cancel (the third button) opens the catalogue.
        /// </summary>
        private void AddPosition(string writeCode)
        {
            // The row object gets an empty MarkCodes list because CreateReturn adds a scanned mark
            // to it.
            Position_v2 Position_v2 = new Position_v2();
            Position_v2.MarkCodes = new List<string>();

            if (string.IsNullOrWhiteSpace(writeCode))
            {
                // Any result other than the two handled below returns without adding anything.
                var d = MessageExtra.ShowQuestion(this, "Выберите действие", "Код товара или марка не введены.",
                    "Заполнить из файла (только крепкий алкоголь).", "Выберите файл с марками, которые будут добавлены в документ.",
                    "", "", "Открыть справочник.", "Выберите товар в ручную. Если выбранный товар присутствует на 1 регистре он будет добавлен в документ.", "", "");

                if (d == DialogResult.Yes)
                {
                    CompleteFromFile();
                }
                else if (d == DialogResult.Cancel)
                {
                    // The prepared object is passed in, but CompleteFromDictionary creates its own
                    // for each selected item.
                    CompleteFromDictionary(Position_v2);
                }
                return;
            }

            // The box is cleared before the lookup, so a failed code or mark has to be scanned
            // again.
            ktbSearch.Clear();

            // In interactive mode CreateReturn has already shown the reason for a failure, so the
            // method just stops here.
            if (CreateReturn(0, writeCode, ref Position_v2) == false) return;

            // After a successful add, the last row is made current. With a mark merged into an
            // existing row, this is still the last row, not the merged one.
            dgvGoodsReturn.CurrentCell = dgvGoodsReturn.Rows[Positions.Count - 1].Cells["Code"];
            dgvGoodsReturn.Refresh();
        }

        /// <summary>
        /// Заполнить строки из текстового файла
        /// </summary>
        private void CompleteFromFile()
        {
            // Reads marks from a file of any type, adds each through CreateReturn in batch mode so
            // that no dialog interrupts the loop, then reports the failures in one summary.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Все файлы|*.*";
            if (ofd.ShowDialog() != DialogResult.OK) return;
            // CreateReturn repeats this check for every mark. Checking once here avoids a list
            // with the same error on every line.
            if (!bsQuantityList.Any())
            {
                const string message = "На 1 регистре нет товаров, запросите остатки из УТМ и должитесь их прихода.";
                AppLogs.ShowInfo(message);
                return;
            }

            // For example, "A;B\r\nC" splits into A, B and C. The empty piece between CR and LF is
            // dropped by RemoveEmptyEntries.
            string[] separators = new string[3] { "\r", "\n", ";" };
            string[] listToAddFromFile_2;
            using (StreamReader sr = new StreamReader(new FileStream(ofd.FileName, FileMode.Open)))
            {
                var buffer = sr.ReadToEnd();
                listToAddFromFile_2 = buffer.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            }

            // Pieces that hold only whitespace disappear after Trim, so trailing spaces or tabs do
            // not become extra failed marks.
            var listToAddFromFile = listToAddFromFile_2.Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            if (listToAddFromFile.Length == 0)
            {
                const string message = "В файле нет марок для добавления.";
                AppLogs.ShowInfo(message);
                return;
            }

            string previousText = Text;
            int errorsCount = 0;
            int successCount = 0;
            StringBuilder sbErrorMessages = new StringBuilder();
            AppLogs.Info($"Заполнение из файла [{ofd.FileName}]. Марок: {listToAddFromFile.Length}.");
            try
            {
                for (int i = 0; i < listToAddFromFile.Length; i++)
                {
                    // The window title shows progress, for example "… Добавление марки 3 из 120".
                    // Update() repaints it during the synchronous loop.
                    Text = string.Format("{0}. Добавление марки {1} из {2}", previousText, i + 1, listToAddFromFile.Length);
                    Update();
                    Position_v2 Position_v2 = new Position_v2();
                    Position_v2.MarkCodes = new List<string>();
                    // Each mark gets a fresh row object. A mark that joins an existing row leaves
                    // this object unused.
                    if (CreateReturn(0, listToAddFromFile[i], ref Position_v2, false, out string error))
                    {
                        successCount++;
                    }
                    else
                    {
                        errorsCount++;
                        sbErrorMessages.AppendLine($"{errorsCount}. {error ?? "Марка [" + listToAddFromFile[i] + "] не добавлена."}");
                    }
                }
            }
            finally
            {
                // The original title is restored even if a mark throws partway through.
                Text = previousText;
            }

            dgvGoodsReturn.Refresh();

            // A report is shown only when at least one mark failed. A fully successful import only
            // refreshes the grid.
            if (errorsCount <= 0) return;
            AppLogs.Info($"Не все марки были добавлены из файла. Добавлено: {successCount} из {listToAddFromFile.Length}.\n{sbErrorMessages}");
            MessageExtra.ShowWarning_ExpandText(this, "Имеются ошибки при добавлении марок.",
                $"Добавлено марок: {successCount} из {listToAddFromFile.Length}. Не найденные на 1 регистре не добавлены.",
                "", "", "Подробнее..", sbErrorMessages.ToString(), true);
        }

        /// <summary>
        /// Adds each item chosen from the catalogue by its code, in interactive mode. Each failure
        /// shows its own message, and the remaining items are still tried.
        /// </summary>
        private void CompleteFromDictionary(Position_v2 Position_v2)
        {
            using (FDictionary fd = new FDictionary("", "", false))
            {
                fd.TypeData = 2;
                fd.TypeChange = 5;
                fd.ObjectID = CurrentSettings_v2.Egais_ObjectID;

                if (fd.ShowDialog(this) != DialogResult.OK) return;

                foreach (IDictionary_v2 ds in fd.selectedItems)
                {
                    Position_v2 = new Position_v2();
                    // CreateReturn runs in interactive mode here. A non-beer code shows the "read
                    // the mark" message, and the loop moves on to the next item.
                    if (CreateReturn(0, ds.Code, ref Position_v2) == true)
                    {
                        // After each successful item the last row becomes current, so the grid
                        // ends on the last row added.
                        dgvGoodsReturn.CurrentCell = dgvGoodsReturn.Rows[Positions.Count - 1].Cells["Code"];
                        dgvGoodsReturn.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// After an edit, the sum is recalculated from PriceOut for a wholesale sale and from
        /// PriceIn otherwise. The fact quantity is reset to the edited quantity.
        /// </summary>
        private void dgvGoodsReturn_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Quantity, PriceIn and PriceOut are the editable bound columns, so editing a price
            // also runs this recalculation. For example, Quantity 4 and PriceIn 150 give
            // SumPriceIn 600 outside OptSale.
            Position_v2 Position_v2 = (Position_v2)((IBindingList)dgvGoodsReturn.DataSource)[dgvGoodsReturn.CurrentRow.Index];
            Position_v2.SumPriceIn = (typeDoc == EnumInfoTypeDocs.InfoTypeDocs.OptSale) ? Position_v2.PriceOut * Position_v2.Quantity : Position_v2.PriceIn * Position_v2.Quantity;
            Position_v2.PurshaseQuantity = Position_v2.Quantity;

            dgvGoodsReturn.Refresh();
        }

        /// <summary>
        /// The dialog result is not checked. Only what fTransport does with the object it receives
        /// changes the waybill.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            Forms.fTransport transport = new Forms.fTransport(fwb.transportType3);
            transport.ShowDialog(this);
        }

        private void btnAddFromOp_Click(object sender, EventArgs e)
        {
            // The button is visible only for OptSale. This test also stops the import for any
            // other document type.
            if (typeDoc != EnumInfoTypeDocs.InfoTypeDocs.OptSale) return;

            CompleteFromOperation();
            // Every row is recalculated, not only the imported ones, once the operation import
            // returns.
            foreach (Position_v2 Position_v2 in Positions)
            {
                // The button path rounds PriceOut to 2 decimals with Math.Round's default to-even
                // rule before multiplying. For example, 12.345 becomes 12.34.
                Position_v2.SumPriceIn = Math.Round(Position_v2.PriceOut, 2) * Position_v2.Quantity;
            }
        }

        /// <summary>
        /// The designer container owns the context menu, so disposing it releases cmsMain.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with four stacked rows: buttons, party panels, search box and grid. Each
        /// handler above is wired here. The left group, headed "Получатель", shows the counterparty
        /// through the klShipper labels and the picker button. The grid's FormB and FormBRegInfo
        /// columns bind to each other's property name, and only the first is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FReturnShipper));
            this.dgvGoodsReturn = new LormeVan.UI.Components.TeltaRexDataGridView();
            this.Identity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Measure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityRegBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FormA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FormB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurshaseQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PriceIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PriceOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumPriceIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alcPerccent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alcPercentMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alcPercentMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlkoCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Capacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlcVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FormBRegInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductVCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BottlingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Producer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oldPriceIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantityReg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiViewMarks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.flpSpecial = new System.Windows.Forms.FlowLayoutPanel();
            this.kbAddFromOp = new Krypton.Toolkit.KryptonButton();
            this.kbTransport = new Krypton.Toolkit.KryptonButton();
            this.flpTop = new System.Windows.Forms.FlowLayoutPanel();
            this.kbSaveAndClose = new Krypton.Toolkit.KryptonButton();
            this.kbReject = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.pSearch = new System.Windows.Forms.Panel();
            this.ktbSearch = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSearch = new Krypton.Toolkit.ButtonSpecAny();
            this.tlpInfoPartners = new System.Windows.Forms.TableLayoutPanel();
            this.kgbConsigne = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpConsigne = new System.Windows.Forms.TableLayoutPanel();
            this.klConsigne = new Krypton.Toolkit.KryptonLabel();
            this.klConsigneFSRARID = new Krypton.Toolkit.KryptonLabel();
            this.klConsigneKPP = new Krypton.Toolkit.KryptonLabel();
            this.klConsigneINN = new Krypton.Toolkit.KryptonLabel();
            this.klConsigneAddress = new Krypton.Toolkit.KryptonLabel();
            this.kgbShipper = new Krypton.Toolkit.KryptonGroupBox();
            this.tlpShipper = new System.Windows.Forms.TableLayoutPanel();
            this.klShipperFSRARID = new Krypton.Toolkit.KryptonLabel();
            this.klShipperKPP = new Krypton.Toolkit.KryptonLabel();
            this.ktbShipper = new Krypton.Toolkit.KryptonTextBox();
            this.bsaSelectPartner = new Krypton.Toolkit.ButtonSpecAny();
            this.klShipperINN = new Krypton.Toolkit.KryptonLabel();
            this.klShipperAddress = new Krypton.Toolkit.KryptonLabel();
            this.kgbMain = new Krypton.Toolkit.KryptonGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsReturn)).BeginInit();
            this.cmsMain.SuspendLayout();
            this.tlpForm.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.flpSpecial.SuspendLayout();
            this.flpTop.SuspendLayout();
            this.pSearch.SuspendLayout();
            this.tlpInfoPartners.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbConsigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbConsigne.Panel)).BeginInit();
            this.kgbConsigne.Panel.SuspendLayout();
            this.kgbConsigne.SuspendLayout();
            this.tlpConsigne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbShipper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbShipper.Panel)).BeginInit();
            this.kgbShipper.Panel.SuspendLayout();
            this.kgbShipper.SuspendLayout();
            this.tlpShipper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).BeginInit();
            this.kgbMain.Panel.SuspendLayout();
            this.kgbMain.SuspendLayout();
            this.SuspendLayout();
            // dgvGoodsReturn
            this.dgvGoodsReturn.AllowUserToAddRows = false;
            this.dgvGoodsReturn.AllowUserToDeleteRows = false;
            this.dgvGoodsReturn.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Wheat;
            this.dgvGoodsReturn.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoodsReturn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGoodsReturn.BackgroundColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.dgvGoodsReturn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsReturn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoodsReturn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Identity,
            this.Code,
            this.FullName,
            this.Measure,
            this.QuantityRegBase,
            this.FormA,
            this.FormB,
            this.colBottlingDate,
            this.Quantity,
            this.PurshaseQuantity,
            this.PriceIn,
            this.PriceOut,
            this.SumPriceIn,
            this.ID,
            this.ShortName,
            this.PackID,
            this.alcPerccent,
            this.alcPercentMin,
            this.alcPercentMax,
            this.AlkoCode,
            this.Capacity,
            this.AlcVolume,
            this.FormBRegInfo,
            this.ProductVCode,
            this.BottlingDate,
            this.Producer,
            this.oldPriceIn,
            this.QuantityBase,
            this.QuantityReg});
            this.dgvGoodsReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsReturn.Location = new System.Drawing.Point(0, 0);
            this.dgvGoodsReturn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.dgvGoodsReturn.Name = "dgvGoodsReturn";
            this.dgvGoodsReturn.RowHeadersVisible = false;
            this.dgvGoodsReturn.RowHeadersWidth = 51;
            this.dgvGoodsReturn.RowTemplate.Height = 24;
            this.dgvGoodsReturn.Size = new System.Drawing.Size(896, 371);
            this.dgvGoodsReturn.TabIndex = 24;
            this.dgvGoodsReturn.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGoodsReturn_CellEndEdit);
            this.dgvGoodsReturn.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGoodsReturn_CellMouseClick);
            this.dgvGoodsReturn.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvGoodsReturn_RowPostPaint);
            // Identity
            this.Identity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Identity.DataPropertyName = "Identity";
            this.Identity.HeaderText = "#";
            this.Identity.MinimumWidth = 6;
            this.Identity.Name = "Identity";
            this.Identity.ReadOnly = true;
            this.Identity.Width = 46;
            // Code
            this.Code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Code.DataPropertyName = "Code";
            this.Code.HeaderText = "Код";
            this.Code.MinimumWidth = 6;
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            this.Code.Width = 62;
            // FullName
            this.FullName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FullName.DataPropertyName = "FullName";
            this.FullName.HeaderText = "Имя товара";
            this.FullName.MinimumWidth = 6;
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            // Measure
            this.Measure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Measure.DataPropertyName = "Measure";
            this.Measure.HeaderText = "Ед. изм.";
            this.Measure.MinimumWidth = 6;
            this.Measure.Name = "Measure";
            this.Measure.ReadOnly = true;
            this.Measure.Width = 83;
            // QuantityRegBase
            this.QuantityRegBase.DataPropertyName = "QuantityRegBase";
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = "0";
            this.QuantityRegBase.DefaultCellStyle = dataGridViewCellStyle2;
            this.QuantityRegBase.HeaderText = "Кол-во на Р1";
            this.QuantityRegBase.MinimumWidth = 6;
            this.QuantityRegBase.Name = "QuantityRegBase";
            this.QuantityRegBase.ReadOnly = true;
            // FormA
            this.FormA.DataPropertyName = "FormA";
            this.FormA.HeaderText = "Справка А";
            this.FormA.MinimumWidth = 6;
            this.FormA.Name = "FormA";
            this.FormA.ReadOnly = true;
            // FormB
            this.FormB.DataPropertyName = "FormBRegInfo";
            this.FormB.HeaderText = "Справка Б";
            this.FormB.MinimumWidth = 6;
            this.FormB.Name = "FormB";
            this.FormB.ReadOnly = true;
            // colBottlingDate
            this.colBottlingDate.DataPropertyName = "BottlingDate";
            this.colBottlingDate.HeaderText = "Дата розлива (по ТТН)";
            this.colBottlingDate.MinimumWidth = 6;
            this.colBottlingDate.Name = "colBottlingDate";
            this.colBottlingDate.ReadOnly = true;
            // Quantity
            this.Quantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Quantity.DataPropertyName = "Quantity";
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = "0";
            this.Quantity.DefaultCellStyle = dataGridViewCellStyle3;
            this.Quantity.HeaderText = "Количество";
            this.Quantity.MinimumWidth = 6;
            this.Quantity.Name = "Quantity";
            this.Quantity.Width = 111;
            // PurshaseQuantity
            this.PurshaseQuantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PurshaseQuantity.DataPropertyName = "PurshaseQuantity";
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.PurshaseQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            this.PurshaseQuantity.HeaderText = "Факт. кол-во";
            this.PurshaseQuantity.MinimumWidth = 6;
            this.PurshaseQuantity.Name = "PurshaseQuantity";
            this.PurshaseQuantity.ReadOnly = true;
            this.PurshaseQuantity.Visible = false;
            this.PurshaseQuantity.Width = 125;
            // PriceIn
            this.PriceIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PriceIn.DataPropertyName = "PriceIn";
            dataGridViewCellStyle5.Format = "C2";
            dataGridViewCellStyle5.NullValue = null;
            this.PriceIn.DefaultCellStyle = dataGridViewCellStyle5;
            this.PriceIn.HeaderText = "Прих. цена";
            this.PriceIn.MinimumWidth = 6;
            this.PriceIn.Name = "PriceIn";
            this.PriceIn.Width = 101;
            // PriceOut
            this.PriceOut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PriceOut.DataPropertyName = "PriceOut";
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.NullValue = null;
            this.PriceOut.DefaultCellStyle = dataGridViewCellStyle6;
            this.PriceOut.HeaderText = "Розн.цена";
            this.PriceOut.MinimumWidth = 6;
            this.PriceOut.Name = "PriceOut";
            this.PriceOut.Visible = false;
            this.PriceOut.Width = 125;
            // SumPriceIn
            this.SumPriceIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.SumPriceIn.DataPropertyName = "SumPriceIn";
            dataGridViewCellStyle7.Format = "C2";
            dataGridViewCellStyle7.NullValue = "0";
            this.SumPriceIn.DefaultCellStyle = dataGridViewCellStyle7;
            this.SumPriceIn.HeaderText = "Стоимость";
            this.SumPriceIn.MinimumWidth = 6;
            this.SumPriceIn.Name = "SumPriceIn";
            this.SumPriceIn.ReadOnly = true;
            this.SumPriceIn.Width = 109;
            // ID
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.MinimumWidth = 6;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // ShortName
            this.ShortName.DataPropertyName = "ShortName";
            this.ShortName.HeaderText = "ShortName";
            this.ShortName.MinimumWidth = 6;
            this.ShortName.Name = "ShortName";
            this.ShortName.ReadOnly = true;
            this.ShortName.Visible = false;
            // PackID
            this.PackID.DataPropertyName = "PackID";
            this.PackID.HeaderText = "PackID";
            this.PackID.MinimumWidth = 6;
            this.PackID.Name = "PackID";
            this.PackID.ReadOnly = true;
            this.PackID.Visible = false;
            // alcPerccent
            this.alcPerccent.DataPropertyName = "alcPerccent";
            this.alcPerccent.HeaderText = "alcPerccent";
            this.alcPerccent.MinimumWidth = 6;
            this.alcPerccent.Name = "alcPerccent";
            this.alcPerccent.ReadOnly = true;
            this.alcPerccent.Visible = false;
            // alcPercentMin
            this.alcPercentMin.DataPropertyName = "alcPercentMin";
            this.alcPercentMin.HeaderText = "alcPercentMin";
            this.alcPercentMin.MinimumWidth = 6;
            this.alcPercentMin.Name = "alcPercentMin";
            this.alcPercentMin.ReadOnly = true;
            this.alcPercentMin.Visible = false;
            // alcPercentMax
            this.alcPercentMax.DataPropertyName = "alcPercentMax";
            this.alcPercentMax.HeaderText = "alcPercentMax";
            this.alcPercentMax.MinimumWidth = 6;
            this.alcPercentMax.Name = "alcPercentMax";
            this.alcPercentMax.ReadOnly = true;
            this.alcPercentMax.Visible = false;
            // AlkoCode
            this.AlkoCode.DataPropertyName = "AlkoCode";
            this.AlkoCode.HeaderText = "AlkoCode";
            this.AlkoCode.MinimumWidth = 6;
            this.AlkoCode.Name = "AlkoCode";
            this.AlkoCode.ReadOnly = true;
            this.AlkoCode.Visible = false;
            // Capacity
            this.Capacity.DataPropertyName = "Capacity";
            this.Capacity.HeaderText = "Capacity";
            this.Capacity.MinimumWidth = 6;
            this.Capacity.Name = "Capacity";
            this.Capacity.ReadOnly = true;
            this.Capacity.Visible = false;
            // AlcVolume
            this.AlcVolume.DataPropertyName = "AlcVolume";
            this.AlcVolume.HeaderText = "AlcVolume";
            this.AlcVolume.MinimumWidth = 6;
            this.AlcVolume.Name = "AlcVolume";
            this.AlcVolume.ReadOnly = true;
            this.AlcVolume.Visible = false;
            // FormBRegInfo
            this.FormBRegInfo.DataPropertyName = "FormB";
            this.FormBRegInfo.HeaderText = "FormB";
            this.FormBRegInfo.MinimumWidth = 6;
            this.FormBRegInfo.Name = "FormBRegInfo";
            this.FormBRegInfo.ReadOnly = true;
            this.FormBRegInfo.Visible = false;
            // ProductVCode
            this.ProductVCode.DataPropertyName = "ProductVCode";
            this.ProductVCode.HeaderText = "ProductVCode";
            this.ProductVCode.MinimumWidth = 6;
            this.ProductVCode.Name = "ProductVCode";
            this.ProductVCode.ReadOnly = true;
            this.ProductVCode.Visible = false;
            // BottlingDate
            this.BottlingDate.DataPropertyName = "BottlingDate";
            this.BottlingDate.HeaderText = "BottlingDate";
            this.BottlingDate.MinimumWidth = 6;
            this.BottlingDate.Name = "BottlingDate";
            this.BottlingDate.ReadOnly = true;
            this.BottlingDate.Visible = false;
            // Producer
            this.Producer.DataPropertyName = "Producer";
            this.Producer.HeaderText = "Producer";
            this.Producer.MinimumWidth = 6;
            this.Producer.Name = "Producer";
            this.Producer.ReadOnly = true;
            this.Producer.Visible = false;
            // oldPriceIn
            this.oldPriceIn.DataPropertyName = "oldPriceIn";
            this.oldPriceIn.HeaderText = "oldPriceIn";
            this.oldPriceIn.MinimumWidth = 6;
            this.oldPriceIn.Name = "oldPriceIn";
            this.oldPriceIn.ReadOnly = true;
            this.oldPriceIn.Visible = false;
            // QuantityBase
            this.QuantityBase.DataPropertyName = "QuantityBase";
            this.QuantityBase.HeaderText = "Кол-во в БД";
            this.QuantityBase.MinimumWidth = 6;
            this.QuantityBase.Name = "QuantityBase";
            this.QuantityBase.ReadOnly = true;
            this.QuantityBase.Visible = false;
            // QuantityReg
            this.QuantityReg.DataPropertyName = "QuantityReg";
            this.QuantityReg.HeaderText = "QuantityReg";
            this.QuantityReg.MinimumWidth = 6;
            this.QuantityReg.Name = "QuantityReg";
            this.QuantityReg.ReadOnly = true;
            this.QuantityReg.Visible = false;
            // cmsMain
            this.cmsMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewMarks,
            this.toolStripMenuItem1,
            this.tsmiDeleteRow});
            this.cmsMain.Name = "cmsDeleteRow";
            this.cmsMain.Size = new System.Drawing.Size(224, 62);
            // tsmiViewMarks
            this.tsmiViewMarks.Image = ((System.Drawing.Image)(resources.GetObject("tsmiViewMarks.Image")));
            this.tsmiViewMarks.Name = "tsmiViewMarks";
            this.tsmiViewMarks.Size = new System.Drawing.Size(223, 26);
            this.tsmiViewMarks.Text = "Просмотреть марки";
            this.tsmiViewMarks.Click += new System.EventHandler(this.btnViewExcise_Click);
            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(220, 6);
            // tsmiDeleteRow
            this.tsmiDeleteRow.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDeleteRow.Image")));
            this.tsmiDeleteRow.Name = "tsmiDeleteRow";
            this.tsmiDeleteRow.Size = new System.Drawing.Size(223, 26);
            this.tsmiDeleteRow.Text = "Удалить строку";
            this.tsmiDeleteRow.Click += new System.EventHandler(this.tsmiDeleteRow_Click);
            // tlpForm
            this.tlpForm.BackColor = System.Drawing.Color.Transparent;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpTop, 0, 0);
            this.tlpForm.Controls.Add(this.pSearch, 0, 2);
            this.tlpForm.Controls.Add(this.tlpInfoPartners, 0, 1);
            this.tlpForm.Controls.Add(this.kgbMain, 0, 3);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(3, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 4;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(906, 593);
            this.tlpForm.TabIndex = 1;
            // tlpTop
            this.tlpTop.BackColor = System.Drawing.Color.Transparent;
            this.tlpTop.ColumnCount = 2;
            this.tlpForm.SetColumnSpan(this.tlpTop, 2);
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 302F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Controls.Add(this.flpSpecial, 1, 0);
            this.tlpTop.Controls.Add(this.flpTop, 0, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(906, 50);
            this.tlpTop.TabIndex = 20;
            // flpSpecial
            this.flpSpecial.Controls.Add(this.kbAddFromOp);
            this.flpSpecial.Controls.Add(this.kbTransport);
            this.flpSpecial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSpecial.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpSpecial.Location = new System.Drawing.Point(604, 0);
            this.flpSpecial.Margin = new System.Windows.Forms.Padding(0);
            this.flpSpecial.Name = "flpSpecial";
            this.flpSpecial.Size = new System.Drawing.Size(302, 50);
            this.flpSpecial.TabIndex = 107;
            // kbAddFromOp
            this.kbAddFromOp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbAddFromOp.Location = new System.Drawing.Point(255, 3);
            this.kbAddFromOp.Name = "kbAddFromOp";
            this.kbAddFromOp.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbAddFromOp.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbAddFromOp.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbAddFromOp.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbAddFromOp.Size = new System.Drawing.Size(44, 44);
            this.kbAddFromOp.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbAddFromOp.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbAddFromOp.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbAddFromOp.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbAddFromOp.StateCommon.Border.Rounding = 20F;
            this.kbAddFromOp.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbAddFromOp.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAddFromOp.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbAddFromOp.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbAddFromOp.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbAddFromOp.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbAddFromOp.StateTracking.Border.Rounding = 20F;
            this.kbAddFromOp.TabIndex = 110;
            this.kbAddFromOp.ToolTipValues.Description = "Загрузить товары из выбранного документа";
            this.kbAddFromOp.ToolTipValues.EnableToolTips = true;
            this.kbAddFromOp.ToolTipValues.Heading = "Из документа";
            this.kbAddFromOp.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.kbAddFromOp.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbAddFromOp.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbAddFromOp.Values.Image")));
            this.kbAddFromOp.Values.Text = "";
            this.kbAddFromOp.Click += new System.EventHandler(this.btnAddFromOp_Click);
            // kbTransport
            this.kbTransport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbTransport.Location = new System.Drawing.Point(124, 3);
            this.kbTransport.Name = "kbTransport";
            this.kbTransport.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbTransport.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbTransport.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbTransport.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbTransport.Size = new System.Drawing.Size(125, 44);
            this.kbTransport.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbTransport.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbTransport.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbTransport.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbTransport.StateCommon.Border.Rounding = 20F;
            this.kbTransport.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbTransport.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbTransport.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbTransport.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbTransport.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbTransport.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbTransport.StateTracking.Border.Rounding = 20F;
            this.kbTransport.TabIndex = 109;
            this.kbTransport.ToolTipValues.Description = "Позволяет заполнить транспортный раздел";
            this.kbTransport.ToolTipValues.EnableToolTips = true;
            this.kbTransport.ToolTipValues.Heading = "Транспорт";
            this.kbTransport.ToolTipValues.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.kbTransport.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbTransport.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbTransport.Values.Image")));
            this.kbTransport.Values.Text = "Транспорт";
            this.kbTransport.Click += new System.EventHandler(this.btnTransport_Click);
            // flpTop
            this.flpTop.BackColor = System.Drawing.Color.Transparent;
            this.flpTop.Controls.Add(this.kbSaveAndClose);
            this.flpTop.Controls.Add(this.kbReject);
            this.flpTop.Controls.Add(this.kbClose);
            this.flpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTop.Location = new System.Drawing.Point(0, 0);
            this.flpTop.Margin = new System.Windows.Forms.Padding(0);
            this.flpTop.Name = "flpTop";
            this.flpTop.Size = new System.Drawing.Size(604, 50);
            this.flpTop.TabIndex = 61;
            // kbSaveAndClose
            this.kbSaveAndClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbSaveAndClose.Location = new System.Drawing.Point(3, 3);
            this.kbSaveAndClose.Name = "kbSaveAndClose";
            this.kbSaveAndClose.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbSaveAndClose.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbSaveAndClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSaveAndClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSaveAndClose.Size = new System.Drawing.Size(183, 44);
            this.kbSaveAndClose.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbSaveAndClose.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbSaveAndClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbSaveAndClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSaveAndClose.StateCommon.Border.Rounding = 20F;
            this.kbSaveAndClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbSaveAndClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSaveAndClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbSaveAndClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbSaveAndClose.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbSaveAndClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbSaveAndClose.StateTracking.Border.Rounding = 20F;
            this.kbSaveAndClose.TabIndex = 30;
            this.kbSaveAndClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbSaveAndClose.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbSaveAndClose.Values.Image")));
            this.kbSaveAndClose.Values.Text = "Сохранить и закрыть";
            this.kbSaveAndClose.Click += new System.EventHandler(this.BtnSave_Click);
            // kbReject
            this.kbReject.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbReject.Location = new System.Drawing.Point(192, 3);
            this.kbReject.Name = "kbReject";
            this.kbReject.OverrideDefault.Back.Color1 = System.Drawing.Color.White;
            this.kbReject.OverrideDefault.Back.Color2 = System.Drawing.Color.White;
            this.kbReject.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbReject.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbReject.Size = new System.Drawing.Size(210, 44);
            this.kbReject.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kbReject.StateCommon.Back.Color2 = System.Drawing.Color.White;
            this.kbReject.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbReject.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbReject.StateCommon.Border.Rounding = 20F;
            this.kbReject.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbReject.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbReject.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbReject.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbReject.StateTracking.Border.Color1 = System.Drawing.Color.DarkOrange;
            this.kbReject.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbReject.StateTracking.Border.Rounding = 20F;
            this.kbReject.TabIndex = 31;
            this.kbReject.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbReject.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbReject.Values.Image")));
            this.kbReject.Values.Text = "Отклонить расхождение";
            this.kbReject.Click += new System.EventHandler(this.BtnReject_Click);
            // kbClose
            this.kbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kbClose.Location = new System.Drawing.Point(408, 3);
            this.kbClose.Name = "kbClose";
            this.kbClose.OverrideDefault.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.OverrideDefault.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.OverrideDefault.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.OverrideDefault.Border.Rounding = 20F;
            this.kbClose.Size = new System.Drawing.Size(94, 44);
            this.kbClose.StateCommon.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Back.Color2 = System.Drawing.Color.Transparent;
            this.kbClose.StateCommon.Border.Color1 = System.Drawing.Color.Gainsboro;
            this.kbClose.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateCommon.Border.Rounding = 20F;
            this.kbClose.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kbClose.StateCommon.Content.ShortText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateCommon.Content.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.kbClose.StateTracking.Back.Color1 = System.Drawing.Color.Transparent;
            this.kbClose.StateTracking.Border.Color1 = System.Drawing.Color.Firebrick;
            this.kbClose.StateTracking.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.kbClose.StateTracking.Border.Rounding = 20F;
            this.kbClose.TabIndex = 28;
            this.kbClose.Values.DropDownArrowColor = System.Drawing.Color.Empty;
            this.kbClose.Values.Text = "Закрыть";
            this.kbClose.Click += new System.EventHandler(this.BtnCancel_Click);
            // pSearch
            this.pSearch.BackColor = System.Drawing.Color.Transparent;
            this.pSearch.Controls.Add(this.ktbSearch);
            this.pSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSearch.Location = new System.Drawing.Point(0, 160);
            this.pSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new System.Drawing.Size(906, 50);
            this.pSearch.TabIndex = 106;
            // ktbSearch
            this.ktbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ktbSearch.ButtonSpecs.Add(this.bsaSearch);
            this.ktbSearch.CueHint.Color1 = System.Drawing.Color.DimGray;
            this.ktbSearch.CueHint.CueHintText = "Сканируйте марку или введите код";
            this.ktbSearch.CueHint.Font = new System.Drawing.Font("Segoe UI Variable Display", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbSearch.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbSearch.Location = new System.Drawing.Point(6, 10);
            this.ktbSearch.Name = "ktbSearch";
            this.ktbSearch.Size = new System.Drawing.Size(892, 36);
            this.ktbSearch.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbSearch.StateCommon.Border.Rounding = 4F;
            this.ktbSearch.StateCommon.Content.Font = new System.Drawing.Font("Segoe UI Variable Display", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbSearch.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(242, 242, 249);
            this.ktbSearch.TabIndex = 0;
            this.ktbSearch.WordWrap = false;
            this.ktbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // bsaSearch
            this.bsaSearch.Image = ((System.Drawing.Image)(resources.GetObject("bsaSearch.Image")));
            this.bsaSearch.Text = "Найти и добавить";
            this.bsaSearch.UniqueName = "e8eb0f7c29144b70985f6976070c97bd";
            this.bsaSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // tlpInfoPartners
            this.tlpInfoPartners.ColumnCount = 2;
            this.tlpInfoPartners.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfoPartners.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfoPartners.Controls.Add(this.kgbConsigne, 1, 0);
            this.tlpInfoPartners.Controls.Add(this.kgbShipper, 0, 0);
            this.tlpInfoPartners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoPartners.Location = new System.Drawing.Point(0, 50);
            this.tlpInfoPartners.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfoPartners.Name = "tlpInfoPartners";
            this.tlpInfoPartners.RowCount = 1;
            this.tlpInfoPartners.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfoPartners.Size = new System.Drawing.Size(906, 110);
            this.tlpInfoPartners.TabIndex = 107;
            // kgbConsigne
            this.kgbConsigne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbConsigne.Location = new System.Drawing.Point(456, 3);
            this.kgbConsigne.Panel.Controls.Add(this.tlpConsigne);
            this.kgbConsigne.Size = new System.Drawing.Size(447, 104);
            this.kgbConsigne.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbConsigne.TabIndex = 1;
            this.kgbConsigne.Values.Heading = "Отправитель";
            // tlpConsigne
            this.tlpConsigne.ColumnCount = 4;
            this.tlpConsigne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConsigne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConsigne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConsigne.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConsigne.Controls.Add(this.klConsigne, 0, 0);
            this.tlpConsigne.Controls.Add(this.klConsigneFSRARID, 2, 1);
            this.tlpConsigne.Controls.Add(this.klConsigneKPP, 1, 1);
            this.tlpConsigne.Controls.Add(this.klConsigneINN, 0, 1);
            this.tlpConsigne.Controls.Add(this.klConsigneAddress, 0, 2);
            this.tlpConsigne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConsigne.Location = new System.Drawing.Point(0, 0);
            this.tlpConsigne.Name = "tlpConsigne";
            this.tlpConsigne.RowCount = 3;
            this.tlpConsigne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpConsigne.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConsigne.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConsigne.Size = new System.Drawing.Size(443, 76);
            this.tlpConsigne.TabIndex = 2;
            // klConsigne
            this.tlpConsigne.SetColumnSpan(this.klConsigne, 4);
            this.klConsigne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klConsigne.Location = new System.Drawing.Point(3, 3);
            this.klConsigne.Name = "klConsigne";
            this.klConsigne.Size = new System.Drawing.Size(437, 26);
            this.klConsigne.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigne.StateCommon.ShortText.TextV = Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.klConsigne.TabIndex = 6;
            this.klConsigne.Values.Text = "Нет данных";
            // klConsigneFSRARID
            this.klConsigneFSRARID.Location = new System.Drawing.Point(279, 35);
            this.klConsigneFSRARID.Name = "klConsigneFSRARID";
            this.klConsigneFSRARID.Size = new System.Drawing.Size(179, 24);
            this.klConsigneFSRARID.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneFSRARID.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneFSRARID.TabIndex = 4;
            this.klConsigneFSRARID.Values.ExtraText = "Нет данных";
            this.klConsigneFSRARID.Values.Text = "ФСРАР ИД";
            // klConsigneKPP
            this.klConsigneKPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klConsigneKPP.Location = new System.Drawing.Point(142, 35);
            this.klConsigneKPP.Name = "klConsigneKPP";
            this.klConsigneKPP.Size = new System.Drawing.Size(131, 24);
            this.klConsigneKPP.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneKPP.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneKPP.TabIndex = 3;
            this.klConsigneKPP.Values.ExtraText = "Нет данных";
            this.klConsigneKPP.Values.Text = "КПП";
            // klConsigneINN
            this.klConsigneINN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klConsigneINN.Location = new System.Drawing.Point(3, 35);
            this.klConsigneINN.Name = "klConsigneINN";
            this.klConsigneINN.Size = new System.Drawing.Size(133, 24);
            this.klConsigneINN.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneINN.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneINN.TabIndex = 2;
            this.klConsigneINN.Values.ExtraText = "Нет данных";
            this.klConsigneINN.Values.Text = "ИНН";
            // klConsigneAddress
            this.klConsigneAddress.AutoSize = false;
            this.tlpConsigne.SetColumnSpan(this.klConsigneAddress, 4);
            this.klConsigneAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klConsigneAddress.Location = new System.Drawing.Point(3, 65);
            this.klConsigneAddress.Name = "klConsigneAddress";
            this.klConsigneAddress.Size = new System.Drawing.Size(437, 8);
            this.klConsigneAddress.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneAddress.StateCommon.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.klConsigneAddress.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klConsigneAddress.TabIndex = 5;
            this.klConsigneAddress.Values.ExtraText = "Нет данных";
            this.klConsigneAddress.Values.Text = "Адрес";
            // kgbShipper
            this.kgbShipper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbShipper.Location = new System.Drawing.Point(3, 3);
            this.kgbShipper.Panel.Controls.Add(this.tlpShipper);
            this.kgbShipper.Size = new System.Drawing.Size(447, 104);
            this.kgbShipper.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbShipper.TabIndex = 0;
            this.kgbShipper.Values.Heading = "Получатель";
            // tlpShipper
            this.tlpShipper.ColumnCount = 4;
            this.tlpShipper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpShipper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpShipper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpShipper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpShipper.Controls.Add(this.klShipperFSRARID, 2, 1);
            this.tlpShipper.Controls.Add(this.klShipperKPP, 1, 1);
            this.tlpShipper.Controls.Add(this.ktbShipper, 0, 0);
            this.tlpShipper.Controls.Add(this.klShipperINN, 0, 1);
            this.tlpShipper.Controls.Add(this.klShipperAddress, 0, 2);
            this.tlpShipper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpShipper.Location = new System.Drawing.Point(0, 0);
            this.tlpShipper.Name = "tlpShipper";
            this.tlpShipper.RowCount = 3;
            this.tlpShipper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpShipper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpShipper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpShipper.Size = new System.Drawing.Size(443, 76);
            this.tlpShipper.TabIndex = 2;
            // klShipperFSRARID
            this.klShipperFSRARID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klShipperFSRARID.Location = new System.Drawing.Point(279, 39);
            this.klShipperFSRARID.Name = "klShipperFSRARID";
            this.klShipperFSRARID.Size = new System.Drawing.Size(179, 24);
            this.klShipperFSRARID.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperFSRARID.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperFSRARID.TabIndex = 4;
            this.klShipperFSRARID.Values.ExtraText = "Нет данных";
            this.klShipperFSRARID.Values.Text = "ФСРАР ИД";
            // klShipperKPP
            this.klShipperKPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klShipperKPP.Location = new System.Drawing.Point(142, 39);
            this.klShipperKPP.Name = "klShipperKPP";
            this.klShipperKPP.Size = new System.Drawing.Size(131, 24);
            this.klShipperKPP.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperKPP.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperKPP.TabIndex = 3;
            this.klShipperKPP.Values.ExtraText = "Нет данных";
            this.klShipperKPP.Values.Text = "КПП";
            // ktbShipper
            this.ktbShipper.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ktbShipper.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ktbShipper.ButtonSpecs.Add(this.bsaSelectPartner);
            this.tlpShipper.SetColumnSpan(this.ktbShipper, 4);
            this.ktbShipper.CueHint.Color1 = System.Drawing.Color.DarkGray;
            this.ktbShipper.CueHint.CueHintText = "Получатель не выбран";
            this.ktbShipper.CueHint.Padding = new System.Windows.Forms.Padding(0);
            this.ktbShipper.CueHint.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.ktbShipper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbShipper.Location = new System.Drawing.Point(3, 3);
            this.ktbShipper.Name = "ktbShipper";
            this.ktbShipper.ReadOnly = true;
            this.ktbShipper.Size = new System.Drawing.Size(437, 30);
            this.ktbShipper.StateCommon.Border.DrawBorders = Krypton.Toolkit.PaletteDrawBorders.All;
            this.ktbShipper.StateCommon.Border.Rounding = 4F;
            this.ktbShipper.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ktbShipper.TabIndex = 1;
            this.ktbShipper.WordWrap = false;
            // bsaSelectPartner
            this.bsaSelectPartner.Text = "...";
            this.bsaSelectPartner.UniqueName = "e553a2177fbb4ce0813cd6570925407e";
            this.bsaSelectPartner.Click += new System.EventHandler(this.LblTxtCurrentPartner_Click);
            // klShipperINN
            this.klShipperINN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klShipperINN.Location = new System.Drawing.Point(3, 39);
            this.klShipperINN.Name = "klShipperINN";
            this.klShipperINN.Size = new System.Drawing.Size(133, 24);
            this.klShipperINN.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperINN.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperINN.TabIndex = 2;
            this.klShipperINN.Values.ExtraText = "Нет данных";
            this.klShipperINN.Values.Text = "ИНН";
            // klShipperAddress
            this.klShipperAddress.AutoSize = false;
            this.tlpShipper.SetColumnSpan(this.klShipperAddress, 4);
            this.klShipperAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klShipperAddress.Location = new System.Drawing.Point(3, 69);
            this.klShipperAddress.Name = "klShipperAddress";
            this.klShipperAddress.Size = new System.Drawing.Size(437, 4);
            this.klShipperAddress.StateCommon.LongText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperAddress.StateCommon.LongText.TextH = Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.klShipperAddress.StateCommon.ShortText.Font = new System.Drawing.Font("Segoe UI Variable Display", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.klShipperAddress.TabIndex = 5;
            this.klShipperAddress.Values.ExtraText = "Нет данных";
            this.klShipperAddress.Values.Text = "Адрес";
            // kgbMain
            this.kgbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgbMain.Location = new System.Drawing.Point(3, 213);
            this.kgbMain.Panel.Controls.Add(this.dgvGoodsReturn);
            this.kgbMain.Size = new System.Drawing.Size(900, 377);
            this.kgbMain.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.kgbMain.TabIndex = 108;
            this.kgbMain.Values.Heading = "";
            // FReturnShipper
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 596);
            this.Controls.Add(this.tlpForm);
            this.Font = new System.Drawing.Font("Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 635);
            this.Name = "FReturnShipper";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Возврат поставщику";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FReturnShipper_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FReturnShipper_FormClosed);
            this.Load += new System.EventHandler(this.FReturnShipper_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FReturnShipper_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsReturn)).EndInit();
            this.cmsMain.ResumeLayout(false);
            this.tlpForm.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.flpSpecial.ResumeLayout(false);
            this.flpTop.ResumeLayout(false);
            this.pSearch.ResumeLayout(false);
            this.pSearch.PerformLayout();
            this.tlpInfoPartners.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbConsigne.Panel)).EndInit();
            this.kgbConsigne.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbConsigne)).EndInit();
            this.kgbConsigne.ResumeLayout(false);
            this.tlpConsigne.ResumeLayout(false);
            this.tlpConsigne.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbShipper.Panel)).EndInit();
            this.kgbShipper.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbShipper)).EndInit();
            this.kgbShipper.ResumeLayout(false);
            this.tlpShipper.ResumeLayout(false);
            this.tlpShipper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain.Panel)).EndInit();
            this.kgbMain.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kgbMain)).EndInit();
            this.kgbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
