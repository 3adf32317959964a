/*
 * Copies the first buyer from the loaded UPD document into the form's buyer fields. It branches on
 * the runtime type of the buyer's identity item (individual entrepreneur or legal entity) and of
 * its address item (Russian structured or text form). It then fills the EDO identifier from
 * baseDoc, whether or not a buyer was found.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DorroTra;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        private void GetDataBuyer()
        {


            // Only the first buyer entry is read and any further entries are ignored; the three
            // checks make indexing [0] safe.
            if (doc.Документ.СвСчФакт.СвПокуп != null && doc.Документ.СвСчФакт.СвПокуп.Any() &&
                doc.Документ.СвСчФакт.СвПокуп[0] != null)
            {


                if (doc.Документ.СвСчФакт.СвПокуп[0].ИдСв != null)
                {
                    // `as` gives null when Item is another type, so if neither type matches, the
                    // name, INN and KPP fields keep their previous values.
                    var buyerName = doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item as
                        Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвИП;

                    if (buyerName != null)
                    {
                        mdtbhBuyerName.Text = buyerName.ФИО.Имя;
                        mdtbhBuyerFam.Text = buyerName.ФИО.Фамилия;
                        mdtbhBuyerSecondName.Text = buyerName.ФИО.Отчество;
                        tbBuyerINN.Text = buyerName.ИННФЛ;
                        // KPP is cleared so a value left from an earlier legal-entity buyer does
                        // not remain.
                        tbBuyerKPP.Text = string.Empty;
                    }
                    else
                    {
                        var buyerJuInfo =
                            doc.Документ.СвСчФакт.СвПокуп[0].ИдСв.Item as
                                Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.УчастникТипИдСвСвЮЛУч;
                        if (buyerJuInfo != null)
                        {
                            // The person-name fields are cleared for the same reason, since a
                            // legal entity fills only INN and KPP.
                            mdtbhBuyerName.Text = string.Empty;
                            mdtbhBuyerFam.Text = string.Empty;
                            mdtbhBuyerSecondName.Text = string.Empty;
                            tbBuyerINN.Text = buyerJuInfo.ИННЮЛ;
                            tbBuyerKPP.Text = buyerJuInfo.КПП;
                        }
                    }

                    // With `?.`, a missing Адрес gives null, falls through both type checks and
                    // leaves the address box unchanged.
                    var address = doc.Документ.СвСчФакт.СвПокуп[0].Адрес?.Item as
                        Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрРФТип;

                    if (address != null)
                    {
                        tbBuyerAddress.Text = GetAddress(address, tlpInfoRecipient, "Buyer");   //РОССИЯ

                    }
                    else
                    {
                        var inAddress = doc.Документ.СвСчФакт.СвПокуп[0].Адрес?.Item as
                            Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.АдрИнфТип;

                        if (inAddress != null)
                        {
                            // Text that already starts with "643" is shown as is; otherwise the
                            // country code is prefixed with a space, e.g. КодСтр "398" and text
                            // "Almaty" give "398 Almaty".
                            if (inAddress.АдрТекст.StartsWith("643"))
                                tbBuyerAddress.Text = inAddress.АдрТекст ?? "";
                            else
                                tbBuyerAddress.Text =
                                    inAddress.КодСтр + " " +
                                    inAddress.АдрТекст;
                        }
                    }

                }

            }
            // A null, empty or whitespace-only ID leaves the EDO box unchanged.
            if (!string.IsNullOrWhiteSpace(baseDoc.EdoID_Buyer))
                tbBuyerEDO.Text = baseDoc.EdoID_Buyer;
        }
    }
}
