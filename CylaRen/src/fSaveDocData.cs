/*
 * Collects a ship-to contact and a seal number in a modal dialog. On load the contact box is
 * prefilled from the contact last saved under the key "fSaveDocData", or else from the active
 * user's PrintName, and that value is kept in initialContact. OK requires a non-blank contact,
 * copies both boxes into the public fields, logs a changed contact, saves it for the next opening
 * and sets DialogResult to OK; Cancel only sets DialogResult.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace CylaRen
{
    public partial class fSaveDocData : Form
    {
        public string shipToContact = string.Empty;
        public string receiverSealNumber = string.Empty;
        private string initialContact = string.Empty;

        public fSaveDocData()
        {
            InitializeComponent();
            // The prefill runs on Load, after InitializeComponent has created tbshipToContact.
            this.Load += new EventHandler(fSaveDocData_Load);
        }

        private void fSaveDocData_Load(object sender, EventArgs e)
        {
            // Подставляем последний сохраненный получатель; при отсутствии - печатное имя пользователя.
            var lastSavedContact = LoadSavedShipToContact();
            if (string.IsNullOrWhiteSpace(lastSavedContact))
            {
                lastSavedContact = CurrentSettings_v2.ActiveUser?.PrintName?.Trim() ?? string.Empty;
            }

            tbshipToContact.Text = lastSavedContact;
            // btnOK_Click compares against this value to decide whether to log a change.
            initialContact = lastSavedContact;

            var valueForLog = string.IsNullOrWhiteSpace(lastSavedContact) ? "пусто" : lastSavedContact;
            AppLogs.MessageLog($"Открыто окно ввода получателя. Значение в поле: {valueForLog}", ELogStatus.Information, false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The public fields keep their empty defaults on Cancel.
            DialogResult = DialogResult.Cancel;           
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only contact makes OK do nothing, so the dialog stays open;
            // the seal number is optional and is not trimmed.
            if(string.IsNullOrWhiteSpace(tbshipToContact.Text))
            { return; }
            shipToContact = tbshipToContact.Text.Trim();
            receiverSealNumber = tbreceiverSealNumber.Text;

            // The comparison is ordinal, so changing only letter case, such as "Ivanov" to
            // "IVANOV", counts as a change and is logged.
            if (!string.Equals(initialContact, shipToContact, StringComparison.Ordinal))
            {
                AppLogs.MessageLog($"Пользователь изменил получателя на: {shipToContact}", ELogStatus.Information, false);
            }

            // Saved on every OK, even when unchanged; the seal number is not saved.
            SaveShipToContact(shipToContact);
            this.DialogResult = DialogResult.OK;           
        }

        private static string LoadSavedShipToContact()
        {
            try
            {
                // A false return and an exception both yield an empty string, which makes the Load
                // handler fall back to PrintName.
                if (Serializing_v2.Load("fSaveDocData", out SerializationData serializationData) == false)
                {
                    return string.Empty;
                }

                return serializationData?.FormEDO?.ShipToContact?.Trim() ?? string.Empty;
            }
            catch (Exception exc)
            {
                AppLogs.MessageLog(exc, "fSaveDocData: ошибка загрузки сериализации получателя.", ELogStatus.Information, false, true);
                return string.Empty;
            }
        }

        private static void SaveShipToContact(string contact)
        {
            try
            {
                // Only FormEDO.ShipToContact is set, under the same key that
                // LoadSavedShipToContact reads.
                var serializationData = new SerializationData
                {
                    FormEDO = new FormEDO
                    {
                        ShipToContact = contact ?? string.Empty
                    }
                };

                Serializing_v2.Save("fSaveDocData", serializationData, false);
            }
            catch (Exception exc)
            {
                // Save errors are logged and swallowed, so OK still sets DialogResult.
                AppLogs.MessageLog(exc, "fSaveDocData: ошибка сохранения сериализации получателя.", ELogStatus.Information, false, true);
            }
        }
    }
}
