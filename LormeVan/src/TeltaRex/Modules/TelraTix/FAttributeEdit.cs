using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.TelraTix
{
    /// <summary>
    /// Правка принятой единицы товара по штрихкоду этикетки: вес и цена; после сохранения товар и
    /// характеристика переданы в good (ID, AttributeID) для печати этикетки
    /// </summary>
    public class FAttributeEdit : Form
    {
        readonly Good_v2 good;
        readonly TextBox tbBarcode = new TextBox { Dock = DockStyle.Fill, Name = "tbBarcode" };
        readonly TextBox tbValue = new TextBox { Dock = DockStyle.Fill };
        readonly NumericUpDown nudPrice = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 2, Maximum = 10000000 };
        GoodAttribute attribute;

        public FAttributeEdit(Good_v2 good)
        {
            this.good = good;
            Text = "Изменение характеристики";
            StartPosition = FormStartPosition.CenterParent;
            Width = 360; Height = 200;
            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            tlp.Controls.Add(new Label { Text = "Штрихкод", AutoSize = true }, 0, 0);
            tlp.Controls.Add(tbBarcode, 1, 0);
            tlp.Controls.Add(new Label { Text = "Вес", AutoSize = true }, 0, 1);
            tlp.Controls.Add(tbValue, 1, 1);
            tlp.Controls.Add(new Label { Text = "Цена", AutoSize = true }, 0, 2);
            tlp.Controls.Add(nudPrice, 1, 2);
            var btnOk = new Button { Text = "OK" };
            btnOk.Click += (s, e) => { if (Save()) DialogResult = DialogResult.OK; };
            tlp.Controls.Add(btnOk, 1, 3);
            Controls.Add(tlp);
            tbBarcode.Leave += (s, e) => Find();
        }

        /// <summary>
        /// Находит характеристику по штрихкоду и показывает её вес и цену
        /// </summary>
        bool Find()
        {
            var dt = FDeleteAttribute.GetAttribute(tbBarcode.Text.Trim());
            if (dt == null || dt.Rows.Count == 0)
            {
                attribute = null;
                AppLogs.MessageLog("Товар с таким штрихкодом не найден", ELogStatus.Error, true);
                return false;
            }
            DataRow row = GoodAttribute.GetOneAttribute(Convert.ToInt32(dt.Rows[0]["GAID"])).Rows[0];
            attribute = new GoodAttribute
            {
                ID = (int)row["ID"], GoodID = (int)row["GoodID"], Value = row["Value"].ToString(), Barcode = row["Barcode"].ToString(),
                ExpirationDate = (DateTime)row["ExpirationDate"], Grouping = row["Grouping"].ToString(),
                PriceIn = Convert.ToDecimal(row["PriceIn"]), PriceOut = row["Price"] == DBNull.Value ? 0 : Convert.ToDecimal(row["Price"]),
                TypeID = row["TypeID"] == DBNull.Value ? 0 : Convert.ToInt32(row["TypeID"])
            };
            tbValue.Text = attribute.Value;
            nudPrice.Value = attribute.PriceOut;
            return true;
        }

        bool Save()
        {
            if (attribute == null && !Find())
                return false;
            attribute.Value = tbValue.Text.Trim();
            attribute.PriceOut = nudPrice.Value;
            if (!attribute.Update())
                return false;
            good.ID = attribute.GoodID;
            good.AttributeID = attribute.ID;
            return true;
        }
    }
}
