/*
 * Fills address fields from a dynamic address object, copies edited text into a typed object's
 * property through reflection, and moves the Krypton navigator forward one page at a time. The
 * Next button calls NextTab, which first runs the document-level check and then the check for the
 * current page. Pages advance in a fixed order: sender, shipment, signer, recipient, goods. On
 * failure, the control returned by a check, if any, is blinked. Passing the goods page calls
 * DocComplete.
 */
using Krypton.Navigator;
using ZalvaLio;
using LormeVan.UI.Components;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        /// <summary>
        /// Each field control is found by the name "mdtbh" + tmpName + suffix; for example, tmpName
        /// "Sender" with suffix "City" gives "mdtbhSenderCity". All nine controls must exist in
        /// tlp. The cast of a missing lookup gives null, so setting its Text would throw. A null
        /// address returns an empty string and leaves the controls unchanged.
        /// </summary>
        private string GetAddress(dynamic address, TableLayoutPanel tlp, string tmpName)
        {
            if (address == null)
                return string.Empty;

            TeltaRexTextBoxHeader mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "CodeRegion"];
            mdtbh.Text = address.КодРегион;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "Index"];
            mdtbh.Text = address.Индекс;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "City"];
            mdtbh.Text = address.Город;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "NasPunkt"];
            mdtbh.Text = address.НаселПункт;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "Raion"];
            mdtbh.Text = address.Район;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "Street"];
            mdtbh.Text = address.Улица;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "House"];
            mdtbh.Text = address.Дом;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "Korpus"];
            mdtbh.Text = address.Корпус;

            mdtbh = (TeltaRexTextBoxHeader)tlp.Controls["mdtbh" + tmpName + "Appartament"];
            mdtbh.Text = address.Кварт;

            // The nine parts are joined with single spaces in the same order as the controls
            // above, so an empty part leaves two spaces in a row.
            return $"{address.КодРегион} {address.Индекс} {address.Город} {address.НаселПункт} {address.Район} {address.Улица} {address.Дом} {address.Корпус} {address.Кварт}";
        }

        /// <summary>
        /// Writes the control's current text into the named property of obj, then rebinds the
        /// control's Text to that property. When obj is null, a new T is created, and it is
        /// reachable only through the new binding. An unknown property name, or a sender that is
        /// not a Control, does nothing.
        /// </summary>
        private void TextBox_TextChanged<T>(object sender, string propertyName, object obj) where T : new()
        {
            var control = sender as Control;
            if (control != null)
            {
                if (obj == null) {
                    obj = new T();
                }
                var property = typeof(T).GetProperty(propertyName);
                if (property != null)
                {
                    property.SetValue(obj, control.Text);
                    // Clearing the bindings first keeps a single Text binding, so repeated calls
                    // don't add duplicates that would throw.
                    control.DataBindings.Clear();
                    control.DataBindings.Add("Text", obj, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                }
            }
        }

        private void NextTab()
        {
            // The page's Name is the switch key. Any page not listed in the switch leaves the
            // selection unchanged.
            string selectedPageName = ((Control)knMain.SelectedPage).Name;
            // The document-level check runs before every page's own check, so a document error
            // blocks moving forward from any page.
            if (!CheckDataInfoDoc(out Control control))
            {
                if (control != null)
                    BlinkControl(control);
            }
            else
                switch (selectedPageName)
                {
                    case "kpInfoSender":
                        if (CheckDataInfoSender(out control))
                        {
                            knMain.SelectedPage = kpInfoShipment;
                            // This break leaves the switch, so the blink below is reached only
                            // when the check fails.
                            break;
                        }
                        if (control != null)
                            BlinkControl(control);
                        break;
                    case "kpInfoShipment":
                        if (CheckDataInfoShipment(out control))
                        {
                            knMain.SelectedPage = kpInfoSigner;
                            break;
                        }
                        if (control != null)
                            BlinkControl(control);
                        break;
                    case "kpInfoSigner":
                        if (CheckDataInfoSigner(out control))
                        {
                            knMain.SelectedPage = kpInfoRecipient;
                            break;
                        }
                        if (control != null)
                            BlinkControl(control);
                        break;
                    case "kpInfoRecipient":
                        if (CheckDataInfoRecipient(out control))
                        {
                            knMain.SelectedPage = kpInfoGoods;
                            break;
                        }
                        if (control != null)
                            BlinkControl(control);
                        break;
                    // Unlike the other pages, a failed goods check blinks nothing.
                    case "kpInfoGoods":
                        if (CheckDataInfoGoods(out control))
                        {
                            DocComplete();
                            break;
                        }
                        break;
                }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            NextTab();
        }
    }
}
