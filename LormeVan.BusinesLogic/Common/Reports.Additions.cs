using System.Collections.Generic;
using LormeVan.Resources;
using Newtonsoft.Json;

// Report model that the report viewer (FReportPreview_v2, FReportManager_v2) reads from the report templates
namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Тип фильтра шаблона отчёта (TemplateFilters.Type); 100-602 - выбор из справочника (текстовое поле с кнопкой).
    /// Окно FReportPreview_v2 строит поле фильтра по одному имени типа (BuildFilters), а читает его по другому (BuildQuery,
    /// OpenForm): это другие имена тех же чисел; числа, которые пишет конструктор отчётов, остаются за своим типом
    /// </summary>
    public enum EFilterType
    {
        CheckBox = 0,
        ComboBoxByReferance = SimpleText,
        NumberBox = 2,
        NumberBoxIntevalC = 3,
        NumberBoxInterval = 4,
        DateBox = 5,
        DateBoxBegEnd = 6,
        DateBoxKvartal = TwoDateTime,
        DateBoxYear = MonthAndYear,
        TimeBox = 9,
        TimeBoxBegEnd = 10,
        ComboBoxList = 11,
        ComboBoxListQuery = 12,
        ComboBoxListData = 13,
        ComboBoxListDataQuery = 14,
        ComboBoxListDataType = 15,
        Organization = TextBoxButton4,
        OrganizationSingle = TextBoxButtonIncludeExclude4,
        Object = TextBoxButton3,
        ObjectSingle = TextBoxButtonIncludeExclude3,
        ObjectGroup = TextBoxBegEnd3,
        Employee = TextBoxButton2,
        EmployeeSingle = TextBoxButtonIncludeExclude2,
        EmployeeGroup = TextBoxBegEnd2,
        Partner = TextBoxButton,
        PartnerSingle = TextBoxButtonIncludeExclude,
        PartnerGroup = TextBoxBegEnd,
        Warehouse = TextBoxButton5,
        WarehouseSingle = TextBoxButtonIncludeExclude7,
        WarehouseGroup = TextBoxBegEnd7,
        ProductGood = TextBoxButton1,
        ProductGoodSingle = TextBoxButtonIncludeExclude1,
        ProductGoodGroup = TextBoxBegEnd1,
        ProductPart = TextBoxBegEndIncludeExclude1,
        ListItemsSingleStd = ComboBoxList,
        ListItemsSingleEx = ComboBoxListData,
        ListItemsSingleWithEmptyStd = ComboBoxListDataQuery,
        ListItemsSingleWithEmptyEx = ComboBoxListDataType,
        ListItemsSingleEnumerationStd = ComboBoxListQuery,
        SimpleText = 39,
        SimpleNumber = NumberBox,
        NumberWithCondition = NumberBoxIntevalC,
        Number = NumberBoxInterval,
        TwoDateTime = 43,
        DateTimeFrom = DateBox,
        DateTimeTo = DateBoxBegEnd,
        MonthAndYear = 46,
        TimeFrom = TimeBox,
        TimeTo = TimeBoxBegEnd,
        Interval_Integer_NonStrict_Inequality = TextBoxButton,
        Interval_Integer_Equally = TextBoxBegEnd,
        Interval_Integer_Strict_Inequality = TextBoxButtonIncludeExclude,
        Interval_Float_NonStrict_Inequality = TextBoxButton1,
        Interval_Float_Equally = TextBoxBegEnd1,
        Interval_Float_Strict_Inequality = TextBoxButtonIncludeExclude1,
        ListItemsSingleDynamicStd = TextBoxBegEndIncludeExclude1,
        Interval_Decimal_NonStrict_Inequality = TextBoxButton2,
        Interval_Decimal_Equally = TextBoxBegEnd2,
        Interval_Decimal_Strict_Inequality = TextBoxButtonIncludeExclude2,
        Interval_Date_NonStrict_Inequality = TextBoxButton3,
        Interval_Date_Equally = TextBoxBegEnd3,
        Interval_Date_Strict_Inequality = TextBoxButtonIncludeExclude3,
        Interval_Time_NonStrict_Inequality = TextBoxButton4,
        Interval_Time_Equally = TextBoxBegEnd4,
        Interval_Time_Strick_Inequality = TextBoxButtonIncludeExclude4,
        Interval_DateTime_NonStrict_Inequality = TextBoxButton5,
        Interval_DateTime_Equally = TextBoxBegEnd7,
        Interval_DateTime_Strict_Inequality = TextBoxButtonIncludeExclude7,
        TextBoxButton = 100,
        TextBoxBegEnd = 101,
        TextBoxButtonIncludeExclude = 102,
        TextBoxButton1 = 200,
        TextBoxBegEnd1 = 201,
        TextBoxButtonIncludeExclude1 = 202,
        TextBoxBegEndIncludeExclude1 = 203,
        TextBoxButton2 = 300,
        TextBoxBegEnd2 = 301,
        TextBoxButtonIncludeExclude2 = 302,
        TextBoxButton3 = 400,
        TextBoxBegEnd3 = 401,
        TextBoxButtonIncludeExclude3 = 402,
        TextBoxButton4 = 500,
        TextBoxBegEnd4 = 501,
        TextBoxButtonIncludeExclude4 = 502,
        TextBoxButton5 = 600,
        TextBoxBegEnd7 = 601,
        TextBoxButtonIncludeExclude7 = 602,

        // The names the older report filter window (009 FReportFilters) gives the same types
        SIMPLEVALUE = SimpleText,
        SIMPLEVALUENUMERIC = NumberBox,
        SIMPLEVALUENUMERICEQUALITY = NumberBoxIntevalC,
        SIMPLENUMERIC = NumberBoxInterval,
        SIMPLEDATE = DateBox,
        SIMPLEDATEMAX = DateBoxBegEnd,
        SIMPLETIME = TimeBox,
        SIMPLETIMEMAX = TimeBoxBegEnd,
        SIMPLECOMBO = ComboBoxList,
        COMBOQUERY = ComboBoxListQuery,
        CHECK = CheckBox,
        COMBOGROUP = ComboBoxListData,
        COMBOOPERATION = ComboBoxListDataQuery,
        COMBOPAYMENT = ComboBoxListDataType,
        PARTNERVIEW = TextBoxButton,
        PARTNERGROUPEDIT = TextBoxBegEnd,
        PARTNEREDIT = TextBoxButtonIncludeExclude,
        GOODVIEW = TextBoxButton1,
        GOODGROUPEDIT = TextBoxBegEnd1,
        GOODEDIT = TextBoxButtonIncludeExclude1,
        USERVIEW = TextBoxButton2,
        USERGROUPEDIT = TextBoxBegEnd2,
        USEREDIT = TextBoxButtonIncludeExclude2,
        OBJECTVIEW = TextBoxButton3,
        OBJECTGROUPEDIT = TextBoxBegEnd3,
        OBJECTEDIT = TextBoxButtonIncludeExclude3,
        ORGANIZATIONVIEW = TextBoxButton4,
        ORGANIZATIONGROUPEDIT = TextBoxBegEnd4,
        ORGANIZATIONEDIT = TextBoxButtonIncludeExclude4,
        TABLEVIEW = TextBoxButton5,
        TABLEGROUPEDIT = TextBoxBegEnd7,
        TABLEEDIT = TextBoxButtonIncludeExclude7,
    }

    /// <summary>
    /// Оформление колонки отчёта
    /// </summary>
    public class ColumnsProperties
    {
        public string Name { get; set; }
        public string HeaderText { get; set; }
        [JsonIgnore]
        public string HeaderTextValue => Translate_v2.Get(HeaderText);
        public bool IsHide { get; set; }
        public bool IsTotal { get; set; }
        public string Format { get; set; }
        /// <summary>DataGridViewContentAlignment</summary>
        public int Alignment { get; set; }
        /// <summary>0 - шрифт таблицы</summary>
        public decimal FontSize { get; set; }
        /// <summary>ARGB; 0 - цвет таблицы</summary>
        public int FontColor { get; set; }
        /// <summary>ARGB; 0 - цвет таблицы</summary>
        public int BackColor { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderLine { get; set; }
        public bool IsStrikeOut { get; set; }
    }

    public partial class TemplateReport
    {
        /// <summary>
        /// The template saved in the file, or null when the file does not read as one (an empty or broken file), so a
        /// folder scan can skip it and go on.
        /// </summary>
        public static TemplateReport ReadFile(string path)
        {
            try
            {
                return JsonConvert.DeserializeObject<TemplateReport>(System.IO.File.ReadAllText(path));
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        [JsonIgnore]
        public string NameValue => Translate_v2.Get(Name);
        [JsonIgnore]
        public string GroupValue => Translate_v2.Get(Group) ?? string.Empty;
    }

    public partial class Template
    {
        [JsonIgnore]
        public string QueryNameValue => Translate_v2.Get(QueryName);
        [JsonProperty("FastReports", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsFastReports { get; set; }
        [JsonProperty("NoFilters", NullValueHandling = NullValueHandling.Ignore)]
        public bool NoFilters { get; set; }
        [JsonProperty("NoSorting", NullValueHandling = NullValueHandling.Ignore)]
        public bool NoSorting { get; set; }
        [JsonProperty("Columns", NullValueHandling = NullValueHandling.Ignore)]
        public List<ColumnsProperties> Columns { get; set; }
        /// <summary>
        /// Колонки результата, в которых лежит JSON (разворачиваются в отдельные колонки)
        /// </summary>
        [JsonProperty("DeserializeJson", NullValueHandling = NullValueHandling.Ignore)]
        public string[] DeserializeJson { get; set; }
    }

    public partial class TemplateFilters
    {
        [JsonIgnore]
        public string CaptionValue => Translate_v2.Get(Caption);
    }

    /// <summary>
    /// Настройки таблицы отчёта для одного вида отчёта (Template) файла
    /// </summary>
    public class TypeReport
    {
        /// <summary>Номер вида отчёта (Template) в файле</summary>
        public int UseReportType { get; set; }
        public FormReportPreview FormReportPreview { get; set; }
        public FormReportFilter FormReportFilter { get; set; }
    }

    public class FormReportPreview_v2
    {
        public int LastUseReportType { get; set; }
        public List<TypeReport> ListReportType { get; set; }
    }

    public partial class FormReportPreview
    {
        public bool IsAlternativeStyle { get; set; }
        public bool IsLandScape { get; set; }
    }

    /// <summary>
    /// Действие над записью для AccessValidating.CheckAccess (старое окно отчёта FReportPreview)
    /// </summary>
    public enum Actions_v3
    {
        View = TypesChanges.Select,
    }

    /// <summary>
    /// Режим карточки товара, открытой из отчёта: View - только просмотр
    /// </summary>
    public enum GoodFRMode
    {
        Edit = 0,
        View = 1,
    }
}
