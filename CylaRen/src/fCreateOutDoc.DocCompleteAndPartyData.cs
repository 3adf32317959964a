/*
 * Moves data in both directions between the form's controls and the document model `doc`.
 * DocComplete validates with CheckAll and stamps the number, date, currency and creation time. It
 * then calls the *InfoComplete methods to copy controls into each section of `doc`, ending with
 * the goods table, and saves through SaveBaseWithOp or SaveBaseWithoutOp. PreparingText goes the
 * other way: it binds some controls directly to `doc` properties, fills others from the first
 * signer, shipment and participant entries through the GetData helpers, and replaces `listGoods`
 * with the document's goods rows. GoodsInfoComplete later writes back whatever `listGoods` holds
 * at that moment.
 */
using Dadata;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;
using System.Drawing;
using LormeVan.UI;
using LormeVan.BusinesLogic;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        /// <summary>
        /// Rebuilds the goods table from `listGoods` on every call, replacing any table already in
        /// `doc`. The totals are the sums of the per-line amounts, each rounded to two decimals.
        /// </summary>
        private void GoodsInfoComplete()
        {
            doc.Документ.ТаблСчФакт = new ФайлДокументТаблСчФакт();
            doc.Документ.ТаблСчФакт.СведТов = listGoods.ToArray();
            doc.Документ.ТаблСчФакт.ВсегоОпл = new ФайлДокументТаблСчФактВсегоОпл();
            // The Specified flags must be true, or XmlSerializer leaves the two total fields out
            // of the output.
            doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовБезНДСВсегоSpecified = true;
            doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовУчНалВсегоSpecified = true;
            doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовУчНалВсего = Math.Round(listGoods.Sum(x => x.СтТовУчНал), 2);
            doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовБезНДСВсего = Math.Round(listGoods.Sum(x => x.СтТовБезНДС), 2);
            doc.Документ.ТаблСчФакт.ВсегоОпл.СумНалВсего = new СумНДСТип();
            // Equal totals mean no tax was charged, so the tax total gets the безНДС enum marker
            // instead of a numeric zero. Otherwise the difference is stored: for example, 1200.00
            // with tax and 1000.00 without gives 200.00.
            if (doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовУчНалВсего == doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовБезНДСВсего)
                doc.Документ.ТаблСчФакт.ВсегоОпл.СумНалВсего.Item = СумНДСТипБезНДС.безНДС;
            else
            {
                doc.Документ.ТаблСчФакт.ВсегоОпл.СумНалВсего.Item = Math.Round(doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовУчНалВсего - doc.Документ.ТаблСчФакт.ВсегоОпл.СтТовБезНДСВсего, 2);
            }
        }

        /// <summary>
        /// Builds the transfer section only when at least one of the two date pickers is checked;
        /// otherwise `doc` keeps whatever СвПродПер it already had. When it runs, a fresh СвПродПер
        /// replaces the previous one, so nothing from the loaded document survives unless the form
        /// shows it.
        /// </summary>
        private void ShipmentInfoComplete()
        {
            if (dtpParentDocDate.Checked || dtpDateOperation.Checked)
            {

                doc.Документ.СвПродПер = new ФайлДокументСвПродПер();
                doc.Документ.СвПродПер.СвПер = new ФайлДокументСвПродПерСвПер();
                doc.Документ.СвПродПер.СвПер.СодОпер = tbOperationContains.Text;
                if (!string.IsNullOrWhiteSpace(tbTypeOperation.Text)) doc.Документ.СвПродПер.СвПер.ВидОпер = tbTypeOperation.Text;
                if (dtpDateOperation.Checked)
                {
                    // The operation date is written only while its picker is checked.
                    // PreparingText sets that checkbox from whether ДатаПер is present, so the
                    // value round-trips.
                    doc.Документ.СвПродПер.СвПер.ДатаПер = dtpDateOperation.Value.ToString("dd.MM.yyyy");
                }
                if (!string.IsNullOrWhiteSpace(tbParentDocName.Text))
                {
                    if (doc.Документ.СвПродПер.СвПер.Items == null)
                    {
                        doc.Документ.СвПродПер.СвПер.Items = new РеквДокТип[1];
                        doc.Документ.СвПродПер.СвПер.Items[0] = new РеквДокТип();
                    }
                    if (!string.IsNullOrWhiteSpace(tbParentDocName.Text)) ((РеквДокТип)doc.Документ.СвПродПер.СвПер.Items[0]).РеквНаимДок = tbParentDocName.Text;
                    else ((РеквДокТип)doc.Документ.СвПродПер.СвПер.Items[0]).РеквНаимДок = "УПД";
                    // A blank base-document number falls back to this document's own number from
                    // ktbDocNumber.
                    if (!string.IsNullOrWhiteSpace(tbParentDocNumber.Text)) ((РеквДокТип)doc.Документ.СвПродПер.СвПер.Items[0]).РеквНомерДок = tbParentDocNumber.Text;
                    else ((РеквДокТип)doc.Документ.СвПродПер.СвПер.Items[0]).РеквНомерДок = ktbDocNumber.Text;
                    ((РеквДокТип)doc.Документ.СвПродПер.СвПер.Items[0]).РеквДатаДок = dtpParentDocDate.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    // With no base-document name, Items holds the enum marker
                    // ФайлДокументСвПродПерСвПерБезДокОснПер.Item1 instead of a РеквДокТип.
                    // PreparingText's type test then skips it when the document is loaded again.
                    doc.Документ.СвПродПер.СвПер.Items = new object[] { ФайлДокументСвПродПерСвПерБезДокОснПер.Item1 };
                    doc.Документ.СвПродПер.СвПер.Items[0] = ФайлДокументСвПродПерСвПерБезДокОснПер.Item1;
                }
                // The person who released the goods is recorded only when a post is entered,
                // always as the РабОргПрод variant. The middle name is optional and left unset
                // when blank.
                if (!string.IsNullOrWhiteSpace(tbReleasingPost.Text))
                {
                    doc.Документ.СвПродПер.СвПер.СвЛицПер = new ФайлДокументСвПродПерСвПерСвЛицПер();
                    doc.Документ.СвПродПер.СвПер.СвЛицПер.Item = new ФайлДокументСвПродПерСвПерСвЛицПерРабОргПрод();
                    ФайлДокументСвПродПерСвПерСвЛицПерРабОргПрод Rel = (ФайлДокументСвПродПерСвПерСвЛицПерРабОргПрод)doc.Документ.СвПродПер.СвПер.СвЛицПер.Item;
                    Rel.Должность = tbReleasingPost.Text;
                    Rel.ФИО = new ФИОТип();
                    Rel.ФИО.Фамилия = tbReleasingFam.Text;
                    Rel.ФИО.Имя = tbReleasingName.Text;
                    if (!string.IsNullOrWhiteSpace(tbReleasingSecondName.Text)) Rel.ФИО.Отчество = tbReleasingSecondName.Text;
                }
            }
        }

        /// <summary>
        /// Reuses the first signer when the array already exists, so fields this method does not
        /// touch keep their loaded values.
        /// </summary>
        private void SignerInfoComplete()
        {
            if (doc.Документ.Подписант == null)
            {
                doc.Документ.Подписант = new ФайлДокументПодписант[1];
                doc.Документ.Подписант[0] = new ФайлДокументПодписант();
            }
            // Both enums are cast straight from SelectedIndex, so each combo box's item order must
            // match the member order of its enum.
            doc.Документ.Подписант[0].СпосПодтПолном = (ФайлДокументПодписантСпосПодтПолном)cbSignerArea.SelectedIndex;
            doc.Документ.Подписант[0].ТипПодпис = (ФайлДокументПодписантТипПодпис)cbSignerStatus.SelectedIndex;
            doc.Документ.Подписант[0].Должн = tbSignerFooting.Text;
            // ФИО is replaced with a new object, so an old middle name is dropped when the
            // middle-name box is blank.
            doc.Документ.Подписант[0].ФИО = new ФИОТип { Имя = ktbSignerName.Text, Фамилия = ktbSignerFam.Text };
            if (!string.IsNullOrWhiteSpace(ktbSignerSecondName.Text)) doc.Документ.Подписант[0].ФИО.Отчество = ktbSignerSecondName.Text;
        }

        private void DocComplete()
        {
            // When CheckAll fails, nothing in `doc` is changed and nothing is saved.
            if (!CheckAll()) return;

            doc.Документ.СвСчФакт.НомерДок = ktbDocNumber.Text;
            doc.Документ.СвСчФакт.ДатаДок = dtpDateDoc.Value.ToString("dd.MM.yyyy");
            // The currency is fixed: code "643" together with the matching name text.
            doc.Документ.СвСчФакт.ДенИзм = new ФайлДокументСвСчФактДенИзм { КодОКВ = "643", НаимОКВ = "Российский рубль" };

            doc.Документ.ДатаИнфПр = DateTime.Now.ToString("dd.MM.yyyy");
            // The time uses dots as separators (HH.mm.ss), not colons.
            doc.Документ.ВремИнфПр = DateTime.Now.ToString("HH.mm.ss");
            doc.Документ.НаимЭконСубСост = ktbSenderFullName.Text;

            // Each call below fills its own section of `doc` from the controls; the goods table
            // and its totals are built last.
            DocInfoComplete();
            SenderInfoComplete();
            ShipperInfoComplete();
            ShipmentInfoComplete();
            SignerInfoComplete();
            BuyerInfoComplete();
            ConsigneInfoComplete();
            GoodsInfoComplete();
            // A zero DocNumberBaseOp makes the user choose whether to also save the operation. Any
            // other value always saves the document alone.
            if (baseDoc.DocNumberBaseOp == 0)
            {
                DialogResult result = MessageExtra.ShowQuestion(this, "Выберите действие", "Хотите сохранить операцию [Продажа]",
                    "Да", "После нажатия будет выполнено сохранение операции в базу данных и сохранение документа УПД",
                    "Нет", "После нажатия будет выполнено сохранение документа УПД в базу данных, но не будетвыполнено сохранение операции [Продажа]",
                    "Отмена", "Не будет выполнено никаких действий", "", "");
                // Cancel returns without saving, but `doc` already holds the values written above.
                if (result == DialogResult.Cancel) return;
                else if (result == DialogResult.No)
                {
                    SaveBaseWithoutOp();
                }
                else if (result == DialogResult.Yes)
                {
                    SaveBaseWithOp();
                }
            }
            else
            {
                SaveBaseWithoutOp();
            }
        }

        /// <summary>
        /// Loads an existing `doc` into the controls. Bindings to doc.Документ.Подписант, an array,
        /// attach to the list's current item, which is its first element. This should run once per
        /// form instance, because adding a second binding for the same control property throws.
        /// That exception lands in the catch and leaves the remaining fields unfilled.
        /// </summary>
        private void PreparingText()
        {
            try
            {
                // Throws if there is no signer; the catch below then shows the error, and the rest
                // of the form stays unfilled.
                ФайлДокументПодписант signer = doc.Документ.Подписант[0];

                cbSignerStatus.DataBindings.Add("SelectedIndex", doc.Документ.Подписант, "ТипПодпис",
                false, DataSourceUpdateMode.OnPropertyChanged);

                cbSignerArea.DataBindings.Add("SelectedIndex", doc.Документ.Подписант, "СпосПодтПолном",
                    false, DataSourceUpdateMode.OnPropertyChanged);

                tbSignerFooting.DataBindings.Add("Text", doc.Документ.Подписант, "Должн",
                false, DataSourceUpdateMode.OnPropertyChanged);

                ktbDocNumber.DataBindings.Add("Text", doc.Документ.СвСчФакт, "НомерДок",
                    false, DataSourceUpdateMode.OnPropertyChanged);
                // The combo index is one less than the enum's numeric value: value 1 selects item
                // 0.
                cbStatusUPD.SelectedIndex = (int)doc.Документ.Функция - 1;

                ktbSignerFam.Text = signer.ФИО.Фамилия;
                ktbSignerName.Text = signer.ФИО.Имя;
                ktbSignerSecondName.Text = signer.ФИО.Отчество;
                dtpDateDoc.DataBindings.Add("Value", doc.Документ.СвСчФакт, "ДатаДок",
                false, DataSourceUpdateMode.OnPropertyChanged);

                // Only the first payment document and the first shipment document are shown.
                if (doc.Документ.СвСчФакт.СвПРД != null && doc.Документ.СвСчФакт.СвПРД[0] != null)
                {
                    ktbPayDoc.Text = doc.Документ.СвСчФакт.СвПРД[0].НомерПРД;
                    dtpDatePayDoc.Value = Convert.ToDateTime(doc.Документ.СвСчФакт.СвПРД[0].ДатаПРД);
                }

                if (doc.Документ.СвСчФакт.ДокПодтвОтгрНом != null && doc.Документ.СвСчФакт.ДокПодтвОтгрНом[0] != null)
                {
                    ktbDocShipmentNumber.Text = doc.Документ.СвСчФакт.ДокПодтвОтгрНом[0].РеквНомерДок;
                    ktbDocShipmentName.Text = doc.Документ.СвСчФакт.ДокПодтвОтгрНом[0].РеквНаимДок;
                    dtpDocShipmentDate.Value = Convert.ToDateTime(doc.Документ.СвСчФакт.ДокПодтвОтгрНом[0].РеквДатаДок);
                    if (doc.Документ.СвСчФакт.СвПРД != null)
                        dtpDatePayDoc.Value = Convert.ToDateTime(doc.Документ.СвСчФакт.СвПРД[0].ДатаПРД);
                }

                if (doc.Документ.СвСчФакт.ДопСвФХЖ1 != null)
                {
                    ktbContractIdentity.Text = doc.Документ.СвСчФакт.ДопСвФХЖ1.ИдГосКон;
                }
                GetDataSender();
                GetDataShipper();
                // Index 3 is the fallback selection. The loop below replaces it with the item
                // whose text equals the stored СодОпер exactly, if one exists.
                cbOperationContains.SelectedIndex = 3;
                tbOperationContains.Text = doc.Документ.СвПродПер?.СвПер?.СодОпер;
                foreach (var item in cbOperationContains.Items)
                {
                    if (item.ToString() == doc.Документ.СвПродПер?.СвПер?.СодОпер)
                    {
                        cbOperationContains.SelectedItem = item;
                        break;
                    }
                }

                tbTypeOperation.Text = doc.Документ.СвПродПер?.СвПер?.ВидОпер;
                if (!string.IsNullOrWhiteSpace(doc.Документ.СвПродПер?.СвПер?.ДатаПер))
                {
                    dtpDateOperation.Value = Convert.ToDateTime(doc.Документ.СвПродПер.СвПер.ДатаПер);
                    dtpDateOperation.Checked = true;
                }
                else
                {
                    dtpDateOperation.Checked = false;
                }

                // The pattern test fails when Items[0] is the no-base-document marker set by
                // ShipmentInfoComplete. In that case the base-document fields are left as they
                // are.
                if (doc.Документ.СвПродПер?.СвПер?.Items[0] != null && doc.Документ.СвПродПер?.СвПер?.Items[0] is РеквДокТип parentDoc)
                {
                    
                    tbParentDocName.Text = parentDoc.РеквНаимДок;
                    tbParentDocNumber.Text = parentDoc.РеквНомерДок;
                    if (!string.IsNullOrWhiteSpace(parentDoc.РеквДатаДок))
                    {
                        dtpParentDocDate.Value = Convert.ToDateTime(parentDoc.РеквДатаДок);
                        dtpParentDocDate.Checked = true;
                    }
                    else
                    {
                        dtpParentDocDate.Checked = false;
                    }
                }

                // Three shapes are handled: the seller's employee and another organisation's
                // representative, both of which carry a post, and a physical person, for whom the
                // post box is cleared.
                if (doc.Документ?.СвПродПер?.СвПер?.СвЛицПер != null)
                {
                    if (doc.Документ.СвПродПер.СвПер.СвЛицПер.Item is ФайлДокументСвПродПерСвПерСвЛицПерРабОргПрод rab)
                    {
                        tbReleasingPost.Text = rab.Должность;
                        tbReleasingFam.Text = rab.ФИО.Фамилия;
                        tbReleasingName.Text = rab.ФИО.Имя;
                        tbReleasingSecondName.Text = rab.ФИО.Отчество;
                    }
                    else if (doc.Документ.СвПродПер.СвПер.СвЛицПер.Item is ФайлДокументСвПродПерСвПерСвЛицПерИнЛицо orgInFace)
                    {
                        if (orgInFace.Item is ФайлДокументСвПродПерСвПерСвЛицПерИнЛицоПредОргПер pred)
                        {
                            tbReleasingPost.Text = pred.Должность;
                            tbReleasingFam.Text = pred.ФИО.Фамилия;
                            tbReleasingName.Text = pred.ФИО.Имя;
                            tbReleasingSecondName.Text = pred.ФИО.Отчество;
                        }
                        else if (orgInFace.Item is ФайлДокументСвПродПерСвПерСвЛицПерИнЛицоФЛПер fl)
                        {
                            tbReleasingPost.Text = string.Empty;
                            tbReleasingFam.Text = fl.ФИО.Фамилия;
                            tbReleasingName.Text = fl.ФИО.Имя;
                            tbReleasingSecondName.Text = fl.ФИО.Отчество;
                        }
                    }
                }

                GetDataBuyer();
                GetDataConsigne();
                // Copies the document's goods rows into a new binding list and rebinds the grid.
                // Edits in the grid therefore go into `listGoods`, which GoodsInfoComplete writes
                // back. A missing goods table throws here and is caught below.
                listGoods = new TeltaRexBindingList<ФайлДокументТаблСчФактСведТов>(doc.Документ.ТаблСчФакт.СведТов.ToList());
                dgvGoods.DataSource = listGoods;
                LabelSum();
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported through AppLogs.MessageLog. Controls filled
                // before the failure keep their values.
                AppLogs.MessageLog(ex, "Method [fCreateOutDoc.PreparingText]");
            }
        }
        
        /// <summary>
        /// Shows each row's НомСтр in its row header. Rows without a bound goods item, such as the
        /// grid's new-row placeholder, keep a blank header.
        /// </summary>
        private void dgvGoods_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in dgvGoods.Rows)
            {
                if (row.DataBoundItem != null)
                {
                    if (row.DataBoundItem is ФайлДокументТаблСчФактСведТов x)
                    {
                        row.HeaderCell.Value = x.НомСтр.ToString();
                    }
                }
            }
            dgvGoods.RowHeadersDefaultCellStyle.BackColor = Color.DarkGray;
            dgvGoods.RowHeadersDefaultCellStyle.ForeColor = Color.White;
        }

        /// <summary>
        /// Only the first shipper entry is read. The ОнЖе marker just ticks chbShipper and fills no
        /// fields.
        /// </summary>
        private void GetDataShipper()
        {
            if (doc.Документ.СвСчФакт.ГрузОт != null)
            {
                if (doc.Документ.СвСчФакт.ГрузОт[0].Item is ФайлДокументСвСчФактГрузОтОнЖе)
                    chbShipper.Checked = true;
                else if (doc.Документ.СвСчФакт.ГрузОт[0].Item is УчастникТип uch)
                {
                    if (uch.ИдСв != null)
                    {
                        if (uch.ИдСв.Item is УчастникТипИдСвСвИП ip)
                        {
                            // The full name joins surname, name and middle name with spaces. With
                            // surname "A", name "B" and no middle name, the result is "A B " with
                            // a trailing space, because concatenating null adds nothing.
                            ktbShipperFullName.Text = ip.ФИО.Фамилия + " " + ip.ФИО.Имя + " " + ip.ФИО.Отчество;
                            mdtbhShipperName.Text = ip.ФИО.Имя;
                            mdtbhShipperFam.Text = ip.ФИО.Фамилия;
                            mdtbhShipperSecondName.Text = ip.ФИО.Отчество;
                            tbShipperINN.Text = ip.ИННФЛ;
                            // An individual has no КПП, so the box is cleared in case an
                            // organisation was shown before.
                            tbShipperKPP.Text = string.Empty;
                        }
                        else if (uch.ИдСв.Item is УчастникТипИдСвСвЮЛУч org)
                        {
                            ktbShipperFullName.Text = org.НаимОрг;
                            // For an organisation the three name parts are cleared, and only the
                            // organisation name fills the full-name box.
                            mdtbhShipperName.Text = string.Empty;
                            mdtbhShipperFam.Text = string.Empty;
                            mdtbhShipperSecondName.Text = string.Empty;
                            tbShipperINN.Text = org.ИННЮЛ;
                            tbShipperKPP.Text = org.КПП;
                        }

                        // The address is read only when ИдСв is present. A structured address is
                        // formatted by GetAddress, which receives the tlpInfoSender panel and the
                        // key "Shipper".
                        if (uch.Адрес.Item is АдрРФТип rf)
                        {
                            tbShipperAddress.Text = GetAddress(rf, tlpInfoSender, "Shipper");
                        }
                        else if (uch.Адрес.Item is АдрИнфТип inf)
                        {
                            // Text starting with "643" is shown as is. Any other text is prefixed
                            // with the КодСтр field and a space.
                            if (inf.АдрТекст.StartsWith("643")) tbShipperAddress.Text = inf.АдрТекст  ?? "";
                            else tbShipperAddress.Text = inf.КодСтр + " " + inf.АдрТекст;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the seller block from the first СвПрод entry, using the same person/organisation
        /// and address rules as GetDataShipper.
        /// </summary>
        private void GetDataSender()
        {
            if(doc.Документ.СвСчФакт.СвПрод[0] != null)
            {
                if (doc.Документ.СвСчФакт.СвПрод[0].ИдСв != null)
                {
                    if (doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item is УчастникТипИдСвСвИП ip)
                    {
                        ktbSenderFullName.Text = ip.ФИО.Фамилия + " " + ip.ФИО.Имя + " " + ip.ФИО.Отчество;
                        mdtbhSenderName.Text = ip.ФИО.Имя;
                        mdtbhSenderFam.Text = ip.ФИО.Фамилия;
                        mdtbhSenderSecondName.Text = ip.ФИО.Отчество;
                        tbSenderINN.Text = ip.ИННФЛ;
                        tbSenderKPP.Text = string.Empty;
                    }
                    else if (doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item is УчастникТипИдСвСвЮЛУч org)
                    {
                        ktbSenderFullName.Text = org.НаимОрг;
                        mdtbhSenderName.Text = string.Empty;
                        mdtbhSenderFam.Text = string.Empty;
                        mdtbhSenderSecondName.Text = string.Empty;
                        tbSenderINN.Text = org.ИННЮЛ;
                        tbSenderKPP.Text = org.КПП;
                    }

                    if (doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item is АдрРФТип rf)
                    {
                        tbSenderAddress.Text = GetAddress(rf, tlpInfoSender, "Sender");
                    }
                    else if(doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item is АдрИнфТип inf)
                    {
                        if (inf.АдрТекст.StartsWith("643")) tbSenderAddress.Text = inf.АдрТекст  ?? "";
                        else tbSenderAddress.Text = inf.КодСтр + " " + inf.АдрТекст;
                    }
                }
            }
            // The EDO identifier comes from `baseDoc` rather than from the document, and only
            // overwrites the box when it is not blank.
            if (!string.IsNullOrWhiteSpace(baseDoc.EdoID_Sender)) tbSenderEDO.Text = baseDoc.EdoID_Sender;
        }

        /// <summary>
        /// Fills the consignee block from the first ГрузПолуч entry. Unlike the seller and shipper
        /// blocks, it has no full-name box to fill.
        /// </summary>
        private void GetDataConsigne()
        {
            if (doc.Документ.СвСчФакт.ГрузПолуч != null)
            {
                УчастникТип uch = doc.Документ.СвСчФакт.ГрузПолуч[0];
                if (uch != null)
                {
                    if (uch.ИдСв != null)
                    {
                        if (uch.ИдСв.Item is УчастникТипИдСвСвИП ip)
                        {
                            mdtbhConsigneName.Text = ip.ФИО.Имя;
                            mdtbhConsigneFam.Text = ip.ФИО.Фамилия;
                            mdtbhConsigneSecondName.Text = ip.ФИО.Отчество;
                            tbConsigneINN.Text = ip.ИННФЛ;
                            tbConsigneKPP.Text = string.Empty;
                        }
                        else if (uch.ИдСв.Item is УчастникТипИдСвСвЮЛУч org)
                        {
                            mdtbhConsigneName.Text = string.Empty;
                            mdtbhConsigneFam.Text = string.Empty;
                            mdtbhConsigneSecondName.Text = string.Empty;
                            tbConsigneINN.Text = org.ИННЮЛ;
                            tbConsigneKPP.Text = org.КПП;
                        }

                        if (uch.Адрес.Item is АдрРФТип rf)
                        {
                            // Structured addresses are formatted through GetAddress with the
                            // recipient panel and the key "Consigne".
                            tbConsigneAddress.Text = GetAddress(rf, tlpInfoRecipient, "Consigne");
                        }
                        else if (uch.Адрес.Item is АдрИнфТип inf)
                        {
                            if (inf.АдрТекст.StartsWith("643")) tbConsigneAddress.Text = inf.АдрТекст  ?? "";
                            else tbConsigneAddress.Text = inf.КодСтр + " " + inf.АдрТекст;
                        }
                    }
                }
            }
        }
    }
}
