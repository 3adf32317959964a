/*
 * Turns form input into fields of the document object held in the shared field doc, and builds
 * priced line operations from catalogue items. GetRowOp maps one Item to an Operation: it picks
 * override names and units, chooses the output VAT group, removes the included tax share from
 * prices and computes the line total. CheckAll runs the per-tab validators in a fixed order and
 * stops at the first failure, then switches to that tab and blinks the control it reported. The
 * *InfoComplete methods each overwrite one section of doc from the matching tab's controls:
 * header, seller, buyer, shipper and consignee. Each party section is rebuilt as a new one-element
 * array on every call, so calling a method again replaces that section rather than appending to
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using Newtonsoft.Json;

using Krypton.Toolkit;

using Dadata;
using Dadata.Model;

using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.UI;

using LormeVan.Properties;

using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        #region Основные функции

        /// <summary>
        /// Builds a new Operation from an Item and reads the Item without changing it. Price and
        /// quantity are each copied into two fields, so the editable values (PriceOut, Quantity)
        /// start equal to their companions (PriceOutNotEdit, RealQuantity).
        /// </summary>
        private Operation GetRowOp(Item item)
        {
            // A non-blank SpecialName replaces both the display and print names of the good, and a
            // non-blank item Measure replaces the good's main measure; whitespace-only text counts
            // as blank. Discount starts at 0, and both VAT groups start as the good's own group.
            Operation op = new Operation
            {
                Good = item.Good,
                DisplayName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.DisplayName : item.SpecialName,
                PrintName = string.IsNullOrWhiteSpace(item.SpecialName) ? item.Good.PrintName : item.SpecialName,
                GroupID = item.Good.GroupID,
                Measure = string.IsNullOrWhiteSpace(item.Measure) ? item.Good.MeasureMain : item.Measure,
                BeerTap = item.BeerTap,
                Discount = 0,
                PriceIn = item.Good.PriceIn,
                PriceInNotEdit = item.Good.PriceIn,
                PriceOutNotEdit = item.PriceOut,
                PriceOut = item.PriceOut,
                RealQuantity = item.Quantity,
                Quantity = item.Quantity,
                VatInGroup = item.Good.VAT,
                VatOutGroup = item.Good.VAT
            };

            // An organization VAT group ID of 0 keeps the good's group for output. Any other ID
            // swaps in the entry from TeltaRexData.VATs with that ID, so output tax follows the
            // organization setting while input tax still follows the good.
            if (opData.Organization.VatGroupID != 0)
            {
                // The lookup is by ID and takes the first matching entry.
                VAT VAT = TeltaRexData.VATs.FirstOrDefault(v => v.ID == opData.Organization.VatGroupID);
                op.VatOutGroup = VAT;
            }

            // Removes the share of tax already included in a tax-inclusive price: price −
            // price·rate/(100+rate). For PriceIn 120 at rate 20 the share is 120·20/120 = 20, so
            // 100 is stored. Math.Round(decimal, int) rounds to 10 places using banker's rounding.
            op.VatIn = Math.Round(op.PriceIn - ((op.PriceIn * op.VatInGroup.VatValue) / (100 + op.VatInGroup.VatValue)), 10);
            // Same calculation for the selling price, but against the output group, which can
            // differ from the input group after the organization override. For example, PriceOut
            // 118 at rate 18 gives 118 − 18 = 100.
            op.VatOut = Math.Round(op.PriceOut - ((op.PriceOut * op.VatOutGroup.VatValue) / (100 + op.VatOutGroup.VatValue)), 10);

            // Applies Discount as a percentage of PriceOut and rounds to 10 places away from zero.
            // Discount is always 0 here, so Total equals PriceOut. With PriceOut 50 and a discount
            // of 10 it would be 50 − 0.5·10 = 45.
            decimal Total = Math.Round((op.PriceOut - ((op.PriceOut / 100) * op.Discount)), 10, MidpointRounding.AwayFromZero);
            // Line total is the discounted unit price times quantity, with no further rounding: 45
            // × 3 = 135. A zero quantity gives a zero total.
            decimal TotalS = Total * op.Quantity;
            op.GoodTotal = TotalS;

            return op;
        }

        /// <summary>
        /// Validates the tabs in this order: document, sender, recipient, shipment, signer, goods.
        /// Returns true only when all of them pass. The else-if chain stops at the first failing
        /// check, so later validators do not run and only that first problem is shown to the user.
        /// </summary>
        private bool CheckAll()
        {
            // Receives, through each validator's out parameter, the control to highlight.
            // BlinkControl is skipped when the failing validator reports null.
            Control control = null;

            bool Result = false;

            // A failure on the document tab leaves the selected page as it is. Every other failure
            // switches knMain to the page of the section that failed.
            if (!CheckDataInfoDoc(out control))
                knMain.SelectedPage = knMain.SelectedPage;
            else if (!CheckDataInfoSender(out control))
                knMain.SelectedPage = kpInfoSender;
                                                                                     else if (!CheckDataInfoRecipient(out control))
                knMain.SelectedPage = kpInfoRecipient;
                                                                 else if (!CheckDataInfoShipment(out control))
                knMain.SelectedPage = kpInfoShipment;
            else if (!CheckDataInfoSigner(out control))
                knMain.SelectedPage = kpInfoSigner;
            else if (!CheckDataInfoGoods(out control))
                knMain.SelectedPage = kpInfoGoods;
            else
                Result = true;

            // Highlighting happens only on failure, and only when a control was reported.
            if (!Result)
            {
                if (control != null)
                    BlinkControl(control);
            }
            return Result;
        }

        #endregion

        #region Дополнения документа

        /// <summary>
        /// Writes header fields of doc from the document tab. Each optional block (payment
        /// document, shipment confirming document, contract identifier) is written only when its
        /// gating text box is non-blank; otherwise whatever doc already holds there is left
        /// untouched. Number and date are always written.
        /// </summary>
        private void DocInfoComplete()
        {
            // The payment document entry takes its date from dtpDateDoc, the document's own date
            // picker, and its number from ktbPayDoc.
            if (!string.IsNullOrWhiteSpace(ktbPayDoc.Text))
            {
                // Replaces any earlier array with a single new entry, so only one payment document
                // is carried.
                doc.Документ.СвСчФакт.СвПРД = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументСвСчФактСвПРД[1];
                doc.Документ.СвСчФакт.СвПРД[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументСвСчФактСвПРД()
                {
                    НомерПРД = ktbPayDoc.Text,
                    ДатаПРД = dtpDateDoc.Value.ToString("dd.MM.yyyy")
                };
            }

            // Only the document name gates this block. The number and date are written even when
            // the number box is empty.
            if (!string.IsNullOrWhiteSpace(ktbDocShipmentName.Text))
            {
                doc.Документ.СвСчФакт.ДокПодтвОтгрНом = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.РеквДокТип[1];
                // The number comes from ktbDocShipmentNumber and the date from its own picker,
                // dtpDocShipmentDate.
                doc.Документ.СвСчФакт.ДокПодтвОтгрНом[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.РеквДокТип()
                {
                    РеквНаимДок = ktbDocShipmentName.Text,
                    РеквНомерДок = ktbDocShipmentNumber.Text,
                    РеквДатаДок = dtpDocShipmentDate.Value.ToString("dd.MM.yyyy")
                };
            }

            if (!string.IsNullOrWhiteSpace(ktbContractIdentity.Text))
            {
                // The supplementary block is created only when absent, so other values already set
                // on it are kept; only ИдГосКон is written here.
                if (doc.Документ.СвСчФакт.ДопСвФХЖ1 == null)
                    doc.Документ.СвСчФакт.ДопСвФХЖ1 = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументСвСчФактДопСвФХЖ1();

                doc.Документ.СвСчФакт.ДопСвФХЖ1.ИдГосКон = ktbContractIdentity.Text;
            }

            // Number and date are written whether blank or not. Dates use the custom format
            // dd.MM.yyyy; dots in a custom format are literal, so the separator does not depend on
            // culture.
            doc.Документ.СвСчФакт.НомерДок = ktbDocNumber.Text;
            doc.Документ.СвСчФакт.ДатаДок = dtpDateDoc.Value.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Rebuilds the seller section СвПрод as a one-element array from the sender tab.
        /// cbSenderOrg selects the identity kind: index 0 stores an УчастникТипИдСвСвИП and index 1
        /// an УчастникТипИдСвСвЮЛУч; any other index leaves ИдСв.Item unassigned. The address shape
        /// depends on whether a region code was entered.
        /// </summary>
        private void SenderInfoComplete()
        {
            doc.Документ.СвСчФакт.СвПрод = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип[1];
            doc.Документ.СвСчФакт.СвПрод[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип();

            doc.Документ.СвСчФакт.СвПрод[0].ИдСв = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСв();

            // For index 0, Фамилия and Имя are always written. ИННФЛ and Отчество are set only
            // when their boxes are non-blank, so otherwise those properties keep their defaults.
            if (cbSenderOrg.SelectedIndex == 0)
            {
                // Item is declared with a more general type than the object stored in it, so each
                // following assignment casts it back to the concrete type just stored.
                doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП();

                if (!string.IsNullOrWhiteSpace(tbSenderINN.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item).ИННФЛ = tbSenderINN.Text;

                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item).ФИО = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФИОТип()
                {
                    Имя = mdtbhSenderName.Text,
                    Фамилия = mdtbhSenderFam.Text,
                };

                // The patronymic goes onto the ФИО object created just above, so that object must
                // exist before this line.
                if (!string.IsNullOrWhiteSpace(mdtbhSenderSecondName.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item).ФИО.Отчество = mdtbhSenderSecondName.Text;
            }
            else if (cbSenderOrg.SelectedIndex == 1)
            {
                // For index 1, НаимОрг, ИННЮЛ and КПП are copied as they are, even when blank.
                doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item).НаимОрг = ktbSenderFullName.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item).ИННЮЛ = tbSenderINN.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.СвПрод[0].ИдСв.Item).КПП = tbSenderKPP.Text;
            }

            // A new address wrapper is created on every call; its Item then takes one of the two
            // shapes below.
            doc.Документ.СвСчФакт.СвПрод[0].Адрес = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдресТип();


            // With no region code, the address is sent as free text (АдрИнфТип) from
            // tbSenderAddress, together with a fixed country code and country name. A region code
            // selects the structured shape (АдрРФТип) instead.
            if (string.IsNullOrWhiteSpace(mdtbhSenderCodeRegion.Text))
            {
                doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).АдрТекст = tbSenderAddress.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).КодСтр = "643";
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).НаимСтран = "РФ";
            }
            else
            {
                // In the structured shape only КодРегион is always written. Every other part is
                // set only when its box is non-blank, so blank boxes leave that property at its
                // default instead of an empty string.
                doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).КодРегион = mdtbhSenderCodeRegion.Text;

                if (!string.IsNullOrWhiteSpace(mdtbhSenderIndex.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Индекс = mdtbhSenderIndex.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderCity.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Город = mdtbhSenderCity.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderNasPunkt.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).НаселПункт = mdtbhSenderNasPunkt.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderRaion.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Район = mdtbhSenderRaion.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderStreet.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Улица = mdtbhSenderStreet.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderHouse.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Дом = mdtbhSenderHouse.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderKorpus.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Корпус = mdtbhSenderKorpus.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhSenderAppartament.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПрод[0].Адрес.Item).Кварт = mdtbhSenderAppartament.Text;
            }
        }

        /// <summary>
        /// Mirrors SenderInfoComplete for the buyer section СвПокуп, reading the Buyer* controls.
        /// The same index rules for cbBuyerOrg and the same region-code test for the address shape
        /// apply.
        /// </summary>
        private void BuyerInfoComplete()
        {
            doc.Документ.СвСчФакт.СвПокуп = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип[1];
            doc.Документ.СвСчФакт.СвПокуп[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип();

            doc.Документ.СвСчФакт.СвПокуп[0].ИдСв = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСв();

            // Index 0 gives the person-type identity with optional ИННФЛ and Отчество. Index 1
            // gives the organization type with НаимОрг, ИННЮЛ and КПП copied unconditionally. Any
            // other index leaves the identity item unassigned.
            if (cbBuyerOrg.SelectedIndex == 0)
            {
                doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП();

                if (!string.IsNullOrWhiteSpace(tbBuyerINN.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item).ИННФЛ = tbBuyerINN.Text;

                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item).ФИО = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФИОТип()
                {
                    Имя = mdtbhBuyerName.Text,
                    Фамилия = mdtbhBuyerFam.Text,
                };

                if (!string.IsNullOrWhiteSpace(mdtbhBuyerSecondName.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item).ФИО.Отчество = mdtbhBuyerSecondName.Text;
            }
            else if (cbBuyerOrg.SelectedIndex == 1)
            {
                doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item).НаимОрг = ktbBuyerFullName.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item).ИННЮЛ = tbBuyerINN.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item).КПП = tbBuyerKPP.Text;
            }

            doc.Документ.СвСчФакт.СвПокуп[0].Адрес = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдресТип();


            // A blank region code gives the free-text address with fixed country fields. Otherwise
            // the structured address is built, with each part after КодРегион optional.
            if (string.IsNullOrWhiteSpace(mdtbhBuyerCodeRegion.Text))
            {
                doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).АдрТекст = tbBuyerAddress.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).КодСтр = "643";
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).НаимСтран = "РФ";
            }
            else
            {
                doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).КодРегион = mdtbhBuyerCodeRegion.Text;

                if (!string.IsNullOrWhiteSpace(mdtbhBuyerIndex.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Индекс = mdtbhBuyerIndex.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerCity.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Город = mdtbhBuyerCity.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerNasPunkt.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).НаселПункт = mdtbhBuyerNasPunkt.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerRaion.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Район = mdtbhBuyerRaion.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerStreet.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Улица = mdtbhBuyerStreet.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerHouse.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Дом = mdtbhBuyerHouse.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerKorpus.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Корпус = mdtbhBuyerKorpus.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhBuyerAppartament.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.СвПокуп[0].Адрес.Item).Кварт = mdtbhBuyerAppartament.Text;
            }
        }

        /// <summary>
        /// Rebuilds the shipper section ГрузОт. When chbShipper is checked, the entry holds only
        /// the онже marker instead of a participant, and no Shipper* control is read. Otherwise a
        /// full participant is built from the Shipper* controls, with the same identity and address
        /// rules as the seller.
        /// </summary>
        private void ShipperInfoComplete()
        {
            doc.Документ.СвСчФакт.ГрузОт = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументСвСчФактГрузОт[1];
            doc.Документ.СвСчФакт.ГрузОт[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументСвСчФактГрузОт();

            if (chbShipper.Checked)
            {
                // ГрузОт[0].Item holds either this enum value or an УчастникТип, so code reading
                // it must check which one it holds.
                doc.Документ.СвСчФакт.ГрузОт[0].Item = Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФайлДокументСвСчФактГрузОтОнЖе.онже;
            }
            else
            {
                // The participant is stored in Item first. Every later access casts twice, to
                // УчастникТип and then to the identity or address type, because both levels are
                // declared loosely.
                doc.Документ.СвСчФакт.ГрузОт[0].Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСв();

                // Index 0 of cbShipperOrg writes the person identity and index 1 the organization
                // identity; any other index leaves ИдСв.Item unassigned.
                if (cbShipperOrg.SelectedIndex == 0)
                {

                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП();

                    if (!string.IsNullOrWhiteSpace(tbShipperINN.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item).ИННФЛ = tbShipperINN.Text;

                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item).ФИО = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФИОТип()
                    {
                        Имя = mdtbhShipperName.Text,
                        Фамилия = mdtbhShipperFam.Text,
                    };

                    if (!string.IsNullOrWhiteSpace(mdtbhShipperSecondName.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item).ФИО.Отчество = mdtbhShipperSecondName.Text;
                }
                else if (cbShipperOrg.SelectedIndex == 1)
                {
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч();
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item).НаимОрг = ktbShipperFullName.Text;
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item).ИННЮЛ = tbShipperINN.Text;
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).ИдСв.Item).КПП = tbShipperKPP.Text;
                }

                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдресТип();


                // Same address choice as for the other parties: a blank region code gives free
                // text with fixed country fields; otherwise a structured address is built in which
                // each part after the region code is optional.
                if (string.IsNullOrWhiteSpace(mdtbhShipperCodeRegion.Text))
                {
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип();
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).АдрТекст = tbShipperAddress.Text;
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).КодСтр = "643";
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).НаимСтран = "РФ";
                }
                else
                {
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип();
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).КодРегион = mdtbhShipperCodeRegion.Text;

                    if (!string.IsNullOrWhiteSpace(mdtbhShipperIndex.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Индекс = mdtbhShipperIndex.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperCity.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Город = mdtbhShipperCity.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperNasPunkt.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).НаселПункт = mdtbhShipperNasPunkt.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperRaion.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Район = mdtbhShipperRaion.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperStreet.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Улица = mdtbhShipperStreet.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperHouse.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Дом = mdtbhShipperHouse.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperKorpus.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Корпус = mdtbhShipperKorpus.Text;
                    if (!string.IsNullOrWhiteSpace(mdtbhShipperAppartament.Text))
                        ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип)doc.Документ.СвСчФакт.ГрузОт[0].Item).Адрес.Item).Кварт = mdtbhShipperAppartament.Text;
                }
            }
        }

        /// <summary>
        /// Rebuilds the consignee section ГрузПолуч from the Consigne* controls, always as a full
        /// participant; unlike the shipper, there is no checkbox that substitutes a marker.
        /// </summary>
        private void ConsigneInfoComplete()
        {
            doc.Документ.СвСчФакт.ГрузПолуч = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип[1];
            doc.Документ.СвСчФакт.ГрузПолуч[0] = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТип();

            doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСв();

            // Identity follows cbConsigneOrg. Index 0 gives a person with optional ИННФЛ and
            // Отчество. Index 1 gives an organization with НаимОрг, ИННЮЛ and КПП written
            // unconditionally.
            if (cbConsigneOrg.SelectedIndex == 0)
            {
                doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП();

                if (!string.IsNullOrWhiteSpace(tbConsigneINN.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item).ИННФЛ = tbConsigneINN.Text;

                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item).ФИО = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.ФИОТип()
                {
                    Имя = mdtbhConsigneName.Text,
                    Фамилия = mdtbhConsigneFam.Text,
                };

                if (!string.IsNullOrWhiteSpace(mdtbhConsigneSecondName.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП)doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item).ФИО.Отчество = mdtbhConsigneSecondName.Text;
            }
            else if (cbConsigneOrg.SelectedIndex == 1)
            {
                doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item).НаимОрг = ktbConsigneFullName.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item).ИННЮЛ = tbConsigneINN.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч)doc.Документ.СвСчФакт.ГрузПолуч[0].ИдСв.Item).КПП = tbConsigneKPP.Text;
            }

            doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдресТип();


            // Address shape and optional parts follow the same region-code rule as the seller,
            // buyer and shipper sections.
            if (string.IsNullOrWhiteSpace(mdtbhConsigneCodeRegion.Text))
            {
                doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).АдрТекст = tbConsigneAddress.Text;
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).КодСтр = "643";
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).НаимСтран = "РФ";
            }
            else
            {
                doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item = new Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип();
                ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).КодРегион = mdtbhConsigneCodeRegion.Text;

                if (!string.IsNullOrWhiteSpace(mdtbhConsigneIndex.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Индекс = mdtbhConsigneIndex.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneCity.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Город = mdtbhConsigneCity.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneNasPunkt.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).НаселПункт = mdtbhConsigneNasPunkt.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneRaion.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Район = mdtbhConsigneRaion.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneStreet.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Улица = mdtbhConsigneStreet.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneHouse.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Дом = mdtbhConsigneHouse.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneKorpus.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Корпус = mdtbhConsigneKorpus.Text;
                if (!string.IsNullOrWhiteSpace(mdtbhConsigneAppartament.Text))
                    ((Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип)doc.Документ.СвСчФакт.ГрузПолуч[0].Адрес.Item).Кварт = mdtbhConsigneAppartament.Text;
            }
        }

        #endregion


    }
}
