/*
 * Holds the program's in-memory reference data as static collections and caches, reached through a
 * lazily created single instance, and reloads them. A goods reload clears the goods and store
 * caches and loads price groups and VAT first. It then runs the attribute, property, recipe,
 * price, analog, modifier, alcohol and group loaders in parallel, waits for all of them, loads
 * barcodes, and loads the goods themselves last with the chosen price group and stores. A
 * configuration reload clears every global data table except the goods one, re-inserts base
 * configuration for users outside the Консультант role, and reads hot keys and bonus settings.
 */
using LormeVan.BusinesLogic.Components;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;


namespace LormeVan.BusinesLogic
{
    public sealed partial class TeltaRexData
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance on the first read of Source and
        /// only once, even when several threads read it together; the private constructor keeps
        /// other code from making more.
        /// </summary>
        private static readonly Lazy<TeltaRexData> lazy = new Lazy<TeltaRexData>(() => new TeltaRexData());

        public static TeltaRexData Source
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// The tuple key gives each good and price group pair its own price, so (good 5, group 2)
        /// and (good 5, group 3) hold separate values.
        /// </summary>
        public static Dictionary<(int goodID, int priceGroupId), decimal> PriceIndex = new Dictionary<(int, int), decimal>();
        public static Dictionary<int, Good_v3> GoodsCache = new Dictionary<int, Good_v3>();
        public static FilteredBindingList<Good_v3> Goods { get; set; } = new FilteredBindingList<Good_v3>();
        /// <summary>
        /// Keyed by good and store, one GoodStore per pair; LoadGoods clears it together with
        /// GoodsCache before reloading.
        /// </summary>
        public static Dictionary<(int goodId, int storeId), GoodStore> StoreCache = new Dictionary<(int, int), GoodStore>();
        public static List<GoodStore> Store { get; set; } = new List<GoodStore>();
        public static FilteredBindingList<User_v3> Users { get; set; } = new FilteredBindingList<User_v3>();
        public static FilteredBindingList<Table> Tables { get; set; } = new FilteredBindingList<Table>();
        public static FilteredBindingList<Object_v3> Objects { get; set; } = new FilteredBindingList<Object_v3>();
        public static FilteredBindingList<Organization_v3> Organizations { get; set; } = new FilteredBindingList<Organization_v3>();
        public static FilteredBindingList<Partner_v3> Partners { get; set; } = new FilteredBindingList<Partner_v3>();
        public static FilteredBindingList<Measure> Measures { get; set; } = new FilteredBindingList<Measure>();
        public static FilteredBindingList<LoyaltySystem> LoyaltyRules { get; set; } = new FilteredBindingList<LoyaltySystem>();
        public static FilteredBindingList<BeerTap> BeerTaps { get; set; } = new FilteredBindingList<BeerTap>();
        public static FilteredBindingList<VAT> VATs { get; set; } = new FilteredBindingList<VAT>();
        public static FilteredBindingList<Equipment> Equipment { get; set; } = new FilteredBindingList<Equipment>();

        public static List<Configuration_v2> Configurations { get; set; } = new List<Configuration_v2>();
        public static List<Recipe> Recipes { get; set; } = new List<Recipe>();
        public static List<GoodProperty_v3> GoodProperties { get; set; } = new List<GoodProperty_v3>();
        public static List<Price_v3> Prices { get; set; } = new List<Price_v3>();
        public static List<GoodAnalog> Analogs { get; set; } = new List<GoodAnalog>();
        public static List<GoodModifier> Modifiers { get; set; } = new List<GoodModifier>();
        public static List<GoodAttribute_v3> Attributes { get; set; } = new List<GoodAttribute_v3>();
        public static List<GoodBarcode> Barcodes { get; set; } = new List<GoodBarcode>();
        public static List<GoodAlcohol> Alcohols { get; set; } = new List<GoodAlcohol>();
        public static List<PriceGroup> PriceGroups { get; set; } = new List<PriceGroup>();
        public static List<PropertyType> PropertyTypes { get; set; } = new List<PropertyType>();
        public static List<DictionaryGroups> GoodsGroups { get; set; } = new List<DictionaryGroups>();
        public static List<Set> Sets { get; set; } = new List<Set>();
        public static List<Advertising> Advertisings = new List<Advertising>();
        public static FilteredBindingList<Rate> Rates { get; set; } = new FilteredBindingList<Rate>();

