namespace LormeVan.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LormeVan.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static global::System.Drawing.Bitmap _12April {
            get {
                object obj = ResourceManager.GetObject("12April", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _12June {
            get {
                object obj = ResourceManager.GetObject("12June", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _1cEchange32 {
            get {
                object obj = ResourceManager.GetObject("1cEchange32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _1May {
            get {
                object obj = ResourceManager.GetObject("1May", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ClearTable48 {
            get {
                object obj = ResourceManager.GetObject("ClearTable48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap EGAIS {
            get {
                object obj = ResourceManager.GetObject("EGAIS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GoodReceipt48 {
            get {
                object obj = ResourceManager.GetObject("GoodReceipt48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap GoodsStopList48 {
            get {
                object obj = ResourceManager.GetObject("GoodsStopList48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LineVerticalGray2 {
            get {
                object obj = ResourceManager.GetObject("LineVerticalGray2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Refresh32 {
            get {
                object obj = ResourceManager.GetObject("Refresh32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnDownOrange {
            get {
                object obj = ResourceManager.GetObject("btnDownOrange", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnLock {
            get {
                object obj = ResourceManager.GetObject("btnLock", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnPriceRules {
            get {
                object obj = ResourceManager.GetObject("btnPriceRules", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnUpOrange {
            get {
                object obj = ResourceManager.GetObject("btnUpOrange", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap _9May {
            get {
                object obj = ResourceManager.GetObject("9May", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap About32 {
            get {
                object obj = ResourceManager.GetObject("About32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Add24 {
            get {
                object obj = ResourceManager.GetObject("Add24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AddDeferReceipts {
            get {
                object obj = ResourceManager.GetObject("AddDeferReceipts", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AlcoholDeclaration32_2 {
            get {
                object obj = ResourceManager.GetObject("AlcoholDeclaration32_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowDown_White64 {
            get {
                object obj = ResourceManager.GetObject("ArrowDown_White64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ArrowUp_White64 {
            get {
                object obj = ResourceManager.GetObject("ArrowUp_White64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap AtGame_White32 {
            get {
                object obj = ResourceManager.GetObject("AtGame_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap background {
            get {
                object obj = ResourceManager.GetObject("background", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Backspace_DarkGray64 {
            get {
                object obj = ResourceManager.GetObject("Backspace_DarkGray64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Backspace_DarkOrange32 {
            get {
                object obj = ResourceManager.GetObject("Backspace_DarkOrange32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BarcodeRefresh32 {
            get {
                object obj = ResourceManager.GetObject("BarcodeRefresh32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Bonuses48 {
            get {
                object obj = ResourceManager.GetObject("Bonuses48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnAbout {
            get {
                object obj = ResourceManager.GetObject("btnAbout", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnAdvLayout {
            get {
                object obj = ResourceManager.GetObject("btnAdvLayout", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnBarcode {
            get {
                object obj = ResourceManager.GetObject("btnBarcode", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BtnCancel {
            get {
                object obj = ResourceManager.GetObject("BtnCancel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnCopy {
            get {
                object obj = ResourceManager.GetObject("btnCopy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnDatabaseCreate {
            get {
                object obj = ResourceManager.GetObject("btnDatabaseCreate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnHelp {
            get {
                object obj = ResourceManager.GetObject("btnHelp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnInfo {
            get {
                object obj = ResourceManager.GetObject("btnInfo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnLayout {
            get {
                object obj = ResourceManager.GetObject("btnLayout", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnLeft48 {
            get {
                object obj = ResourceManager.GetObject("btnLeft48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnMinus {
            get {
                object obj = ResourceManager.GetObject("btnMinus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnMinusNew {
            get {
                object obj = ResourceManager.GetObject("btnMinusNew", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnNumPad {
            get {
                object obj = ResourceManager.GetObject("btnNumPad", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BtnOK {
            get {
                object obj = ResourceManager.GetObject("BtnOK", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BtnOK2 {
            get {
                object obj = ResourceManager.GetObject("BtnOK2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap BtnOKNew {
            get {
                object obj = ResourceManager.GetObject("BtnOKNew", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnOptions {
            get {
                object obj = ResourceManager.GetObject("btnOptions", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnOrganizations {
            get {
                object obj = ResourceManager.GetObject("btnOrganizations", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnPlus {
            get {
                object obj = ResourceManager.GetObject("btnPlus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnPurchase {
            get {
                object obj = ResourceManager.GetObject("btnPurchase", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnRefresh {
            get {
                object obj = ResourceManager.GetObject("btnRefresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnRight48 {
            get {
                object obj = ResourceManager.GetObject("btnRight48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnSaveOK {
            get {
                object obj = ResourceManager.GetObject("btnSaveOK", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap btnTest {
            get {
                object obj = ResourceManager.GetObject("btnTest", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Camera24 {
            get {
                object obj = ResourceManager.GetObject("Camera24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CancelOrder32 {
            get {
                object obj = ResourceManager.GetObject("CancelOrder32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Cash_White32 {
            get {
                object obj = ResourceManager.GetObject("Cash_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Certificate32 {
            get {
                object obj = ResourceManager.GetObject("Certificate32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ChangeClient32 {
            get {
                object obj = ResourceManager.GetObject("ChangeClient32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ChangeStatus32 {
            get {
                object obj = ResourceManager.GetObject("ChangeStatus32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap chz24_logo {
            get {
                object obj = ResourceManager.GetObject("chz24_logo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Cleaning_White32 {
            get {
                object obj = ResourceManager.GetObject("Cleaning_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Clothes32 {
            get {
                object obj = ResourceManager.GetObject("Clothes32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Contracts32 {
            get {
                object obj = ResourceManager.GetObject("Contracts32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap CreditCard_White32 {
            get {
                object obj = ResourceManager.GetObject("CreditCard_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Cutting32 {
            get {
                object obj = ResourceManager.GetObject("Cutting32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DatabaseOpen32 {
            get {
                object obj = ResourceManager.GetObject("DatabaseOpen32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DedMoroz {
            get {
                object obj = ResourceManager.GetObject("DedMoroz", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeferReceipts {
            get {
                object obj = ResourceManager.GetObject("DeferReceipts", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeferReceipts48 {
            get {
                object obj = ResourceManager.GetObject("DeferReceipts48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeletePreReceiptWhite32 {
            get {
                object obj = ResourceManager.GetObject("DeletePreReceiptWhite32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeleteReceiptWhite32 {
            get {
                object obj = ResourceManager.GetObject("DeleteReceiptWhite32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeleteRow {
            get {
                object obj = ResourceManager.GetObject("DeleteRow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeleteRow48 {
            get {
                object obj = ResourceManager.GetObject("DeleteRow48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeleteRowWhite48 {
            get {
                object obj = ResourceManager.GetObject("DeleteRowWhite48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeliveryWhite32 {
            get {
                object obj = ResourceManager.GetObject("DeliveryWhite32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Dice_White32 {
            get {
                object obj = ResourceManager.GetObject("Dice_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Disappointed16 {
            get {
                object obj = ResourceManager.GetObject("Disappointed16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Discount48_2 {
            get {
                object obj = ResourceManager.GetObject("Discount48_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DiscountReceipt32_3 {
            get {
                object obj = ResourceManager.GetObject("DiscountReceipt32_3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DiscountReceipt48 {
            get {
                object obj = ResourceManager.GetObject("DiscountReceipt48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DocumentEdit {
            get {
                object obj = ResourceManager.GetObject("DocumentEdit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Documents {
            get {
                object obj = ResourceManager.GetObject("Documents", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Documents48 {
            get {
                object obj = ResourceManager.GetObject("Documents48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DownRed25 {
            get {
                object obj = ResourceManager.GetObject("DownRed25", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap DownWhite16 {
            get {
                object obj = ResourceManager.GetObject("DownWhite16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Drugs64 {
            get {
                object obj = ResourceManager.GetObject("Drugs64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Edit {
            get {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Edit16 {
            get {
                object obj = ResourceManager.GetObject("Edit16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Edited {
            get {
                object obj = ResourceManager.GetObject("Edited", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Editing {
            get {
                object obj = ResourceManager.GetObject("Editing", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap edo32 {
            get {
                object obj = ResourceManager.GetObject("edo32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap EventLog32 {
            get {
                object obj = ResourceManager.GetObject("EventLog32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ExchangeDevices32 {
            get {
                object obj = ResourceManager.GetObject("ExchangeDevices32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exit {
            get {
                object obj = ResourceManager.GetObject("Exit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Exit48 {
            get {
                object obj = ResourceManager.GetObject("Exit48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FastGoodsCreate {
            get {
                object obj = ResourceManager.GetObject("FastGoodsCreate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FastGoodsCreate24 {
            get {
                object obj = ResourceManager.GetObject("FastGoodsCreate24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap File24 {
            get {
                object obj = ResourceManager.GetObject("File24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap FileImage {
            get {
                object obj = ResourceManager.GetObject("FileImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Filter32 {
            get {
                object obj = ResourceManager.GetObject("Filter32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Folder32 {
            get {
                object obj = ResourceManager.GetObject("Folder32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Hammer32 {
            get {
                object obj = ResourceManager.GetObject("Hammer32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HammerWhite32 {
            get {
                object obj = ResourceManager.GetObject("HammerWhite32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Happy16 {
            get {
                object obj = ResourceManager.GetObject("Happy16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Help32 {
            get {
                object obj = ResourceManager.GetObject("Help32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HelpMe32 {
            get {
                object obj = ResourceManager.GetObject("HelpMe32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HelpMe48 {
            get {
                object obj = ResourceManager.GetObject("HelpMe48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HotKeys24 {
            get {
                object obj = ResourceManager.GetObject("HotKeys24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap HotKeys64 {
            get {
                object obj = ResourceManager.GetObject("HotKeys64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImportExcel32 {
            get {
                object obj = ResourceManager.GetObject("ImportExcel32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Invoice32 {
            get {
                object obj = ResourceManager.GetObject("Invoice32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap KUDiR32 {
            get {
                object obj = ResourceManager.GetObject("KUDiR32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LabelManager32 {
            get {
                object obj = ResourceManager.GetObject("LabelManager32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LightGreen16 {
            get {
                object obj = ResourceManager.GetObject("LightGreen16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LightOrange16 {
            get {
                object obj = ResourceManager.GetObject("LightOrange16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LightRed16 {
            get {
                object obj = ResourceManager.GetObject("LightRed16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LineVerticalGray {
            get {
                object obj = ResourceManager.GetObject("LineVerticalGray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap LineVerticalGray3 {
            get {
                object obj = ResourceManager.GetObject("LineVerticalGray3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Loading {
            get {
                object obj = ResourceManager.GetObject("Loading", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Login {
            get {
                object obj = ResourceManager.GetObject("Login", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Login48 {
            get {
                object obj = ResourceManager.GetObject("Login48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TelraTixReports32 {
            get {
                object obj = ResourceManager.GetObject("TelraTixReports32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TeltaRexUno {
            get {
                object obj = ResourceManager.GetObject("TeltaRexUno", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Modules32 {
            get {
                object obj = ResourceManager.GetObject("Modules32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap naDostavke {
            get {
                object obj = ResourceManager.GetObject("naDostavke", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap naIgre {
            get {
                object obj = ResourceManager.GetObject("naIgre", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap naSporte {
            get {
                object obj = ResourceManager.GetObject("naSporte", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Neutral16 {
            get {
                object obj = ResourceManager.GetObject("Neutral16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap News24 {
            get {
                object obj = ResourceManager.GetObject("News24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap NoImage {
            get {
                object obj = ResourceManager.GetObject("NoImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Note {
            get {
                object obj = ResourceManager.GetObject("Note", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Note48 {
            get {
                object obj = ResourceManager.GetObject("Note48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Objects {
            get {
                object obj = ResourceManager.GetObject("Objects", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Operations {
            get {
                object obj = ResourceManager.GetObject("Operations", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Order32 {
            get {
                object obj = ResourceManager.GetObject("Order32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OrderClient {
            get {
                object obj = ResourceManager.GetObject("OrderClient", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OrderNote32 {
            get {
                object obj = ResourceManager.GetObject("OrderNote32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OrderNote48 {
            get {
                object obj = ResourceManager.GetObject("OrderNote48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap OrderReady32 {
            get {
                object obj = ResourceManager.GetObject("OrderReady32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Organizations {
            get {
                object obj = ResourceManager.GetObject("Organizations", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Packaging32 {
            get {
                object obj = ResourceManager.GetObject("Packaging32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Pause_White32 {
            get {
                object obj = ResourceManager.GetObject("Pause_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PoolTable_White32 {
            get {
                object obj = ResourceManager.GetObject("PoolTable_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap POSTerminal32 {
            get {
                object obj = ResourceManager.GetObject("POSTerminal32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PriceChange32 {
            get {
                object obj = ResourceManager.GetObject("PriceChange32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PriceChange32_2 {
            get {
                object obj = ResourceManager.GetObject("PriceChange32_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap PriceRules {
            get {
                object obj = ResourceManager.GetObject("PriceRules", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Production32 {
            get {
                object obj = ResourceManager.GetObject("Production32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Purchase {
            get {
                object obj = ResourceManager.GetObject("Purchase", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap reboot {
            get {
                object obj = ResourceManager.GetObject("reboot", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReceiptGoods {
            get {
                object obj = ResourceManager.GetObject("ReceiptGoods", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReceiptWhite32 {
            get {
                object obj = ResourceManager.GetObject("ReceiptWhite32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReceiptWhite321 {
            get {
                object obj = ResourceManager.GetObject("ReceiptWhite321", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Refresh32_2 {
            get {
                object obj = ResourceManager.GetObject("Refresh32_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Refresh32_3 {
            get {
                object obj = ResourceManager.GetObject("Refresh32_3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RefreshOrders32 {
            get {
                object obj = ResourceManager.GetObject("RefreshOrders32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RefundClient {
            get {
                object obj = ResourceManager.GetObject("RefundClient", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RefundClient48 {
            get {
                object obj = ResourceManager.GetObject("RefundClient48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RefundSupplier {
            get {
                object obj = ResourceManager.GetObject("RefundSupplier", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Remove24 {
            get {
                object obj = ResourceManager.GetObject("Remove24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Remove32 {
            get {
                object obj = ResourceManager.GetObject("Remove32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Remove48 {
            get {
                object obj = ResourceManager.GetObject("Remove48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Remove64 {
            get {
                object obj = ResourceManager.GetObject("Remove64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReportManager22 {
            get {
                object obj = ResourceManager.GetObject("ReportManager22", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Reports32 {
            get {
                object obj = ResourceManager.GetObject("Reports32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReportX {
            get {
                object obj = ResourceManager.GetObject("ReportX", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReportX48 {
            get {
                object obj = ResourceManager.GetObject("ReportX48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReportZ {
            get {
                object obj = ResourceManager.GetObject("ReportZ", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap ReportZ48 {
            get {
                object obj = ResourceManager.GetObject("ReportZ48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap RequestSupplier32 {
            get {
                object obj = ResourceManager.GetObject("RequestSupplier32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap restaurant32 {
            get {
                object obj = ResourceManager.GetObject("restaurant32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Sale {
            get {
                object obj = ResourceManager.GetObject("Sale", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Scales {
            get {
                object obj = ResourceManager.GetObject("Scales", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Scales48 {
            get {
                object obj = ResourceManager.GetObject("Scales48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Scheduler32 {
            get {
                object obj = ResourceManager.GetObject("Scheduler32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Search16 {
            get {
                object obj = ResourceManager.GetObject("Search16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap September3 {
            get {
                object obj = ResourceManager.GetObject("September3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Shoes64 {
            get {
                object obj = ResourceManager.GetObject("Shoes64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SplittingWhite32 {
            get {
                object obj = ResourceManager.GetObject("SplittingWhite32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap SplittingWhite48 {
            get {
                object obj = ResourceManager.GetObject("SplittingWhite48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Tabacсo64 {
            get {
                object obj = ResourceManager.GetObject("Tabacсo64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Table_gray_16 {
            get {
                object obj = ResourceManager.GetObject("Table_gray_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap table_green_16 {
            get {
                object obj = ResourceManager.GetObject("table_green_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Table_v2_32 {
            get {
                object obj = ResourceManager.GetObject("Table_v2_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Table_White32 {
            get {
                object obj = ResourceManager.GetObject("Table_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Table32 {
            get {
                object obj = ResourceManager.GetObject("Table32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap TableEmpty_White32 {
            get {
                object obj = ResourceManager.GetObject("TableEmpty_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Telegram24 {
            get {
                object obj = ResourceManager.GetObject("Telegram24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Time_White32 {
            get {
                object obj = ResourceManager.GetObject("Time_White32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Transfer {
            get {
                object obj = ResourceManager.GetObject("Transfer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap UpdateFix32 {
            get {
                object obj = ResourceManager.GetObject("UpdateFix32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap UpdateNew32 {
            get {
                object obj = ResourceManager.GetObject("UpdateNew32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap UpGreen25 {
            get {
                object obj = ResourceManager.GetObject("UpGreen25", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Users {
            get {
                object obj = ResourceManager.GetObject("Users", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Users48 {
            get {
                object obj = ResourceManager.GetObject("Users48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap uzbekistan0109 {
            get {
                object obj = ResourceManager.GetObject("uzbekistan0109", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vApteke {
            get {
                object obj = ResourceManager.GetObject("vApteke", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vAuto {
            get {
                object obj = ResourceManager.GetObject("vAuto", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vButike {
            get {
                object obj = ResourceManager.GetObject("vButike", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap VerticalLineFastButton {
            get {
                object obj = ResourceManager.GetObject("VerticalLineFastButton", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap VerticalLineFastButton2 {
            get {
                object obj = ResourceManager.GetObject("VerticalLineFastButton2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap VideoTutorials32 {
            get {
                object obj = ResourceManager.GetObject("VideoTutorials32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vIgrushkah {
            get {
                object obj = ResourceManager.GetObject("vIgrushkah", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vMagazine {
            get {
                object obj = ResourceManager.GetObject("vMagazine", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vNovomGodu {
            get {
                object obj = ResourceManager.GetObject("vNovomGodu", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vPekarne {
            get {
                object obj = ResourceManager.GetObject("vPekarne", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vRestorane {
            get {
                object obj = ResourceManager.GetObject("vRestorane", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap vZoo {
            get {
                object obj = ResourceManager.GetObject("vZoo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Waste32 {
            get {
                object obj = ResourceManager.GetObject("Waste32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WebCamImage {
            get {
                object obj = ResourceManager.GetObject("WebCamImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Window32 {
            get {
                object obj = ResourceManager.GetObject("Window32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Window32_2 {
            get {
                object obj = ResourceManager.GetObject("Window32_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WriteOff32 {
            get {
                object obj = ResourceManager.GetObject("WriteOff32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap WriteOff32_2 {
            get {
                object obj = ResourceManager.GetObject("WriteOff32_2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string НайденныйТоварТипНеМожетБытьУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении {
            get {
                return ResourceManager.GetString("НайденныйТоварТипНеМожетБытьУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении", resourceCulture);
            }
        }
    }
}
