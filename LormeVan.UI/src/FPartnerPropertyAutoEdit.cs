/*
 * Edits one partner property as a car record. The caller's PartnerProperty holds the plate number
 * in Code and the remaining car fields as JSON in Name. The constructor fills the controls from
 * both fields. The VIN lookup can overwrite brand, chassis and year. Saving writes both fields
 * back into the same object and closes with OK, and the keyboard shortcuts reuse the button
 * handlers.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;
using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    public partial class FPartnerPropertyAutoEdit : Form
    {
        /// <summary>
        /// Shared with the caller: only btnSave_Click changes it, in place, so cancelling leaves it
        /// as it was.
        /// </summary>
        private PartnerProperty property;

        public FPartnerPropertyAutoEdit(PartnerProperty property)
        {
            this.property = property;
            InitializeComponent();

            ktbCarNumber.Text = property.Code;

            // When deserialization returns null, only the plate number is shown and every other
            // control keeps its designer default.
            PartnerAuto partAuto = Serializing_v2.ToDeSerializeJson<PartnerAuto>(property.Name);
            if (partAuto == null)
                return;

            ktbVIN.Text = partAuto.Vin;
            ktbBrand.Text = partAuto.Brand;
            ktbBodyNumber.Text = partAuto.BodyId;
            ktbEngineNumber.Text = partAuto.EngineId;
            ktbChassis.Text = partAuto.ChassisId;
            knudKm.Value = partAuto.Mileage;
            kdtpCreateYear.Value = new DateTime(partAuto.Year, 1, 1);            
        }

        private void bsaGetInfoVIN_Click(object sender, EventArgs e)
        {
            DbVinResponse vinInfo = DbVin.Get(ktbVIN.Text);
            if (vinInfo == null)
            {
                AppLogs.MessageLog("Не удалось получить данные.", ELogStatus.Warning, true);
                return;
            }

            // The brand box combines three lookup values as "Brand Model, FuelType"; body and
            // engine numbers are left untouched.
            ktbBrand.Text = string.Format("{0} {1}, {2}", vinInfo.Brand, vinInfo.Model, vinInfo.FuelType);
            ktbChassis.Text = vinInfo.Version;
            // The year is applied only inside the picker's range, so a reported 1895 is ignored
            // because MinDate is 1900.
            if (vinInfo.Year >= kdtpCreateYear.MinDate.Year && vinInfo.Year <= kdtpCreateYear.MaxDate.Year)
                kdtpCreateYear.Value = new DateTime(vinInfo.Year, 1, 1);
        }

        private void ktbVIN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The handler uses neither sender nor args, so nulls are passed.
                bsaGetInfoVIN_Click(null, null);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Brand is the only field checked before saving.
            if (string.IsNullOrWhiteSpace(ktbBrand.Text))
            {
                AppLogs.MessageLog("Поле марка не заполнено", ELogStatus.Warning, true);
                return;
            }

            PartnerAuto partAuto = new PartnerAuto();
            partAuto.Number = ktbCarNumber.Text;
            partAuto.Brand = ktbBrand.Text;
            partAuto.Year = kdtpCreateYear.Value.Year;
            partAuto.Mileage = ConvertString.ToInt(knudKm.Value);
            partAuto.BodyId = ktbBodyNumber.Text;
            partAuto.EngineId = ktbEngineNumber.Text;
            partAuto.ChassisId = ktbChassis.Text;
            partAuto.Vin = ktbVIN.Text;

            // The plate number is stored in Code as well as inside the JSON.
            property.Code = partAuto.Number;
            property.Name = Serializing_v2.ToSerializeJson(partAuto);

            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Fires whichever control has focus, because the designer sets KeyPreview on the form.
        /// </summary>
        private void FPartnerPropertyAutoEdit_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F9:
                    btnSave_Click(null, null);
                    break;
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
            }
        }
    }
}
