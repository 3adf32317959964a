using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// The selection side of the catalogue as its callers use it: the (filter, specialFilter, bool)
    /// constructor over the program's global data set, and the chosen records as objects of the
    /// catalogue's own type (Good_v3, Partner_v3, Object_v3, User_v3, Organization_v3).
    /// </summary>
    public partial class FDictionary
    {
        /// <summary>
        /// Records chosen in selection mode (TypeChange 5), in the order of the selected rows
        /// (DictRows), taken from the loaded TeltaRexData lists.
        /// </summary>
        public List<IDictionary_v2> selectedItems => SelectedItems();

        /// <summary>
        /// Operation items chosen with their quantities; this catalogue chooses records only, so it
        /// stays empty and callers read selectedItems.
        /// </summary>
        public BindingSource bsSelect = new BindingSource();

        /// <summary>
        /// Set by the till (FShopStatic) and the UPD form when they open the catalogue; this
        /// catalogue opens the same way for them.
        /// </summary>
        public bool isOpenFront { get; set; }

        /// <summary>
        /// Record to show first (the same as SelectedRecordID).
        /// </summary>
        public int selectedRecordId { get => SelectedRecordID; set => SelectedRecordID = value; }

        /// <summary>
        /// Several records are ticked at once (024 export: outlets marked IsChecked beforehand). Here the
        /// ticks are the grid's selected rows: the marked outlets open selected, the chosen rows come back
        /// in selectedItems.
        /// </summary>
        public bool isCheckBoxColumn { get; set; }

        /// <param name="filter">Preset search (see DuplicateGoodsFilter).</param>
        /// <param name="specialFilter">Search that replaces the typed one.</param>
        /// <param name="isSelectGoods">True where goods are picked for an operation or the till; this
        /// catalogue returns them in selectedItems either way.</param>
        public FDictionary(string filter, string specialFilter, bool isSelectGoods = false)
            : this(filter, CurrentSettings_v2.dsGlobalData, null, specialFilter)
        {
            Shown += (s, e) =>
            {
                if (!isCheckBoxColumn || (ECodeDataType)TypeData != ECodeDataType.Objects) return;
                dgwDictionary.ClearSelection();
                foreach (DataGridViewRow row in dgwDictionary.Rows)
                {
                    row.Selected = TeltaRexData.Objects.Any(x => x.IsChecked && x.ID.Equals(row.Cells["ID"].Value));
                }
            };
        }

        List<IDictionary_v2> SelectedItems()
        {
            List<IDictionary_v2> items = new List<IDictionary_v2>();
            if (DialogResult != DialogResult.OK || DictRows == null)
            {
                return items;
            }

            foreach (DataRow row in DictRows)
            {
                int id = (int)row["ID"];
                IDictionary_v2 item;
                switch ((ECodeDataType)TypeData)
                {
                    case ECodeDataType.Goods: item = FindOrLoad(() => TeltaRexData.Goods, () => TeltaRexData.LoadGoods(), id); break;
                    case ECodeDataType.Partners: item = FindOrLoad(() => TeltaRexData.Partners, () => Partner_v3.GetAll(), id); break;
                    case ECodeDataType.Objects: item = TeltaRexData.Objects.FirstOrDefault(x => x.ID == id); break;
                    case ECodeDataType.Users: item = TeltaRexData.Users.FirstOrDefault(x => x.ID == id); break;
                    case ECodeDataType.Organizations: item = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == id); break;
                    default: item = null; break;
                }
                if (item != null)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// The item of the ID in the loaded list; one made on the catalogue's card since the list was loaded is found
        /// after the list is loaded again.
        /// </summary>
        private static IDictionary_v2 FindOrLoad<T>(Func<IEnumerable<T>> list, Action load, int id) where T : IDictionary_v2
        {
            var item = list().FirstOrDefault(x => x.ID == id);
            if (item != null) return item;
            load();
            return list().FirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Shows the wait window while the catalogue loads; it closes when the form is shown.
        /// </summary>
        void ShowWaitForm(string message)
        {
            WaitPlease.ShowAsync(message);
            Shown += (s, e) => WaitPlease.Close();
        }
    }
}
