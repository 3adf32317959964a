/*
 * Turns rows of typed property values into a GoodProperty object, with one field per property
 * type. It also declares a DataSet with a fixed name for report printing, and plain data shapes
 * for a marking-code response and a loyalty-service client profile. The constructor reads the
 * table once, row by row. A property with no matching row keeps its initializer default.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Свойства товара (Good_v2), хранятся в [GoodsProperties] по EPropertyType
    /// </summary>
    public class GoodProperty
    {
        public string GUID { get; set; } = string.Empty;
        public string GoodType { get; set; } = string.Empty;
        public int GoodFPID { get; set; } = 1;
        public bool NotPrintGood { get; set; }
        /// <summary>
        /// Keeps its default when no TaxSystem row exists or the row's value is blank or whitespace
        /// only, because that case checks Trim().Length first. GoodFPID and Organization have no
        /// such check and take whatever ToInt returns.
        /// </summary>
        public int TaxSystem { get; set; } = 6;
        public string CodeUnique { get; set; } = string.Empty;
        public string AlcVolume { get; set; } = string.Empty;
        public string Producer { get; set; } = string.Empty;
        public string Importer { get; set; } = string.Empty;
        public string Capacity { get; set; } = string.Empty;
        public string CodeAP { get; set; } = string.Empty;
        public Color ButtonColor { get; set; } = Color.Empty;
        /// <summary>
        /// No initializer, so this stays null unless a ButtonFont row is present.
        /// </summary>
        public Font ButtonFont { get; set; }
        public Color ButtonFontColor { get; set; } = Color.Empty;
        public int Organization { get; set; }
        public string AttachFile { get; set; } = string.Empty;

        public GoodProperty()
        {
        }

        /// <summary>
        /// Свойства товара из строк [GoodsProperties] (столбцы TypePropertyID и Value, как их отдаёт Good_v2.Properties);
        /// from the all-goods table (Good_v2.GetAllProperties) only the rows of this good
        /// </summary>
        public GoodProperty(Good_v2 good, DataTable dtProperty)
        {
            // Field initializers run before this body, so a null table leaves every property at
            // its default.
            if (dtProperty == null)
                return;
            foreach (DataRow row in dtProperty.Rows)
            {
                // Filtering applies only when the table has a GoodID column. For example, with
                // good.ID 5, a row with GoodID 7 is skipped. A row whose GoodID is DBNull is kept
                // for any good. A table without the column, such as one with just TypePropertyID
                // and Value, passes every row.
                if (dtProperty.Columns.Contains("GoodID") && row["GoodID"] != System.DBNull.Value && ConvertString.ToInt(row["GoodID"]) != good.ID)
                    continue;
                // A DBNull cell gives an empty string through ToString, so the string cases store
                // "" rather than null.
                string value = row["Value"]?.ToString() ?? string.Empty;
                // A type ID with no matching case is ignored. When several rows share a type, the
                // last row read wins.
                switch ((EPropertyType)ConvertString.ToInt(row["TypePropertyID"]?.ToString(), false))
                {
                    case EPropertyType.GUID: GUID = value; break;
                    case EPropertyType.GoodType: GoodType = value; break;
                    case EPropertyType.GoodFPID: GoodFPID = ConvertString.ToInt(value, false); break;
                    case EPropertyType.NotPrintGood: NotPrintGood = ConvertString.ToBool(value); break;
                    case EPropertyType.TaxSystem: if (value.Trim().Length > 0) TaxSystem = ConvertString.ToInt(value, false); break;
                    case EPropertyType.CodeUnique: CodeUnique = value; break;
                    case EPropertyType.AlcoVolume: AlcVolume = value; break;
                    case EPropertyType.Producer: Producer = value; break;
                    case EPropertyType.Importer: Importer = value; break;
                    case EPropertyType.Capacity: Capacity = value; break;
                    case EPropertyType.CodeAP: CodeAP = value; break;
                    // The integer is read as a packed 32-bit ARGB value. For example, -16777216
                    // (0xFF000000) gives opaque black.
                    case EPropertyType.ButtonColor: ButtonColor = Color.FromArgb(ConvertString.ToInt(value, false)); break;
                    case EPropertyType.ButtonFont: ButtonFont = ConvertString.ToFont(value); break;
                    case EPropertyType.ButtonFontColor: ButtonFontColor = Color.FromArgb(ConvertString.ToInt(value, false)); break;
                    case EPropertyType.Organization: Organization = ConvertString.ToInt(value, false); break;
                    case EPropertyType.AttachFile: AttachFile = value; break;
                }
            }
        }
    }

    /// <summary>
    /// Набор данных для печати документов (регистрируется в отчёте как "dsReport")
    /// </summary>
    public class dsReport : System.Data.DataSet
    {
        public dsReport()
        {
            // nameof yields "dsReport", the name the report expects. Renaming the class would
            // change DataSetName along with it.
            DataSetName = nameof(dsReport);
        }
    }
}

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Код идентификации из ответа Честного знака
    /// </summary>
    public class ResultExcises
    {
        public string cis { get; set; }
        public string cisWithoutBrackets { get; set; }
        public string sgtin { get; set; }
        public string gtin { get; set; }
        public string tnVed { get; set; }
        public string tnVed10 { get; set; }
        public string productGroup { get; set; }
        public string producerInn { get; set; }
        public string ownerInn { get; set; }
        public string _status { get; set; }
        public string _statusExt { get; set; }
        /// <summary>
        /// This is the only date held as DateTime. Every other date here stays as the raw string.
        /// </summary>
        public System.DateTime emissionDate { get; set; }
        public string emissionType { get; set; }
        public string applicationDate { get; set; }
        public string introducedDate { get; set; }
        public string operationIntroducedDate { get; set; }
        public string productionDate { get; set; }
        public string expirationDate { get; set; }
        public string expirationStorageDate { get; set; }
        public string expirationCountryCode { get; set; }
        public string exportCountryCode { get; set; }
        public string receiptDate { get; set; }
        public string eliminationReason { get; set; }
        public string eliminationReasonOther { get; set; }
        public string generalPackageType { get; set; }
        public string parent { get; set; }
        /// <summary>
        /// These three flags are non-nullable bools, so they read false whenever no value was ever
        /// assigned.
        /// </summary>
        public bool haveChildren { get; set; }
        public bool inGrayZone { get; set; }
        public bool isLastPage { get; set; }
        public string modId { get; set; }
        public string mrp { get; set; }
        public string orderId { get; set; }
        public string prVetDocument { get; set; }
        public string productSize { get; set; }
        public string productWeight { get; set; }
        public string color { get; set; }
        public string country { get; set; }
        public string returnType { get; set; }
        public string serviceProviderId { get; set; }
        public string serviceProviderType { get; set; }
        public string storageConditionId { get; set; }
        public string turnoverType { get; set; }
        public string x { get; set; }
    }
}

namespace LormeVan.BusinesLogic.API.Yagoda
{
    /// <summary>
    /// Профиль клиента в ответе сервиса лояльности
    /// </summary>
    public class Profile
    {
        public string Name { get; set; }
        /// <summary>
        /// Holds the birth date as text, with no parsing or format check.
        /// </summary>
        public string BirthDate { get; set; }
        public string Sex { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Дополнительные сведения в ответе сервиса лояльности
    /// </summary>
    public class Info
    {
    }
}
