/*
 * Holds the lists a FastReport template reads and prepares a report's dictionary for them.
 * PreparingFastReport visits each data source, sets its alias and enabled flag by matching its
 * name, then, for generic sources, hands the element type to GetAlias. The two GetAlias overloads
 * walk the column tree recursively, enabling every column and copying the Display name of each
 * matching property into its alias. Clear empties the per-job lists so the same instance can be
 * filled for the next print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Data;
using Newtonsoft.Json;
using FastReport;
using FastReport.Data;
using Dapper;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Data bundle passed to FastReport templates; the Display names on the lists become the data
    /// source and column captions in the designer.
    /// </summary>
    public class PrintData
    {
        #region Attributes & Properties

        /// <summary>
        /// Defaults to true and Email to an empty string; Clear resets Email to that same value but
        /// leaves the flags as they are.
        /// </summary>
        public bool IsPrint { get; set; } = true;
        public string Email { get; set; } = string.Empty;
        public bool IsDesign { get; set; }
        public bool IsExistServiceGoods { get; set; }

        [Display(Name = "Объект")]
        public List<Object_v3> Objects { get; set; } = new List<Object_v3>();

        /// <summary>
        /// The transfer lists carry no Display attribute; PreparingFastReport gives them aliases
        /// equal to their own names.
        /// </summary>
        public List<Object_v3> ObjectsTransferIn { get; set; } = new List<Object_v3>();
        public List<Object_v3> ObjectsTransferOut { get; set; } = new List<Object_v3>();

        [Display(Name = "Организация")]
        public List<Organization_v3> Organizations { get; set; } = new List<Organization_v3>();

        [Display(Name = "Пользователь")]
        public List<User_v3> Users { get; set; } = new List<User_v3>();

        [Display(Name = "Партнёр")]
        public List<Partner_v3> Partners { get; set; } = new List<Partner_v3>();

        [Display(Name = "Операция")]
        public List<Operation> Operations { get; set; } = new List<Operation>();

        [Display(Name = "Товар")]
        public List<Good_v3> Goods { get; set; } = new List<Good_v3>();

        /// <summary>
        /// Typed as object, so GetAlias looks up columns on System.Object, finds no matching
        /// properties, and only enables them without setting aliases.
        /// </summary>
        [Display(Name = "Марки")]
        public List<object> Marks { get; set; } = new List<object>();

        [Display(Name = "НДС")]
        public List<VAT> VATs { get; set; } = new List<VAT>();

        [Display(Name = "Ценовые группы")]
        public List<PriceGroup> PriceGroups { get; set; } = new List<PriceGroup>();

        /// <summary>
        /// A public field rather than a property; the template refers to it by the name "opData".
        /// </summary>
        public List<OperationData> opData = new List<OperationData>();

        /// <summary>
        /// Kept out of JSON serialization.
        /// </summary>
        [JsonIgnore]
        public DataSet dsTemp { get; set; } = new DataSet();

        #endregion

        /// <summary>
        /// Renames the report's data sources: plain list names are hidden and renamed with an
        /// "_old" suffix, while the "_v2" and other current names are enabled with readable
        /// aliases.
        /// </summary>
        public static void PreparingFastReport(Report rpt)
        {
            // Sources that match no case keep their current alias and enabled state, but still get
            // their column aliases from the generic check below.
            foreach (DataSourceBase ds in rpt.Dictionary.DataSources)
            {                
                switch (ds.Name)
                {
                    // nameof(Objects) yields "Objects", so only a source with exactly that name is
                    // disabled; "Objects_v2" reaches its own case further down and is enabled.
                    case nameof(Objects): ds.Alias = "Objects_old"; ds.Enabled = false; break;

                    // Both names fall through to one body, so a template using either name shows
                    // the same caption.
                    case "GoodsPrices":
                    case "Prices":

                        ds.Alias = "Цены товара"; ds.Enabled = true; break;

                    case "GoodsAttributes":
                    case "Attributes":
                        
                        ds.Alias = "Характеристики товара";
                        ds.Enabled = true;
                        break;

                    case "GoodsProperties":
                    case "Properties":

                        ds.Alias = Lang.GoodProperties;
                        ds.Enabled = true;
                        break;

                    case "Alcohols": ds.Alias = "Алко свойства товара";
                        ds.Enabled = true;
                        break;

                    case nameof(Users): ds.Alias = "Users_old";
                        ds.Enabled = false;
                        break;

                    case nameof(Organizations): ds.Alias = "Organizations_old";
                        ds.Enabled = false;
                        break;

                    case nameof(Partners): ds.Alias = "Partners_old";
                        ds.Enabled = false;
                        break;

                    case nameof(Goods): ds.Alias = "Goods_old";
                        ds.Enabled = false;
                        break;

                    // This literal differs from nameof(PriceGroups), which is "PriceGroups": a
                    // source named "PricesGroups" is disabled, while one named "PriceGroups" is
                    // enabled at the later case.
                    case "PricesGroups": ds.Alias = "PricesGroups_old";
                        ds.Enabled = false;
                        break;

                    case nameof(Operations): ds.Alias = "Строки операции";
                        ds.Enabled = true;
                        break;

                    case nameof(Objects) + "_v2": ds.Alias = "Объект";
                        ds.Enabled = true;
                        break;

                    case nameof(ObjectsTransferIn): ds.Alias = "ObjectsTransferIn";
                        ds.Enabled = true;
                        break;

                    case nameof(ObjectsTransferOut): ds.Alias = "ObjectsTransferOut";
                        ds.Enabled = true;
                        break;

                    case nameof(Users) + "_v2":
                        ds.Alias = Lang.User;
                        ds.Enabled = true;
                        break;

                    case nameof(Organizations) + "_v2":
                        ds.Alias = Lang.Organization;
                        ds.Enabled = true;
                        break;

                    case nameof(Partners) + "_v2":
                        ds.Alias = Lang.Partner;
                        ds.Enabled = true;
                        break;

                    case nameof(Goods) + "_v2":
                        ds.Alias = Lang.Товар;
                        ds.Enabled = true;
                        break;

                    case nameof(PriceGroups):
                        ds.Alias = Lang.PriceGroups;
                        ds.Enabled = true;
                        break;

                    // Matches the name of the public opData field, which therefore needs that
                    // exact spelling.
                    case "opData": ds.Alias = "Общие данные";
                        ds.Enabled = true;
                        break;

                    default: break;
                }

                // Only generic sources such as List<T> are walked; T supplies the properties whose
                // Display names become column aliases.
                if (ds.DataType != null && ds.DataType.GenericTypeArguments.Count() != 0)
                {
                    // For List<Good_v3> this is Good_v3, whose properties are then matched to the
                    // source's column names.
                    var ud = ds.DataType.GenericTypeArguments[0];
                    if (ud != null)
                        GetAlias(ds, ud);
                }
            }
        }

        /// <summary>
        /// Top-level overload: takes the business type from the caller and passes each property's
        /// own type down to the Column overload.
        /// </summary>
        private static void GetAlias(DataSourceBase dsItem, Type buisnesObjectType)
        {
            foreach (Column c in dsItem.Columns)
            {
                // Enabled before the property lookup, so columns whose names match no property
                // stay visible too.
                c.Enabled = true;

                // Columns with no matching property keep their name but are still enabled.
                PropertyInfo prop = buisnesObjectType.GetProperty(c.Name);
                if (prop == null) continue;

                // Null when the property has no DisplayAttribute; the alias then keeps whatever
                // value it already had.
                var d = prop.GetCustomAttribute(typeof(DisplayAttribute));
                if (d != null)
                    c.Alias = (d as DisplayAttribute).Name;

                // Nested columns are described by the property's type at this first level, and by
                // the column's own DataType from then on.
                GetAlias(c, prop.PropertyType);
            }
        }

        /// <summary>
        /// Called for nested columns; it has the same lookup as the top-level overload but takes
        /// the type for deeper levels from each column's DataType.
        /// </summary>
        private static void GetAlias(Column dsItem, Type buisnesObjectType)
        {
            foreach (Column c in dsItem.Columns)
            {
                c.Enabled = true;

                PropertyInfo prop = buisnesObjectType.GetProperty(c.Name);
                if (prop == null) continue;

                var d = prop.GetCustomAttribute(typeof(DisplayAttribute));
                if (d != null)
                    c.Alias = (d as DisplayAttribute).Name;

                // Recursion stops at columns that have no child columns, because the loop body
                // then never runs.
                GetAlias(c, c.DataType);
            }
        }

        /// <summary>
        /// Empties the data lists and the email between print jobs; PriceGroups, opData, dsTemp and
        /// the flags are kept.
        /// </summary>
        public void Clear()
        {
            // Lists are emptied in place rather than replaced, so any reference already taken to
            // one of them still points to the same, now empty, list.
            Operations.Clear();
            Goods.Clear();
            Objects.Clear();
            ObjectsTransferIn.Clear();
            ObjectsTransferOut.Clear();
            Organizations.Clear();
            Users.Clear();
            Partners.Clear();
            VATs.Clear();
            Marks.Clear();
            Email = string.Empty;
        }
    }
}
