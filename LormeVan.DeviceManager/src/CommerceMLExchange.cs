/*
 * Builds a CommerceML XML catalogue from the in-memory goods, groups, measures and VAT rates in
 * TeltaRexData, and writes it to a timestamped file in the exchange folder. ExportData optionally
 * narrows goods and groups to the IDs listed in the options and adds each kept group's ancestors.
 * It then turns the groups into a nested tree with FillLisGroups and FillGroup, and maps each good
 * to a product with a unit and a tax rate. The output path is fixed once in the constructor, and
 * ExportData reads the options object given there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    class CommerceMLExchange
    {
        private readonly MethodsOperations methodsOperations = new MethodsOperations();
        private ExchangeOptions exchange;

        private string fileName;


        public CommerceMLExchange(ExchangeOptions exchange)
        {
            this.exchange = exchange;
            // The file name is fixed here, not per export, so every ExportData call on one
            // instance writes to the same path.
            fileName = $@"{exchange.PathExchange}\import_{DateTime.Now:yyMMddhhmmss}.xml";
        }

        /// <summary>
        /// Выполнить обмен с торговым предприятием.
        /// </summary>
        public async Task<bool> ExportData()
        {
            var goods = TeltaRexData.Goods.ToList();
            var groups = TeltaRexData.GoodsGroups.ToList();
            // GoodsGroups is a comma-separated list of group IDs compared as strings. Goods are
            // kept only when their own GroupID is listed, and groups when their own ID is
            // listed, together with their ancestors so that the tree keeps its roots.
            if (!String.IsNullOrEmpty(exchange.GoodsGroups))
            {
                var parentGroups = exchange.GoodsGroups.Split(',');
                goods = TeltaRexData.Goods.Where(g => parentGroups.Any(s => s == @g.GroupID.ToString())).ToList();
                groups = TeltaRexData.GoodsGroups.Where(g => parentGroups.Any(s => s == @g.ID.ToString())).ToList();
                var allGroups = TeltaRexData.GoodsGroups.ToList();
                // The loop bound is re-read each pass, so parents appended during the loop are
                // themselves visited. For example, if 5 is selected, 5's parent is 3 and 3's
                // parent is root 1, then i=0 adds 3, i=1 adds 1, and i=2 skips 1 because its
                // ParentID is 0.
                for (var i = 0; i < groups.Count; i++)
                {
                    if (groups[i].ParentID == 0)
                        continue;
                    var parent = allGroups.FirstOrDefault(p => p.ID == groups[i].ParentID);
                    // The duplicate check keeps each group in the list once, so the loop ends when
                    // no new ancestor is added.
                    if (parent != null && !groups.Any(x => x.ID == parent.ID))
                        groups.Add(parent);
                }
            }

            // When there are no goods, the method reports success without writing any file.
            if (goods.Count == 0)
                return true;

            var ci = new КоммерческаяИнформация
            {
                ВерсияСхемы = "2.05",
                ДатаФормирования = DateTime.Now,
            };
            ci.Классификатор = new Классификатор();

            exchange.SetResponse("Получение товаров");
            // The same ID is used for the classifier and the catalogue, and as the catalogue's
            // classifier reference, which links the two sections of the document.
            var uid = Guid.NewGuid().ToString();

            ci.Классификатор.Ид = uid;
            ci.Классификатор.Наименование = "Каталог товаров";

            var listGroups = new List<Группа>();
            FillLisGroups(listGroups, groups);

            ci.Классификатор.Группы = listGroups.ToArray();

            var catalogs = new List<Каталог>();
            var catalog = new Каталог
            {
                СодержитТолькоИзменения = false,
                Ид = uid,
                ИдКлассификатора = uid,
                Наименование = "Каталог товаров"
            };

            // Called before the loop; the lookup below reads TeltaRexData.Measures.
            Measure.GetAll();

            var products = new List<Товар>();

            // This unit is used for any good whose MeasureMain matches no ShortName in
            // TeltaRexData.Measures.
            var defMeasure = new Measure
            {
                Code = 796,
                Name = "Штука",
                ShortName = "шт",
                CodeWorld = "PCE"
            };
            foreach (Good_v3 g in goods)
            {
                var product = new Товар();
                product.Ид = g.ID.ToString();
                product.Наименование = g.DisplayName;
                var measure = TeltaRexData.Measures.FirstOrDefault(x => x.ShortName == g.MeasureMain);
                if (measure == null)
                    measure = defMeasure;

                product.БазоваяЕдиница = new ТоварБазоваяЕдиница
                {
                    Код = @measure.Code.ToString(),
                    МеждународноеСокращение = measure.CodeWorld,
                    НаименованиеКраткое = measure.ShortName,
                    НаименованиеПолное = measure.Name,

                };
                // The element's text content repeats the short unit name alongside its attributes.
                product.БазоваяЕдиница.Text = new[] { measure.ShortName };

                // This ID matches the Ид that FillLisGroups and FillGroup give the group, so the
                // product points into the classifier tree.
                product.Группы = new[] { g.GroupID.ToString() };
                product.Описание = g.Description;

                var vat = TeltaRexData.VATs.FirstOrDefault(x => x.ID == g.VatGroupID);
                // When no VAT entry matches VatGroupID, СтавкиНалогов stays unset for that
                // product.
                if (vat != null)
                product.СтавкиНалогов = new[] {
                    new ТоварСтавкаНалога {
                        Наименование = vat.DisplayName,
                        Ставка = $@"{vat.VatValue}"
                    }
                };

                products.Add(product);
            }

            catalog.Товары = products.ToArray();

            catalogs.Add(catalog);

            ci.Items = catalogs.ToArray();

            // The whole КоммерческаяИнформация object graph is written to the file in a single
            // call after all products are built.
            Serializing_v2.SerializeXmlFile(ci, fileName);

            ApplicationLog.AddRecord(AppLogs.MessageLog($@"Выполнен экспорт данных в файл CommerceML.", ELogStatus.Success, true), ELogStatus.Success, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Only groups reachable from a root (ParentID 0) in dictGroups end up in the output list.
        /// Each root becomes a top-level entry, and its descendants are nested under it by
        /// FillGroup.
        /// </summary>
        public static void FillLisGroups(List<Группа> list, List<DictionaryGroups> dictGroups)
        {
            // LINQ OrderBy is stable, so sorting by Name and then by Sort orders roots by Sort,
            // with Name breaking ties.
            var groups = dictGroups.Where(x => x.ParentID == 0).OrderBy(x => x.Name).ToList().OrderBy(x => x.Sort).ToList();
            foreach (var gp in groups)
            {
                var group = new Группа
                {
                    Ид = gp.ID.ToString(),
                    Наименование = gp.Name
                };

                list.Add(group);

                FillGroup(group, dictGroups);
            }
        }

        private static void FillGroup(Группа group, List<DictionaryGroups> dictGroups)
        {

            // Children are matched by parsing the parent's string Ид back to an int and are
            // ordered by Name only. Recursion depth equals the depth of the group tree.
            var groups = dictGroups.Where(x => x.ParentID == Convert.ToInt32(group.Ид)).OrderBy(x => x.Name).ToList();
            var groupParents = new List<Группа>();
            foreach (var gp in groups)
            {
                var newGroup = new Группа
                {
                    Ид = gp.ID.ToString(),
                    Наименование = gp.Name
                };

                groupParents.Add(newGroup);

                FillGroup(newGroup, dictGroups);
            }

            // A group with no children keeps Группы null rather than an empty array.
            if (groupParents.Any())
                @group.Группы = groupParents.ToArray();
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
            // The flag is the only state; no resources are released.
            if (!disposed)
            {
                disposed = true;
            }
        }

        ~CommerceMLExchange()
        {
            Dispose(false);
        }
        #endregion

    }
}
