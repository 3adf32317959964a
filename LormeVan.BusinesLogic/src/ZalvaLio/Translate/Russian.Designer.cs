namespace ZalvaLio.Translate {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класса с помощью таких средств, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Russian {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Russian() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalvaLio.Translate.Russian", typeof(Russian).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AccessDeviceManager {
            get {
                return ResourceManager.GetString("AccessDeviceManager", resourceCulture);
            }
        }
        
        internal static string AccessReportX {
            get {
                return ResourceManager.GetString("AccessReportX", resourceCulture);
            }
        }
        
        internal static string AccessReportZ {
            get {
                return ResourceManager.GetString("AccessReportZ", resourceCulture);
            }
        }
        
        internal static string AdvancedInfoReceipt {
            get {
                return ResourceManager.GetString("AdvancedInfoReceipt", resourceCulture);
            }
        }
        
        internal static string AutoRefreshPrices {
            get {
                return ResourceManager.GetString("AutoRefreshPrices", resourceCulture);
            }
        }
        
        internal static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        internal static string CalcPrice {
            get {
                return ResourceManager.GetString("CalcPrice", resourceCulture);
            }
        }
        
        internal static string CancelOrder {
            get {
                return ResourceManager.GetString("CancelOrder", resourceCulture);
            }
        }
        
        internal static string CashPay {
            get {
                return ResourceManager.GetString("CashPay", resourceCulture);
            }
        }
        
        internal static string ChangeBonuses {
            get {
                return ResourceManager.GetString("ChangeBonuses", resourceCulture);
            }
        }
        
        internal static string ChangeDateDoc {
            get {
                return ResourceManager.GetString("ChangeDateDoc", resourceCulture);
            }
        }
        
        internal static string ChangeGood {
            get {
                return ResourceManager.GetString("ChangeGood", resourceCulture);
            }
        }
        
        internal static string ChangeGoodName {
            get {
                return ResourceManager.GetString("ChangeGoodName", resourceCulture);
            }
        }
        
        internal static string ChangeGroupPositionInShop {
            get {
                return ResourceManager.GetString("ChangeGroupPositionInShop", resourceCulture);
            }
        }
        
        internal static string ChangeObject {
            get {
                return ResourceManager.GetString("ChangeObject", resourceCulture);
            }
        }
        
        internal static string ChangePartner {
            get {
                return ResourceManager.GetString("ChangePartner", resourceCulture);
            }
        }
        
        internal static string ChangePrice {
            get {
                return ResourceManager.GetString("ChangePrice", resourceCulture);
            }
        }
        
        internal static string ChangeQuantity {
            get {
                return ResourceManager.GetString("ChangeQuantity", resourceCulture);
            }
        }
        
        internal static string ChangeStatus {
            get {
                return ResourceManager.GetString("ChangeStatus", resourceCulture);
            }
        }
        
        internal static string ChangeUser {
            get {
                return ResourceManager.GetString("ChangeUser", resourceCulture);
            }
        }
        
        internal static string ClearOperation {
            get {
                return ResourceManager.GetString("ClearOperation", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string CloseShop {
            get {
                return ResourceManager.GetString("CloseShop", resourceCulture);
            }
        }
        
        internal static string CreateHandleError {
            get {
                return ResourceManager.GetString("CreateHandleError", resourceCulture);
            }
        }
        
        internal static string CreditCartPay {
            get {
                return ResourceManager.GetString("CreditCartPay", resourceCulture);
            }
        }
        
        internal static string Cutting {
            get {
                return ResourceManager.GetString("Cutting", resourceCulture);
            }
        }
        
        internal static string DeletePosition {
            get {
                return ResourceManager.GetString("DeletePosition", resourceCulture);
            }
        }
        
        internal static string DeleteRow {
            get {
                return ResourceManager.GetString("DeleteRow", resourceCulture);
            }
        }
        
        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        internal static string Discount {
            get {
                return ResourceManager.GetString("Discount", resourceCulture);
            }
        }
        
        internal static string DiscountReceipt {
            get {
                return ResourceManager.GetString("DiscountReceipt", resourceCulture);
            }
        }
        
        internal static string DisplayOrders {
            get {
                return ResourceManager.GetString("DisplayOrders", resourceCulture);
            }
        }
        
        internal static string EGAIS_DemoMode {
            get {
                return ResourceManager.GetString("EGAIS_DemoMode", resourceCulture);
            }
        }
        
        internal static string EGAIS_DocSaveFiles {
            get {
                return ResourceManager.GetString("EGAIS_DocSaveFiles", resourceCulture);
            }
        }
        
        internal static string EGAIS_OpenViewMarks {
            get {
                return ResourceManager.GetString("EGAIS_OpenViewMarks", resourceCulture);
            }
        }
        
        internal static string EGAIS_SendDoc {
            get {
                return ResourceManager.GetString("EGAIS_SendDoc", resourceCulture);
            }
        }
        
        internal static string EGAIS_ViewDocUTM {
            get {
                return ResourceManager.GetString("EGAIS_ViewDocUTM", resourceCulture);
            }
        }
        
        internal static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        internal static string EnterWithPC {
            get {
                return ResourceManager.GetString("EnterWithPC", resourceCulture);
            }
        }
        
        internal static string FirstSelectGood {
            get {
                return ResourceManager.GetString("FirstSelectGood", resourceCulture);
            }
        }
        
        internal static string FrontSettings {
            get {
                return ResourceManager.GetString("FrontSettings", resourceCulture);
            }
        }
        
        internal static string GetCatchReceipt {
            get {
                return ResourceManager.GetString("GetCatchReceipt", resourceCulture);
            }
        }
        
        internal static string GetScaleWeight {
            get {
                return ResourceManager.GetString("GetScaleWeight", resourceCulture);
            }
        }
        
        internal static string Goods {
            get {
                return ResourceManager.GetString("Goods", resourceCulture);
            }
        }
        
        internal static string GoodsStopList {
            get {
                return ResourceManager.GetString("GoodsStopList", resourceCulture);
            }
        }
        
        internal static string GrantAccessForSpecialFunctions {
            get {
                return ResourceManager.GetString("GrantAccessForSpecialFunctions", resourceCulture);
            }
        }
        
        internal static string HideGoodPriceIn {
            get {
                return ResourceManager.GetString("HideGoodPriceIn", resourceCulture);
            }
        }
        
        internal static string HideRealQuantity {
            get {
                return ResourceManager.GetString("HideRealQuantity", resourceCulture);
            }
        }
        
        internal static string Inventory {
            get {
                return ResourceManager.GetString("Inventory", resourceCulture);
            }
        }
        
        internal static string Invoice {
            get {
                return ResourceManager.GetString("Invoice", resourceCulture);
            }
        }
        
        internal static string IsPrintFP {
            get {
                return ResourceManager.GetString("IsPrintFP", resourceCulture);
            }
        }
        
        internal static string LoadScale {
            get {
                return ResourceManager.GetString("LoadScale", resourceCulture);
            }
        }
        
        internal static string MoneyIn {
            get {
                return ResourceManager.GetString("MoneyIn", resourceCulture);
            }
        }
        
        internal static string MoneyOut {
            get {
                return ResourceManager.GetString("MoneyOut", resourceCulture);
            }
        }
        
        internal static string MoveFirst {
            get {
                return ResourceManager.GetString("MoveFirst", resourceCulture);
            }
        }
        
        internal static string MoveLast {
            get {
                return ResourceManager.GetString("MoveLast", resourceCulture);
            }
        }
        
        internal static string MoveNext {
            get {
                return ResourceManager.GetString("MoveNext", resourceCulture);
            }
        }
        
        internal static string MovePrevious {
            get {
                return ResourceManager.GetString("MovePrevious", resourceCulture);
            }
        }
        
        internal static string MultiPay {
            get {
                return ResourceManager.GetString("MultiPay", resourceCulture);
            }
        }
        
        internal static string NewOrder {
            get {
                return ResourceManager.GetString("NewOrder", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string NotAccessForSpecialFunctions {
            get {
                return ResourceManager.GetString("NotAccessForSpecialFunctions", resourceCulture);
            }
        }
        
        internal static string NotAccessUser {
            get {
                return ResourceManager.GetString("NotAccessUser", resourceCulture);
            }
        }
        
        internal static string NotAccessUserForCurrentDevice {
            get {
                return ResourceManager.GetString("NotAccessUserForCurrentDevice", resourceCulture);
            }
        }
        
        internal static string NotAccessUserForOperations {
            get {
                return ResourceManager.GetString("NotAccessUserForOperations", resourceCulture);
            }
        }
        
        internal static string NotClose {
            get {
                return ResourceManager.GetString("NotClose", resourceCulture);
            }
        }
        
        internal static string NotFiscalPrint {
            get {
                return ResourceManager.GetString("NotFiscalPrint", resourceCulture);
            }
        }
        
        internal static string NotPay {
            get {
                return ResourceManager.GetString("NotPay", resourceCulture);
            }
        }
        
        internal static string Objects {
            get {
                return ResourceManager.GetString("Objects", resourceCulture);
            }
        }
        
        internal static string OfflinePOS {
            get {
                return ResourceManager.GetString("OfflinePOS", resourceCulture);
            }
        }
        
        internal static string OpenAndNewDeferReceipt {
            get {
                return ResourceManager.GetString("OpenAndNewDeferReceipt", resourceCulture);
            }
        }
        
        internal static string OpenBottle {
            get {
                return ResourceManager.GetString("OpenBottle", resourceCulture);
            }
        }
        
        internal static string OpenClientEmailSMS {
            get {
                return ResourceManager.GetString("OpenClientEmailSMS", resourceCulture);
            }
        }
        
        internal static string OpenDeviceManager {
            get {
                return ResourceManager.GetString("OpenDeviceManager", resourceCulture);
            }
        }
        
        internal static string OpenDictionaryGoods {
            get {
                return ResourceManager.GetString("OpenDictionaryGoods", resourceCulture);
            }
        }
        
        internal static string OpenDocuments {
            get {
                return ResourceManager.GetString("OpenDocuments", resourceCulture);
            }
        }
        
        internal static string OpenDrawer {
            get {
                return ResourceManager.GetString("OpenDrawer", resourceCulture);
            }
        }
        
        internal static string OpenFavourites {
            get {
                return ResourceManager.GetString("OpenFavourites", resourceCulture);
            }
        }
        
        internal static string OpenImage {
            get {
                return ResourceManager.GetString("OpenImage", resourceCulture);
            }
        }
        
        internal static string OpenNote {
            get {
                return ResourceManager.GetString("OpenNote", resourceCulture);
            }
        }
        
        internal static string OrderClient {
            get {
                return ResourceManager.GetString("OrderClient", resourceCulture);
            }
        }
        
        internal static string Orders {
            get {
                return ResourceManager.GetString("Orders", resourceCulture);
            }
        }
        
        internal static string Organizations {
            get {
                return ResourceManager.GetString("Organizations", resourceCulture);
            }
        }
        
        internal static string Partners {
            get {
                return ResourceManager.GetString("Partners", resourceCulture);
            }
        }
        
        internal static string PayCard {
            get {
                return ResourceManager.GetString("PayCard", resourceCulture);
            }
        }
        
        internal static string PriceChange {
            get {
                return ResourceManager.GetString("PriceChange", resourceCulture);
            }
        }
        
        internal static string PrintFP {
            get {
                return ResourceManager.GetString("PrintFP", resourceCulture);
            }
        }
        
        internal static string Production {
            get {
                return ResourceManager.GetString("Production", resourceCulture);
            }
        }
        
        internal static string Purchase {
            get {
                return ResourceManager.GetString("Purchase", resourceCulture);
            }
        }
        
        internal static string RefreshData {
            get {
                return ResourceManager.GetString("RefreshData", resourceCulture);
            }
        }
        
        internal static string RefundClient {
            get {
                return ResourceManager.GetString("RefundClient", resourceCulture);
            }
        }
        
        internal static string RefundSupplier {
            get {
                return ResourceManager.GetString("RefundSupplier", resourceCulture);
            }
        }
        
        internal static string ReportX {
            get {
                return ResourceManager.GetString("ReportX", resourceCulture);
            }
        }
        
        internal static string ReportZ {
            get {
                return ResourceManager.GetString("ReportZ", resourceCulture);
            }
        }
        
        internal static string RequestSupplier {
            get {
                return ResourceManager.GetString("RequestSupplier", resourceCulture);
            }
        }
        
        internal static string Restaurant {
            get {
                return ResourceManager.GetString("Restaurant", resourceCulture);
            }
        }
        
        internal static string RowGroupByDisplay {
            get {
                return ResourceManager.GetString("RowGroupByDisplay", resourceCulture);
            }
        }
        
        internal static string Sale {
            get {
                return ResourceManager.GetString("Sale", resourceCulture);
            }
        }
        
        internal static string SaveChangePriceInBase {
            get {
                return ResourceManager.GetString("SaveChangePriceInBase", resourceCulture);
            }
        }
        
        internal static string SelectClient {
            get {
                return ResourceManager.GetString("SelectClient", resourceCulture);
            }
        }
        
        internal static string SelectDataForPrint {
            get {
                return ResourceManager.GetString("SelectDataForPrint", resourceCulture);
            }
        }
        
        internal static string SelectObject {
            get {
                return ResourceManager.GetString("SelectObject", resourceCulture);
            }
        }
        
        internal static string SelectPartner {
            get {
                return ResourceManager.GetString("SelectPartner", resourceCulture);
            }
        }
        
        internal static string ServiceReceipt {
            get {
                return ResourceManager.GetString("ServiceReceipt", resourceCulture);
            }
        }
        
        internal static string Shop {
            get {
                return ResourceManager.GetString("Shop", resourceCulture);
            }
        }
        
        internal static string ShutdownPC {
            get {
                return ResourceManager.GetString("ShutdownPC", resourceCulture);
            }
        }
        
        internal static string SpecifyNote {
            get {
                return ResourceManager.GetString("SpecifyNote", resourceCulture);
            }
        }
        
        internal static string strAccountant {
            get {
                return ResourceManager.GetString("strAccountant", resourceCulture);
            }
        }
        
        internal static string strAccountantID {
            get {
                return ResourceManager.GetString("strAccountantID", resourceCulture);
            }
        }
        
        internal static string strAddress {
            get {
                return ResourceManager.GetString("strAddress", resourceCulture);
            }
        }
        
        internal static string strAddressBusiness {
            get {
                return ResourceManager.GetString("strAddressBusiness", resourceCulture);
            }
        }
        
        internal static string strAdministrator {
            get {
                return ResourceManager.GetString("strAdministrator", resourceCulture);
            }
        }
        
        internal static string strAttributeID {
            get {
                return ResourceManager.GetString("strAttributeID", resourceCulture);
            }
        }
        
        internal static string strAttributeValue {
            get {
                return ResourceManager.GetString("strAttributeValue", resourceCulture);
            }
        }
        
        internal static string strAttributeValue_short {
            get {
                return ResourceManager.GetString("strAttributeValue_short", resourceCulture);
            }
        }
        
        internal static string strBankAccount {
            get {
                return ResourceManager.GetString("strBankAccount", resourceCulture);
            }
        }
        
        internal static string strBankAccount2 {
            get {
                return ResourceManager.GetString("strBankAccount2", resourceCulture);
            }
        }
        
        internal static string strBankCode {
            get {
                return ResourceManager.GetString("strBankCode", resourceCulture);
            }
        }
        
        internal static string strBankName {
            get {
                return ResourceManager.GetString("strBankName", resourceCulture);
            }
        }
        
        internal static string strBanknotes {
            get {
                return ResourceManager.GetString("strBanknotes", resourceCulture);
            }
        }
        
        internal static string strBanknotesDescription {
            get {
                return ResourceManager.GetString("strBanknotesDescription", resourceCulture);
            }
        }
        
        internal static string strBankSWIFT {
            get {
                return ResourceManager.GetString("strBankSWIFT", resourceCulture);
            }
        }
        
        internal static string strBarcode {
            get {
                return ResourceManager.GetString("strBarcode", resourceCulture);
            }
        }
        
        internal static string strBirthday {
            get {
                return ResourceManager.GetString("strBirthday", resourceCulture);
            }
        }
        
        internal static string strCancel {
            get {
                return ResourceManager.GetString("strCancel", resourceCulture);
            }
        }
        
        internal static string strCancelPayment {
            get {
                return ResourceManager.GetString("strCancelPayment", resourceCulture);
            }
        }
        
        internal static string strCardNumber {
            get {
                return ResourceManager.GetString("strCardNumber", resourceCulture);
            }
        }
        
        internal static string strCash {
            get {
                return ResourceManager.GetString("strCash", resourceCulture);
            }
        }
        
        internal static string strClassifierCode {
            get {
                return ResourceManager.GetString("strClassifierCode", resourceCulture);
            }
        }
        
        internal static string strCode {
            get {
                return ResourceManager.GetString("strCode", resourceCulture);
            }
        }
        
        internal static string strConnectionDatabaseFalse {
            get {
                return ResourceManager.GetString("strConnectionDatabaseFalse", resourceCulture);
            }
        }
        
        internal static string strConnectionDatabaseTrue {
            get {
                return ResourceManager.GetString("strConnectionDatabaseTrue", resourceCulture);
            }
        }
        
        internal static string strConnectionMSSQLFalse {
            get {
                return ResourceManager.GetString("strConnectionMSSQLFalse", resourceCulture);
            }
        }
        
        internal static string strConsultant {
            get {
                return ResourceManager.GetString("strConsultant", resourceCulture);
            }
        }
        
        internal static string strCountry {
            get {
                return ResourceManager.GetString("strCountry", resourceCulture);
            }
        }
        
        internal static string strCountryDescription {
            get {
                return ResourceManager.GetString("strCountryDescription", resourceCulture);
            }
        }
        
        internal static string strCreate {
            get {
                return ResourceManager.GetString("strCreate", resourceCulture);
            }
        }
        
        internal static string strCreateDatabaseFalse {
            get {
                return ResourceManager.GetString("strCreateDatabaseFalse", resourceCulture);
            }
        }
        
        internal static string strCreateDatabaseTrue {
            get {
                return ResourceManager.GetString("strCreateDatabaseTrue", resourceCulture);
            }
        }
        
        internal static string strCreatedDateTime {
            get {
                return ResourceManager.GetString("strCreatedDateTime", resourceCulture);
            }
        }
        
        internal static string strCurrencyName {
            get {
                return ResourceManager.GetString("strCurrencyName", resourceCulture);
            }
        }
        
        internal static string strCurrencyValue {
            get {
                return ResourceManager.GetString("strCurrencyValue", resourceCulture);
            }
        }
        
        internal static string strCutting {
            get {
                return ResourceManager.GetString("strCutting", resourceCulture);
            }
        }
        
        internal static string strDatabase {
            get {
                return ResourceManager.GetString("strDatabase", resourceCulture);
            }
        }
        
        internal static string strDatabaseAlreadyExists {
            get {
                return ResourceManager.GetString("strDatabaseAlreadyExists", resourceCulture);
            }
        }
        
        internal static string strDatabaseName {
            get {
                return ResourceManager.GetString("strDatabaseName", resourceCulture);
            }
        }
        
        internal static string strDatabaseNameDescription {
            get {
                return ResourceManager.GetString("strDatabaseNameDescription", resourceCulture);
            }
        }
        
        internal static string strDefaultQuantity {
            get {
                return ResourceManager.GetString("strDefaultQuantity", resourceCulture);
            }
        }
        
        internal static string strDescription {
            get {
                return ResourceManager.GetString("strDescription", resourceCulture);
            }
        }
        
        internal static string strDirector {
            get {
                return ResourceManager.GetString("strDirector", resourceCulture);
            }
        }
        
        internal static string strDirectorID {
            get {
                return ResourceManager.GetString("strDirectorID", resourceCulture);
            }
        }
        
        internal static string strDiscount {
            get {
                return ResourceManager.GetString("strDiscount", resourceCulture);
            }
        }
        
        internal static string strDisplayName {
            get {
                return ResourceManager.GetString("strDisplayName", resourceCulture);
            }
        }
        
        internal static string strDocInDate {
            get {
                return ResourceManager.GetString("strDocInDate", resourceCulture);
            }
        }
        
        internal static string strDocInNote {
            get {
                return ResourceManager.GetString("strDocInNote", resourceCulture);
            }
        }
        
        internal static string strDocNumber {
            get {
                return ResourceManager.GetString("strDocNumber", resourceCulture);
            }
        }
        
        internal static string strDocPrefix {
            get {
                return ResourceManager.GetString("strDocPrefix", resourceCulture);
            }
        }
        
        internal static string strDocSum {
            get {
                return ResourceManager.GetString("strDocSum", resourceCulture);
            }
        }
        
        internal static string strEmail {
            get {
                return ResourceManager.GetString("strEmail", resourceCulture);
            }
        }
        
        internal static string strEmployeeDisplayName {
            get {
                return ResourceManager.GetString("strEmployeeDisplayName", resourceCulture);
            }
        }
        
        internal static string strEmployeeID {
            get {
                return ResourceManager.GetString("strEmployeeID", resourceCulture);
            }
        }
        
        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }
        
        internal static string strGoodButtonHeight {
            get {
                return ResourceManager.GetString("strGoodButtonHeight", resourceCulture);
            }
        }
        
        internal static string strGoodID {
            get {
                return ResourceManager.GetString("strGoodID", resourceCulture);
            }
        }
        
        internal static string strGoodIncreasePercent {
            get {
                return ResourceManager.GetString("strGoodIncreasePercent", resourceCulture);
            }
        }
        
        internal static string strGoodLastPriceIn {
            get {
                return ResourceManager.GetString("strGoodLastPriceIn", resourceCulture);
            }
        }
        
        internal static string strGoodMargin {
            get {
                return ResourceManager.GetString("strGoodMargin", resourceCulture);
            }
        }
        
        internal static string strGoodTotal {
            get {
                return ResourceManager.GetString("strGoodTotal", resourceCulture);
            }
        }
        
        internal static string strGoodVatTotal {
            get {
                return ResourceManager.GetString("strGoodVatTotal", resourceCulture);
            }
        }
        
        internal static string strGroupColumnsCount {
            get {
                return ResourceManager.GetString("strGroupColumnsCount", resourceCulture);
            }
        }
        
        internal static string strGroupColumnsCountDescription {
            get {
                return ResourceManager.GetString("strGroupColumnsCountDescription", resourceCulture);
            }
        }
        
        internal static string strGroupID {
            get {
                return ResourceManager.GetString("strGroupID", resourceCulture);
            }
        }
        
        internal static string strGroupName {
            get {
                return ResourceManager.GetString("strGroupName", resourceCulture);
            }
        }
        
        internal static string strGroupReference {
            get {
                return ResourceManager.GetString("strGroupReference", resourceCulture);
            }
        }
        
        internal static string strID {
            get {
                return ResourceManager.GetString("strID", resourceCulture);
            }
        }
        
        internal static string strIdentityNumber {
            get {
                return ResourceManager.GetString("strIdentityNumber", resourceCulture);
            }
        }
        
        internal static string strIdentityNumber_by {
            get {
                return ResourceManager.GetString("strIdentityNumber_by", resourceCulture);
            }
        }
        
        internal static string strIntervalAutoSave {
            get {
                return ResourceManager.GetString("strIntervalAutoSave", resourceCulture);
            }
        }
        
        internal static string strIntervalRemoveReserved {
            get {
                return ResourceManager.GetString("strIntervalRemoveReserved", resourceCulture);
            }
        }
        
        internal static string strInventory {
            get {
                return ResourceManager.GetString("strInventory", resourceCulture);
            }
        }
        
        internal static string strInvoice {
            get {
                return ResourceManager.GetString("strInvoice", resourceCulture);
            }
        }
        
        internal static string strLanguage {
            get {
                return ResourceManager.GetString("strLanguage", resourceCulture);
            }
        }
        
        internal static string strLanguageDescription {
            get {
                return ResourceManager.GetString("strLanguageDescription", resourceCulture);
            }
        }
        
        internal static string strLocation {
            get {
                return ResourceManager.GetString("strLocation", resourceCulture);
            }
        }
        
        internal static string strLogin {
            get {
                return ResourceManager.GetString("strLogin", resourceCulture);
            }
        }
        
        internal static string strLoginDescription {
            get {
                return ResourceManager.GetString("strLoginDescription", resourceCulture);
            }
        }
        
        internal static string strMachineName {
            get {
                return ResourceManager.GetString("strMachineName", resourceCulture);
            }
        }
        
        internal static string strMaximumAllowedQuantity {
            get {
                return ResourceManager.GetString("strMaximumAllowedQuantity", resourceCulture);
            }
        }
        
        internal static string strMeasure {
            get {
                return ResourceManager.GetString("strMeasure", resourceCulture);
            }
        }
        
        internal static string strMeasureAdv {
            get {
                return ResourceManager.GetString("strMeasureAdv", resourceCulture);
            }
        }
        
        internal static string strMeasureMain {
            get {
                return ResourceManager.GetString("strMeasureMain", resourceCulture);
            }
        }
        
        internal static string strMiDatabase {
            get {
                return ResourceManager.GetString("strMiDatabase", resourceCulture);
            }
        }
        
        internal static string strMinQuantity {
            get {
                return ResourceManager.GetString("strMinQuantity", resourceCulture);
            }
        }
        
        internal static string strMonitorIndex {
            get {
                return ResourceManager.GetString("strMonitorIndex", resourceCulture);
            }
        }
        
        internal static string strNote {
            get {
                return ResourceManager.GetString("strNote", resourceCulture);
            }
        }
        
        internal static string strNotification {
            get {
                return ResourceManager.GetString("strNotification", resourceCulture);
            }
        }
        
        internal static string strObjectDisplayName {
            get {
                return ResourceManager.GetString("strObjectDisplayName", resourceCulture);
            }
        }
        
        internal static string strObjectFrontDefault {
            get {
                return ResourceManager.GetString("strObjectFrontDefault", resourceCulture);
            }
        }
        
        internal static string strObjectFrontDefaultDescription {
            get {
                return ResourceManager.GetString("strObjectFrontDefaultDescription", resourceCulture);
            }
        }
        
        internal static string strObjectID {
            get {
                return ResourceManager.GetString("strObjectID", resourceCulture);
            }
        }
        
        internal static string strObjectName {
            get {
                return ResourceManager.GetString("strObjectName", resourceCulture);
            }
        }
        
        internal static string strOperator {
            get {
                return ResourceManager.GetString("strOperator", resourceCulture);
            }
        }
        
        internal static string strOperType {
            get {
                return ResourceManager.GetString("strOperType", resourceCulture);
            }
        }
        
        internal static string strOperTypeName {
            get {
                return ResourceManager.GetString("strOperTypeName", resourceCulture);
            }
        }
        
        internal static string strOptions {
            get {
                return ResourceManager.GetString("strOptions", resourceCulture);
            }
        }
        
        internal static string strOptionsSaveTrue {
            get {
                return ResourceManager.GetString("strOptionsSaveTrue", resourceCulture);
            }
        }
        
        internal static string strOrderClient {
            get {
                return ResourceManager.GetString("strOrderClient", resourceCulture);
            }
        }
        
        internal static string strOrderPanelSizeInFront {
            get {
                return ResourceManager.GetString("strOrderPanelSizeInFront", resourceCulture);
            }
        }
        
        internal static string strOrganizationID {
            get {
                return ResourceManager.GetString("strOrganizationID", resourceCulture);
            }
        }
        
        internal static string strOrganizationName {
            get {
                return ResourceManager.GetString("strOrganizationName", resourceCulture);
            }
        }
        
        internal static string strOwner {
            get {
                return ResourceManager.GetString("strOwner", resourceCulture);
            }
        }
        
        internal static string strPartnerDisplayName {
            get {
                return ResourceManager.GetString("strPartnerDisplayName", resourceCulture);
            }
        }
        
        internal static string strPartnerID {
            get {
                return ResourceManager.GetString("strPartnerID", resourceCulture);
            }
        }
        
        internal static string strPassport {
            get {
                return ResourceManager.GetString("strPassport", resourceCulture);
            }
        }
        
        internal static string strPassword {
            get {
                return ResourceManager.GetString("strPassword", resourceCulture);
            }
        }
        
        internal static string strPasswordDescription {
            get {
                return ResourceManager.GetString("strPasswordDescription", resourceCulture);
            }
        }
        
        internal static string strPasswordIncorrect {
            get {
                return ResourceManager.GetString("strPasswordIncorrect", resourceCulture);
            }
        }
        
        internal static string strPaySum {
            get {
                return ResourceManager.GetString("strPaySum", resourceCulture);
            }
        }
        
        internal static string strPhone {
            get {
                return ResourceManager.GetString("strPhone", resourceCulture);
            }
        }
        
        internal static string strPosition {
            get {
                return ResourceManager.GetString("strPosition", resourceCulture);
            }
        }
        
        internal static string strPrefixBarcode {
            get {
                return ResourceManager.GetString("strPrefixBarcode", resourceCulture);
            }
        }
        
        internal static string strPriceChange {
            get {
                return ResourceManager.GetString("strPriceChange", resourceCulture);
            }
        }
        
        internal static string strPriceCheckerRefreshData {
            get {
                return ResourceManager.GetString("strPriceCheckerRefreshData", resourceCulture);
            }
        }
        
        internal static string strPriceGroupID {
            get {
                return ResourceManager.GetString("strPriceGroupID", resourceCulture);
            }
        }
        
        internal static string strPriceGroupName {
            get {
                return ResourceManager.GetString("strPriceGroupName", resourceCulture);
            }
        }
        
        internal static string strPriceIn {
            get {
                return ResourceManager.GetString("strPriceIn", resourceCulture);
            }
        }
        
        internal static string strPriceOut {
            get {
                return ResourceManager.GetString("strPriceOut", resourceCulture);
            }
        }
        
        internal static string strPriceOut_short {
            get {
                return ResourceManager.GetString("strPriceOut_short", resourceCulture);
            }
        }
        
        internal static string strPriceOutNotEdit {
            get {
                return ResourceManager.GetString("strPriceOutNotEdit", resourceCulture);
            }
        }
        
        internal static string strPrintingMoneyInOutProgress {
            get {
                return ResourceManager.GetString("strPrintingMoneyInOutProgress", resourceCulture);
            }
        }
        
        internal static string strPrintingReceiptInProgress {
            get {
                return ResourceManager.GetString("strPrintingReceiptInProgress", resourceCulture);
            }
        }
        
        internal static string strPrintingReceiptXInProgress {
            get {
                return ResourceManager.GetString("strPrintingReceiptXInProgress", resourceCulture);
            }
        }
        
        internal static string strPrintingReceiptZInProgress {
            get {
                return ResourceManager.GetString("strPrintingReceiptZInProgress", resourceCulture);
            }
        }
        
        internal static string strPrintName {
            get {
                return ResourceManager.GetString("strPrintName", resourceCulture);
            }
        }
        
        internal static string strProduction {
            get {
                return ResourceManager.GetString("strProduction", resourceCulture);
            }
        }
        
        internal static string strPublicCode {
            get {
                return ResourceManager.GetString("strPublicCode", resourceCulture);
            }
        }
        
        internal static string strPurchase {
            get {
                return ResourceManager.GetString("strPurchase", resourceCulture);
            }
        }
        
        internal static string strQuantity {
            get {
                return ResourceManager.GetString("strQuantity", resourceCulture);
            }
        }
        
        internal static string strQuantity_short {
            get {
                return ResourceManager.GetString("strQuantity_short", resourceCulture);
            }
        }
        
        internal static string strRatio {
            get {
                return ResourceManager.GetString("strRatio", resourceCulture);
            }
        }
        
        internal static string strRealQuantity {
            get {
                return ResourceManager.GetString("strRealQuantity", resourceCulture);
            }
        }
        
        internal static string strReceiptNotPrint {
            get {
                return ResourceManager.GetString("strReceiptNotPrint", resourceCulture);
            }
        }
        
        internal static string strReceiptNumber {
            get {
                return ResourceManager.GetString("strReceiptNumber", resourceCulture);
            }
        }
        
        internal static string strRefreshQuickReports {
            get {
                return ResourceManager.GetString("strRefreshQuickReports", resourceCulture);
            }
        }
        
        internal static string strRefundClient {
            get {
                return ResourceManager.GetString("strRefundClient", resourceCulture);
            }
        }
        
        internal static string strRefundSupplier {
            get {
                return ResourceManager.GetString("strRefundSupplier", resourceCulture);
            }
        }
        
        internal static string strRegion {
            get {
                return ResourceManager.GetString("strRegion", resourceCulture);
            }
        }
        
        internal static string strRegistrationNumber {
            get {
                return ResourceManager.GetString("strRegistrationNumber", resourceCulture);
            }
        }
        
        internal static string strRemoveGoodOperation {
            get {
                return ResourceManager.GetString("strRemoveGoodOperation", resourceCulture);
            }
        }
        
        internal static string strRequestSupplier {
            get {
                return ResourceManager.GetString("strRequestSupplier", resourceCulture);
            }
        }
        
        internal static string strResetDataInOperation {
            get {
                return ResourceManager.GetString("strResetDataInOperation", resourceCulture);
            }
        }
        
        internal static string strResponsiblePerson {
            get {
                return ResourceManager.GetString("strResponsiblePerson", resourceCulture);
            }
        }
        
        internal static string strRoleID {
            get {
                return ResourceManager.GetString("strRoleID", resourceCulture);
            }
        }
        
        internal static string strRoleName {
            get {
                return ResourceManager.GetString("strRoleName", resourceCulture);
            }
        }
        
        internal static string strSale {
            get {
                return ResourceManager.GetString("strSale", resourceCulture);
            }
        }
        
        internal static string strSave {
            get {
                return ResourceManager.GetString("strSave", resourceCulture);
            }
        }
        
        internal static string strServer {
            get {
                return ResourceManager.GetString("strServer", resourceCulture);
            }
        }
        
        internal static string strServerDescription {
            get {
                return ResourceManager.GetString("strServerDescription", resourceCulture);
            }
        }
        
        internal static string strSign {
            get {
                return ResourceManager.GetString("strSign", resourceCulture);
            }
        }
        
        internal static string strStatus {
            get {
                return ResourceManager.GetString("strStatus", resourceCulture);
            }
        }
        
        internal static string strStatusName {
            get {
                return ResourceManager.GetString("strStatusName", resourceCulture);
            }
        }
        
        internal static string strSumPriceIn {
            get {
                return ResourceManager.GetString("strSumPriceIn", resourceCulture);
            }
        }
        
        internal static string strSumPriceOut {
            get {
                return ResourceManager.GetString("strSumPriceOut", resourceCulture);
            }
        }
        
        internal static string strSupport {
            get {
                return ResourceManager.GetString("strSupport", resourceCulture);
            }
        }
        
        internal static string strTaxNumber {
            get {
                return ResourceManager.GetString("strTaxNumber", resourceCulture);
            }
        }
        
        internal static string strTaxNumber_by {
            get {
                return ResourceManager.GetString("strTaxNumber_by", resourceCulture);
            }
        }
        
        internal static string strTaxSystemID {
            get {
                return ResourceManager.GetString("strTaxSystemID", resourceCulture);
            }
        }
        
        internal static string strTest {
            get {
                return ResourceManager.GetString("strTest", resourceCulture);
            }
        }
        
        internal static string strTransfer {
            get {
                return ResourceManager.GetString("strTransfer", resourceCulture);
            }
        }
        
        internal static string strTransferIn {
            get {
                return ResourceManager.GetString("strTransferIn", resourceCulture);
            }
        }
        
        internal static string strTypeGoodFPID {
            get {
                return ResourceManager.GetString("strTypeGoodFPID", resourceCulture);
            }
        }
        
        internal static string strTypeID {
            get {
                return ResourceManager.GetString("strTypeID", resourceCulture);
            }
        }
        
        internal static string strUniqueCode {
            get {
                return ResourceManager.GetString("strUniqueCode", resourceCulture);
            }
        }
        
        internal static string strVatGroupCode {
            get {
                return ResourceManager.GetString("strVatGroupCode", resourceCulture);
            }
        }
        
        internal static string strVatGroupID {
            get {
                return ResourceManager.GetString("strVatGroupID", resourceCulture);
            }
        }
        
        internal static string strVatGroupName {
            get {
                return ResourceManager.GetString("strVatGroupName", resourceCulture);
            }
        }
        
        internal static string strVatIn {
            get {
                return ResourceManager.GetString("strVatIn", resourceCulture);
            }
        }
        
        internal static string strVatOut {
            get {
                return ResourceManager.GetString("strVatOut", resourceCulture);
            }
        }
        
        internal static string strVatValue {
            get {
                return ResourceManager.GetString("strVatValue", resourceCulture);
            }
        }
        
        internal static string strWarning {
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }
        
        internal static string strWaste {
            get {
                return ResourceManager.GetString("strWaste", resourceCulture);
            }
        }
        
        internal static string strWriteOff {
            get {
                return ResourceManager.GetString("strWriteOff", resourceCulture);
            }
        }
        
        internal static string Tables {
            get {
                return ResourceManager.GetString("Tables", resourceCulture);
            }
        }
        
        internal static string TemplateEditor {
            get {
                return ResourceManager.GetString("TemplateEditor", resourceCulture);
            }
        }
        
        internal static string TerminalReportZ {
            get {
                return ResourceManager.GetString("TerminalReportZ", resourceCulture);
            }
        }
        
        internal static string Transfer {
            get {
                return ResourceManager.GetString("Transfer", resourceCulture);
            }
        }
        
        internal static string UserMaxDiscount {
            get {
                return ResourceManager.GetString("UserMaxDiscount", resourceCulture);
            }
        }
        
        internal static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }
        
        internal static string ViewPriceRules {
            get {
                return ResourceManager.GetString("ViewPriceRules", resourceCulture);
            }
        }
        
        internal static string Waste {
            get {
                return ResourceManager.GetString("Waste", resourceCulture);
            }
        }
        
        internal static string WriteOff {
            get {
                return ResourceManager.GetString("WriteOff", resourceCulture);
            }
        }
    }
}
