using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.TelraTix
{
    /// <summary>
    /// Создание группы товаров (корневой) или товара в выбранной группе из окна МегаХенд
    /// </summary>
    public class FCreateGoodAndGroup : Form
    {
        readonly DataTable dtGoodsGroups;
        readonly BindingSource bsGoods;
        readonly int groupID;
        readonly TextBox tbName = new TextBox { Dock = DockStyle.Fill, Name = "tbName" };

        /// <summary>Код созданной группы</summary>
        public int RecordID { get; private set; }

        /// <summary>Наименование созданной группы</summary>
        public string RecordName { get; private set; }

        /// <summary>Созданный товар</summary>
        public Good_v2 good { get; private set; }

        /// <summary>Новая группа товаров</summary>
        public FCreateGoodAndGroup(DataTable dtGoodsGroups) : this("Новая группа")
        {
            this.dtGoodsGroups = dtGoodsGroups;
        }

        /// <summary>Новый товар в группе groupID</summary>
        public FCreateGoodAndGroup(BindingSource bsGoods, int groupID) : this("Новый товар")
        {
            this.bsGoods = bsGoods;
            this.groupID = groupID;
        }

        FCreateGoodAndGroup(string text)
        {
            Text = text;
            StartPosition = FormStartPosition.CenterParent;
            Width = 360; Height = 130;
            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            tlp.Controls.Add(new Label { Text = "Наименование", AutoSize = true }, 0, 0);
            tlp.Controls.Add(tbName, 1, 0);
            var btnOk = new Button { Text = "OK" };
            btnOk.Click += (s, e) => { if (Save()) DialogResult = DialogResult.OK; };
            tlp.Controls.Add(btnOk, 1, 1);
            Controls.Add(tlp);
            AcceptButton = btnOk;
        }

        /// <summary>
        /// Записывает группу или товар; false, если наименование пусто или запись не удалась
        /// </summary>
        public bool Save()
        {
            string name = tbName.Text.Trim();
            if (name.Length == 0)
            {
                AppLogs.MessageLog("Наименование не может быть пустым", ELogStatus.Error, true);
                return false;
            }

            if (dtGoodsGroups != null)
            {
                RecordID = DictionaryGroups.CreateGroup(ECodeDataType.Goods, name, 0);
                if (RecordID <= 0)
                    return false;
                RecordName = name;
                DataRow row = dtGoodsGroups.NewRow();
                row["ID"] = RecordID;
                row["ParentID"] = 0;
                row["Name"] = name;
                dtGoodsGroups.Rows.Add(row);
                return true;
            }

            var newGood = new Good_v2 { DisplayName = name, PrintName = name, GroupID = groupID, TypeID = 2, Status = (int)EDictionaryStatus.Available, bsDictionary = bsGoods };
            newGood.GoodProperty = new GoodProperty(newGood, newGood.Properties);
            good = newGood.AddGood(false);
            return good != null;
        }
    }
}
