/*
 * Asks the user to confirm, then sends goods and categories to Maxbonus through the Maxbonus
 * client, using the options' ApiKey. Categories are rebuilt as a flat list on each call. Goods are
 * appended to the same import object, and that list is never cleared, so repeated calls on one
 * instance add to earlier ones. ExportData returns true on cancel, on no goods or on success. It
 * returns false when the export call fails or any exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API;

namespace LormeVan.DeviceManager
{
    public class ExchangeMaxbonus : IDisposable
    {
        
        private readonly ExchangeOptions exchange;
        /// <summary>
        /// This import object is shared by FillGroups, ExportData and FillNode, and it is the
        /// payload passed to Maxbonus.Export.
        /// </summary>
        private LormeVan.BusinesLogic.API.MB.BaseImport import = new LormeVan.BusinesLogic.API.MB.BaseImport();
        public ExchangeMaxbonus(ExchangeOptions exchange)
        {
            this.exchange = exchange;
            
        }

        /// <summary>
        /// Выполнить обмен с торговым предприятием.
        /// </summary>
        public bool ExportData()
        {
            
            try
            {
                var resultDialog = MessageBox.Show("Будет выполнен экспорт товаров в [" + exchange.Name + "].", "Желаете продолжить?",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Declining the dialog returns true, so callers see a cancel the same way as a
                // success.
                if (resultDialog != DialogResult.Yes)
                    return true;

                // All groups are sent regardless of the GoodsGroups filter, each with an empty
                // parent, so the categories form a single level.
                this.FillGroups();

                var goods = TeltaRexData.Goods.ToList();
                if (!String.IsNullOrEmpty(exchange.GoodsGroups))
                {
                    var parentGroups = exchange.GoodsGroups.Split(',');

                    // Goods are kept when their GroupID, as a string, is one of the
                    // comma-separated IDs.
                    goods = TeltaRexData.Goods.Where(g => parentGroups.Any(s => s == @g.GroupID.ToString())).
                        ToList();
                }

                if (goods.Count == 0)
                    return true;



                foreach (Good_v3 g in goods)
                {
                    var good = new BusinesLogic.API.MB.Good
                    {
                        Article = g.ID.ToString(),
                        Name = g.DisplayName,
                        CategoryId = g.GroupID.ToString()
                    };
                    

                    this.import.Goods.Add(good);
                }

                string errorText;

                var maxbonus = new Maxbonus(exchange.ApiKey);

                // On failure the method returns false, and errorText is not logged or returned
                // here.
                if (!maxbonus.Export(this.import, out errorText))
                    return false;


                ApplicationLog.AddRecord(AppLogs.MessageLog($@"Выполнен экспорт данных в [{exchange.Name}].", ELogStatus.Success, true), ELogStatus.Success, "TeltaRex Commerce");
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ExportData]", ELogStatus.Error, false, false);
                return false;
            }

        }

        private void FillGroups()
        {
            this.import.Categorys.Clear();

            var groups = TeltaRexData.GoodsGroups;

            foreach (var gp in groups)
            {
                var category = new BusinesLogic.API.MB.Category
                {
                    Article = gp.ID.ToString(),
                    Name = gp.Name,
                    ParrentCategory = ""
                };

                this.import.Categorys.Add(category);
            }
        }

        /// <summary>
        /// Recursively adds the categories whose ParentID equals parentId, reading
        /// TeltaRexData.GoodsGroups directly. When GoodsGroups is set, a child is added only if its
        /// own ID is listed.
        /// </summary>
        private void FillNode(int parentId, List<DictionaryGroups> dictGroups)
        {
            var parentGroups = exchange.GoodsGroups.Split(',');

            var groups = String.IsNullOrEmpty(exchange.GoodsGroups)
                ? TeltaRexData.GoodsGroups.Where(x => x.ParentID == parentId).OrderBy(x => x.Name)
                    .ToList()
                : TeltaRexData.GoodsGroups.Where(x => x.ParentID == parentId && parentGroups.Any(g => g == x.ID.ToString())).OrderBy(x => x.Name)
                    .ToList();

            if (groups.Count == 0)
                return;

            foreach (var group in groups)
            {
                var category = new BusinesLogic.API.MB.Category
                {
                    Article = group.ID.ToString(),
                    Name = group.Name,
                    ParrentCategory = group.ParentID == 0 ? string.Empty : group.ParentID.ToString()
                };

                this.import.Categorys.Add(category);

                this.FillNode(group.ID, groups);

            }
        }

        #region IDisposable Support
        private bool disposed = false; // Для определения избыточных вызовов

        // Этот код добавлен для корректной реализации шаблона высвобождаемого класса.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Защищенный метод Dispose, который содержит действия по освобождению ресурсов.
        protected virtual void Dispose(bool disposing)
        {
            // Disposal only records that it ran; no resources are held.
            if (!disposed)
            {
                disposed = true;
            }
        }

        ~ExchangeMaxbonus()
        {
            Dispose(false);
        }
        #endregion

    }
}
