// Stand-in for the fiscal printer library PiritLib (class PiritLib): opening the printer port and the
// document, report, mark and print commands that 038 VikiPrint_v2 sends. There is no printer here:
// openPort answers that the port could not be reached, and so does every command; nothing is filled in.
public static class PiritLib
{
    /// <summary>
    /// Answer of every call: no connection with the printer.
    /// </summary>
    private const int NotConnected = 1009;

    public struct MPiritDate
    {
        public int year;
        public byte month;
        public byte day;
    }

    public struct MPiritTime
    {
        public byte hour;
        public byte minute;
        public byte second;
    }

    /// <summary>
    /// Answer data of a request: fields separated as the printer sends them.
    /// </summary>
    public struct MData
    {
        public byte[] data;
    }

    /// <summary>
    /// Numbers of the information requests.
    /// </summary>
    public enum PritnProperties : uint
    {
        Shift,
        KKTInfo,
        KKTSerial,
        Firmware,
        ModelName
    }

    public static int openPort(string port, int baudRate) => NotConnected;

    public static int closePort() => 0;

    public static int libCommandStart(MPiritDate date, MPiritTime time) => NotConnected;

    public static int libGetInfoFromECT(ref MData mData, uint number, int param1, int param2) => NotConnected;

    public static int libGetKKTInfo(ref MData mData, uint number) => NotConnected;

    public static int libOpenDocument(byte type, int numDepart, string cashierName, int docNumber) => NotConnected;

    public static int libOpenDocumentEx(byte type, int numDepart, string cashierName, int docNumber, byte taxSystem) => NotConnected;

    public static int libCloseDocument(ref MData mData, int cutPaper, int tagNumber, int param, string tagName, string tagValue) => NotConnected;

    public static int libCancelDocument() => NotConnected;

    public static int libAddPosition(string goodsName, string barcode, double quantity, double price, byte taxNumber, int numGoodsPos, int numDepart, byte coefType, string coefName, double coefValue, byte signMethodCalculation, int signCalculationObject) => NotConnected;

    public static int libSubTotal() => NotConnected;

    public static int libAddDiscount(byte typeDiscount, string nameDiscount, int sum) => NotConnected;

    public static int libAddPayment(byte typePayment, long sum, string infoStr) => NotConnected;

    public static int libCashInOut(string cashierName, ulong sum) => NotConnected;

    public static int libPrintXReport(string cashierName) => NotConnected;

    public static int libPrintZReport(string cashierName, int options) => NotConnected;

    public static int libPrintString(string text, byte attribute) => NotConnected;

    public static int libPrintBarCode(byte posText, byte width, byte height, byte type, string barcode) => NotConnected;

    public static int libPrintRequsit(int codeReq, byte attributeText, string str1, string str2) => NotConnected;

    public static int libSetBuyerName(string name) => NotConnected;

    public static int libSetBuyerInn(string inn) => NotConnected;

    public static int libSetBuyerAddress(string address) => NotConnected;

    public static int libMarkCodeValidation(ref MData mData, string markCode, string mode, int status, int quantityMeasure, int param) => NotConnected;

    public static int libConfirmMarkCode(ref MData mData, int confirm) => NotConnected;

    public static int libAddMarkCode(string markCode, int status, int param, int measure) => NotConnected;
}