        private TeltaRexData() { }

        /// <summary>
        /// Reloads the whole goods catalogue; the price group defaults to 2 and a null store list
        /// is passed on unchanged to the loaders.
        /// </summary>
        /// <summary>Перезагрузка справочника товаров из базы данных программы (ELoadMethod.Local)</summary>
        public static void LoadGoods(ELoadMethod loadMethod) => LoadGoods();

        public static void LoadGoods(int priceGroupId = 2, List<GoodStore> stores = null)
        {
            // Both caches are emptied first, so lookups made while the reload runs find nothing
            // from the previous load.
            GoodsCache.Clear();
            StoreCache.Clear();
            // Price groups and VAT rates are loaded synchronously, before any of the parallel
            // loaders start.
            PriceGroup.GetAll();
            VAT.GetAll();

            // The stores argument goes only to the attribute loader and the goods loader; a null
            // value is passed on as is.
            var goodAttributes = Task.Factory.StartNew(() => GoodAttribute_v3.GetAll(stores));
            var goodProperties = Task.Factory.StartNew(() => GoodProperty_v3.GetAll());
            var recipesResult = Task.Factory.StartNew(() => Recipe.GetAll());
            var pricesResult = Task.Factory.StartNew(() => Price_v3.GetAll());
            var analogsResult = Task.Factory.StartNew(() => GoodAnalog.GetAll());
            var modifiersResult = Task.Factory.StartNew(() => GoodModifier.GetAll());
            var alcoholsResult = Task.Factory.StartNew(() => GoodAlcohol.GetAll());

            // The group list is replaced inside the task by clearing it and refilling it from the
            // loader's output, so it is briefly empty while the other loaders run.
            var goodGroups = Task.Factory.StartNew(() => {
                DictionaryGroups.GetAll(out List<DictionaryGroups> groups);
                GoodsGroups.Clear();
                GoodsGroups.AddRange(groups);
            });

            // Every parallel loader must finish before barcodes and goods are loaded; if one
            // failed, its Wait throws an AggregateException and the rest of the reload is skipped.
            goodAttributes.Wait();
            goodProperties.Wait();
            recipesResult.Wait();
            pricesResult.Wait();
            analogsResult.Wait();
            modifiersResult.Wait();
            alcoholsResult.Wait();
            goodGroups.Wait();

            // Starting the barcode load as a task and waiting at once makes it run after the other
            // loaders, not alongside them.
            Task.Factory.StartNew(() => GoodBarcode.GetAll()).Wait();

            // Goods are loaded last, after every loader above has finished, using the given price
            // group.
            Good_v3.GetAll(priceGroupId, stores);
        }

        /// <summary>
        /// Загружаем глобальные настройки
        /// </summary>
        public static void LoadConfiguration()
        {
            // Every table except the one named after ECodeDataType.Goods loses its rows, so goods
            // data survives a configuration reload.
            foreach (DataTable dt in CurrentSettings_v2.dsGlobalData.Tables)
                if (dt.TableName != ECodeDataType.Goods.ToString())
                    dt.Rows.Clear();

            // Users with the Консультант role are skipped.
            foreach (var user in Users.Where(u => u.Role != ERoleName.Консультант))
            {
                user.InsertConfigurationBase();
            }

            AppSettings.GetHotKeys(CurrentSettings_v2.dsGlobalData, false);
            // When IsSecondHand is set, the bonus service is fixed at 4 and the stored
            // BonusesService value is not read.
            CurrentSettings_v2.BonusesService = CurrentSettings_v2.IsSecondHand ? 4: Configuration_v2.GetInt("BonusesService");
            CurrentSettings_v2.BonusesServiceAPIKey = Configuration_v2.Get("BonusesServiceAPIKey");
            CurrentSettings_v2.BonusesServiceCompanyID = Configuration_v2.Get("BonusesServiceCompanyID");

            // The key carries the machine name, so each workstation keeps its own value; a machine
            // named POS1 reads DisplayAreaIndex:POS1.
            CurrentSettings_v2.DemoLicense = Configuration_v2.GetInt("DisplayAreaIndex:" + Environment.MachineName);
        }
    }
}
