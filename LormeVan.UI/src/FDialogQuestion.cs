using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Вопрос при выборе записи в операции: выбрать из справочника или создать новую.
    /// OK с isOpenDictionary = true - открыть справочник, false - создать запись.
    /// </summary>
    public class FDialogQuestion : Form
    {
        /// <summary>Тип данных справочника (ECodeDataType).</summary>
        public int typeData;
        /// <summary>Режим справочника (5 - выбор).</summary>
        public int typeChange;
        /// <summary>Тип операции, для которой выбирается запись.</summary>
        public int typeOperation;
        public bool isOpenDictionary = true;

        public FDialogQuestion(int typeData)
        {
            this.typeData = typeData;
            Text = "Выбор";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 120);

            Button btnDictionary = new Button { Text = "Выбрать из справочника", Size = new Size(190, 48), Location = new Point(12, 12), DialogResult = DialogResult.OK };
            Button btnCreate = new Button { Text = "Создать новую запись", Size = new Size(190, 48), Location = new Point(216, 12), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Отмена", Size = new Size(100, 30), Location = new Point(306, 78), DialogResult = DialogResult.Cancel };
            btnDictionary.Click += (s, e) => isOpenDictionary = true;
            btnCreate.Click += (s, e) => isOpenDictionary = false;
            CancelButton = btnCancel;
            Controls.Add(btnDictionary);
            Controls.Add(btnCreate);
            Controls.Add(btnCancel);
        }
    }
}
