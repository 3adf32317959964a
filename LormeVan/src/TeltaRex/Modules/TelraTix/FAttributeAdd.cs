using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.TelraTix
{
    /// <summary>
    /// Приёмка одной единицы товара МегаХенд: вес и цена, характеристика товара со штрихкодом и строка
    /// прихода в документе-черновике объекта
    /// </summary>
    public class FAttributeAdd : Form
    {
        readonly Operation op;
        readonly string attributeGroup, objectCode, objectDocPrefix, note;
        readonly int partnerID, objectID;
        readonly TextBox tbValue = new TextBox { Dock = DockStyle.Fill };
        readonly NumericUpDown nudPrice = new NumericUpDown { Dock = DockStyle.Fill, DecimalPlaces = 2, Maximum = 10000000 };

        /// <summary>
        /// Номер документа-черновика, в который записана строка (новый, если передан 0)
        /// </summary>
        public int CurrentDocNumber { get; private set; }

        public FAttributeAdd(Operation op, string attributeGroup, string objectCode, string objectDocPrefix, int partnerID, int objectID,
            int currentDocNumber, string note, ref int wasteDocNumber)
        {
            this.op = op;
            this.attributeGroup = attributeGroup;
            this.objectCode = objectCode;
            this.objectDocPrefix = objectDocPrefix;
            this.partnerID = partnerID;
            this.objectID = objectID;
            this.note = note;
            CurrentDocNumber = currentDocNumber;

            Text = op.DisplayName;
            StartPosition = FormStartPosition.CenterParent;
            Width = 360; Height = 170;
            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            tlp.Controls.Add(new Label { Text = "Вес", AutoSize = true }, 0, 0);
            tlp.Controls.Add(tbValue, 1, 0);
            tlp.Controls.Add(new Label { Text = "Цена", AutoSize = true }, 0, 1);
            tlp.Controls.Add(nudPrice, 1, 1);
            var btnOk = new Button { Text = "OK", Name = "btnOk" };
            btnOk.Click += (s, e) => { if (Save()) DialogResult = DialogResult.OK; };
            tlp.Controls.Add(btnOk, 1, 2);
            Controls.Add(tlp);
            AcceptButton = btnOk;
        }

        /// <summary>
        /// Записывает характеристику и строку прихода; false, если вес не задан или запись не удалась
        /// </summary>
        public bool Save()
        {
            if (string.IsNullOrWhiteSpace(tbValue.Text))
            {
                AppLogs.MessageLog("Укажите вес товара", ELogStatus.Error, true);
                return false;
            }

            var attribute = new GoodAttribute_v3
            {
                GoodID = op.GoodID, Value = tbValue.Text.Trim(), Grouping = attributeGroup, PriceOut = nudPrice.Value,
                ExpirationDate = DateTime.Now, Barcode = string.Empty
            };
            if (!attribute.Add(note))
                return false;
            // Штрихкод этикетки: код объекта и номер характеристики; цена - цена характеристики
            attribute.Barcode = $"{objectCode}{attribute.ID:D8}";
            attribute.Update();
            attribute.UpdatePrice();

            if (CurrentDocNumber == 0)
                CurrentDocNumber = Operations.MaxDocNumber(objectID, (int)ECodeOperationType.Purchase);

            op.AttributeID = attribute.ID;
            op.Attribute = attribute;
            op.PriceOut = attribute.PriceOut;
            op.Sign = GetSign.SignDoc((int)ECodeOperationType.Purchase, 0, 1);
            op.Note = note;
            op.Status = (int)EDocStatusType.Draft;

            var dtOperations = new DataTable();
            var methodsOperations = new MethodsOperations();
            methodsOperations.GetDataTableOperations(ref dtOperations);
            decimal roundSum = 0;
            methodsOperations.AddRowTableOperations(dtOperations, ref roundSum, op, CurrentDocNumber, (int)ECodeOperationType.Purchase, objectID,
                op.Quantity, objectDocPrefix, partnerID, DateTime.Now, 0, op.Sign, 0, 0, note, null, true, (int)EDocStatusType.Draft);
            return Operations.NewOperation(dtOperations);
        }
    }
}
