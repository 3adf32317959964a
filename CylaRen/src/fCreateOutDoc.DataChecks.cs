/*
 * Checks the outgoing document form field by field before the document is built, and fills parts
 * of the form and document model from chosen partners or an earlier operation. Each Check method
 * runs its tests in a fixed order and stops at the first failure. It then shows one warning,
 * writes one error log entry and hands back the control to highlight through its out parameter.
 * The Sender and Recipient checks each chain two such checks. BlinkControl flashes a control red
 * and then focuses it. SelectConsigne and bsaSelectOperation_Click write into the shared
 * ConsigneOrg, BuyerOrg, doc and baseDoc fields that the checks and the document model read.
 */
using Dadata.Model;
using Krypton.Toolkit;
using ZalvaLio;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using CylaRen.Models;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;

using LormeVan.UI.Components;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Windows.Forms;
using УПД = CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        /// <summary>
        /// Copies the chosen consignee into the consignee controls and into the document model.
        /// When ConsigneOrg is null nothing changes, so the controls keep whatever they held
        /// before.
        /// </summary>
        private void SelectConsigne()
        {
            if (ConsigneOrg == null) return;

            ktbConsigneFullName.Text = ConsigneOrg.DisplayName;

            // Surname, name and second name all come from FIO.Get applied to DisplayName, the same
            // text that goes into the full-name box.
            FIO fIO = FIO.Get(ConsigneOrg.DisplayName);
            mdtbhConsigneFam.Text = fIO.Surname;
            mdtbhConsigneName.Text = fIO.Name;
            mdtbhConsigneSecondName.Text = fIO.SecondName;
            tbConsigneAddress.Text = ConsigneOrg.Address;
            // The detailed address parts are blanked so that only the partner's single-line
            // address remains. CheckInfoConsigne accepts a filled address line without any
            // detailed parts, so this combination passes the address rule.
            mdtbhConsigneCodeRegion.Text = string.Empty;
            mdtbhConsigneIndex.Text = string.Empty;
            mdtbhConsigneCity.Text = string.Empty;
            mdtbhConsigneNasPunkt.Text = string.Empty;
            mdtbhConsigneRaion.Text = string.Empty;
            mdtbhConsigneStreet.Text = string.Empty;
            mdtbhConsigneHouse.Text = string.Empty;
            mdtbhConsigneKorpus.Text = string.Empty;
            mdtbhConsigneAppartament.Text = string.Empty;
            tbConsigneINN.Text = ConsigneOrg.IdentityNumber;
            tbConsigneKPP.Text = ConsigneOrg.TaxNumber;
            // The three name boxes are made editable so the user can correct the split taken from
            // DisplayName.
            mdtbhConsigneFam.ReadOnly = false;
            mdtbhConsigneName.ReadOnly = false;
            mdtbhConsigneSecondName.ReadOnly = false;
            // The type combo follows the tax number. A non-blank TaxNumber selects index 1, whose
            // checks require KPP and full name; a null, empty or whitespace-only value selects
            // index 0, whose checks require surname and name.
            if (!string.IsNullOrWhiteSpace(ConsigneOrg.TaxNumber))
                cbConsigneOrg.SelectedIndex = 1;
            else
                cbConsigneOrg.SelectedIndex = 0;
            // A new ИнфПолФХЖ1 replaces any earlier one each time a consignee is chosen. It holds
            // exactly one text entry, keyed "КодПодразделения" and carrying the consignee's Code,
            // so switching consignees overwrites the previous code. doc, Документ and СвСчФакт
            // must already exist, or this line throws.
            doc.Документ.СвСчФакт.ИнфПолФХЖ1 = new УПД.ФайлДокументСвСчФактИнфПолФХЖ1();
            doc.Документ.СвСчФакт.ИнфПолФХЖ1.ТекстИнф = new УПД.ТекстИнфТип[1];
            doc.Документ.СвСчФакт.ИнфПолФХЖ1.ТекстИнф[0] = new УПД.ТекстИнфТип();
            doc.Документ.СвСчФакт.ИнфПолФХЖ1.ТекстИнф[0].Идентиф = "КодПодразделения";
            doc.Документ.СвСчФакт.ИнфПолФХЖ1.ТекстИнф[0].Значен = ConsigneOrg.Code;
        }

        /// <summary>
        /// Opens the partner dictionary modally with TypeData 3 and TypeChange 5 and returns the
        /// first selected item. partner stays null when the dialog isn't closed with OK or when its
        /// selection list is null or empty.
        /// </summary>
        private void OpenDictionaryPartners(out Partner_v3 partner)
        {
            partner = null;
            FDictionary objForm = new FDictionary("", "", false)
            {
                TypeData = 3,
                TypeChange = 5,
            };
            if (objForm.ShowDialog(this) != DialogResult.OK)
                return;
            if (objForm.selectedItems == null || objForm.selectedItems.Count == 0)
                return;
            // Only the first selection is used even if several are returned. The explicit cast
            // requires that item to be a Partner_v3.
            partner = (Partner_v3)objForm.selectedItems[0];
        }

        /// <summary>
        /// Every check is guarded by result, so only the first failure is reported and cntrl names
        /// that control; on success cntrl stays null. mess is the main warning text and mess2 the
        /// hint shown with it.
        /// </summary>
        private bool CheckDataInfoDoc(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;
            // SelectedIndex -1 means no status was chosen. The hint then switches to asking for a
            // choice instead of an entry.
            if (cbStatusUPD.SelectedIndex == -1)
            {
                result = false;
                mess = "Поле [Статус УПД] обязательно для заполнения, продолжение невозможно";
                mess2 = "Выберите значение";
                cntrl = cbStatusUPD;
            }
            if (result && string.IsNullOrWhiteSpace(ktbDocNumber.Text))
            {
                result = false;
                mess = "Поле [Номер УПД] обязательно для заполнения, продолжение невозможно";
                cntrl = ktbDocNumber;
            }
            // At most one warning dialog and one log entry are produced per call, both using the
            // texts of the first failed check.
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// The seller checks run first, and the shipper checks run only if they pass. At most one
        /// warning appears, and cntrl ends up pointing to the control from whichever check failed,
        /// or stays null when both pass.
        /// </summary>
        private bool CheckDataInfoSender(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            if (CheckInfoSender(out cntrl))
                return CheckInfoShipper(out cntrl);
            else
                return false;
        }

        /// <summary>
        /// The seller checks run in this order: organization chosen, type-specific name or KPP
        /// fields, address, EDO ID, then INN. For example, a seller with a blank address and a
        /// blank INN is reported for the address only.
        /// </summary>
        private bool CheckInfoSender(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;
            if (SenderOrg == null)
            {
                cntrl = ktbSenderFullName;
                mess = "Организация продавца обязательно для выбора, продолжение невозможно";
                result = false;
            }

            // Type index 0 requires a surname and a name, and the else-if means a blank surname is
            // reported before a blank name. Index 1 requires a KPP and a full name. Any other
            // index, including -1, skips both blocks.
            if (result && cbSenderOrg.SelectedIndex == 0)
            {
                if (string.IsNullOrWhiteSpace(mdtbhSenderFam.Text))
                {
                    cntrl = mdtbhSenderFam;
                    mess = "Поле [Фамилия продавца] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhSenderName.Text))
                {
                    cntrl = mdtbhSenderName;
                    mess = "Поле [Имя продавца] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && cbSenderOrg.SelectedIndex == 1)
            {
                if (string.IsNullOrWhiteSpace(tbSenderKPP.Text))
                {
                    cntrl = tbSenderKPP;
                    mess = "Поле [КПП продавца] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(ktbSenderFullName.Text))
                {
                    cntrl = ktbSenderFullName;
                    mess = "Поле [Наименование организации продавца] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            // When the address line is blank, the nine detailed parts stand in for it. If all of
            // them are blank, the address line is blamed. If at least one part is filled, the
            // region code must be among them; for example, only City filled points to the region
            // code. A filled address line skips the detailed parts entirely.
            if (result && string.IsNullOrWhiteSpace(tbSenderAddress.Text))
            {
                if (string.IsNullOrWhiteSpace(mdtbhSenderCodeRegion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderIndex.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderCity.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderNasPunkt.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderRaion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderStreet.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderHouse.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderKorpus.Text)
                    && string.IsNullOrWhiteSpace(mdtbhSenderAppartament.Text))
                {
                    cntrl = tbSenderAddress;
                    mess = "Поле [Адрес продавца] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните строку адреса или подробный адрес";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhSenderCodeRegion.Text))
                {
                    cntrl = mdtbhSenderCodeRegion;
                    mess = "Поле [Код региона] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните поле  [Код региона]";
                    result = false;
                }
            }
            // The EDO ID and INN are checked last for the seller, after the address has passed.
            if (result && string.IsNullOrWhiteSpace(tbSenderEDO.Text))
            {
                cntrl = tbSenderEDO;
                mess = "Поле [ЭДО ИД] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (result && string.IsNullOrWhiteSpace(tbSenderINN.Text))
            {
                cntrl = tbSenderINN;
                mess = "Поле [ИНН продавца] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Uses the same pattern as the seller check, with three differences: the INN is checked
        /// right after the organization, there is no EDO ID check, and a ticked chbShipper skips
        /// every check.
        /// </summary>
        private bool CheckInfoShipper(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;

            // This early return also bypasses the ShipperOrg null check. With the box ticked, the
            // call returns true with cntrl null and no warning even when no shipper is chosen.
            if (chbShipper.Checked)
                return true;

            if (ShipperOrg == null)
            {
                cntrl = ktbShipperFullName;
                mess = "Организация грузоотправителя обязательно для выбора, продолжение невозможно";
                result = false;
            }
            // Because the INN is checked ahead of the type-specific fields, a blank INN is
            // reported before a missing name or KPP.
            if (result && string.IsNullOrWhiteSpace(tbShipperINN.Text))
            {
                cntrl = tbShipperINN;
                mess = "Поле [ИНН грузоотправителя] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (result && cbShipperOrg.SelectedIndex == 0)
            {
                if (string.IsNullOrWhiteSpace(mdtbhShipperFam.Text))
                {
                    cntrl = mdtbhShipperFam;
                    mess = "Поле [Фамилия грузоотправителя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhShipperName.Text))
                {
                    cntrl = mdtbhShipperName;
                    mess = "Поле [Имя грузоотправителя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && cbShipperOrg.SelectedIndex == 1)
            {
                if (string.IsNullOrWhiteSpace(tbShipperKPP.Text))
                {
                    cntrl = tbShipperKPP;
                    mess = "Поле [КПП грузоотправителя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(ktbShipperFullName.Text))
                {
                    cntrl = ktbShipperFullName;
                    mess = "Поле [Наименование организации грузоотправителя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && string.IsNullOrWhiteSpace(tbShipperAddress.Text))
            {
                if (string.IsNullOrWhiteSpace(mdtbhShipperCodeRegion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperIndex.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperCity.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperNasPunkt.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperRaion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperStreet.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperHouse.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperKorpus.Text)
                    && string.IsNullOrWhiteSpace(mdtbhShipperAppartament.Text))
                {
                    cntrl = tbShipperAddress;
                    mess = "Поле [Адрес грузоотправителя] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните строку адреса или подробный адрес";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhShipperCodeRegion.Text))
                {
                    cntrl = mdtbhShipperCodeRegion;
                    mess = "Поле [Код региона] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните поле  [Код региона]";
                    result = false;
                }
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Checks the buyer first and the consignee only when the buyer passes, chaining them the
        /// same way as CheckDataInfoSender.
        /// </summary>
        private bool CheckDataInfoRecipient(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            if (CheckInfoBuyer(out cntrl))
                return CheckInfoConsigne(out cntrl);
            else
                return false;
        }

        /// <summary>
        /// Mirrors the seller check in the same order: organization, type-specific fields, address,
        /// EDO ID, then INN.
        /// </summary>
        private bool CheckInfoBuyer(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;
            if (BuyerOrg == null)
            {
                cntrl = ktbBuyerFullName;
                mess = "Организация покупателя обязательно для выбора, продолжение невозможно";
                result = false;
            }
            if (result && cbBuyerOrg.SelectedIndex == 0)
            {
                if (string.IsNullOrWhiteSpace(mdtbhBuyerFam.Text))
                {
                    cntrl = mdtbhBuyerFam;
                    mess = "Поле [Фамилия покупателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhBuyerName.Text))
                {
                    cntrl = mdtbhBuyerName;
                    mess = "Поле [Имя покупателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && cbBuyerOrg.SelectedIndex == 1)
            {
                if (string.IsNullOrWhiteSpace(tbBuyerKPP.Text))
                {
                    cntrl = tbBuyerKPP;
                    mess = "Поле [КПП покупателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(ktbBuyerFullName.Text))
                {
                    cntrl = ktbBuyerFullName;
                    mess = "Поле [Наименование организации покупателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && string.IsNullOrWhiteSpace(tbBuyerAddress.Text))
            {
                if (string.IsNullOrWhiteSpace(mdtbhBuyerCodeRegion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerIndex.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerCity.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerNasPunkt.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerRaion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerStreet.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerHouse.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerKorpus.Text)
                    && string.IsNullOrWhiteSpace(mdtbhBuyerAppartament.Text))
                {
                    cntrl = tbBuyerAddress;
                    mess = "Поле [Адрес покупателя] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните строку адреса или подробный адрес";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhBuyerCodeRegion.Text))
                {
                    cntrl = mdtbhBuyerCodeRegion;
                    mess = "Поле [Код региона] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните поле  [Код региона]";
                    result = false;
                }
            }
            if (result && string.IsNullOrWhiteSpace(tbBuyerEDO.Text))
            {
                cntrl = tbBuyerEDO;
                mess = "Поле [ЭДО ИД] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (result && string.IsNullOrWhiteSpace(tbBuyerINN.Text))
            {
                cntrl = tbBuyerINN;
                mess = "Поле [ИНН покупателя] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Follows the shipper's order, with the INN right after the organization and no EDO ID
        /// check. Unlike the shipper, there is no checkbox that skips it.
        /// </summary>
        private bool CheckInfoConsigne(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;
            if (ConsigneOrg == null)
            {
                cntrl = ktbConsigneFullName;
                mess = "Организация грузополучателя обязательно для выбора, продолжение невозможно";
                result = false;
            }
            if (result && string.IsNullOrWhiteSpace(tbConsigneINN.Text))
            {
                cntrl = tbConsigneINN;
                mess = "Поле [ИНН грузополучателя] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            // SelectConsigne sets this combo from the partner's TaxNumber. Unless the user changes
            // it, a consignee with a tax number is checked for KPP and full name, and one without
            // is checked for surname and name.
            if (result && cbConsigneOrg.SelectedIndex == 0)
            {
                if (string.IsNullOrWhiteSpace(mdtbhConsigneFam.Text))
                {
                    cntrl = mdtbhConsigneFam;
                    mess = "Поле [Фамилия грузополучателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhConsigneName.Text))
                {
                    cntrl = mdtbhConsigneName;
                    mess = "Поле [Имя грузополучателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && cbConsigneOrg.SelectedIndex == 1)
            {
                if (string.IsNullOrWhiteSpace(tbConsigneKPP.Text))
                {
                    cntrl = tbConsigneKPP;
                    mess = "Поле [КПП грузополучателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(ktbConsigneFullName.Text))
                {
                    cntrl = ktbConsigneFullName;
                    mess = "Поле [Наименование организации грузополучателя] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            if (result && string.IsNullOrWhiteSpace(tbConsigneAddress.Text))
            {
                if (string.IsNullOrWhiteSpace(mdtbhConsigneCodeRegion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneIndex.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneCity.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneNasPunkt.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneRaion.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneStreet.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneHouse.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneKorpus.Text)
                    && string.IsNullOrWhiteSpace(mdtbhConsigneAppartament.Text))
                {
                    cntrl = tbConsigneAddress;
                    mess = "Поле [Адрес грузополучателя] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните строку адреса или подробный адрес";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(mdtbhConsigneCodeRegion.Text))
                {
                    cntrl = mdtbhConsigneCodeRegion;
                    mess = "Поле [Код региона] обязательно для заполнения, продолжение невозможно";
                    mess2 = "Заполните поле  [Код региона]";
                    result = false;
                }
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Checks the shipment part in order: at least one date, then the operation content when
        /// free text is chosen, then the releasing person when a post is given.
        /// </summary>
        private bool CheckDataInfoShipment(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;

            // Checked here is the state of each DateTimePicker's checkbox. At least one of the
            // document date and the operation date must be ticked, and the operation-date picker
            // is the control reported.
            if (result && !dtpParentDocDate.Checked && !dtpDateOperation.Checked)
            {
                cntrl = dtpDateOperation;
                mess = "Необходимо указать дату отгрузки или дату документа";
                result = false;
            }
            // Once the date check passes, at least one date is ticked, so this block runs whenever
            // nothing has failed yet. Index 3 is the entry that
            // cbOperationContains_SelectedIndexChanged opens for free text, so text must then be
            // typed.
            if (result && (dtpParentDocDate.Checked || dtpDateOperation.Checked))
            {
                if (cbOperationContains.SelectedIndex == 3 && string.IsNullOrWhiteSpace(tbOperationContains.Text))
                {
                    cntrl = tbOperationContains;
                    mess = "Необходимо указать или выбрать значение [Содержание операции], продолжение невозможно";
                    result = false;
                }
            }
            // The releasing person is optional as a whole. Once a post is entered, the surname
            // becomes required, and then the name.
            if (result && !string.IsNullOrWhiteSpace(tbReleasingPost.Text))
            {
                if (string.IsNullOrWhiteSpace(tbReleasingFam.Text))
                {
                    cntrl = tbReleasingFam;
                    mess = "Необходимо указать значение [Фамилия отпускающего груз], продолжение невозможно";
                    result = false;
                }
                else if (string.IsNullOrWhiteSpace(tbReleasingName.Text))
                {
                    cntrl = tbReleasingName;
                    mess = "Необходимо указать значение [Имя отпускающего груз], продолжение невозможно";
                    result = false;
                }
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Checks the signer in order: authority area, status, authority basis, organization type,
        /// post, surname, then name. The first three use combos, where -1 means nothing is chosen.
        /// </summary>
        private bool CheckDataInfoSigner(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            string mess = string.Empty;
            string mess2 = "Укажите значение";
            bool result = true;

            if (cbSignerArea.SelectedIndex == -1)
            {
                cntrl = cbSignerArea;
                mess = "Поле [Область полномочий] обязательно для выбора, продолжение невозможно";
                mess2 = "Выберите значение значение";
                result = false;
            }
            if (result && cbSignerStatus.SelectedIndex == -1)
            {
                cntrl = cbSignerStatus;
                mess = "Поле [Статус] обязательно для выбора, продолжение невозможно";
                mess2 = "Выберите значение значение";
                result = false;
            }
            if (result && string.IsNullOrWhiteSpace(tbSignerFooting.Text))
            {
                cntrl = tbSignerFooting;
                mess = "Поле [Основание полномочий] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (result && cbSignerOrg.SelectedIndex == -1)
            {
                cntrl = cbSignerOrg;
                mess = "Поле [Тип организации-подписанта] обязательно для выбора, продолжение невозможно";
                mess2 = "Выберите значение значение";
                result = false;
            }
            // The post is required whatever organization type was picked, because this block only
            // needs the earlier checks to have passed.
            if (result)
            {
                if (result && string.IsNullOrWhiteSpace(tbSignerPost.Text))
                {
                    cntrl = tbSignerPost;
                    mess = "Поле [Должность подписанта] обязательно для заполнения, продолжение невозможно";
                    result = false;
                }
            }
            // The surname is checked before the name, so a signer with both blank is reported for
            // the surname only.
            if (result && string.IsNullOrWhiteSpace(ktbSignerFam.Text))
            {
                cntrl = ktbSignerFam;
                mess = "Поле [Фамилия подписанта] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (result && string.IsNullOrWhiteSpace(ktbSignerName.Text))
            {
                cntrl = ktbSignerName;
                mess = "Поле [Имя подписанта] обязательно для заполнения, продолжение невозможно";
                result = false;
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Only one failure is possible here, so both texts are set up front. The goods grid is
        /// returned as the control to highlight.
        /// </summary>
        private bool CheckDataInfoGoods(out System.Windows.Forms.Control cntrl)
        {
            cntrl = null;
            bool result = true;
            string mess = "Товары не добавлены в операцию, продолжение невозможно";
            string mess2 = "Добавьте товары в операцию";
            // A null list and an empty list are treated the same way; both fail the check.
            if (listGoods == null || !listGoods.Any())
            {
                cntrl = dgvGoods;
                result = false;
            }
            if (!result)
            {
                MessageExtra.ShowWarning(this, "Внимание!", mess, mess2, "");
                AppLogs.MessageLog(mess, ELogStatus.Error, false);
            }
            return result;
        }

        /// <summary>
        /// Takes the type name from the combo's own Name by removing every "cb" and "Org", so
        /// "cbShipperOrg" gives "Shipper" and "cbConsigneOrg" gives "Consigne". The buyer and
        /// consignee combos map to tlpInfoRecipient, the seller and shipper combos to
        /// tlpInfoSender, and any other name to null. sender must be a ComboBox, since "as" gives
        /// null otherwise.
        /// </summary>
        private void cbTypeOrg_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectIndex = (sender as ComboBox).SelectedIndex;
            string typeOrg = (sender as ComboBox).Name.Replace("cb", "").Replace("Org", "");
            TableLayoutPanel tp;
            switch ((sender as ComboBox).Name)
            {
                case "cbBuyerOrg":
                case "cbConsigneOrg":
                    tp = tlpInfoRecipient;
                    break;
                case "cbSenderOrg":
                case "cbShipperOrg":
                    tp = tlpInfoSender;
                    break;
                default:
                    tp = null;
                    break;
            }
        }

        /// <summary>
        /// Because the method is async void, the caller gets control back at the first await.
        /// Started from the UI thread, each continuation resumes there, so the color changes stay
        /// on that thread. Disabling the parent blocks input to the control and its siblings while
        /// it blinks.
        /// </summary>
        private async void BlinkControl(Control control)
        {
            if (control == null) return;
            // A ComboBox is switched to OwnerDrawFixed only for the blink and is set to Normal
            // once it ends.
            if (control is ComboBox)
                ((ComboBox)control).DrawMode = DrawMode.OwnerDrawFixed;
            if (control.Parent != null)
                control.Parent.Enabled = false;

            // The background color is read once before the loop and written back at the end,
            // through the same property the loop uses.
            Color originalColor = control.BackColor;
            Color blinkColor = Color.Red;
            // Trace of the loop: i=0 red, 1 original, 2 red, 3 original, 4 red, each held for 100
            // ms, then reset to the original color. That gives three red flashes over about half a
            // second.
            for (int i = 0; i < 5; i++)
            {
                // A KryptonTextBox gets its color through StateCommon.Back.Color1 in its palette
                // state; every other control gets it through BackColor.
                if (control is KryptonTextBox)
                    ((KryptonTextBox)control).StateCommon.Back.Color1 = i % 2 == 0 ? blinkColor : originalColor;
                else
                    control.BackColor = i % 2 == 0 ? blinkColor : originalColor;
                await Task.Delay(100);
            }
            if (control is KryptonTextBox)
                ((KryptonTextBox)control).StateCommon.Back.Color1 = originalColor;
            else
                control.BackColor = originalColor;
            // The parent is re-enabled before focusing. Control.Focus does nothing while a parent
            // is disabled, because CanFocus requires every ancestor to be enabled.
            if (control.Parent != null)
                control.Parent.Enabled = true;

            if (control is ComboBox)
                ((ComboBox)control).DrawMode = DrawMode.Normal;
            // A TeltaRexTextBoxHeader gets a simulated mouse click instead of a plain Focus call.
            if(control is TeltaRexTextBoxHeader)
                ((TeltaRexTextBoxHeader)control).PerformMouseClick();
            else
                control.Focus();
        }

        /// <summary>
        /// Keeps tbOperationContains in step with the combo so that it always holds the text
        /// CheckDataInfoShipment checks. Index 3 opens the box for typing and clears it, so the
        /// user starts from empty. Every other index locks the box and mirrors the chosen item's
        /// text.
        /// </summary>
        private void cbOperationContains_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbOperationContains.SelectedIndex == 3)
            {
                tbOperationContains.Enabled = true;
                tbOperationContains.Text = string.Empty;
            }
            else
            {
                tbOperationContains.Enabled = false;
                // SelectedItem is null for index -1, which this branch also handles, and the
                // field is then cleared.
                tbOperationContains.Text = cbOperationContains.SelectedItem?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Links the document to an earlier operation after the user confirms. It copies that
        /// operation's number and date, sets the buyer from its partner, loads its goods and locks
        /// buyer and goods editing.
        /// </summary>
        private void bsaSelectOperation_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageExtra.ShowQuestion(this,
                    $"Выбрать операцию-основание?",
                    "Вы действительно хотите выбрать ранее созданную операцию [Продажа]?",
                    "Да",
                    "После нажатия будет открыт менеджер документов для выбора операции [Продажа]." +
                        $" После выбора операции будет очищен набранный список товаров и заменён на товары из операции." +
                        $" В этом случае будет невозможно отредактировать партнера-покупателя и список товаров.",
                    "Нет",
                    "", "", "", "", "");
            // Only an explicit No stops here; any other dialog result goes on to the document
            // picker.
            if (dialogResult == DialogResult.No)
                return;

            // The picker opens as a search window limited to the current EDO object's ID and
            // operation type 2. The using block disposes it once the selection has been read.
            using (FDocuments objForm = new FDocuments(null, EDocOpen.SearchWindow, null))
            {
                objForm.objectId = CurrentSettings_v2.EDOObject.ID;
                objForm.typeOperation = 2;

                // Cancelling the picker leaves the form unchanged, because nothing has been
                // written yet.
                if (objForm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                // The chosen operation's number goes both into the base-operation link and into
                // the number field, and the document date takes the operation's creation time.
                baseDoc.DocNumberBaseOp = objForm.selectedDocument.DocNumber;
                ktbDocNumber.Text = objForm.selectedDocument.DocNumber.ToString();
                dtpDateDoc.Value = objForm.selectedDocument.CreatedDateTime;
                // The buyer is looked up by partner ID in TeltaRexData.Partners. FirstOrDefault
                // gives null when no partner matches, and that null is then passed to
                // PartnerProperty.GetAll and SelectBuyer.
                BuyerOrg = TeltaRexData.Partners.FirstOrDefault(x => x.ID == objForm.selectedDocument.Partner.ID);
                PartnerProperty.GetAll(BuyerOrg);
                SelectBuyer();
                // Disables the buyer picker button, the goods search and the buyer type combo, as
                // the confirmation text warns. Afterwards neither the buyer nor the goods can be
                // edited on the form.
                bsaBuyerSelect.Enabled = Krypton.Toolkit.ButtonEnabled.False;
                mdtbhSearchGood.Enabled = false;
                cbBuyerOrg.Enabled = false;
                // The goods load last, after the buyer has been set. The prompt tells the user
                // that the goods already typed are replaced by the operation's goods.
                GetGoodsFromOp(objForm.selectedDocument);
            }
        }
    }
}
