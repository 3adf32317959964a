/*
 * Parses scanned marking codes. GetCodeType sorts a code by its length, its leading prefix and
 * where its tags sit, and GetGTIN, GetSerial and GetMRC_v2 use that type to choose fixed offsets
 * for the GTIN, the serial and the price. A code may start with the tag 01 directly or after one
 * leading character (a group separator or è), and that character shifts every offset by one.
 * GetMRC and GetMRC_v2 decode a price written as four base-80 characters, and GetAlcoholCode turns
 * a base-36 excise field into a 19-digit decimal string. GetGTIN and GetSerial log exceptions and
 * return 0 or an empty string; the other methods let exceptions propagate.
 */
using System;

namespace LormeVan.BusinesLogic;
public static partial class MarkProduction {
    /// <summary>
    /// ASCII 29, the GS1 group separator that ends variable-length fields.
    /// </summary>
    private const char GS = (char)29;
    private const string SignMark = "01"; //Знак "Честный Знак" 01 
    private const string SerialSeparator = "21"; //Знак "Честный Знак" 21 разделитель доп данных
    private const string SignPrice = "8005";
    private const string SignTabacco = "93"; // Разделитель прав марировки 
    private const string SignShooes = "92"; // ЗнакДопЦЕПЬ

    #region Globals Methods

    /// <summary>
    /// Получить GTIN товара
    /// </summary>
    /// <param name="DataMatrix"></param>
    /// <returns></returns>
    public static long GetGTIN(string DataMatrix) {
        long Code = 0;
        try {
            EMarkCodeType CodeType = GetCodeType(DataMatrix);
            switch (CodeType) {
                case EMarkCodeType.Mark:
                    // Mark codes start directly with the 14-digit GTIN, with no tag in front of
                    // it.
                    if (long.TryParse(DataMatrix.Substring(0, 14), out Code)) return Code;
                    break;
                case EMarkCodeType.MarkBoxNotSymbol:
                case EMarkCodeType.Common:
                    // Starting at 2 skips the 01 tag, and starting at 3 also skips the leading
                    // separator character.
                    if (long.TryParse(DataMatrix.Substring(DataMatrix.Substring(0, 2) == SignMark ? 2 : 3, 14), out Code)) return Code;
                    break;
                case EMarkCodeType.MarkBox:
                case EMarkCodeType.MarkShoesNotSymbol:
                case EMarkCodeType.MarkShoes:
                    // These types take 13 characters from index 3, one fewer than the 14 read
                    // above.
                    if (long.TryParse(DataMatrix.Substring(3, 13), out Code)) return Code;
                    break;
                case EMarkCodeType.MarkShoesFull:
                    if (long.TryParse(DataMatrix.Substring(4, 13), out Code)) return Code;
                    break;
                default:
                    break;
            }
            return 0;
        } catch (Exception e) {
            AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
            return 0;
        }
    }

    /// <summary>
    /// Определить тип маркировки товара
    /// </summary>
    /// <param name="barcode"></param>
    /// <returns></returns>
    public static string GetTypeMark(string barcode) {
        switch (barcode.Length) {
            case 83:
                return "3"; //АР
            case 29:
            case 52:
                return "5";  // Уфа
            case 127:
            case 129:
            case 130:
                return "1520"; // Курск
            default:
                return String.Empty;
        }
    }

    /// <summary>
    /// Получить SERIAL товара
    /// </summary>
    /// <param name="DataMatrix"></param>
    /// <returns></returns>
    public static string GetSerial(string DataMatrix) {
        try {
            EMarkCodeType CodeType = GetCodeType(DataMatrix);
            switch (CodeType) {
                case EMarkCodeType.Mark:
                    // Serial widths are fixed per type: 7 characters for Mark,
                    // MarkBox and MarkBoxNotSymbol, 13 for the rest.
                    return DataMatrix.Substring(14, 7);
                case EMarkCodeType.MarkBox:
                case EMarkCodeType.MarkBoxNotSymbol:
                    return DataMatrix.Substring(18, 7);
                case EMarkCodeType.Common:
                case EMarkCodeType.MarkShoesNotSymbol:
                case EMarkCodeType.MarkShoes:
                    return DataMatrix.Substring(DataMatrix.Substring(0, 2) == SignMark ? 18 : 19, 13);
                case EMarkCodeType.MarkShoesFull:
                    return DataMatrix.Substring(19, 13);
                default:
                    return "";
            }
        } catch (Exception e) {
            AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
            return "";
        }
    }

    /// <summary>
    /// Получить цену
    /// </summary>
    /// <param name="barcode"></param>
    /// <returns></returns>
    public static decimal GetMRC_v2(string barcode) {
        EMarkCodeType CodeType = GetCodeType(barcode);
        int result = 0;

        switch (CodeType) {
            case EMarkCodeType.MarkBox:
                // The six characters after the price tag are parsed as an integer and divided by
                // 1000, and a non-numeric field leaves result at 0. MarkBoxNotSymbol reads the
                // same field from index 29, one place earlier.
                int.TryParse(barcode.Substring(30, 6), out result);
                return (decimal)result / 1000;
            case EMarkCodeType.MarkBoxNotSymbol:
                int.TryParse(barcode.Substring(29, 6), out result);
                return (decimal)result / 1000;
            case EMarkCodeType.Mark:
                break;
            default:
                // Every type other than the two box types and Mark returns 0.
                return result;
        }


        // The price is the four characters at indexes 21 to 24, each one a digit given by its
        // index in the 80-symbol EANLIB alphabet.
        barcode = barcode.Substring(21, 4);
        string workString = barcode;

        double number = 0;
        string EANLIB = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!\"%&'*+-./_,:;=<>?";


        for (int i = 0; i <= barcode.Length - 1; i += 1) {
            char Symbol = barcode[i];
            int C = EANLIB.IndexOf(Symbol);
            int A = FuncMRCStart(EANLIB, Symbol);
            int P = GetPosition(ref workString, Symbol);
            int B = FuncMRCEnd(barcode, Symbol);

            // Example: the field "BAAA" has B (value 1) at power 3 and A (value 0) in the other
            // places, so number becomes 512000, which is 5120 after the division by 100.
            number = number + Math.Pow(80, P) * C;

        }

        number = number / 100;

        return Convert.ToDecimal(number);
    }

    public static decimal GetMRC(string barcode) {
        // Only 29-character codes are accepted and anything else returns 0. The same field as in
        // the Mark branch of GetMRC_v2 is read without classifying the code.
        if (barcode.Length != 29) return 0;

        barcode = barcode.Substring(21, 4);
        string workString = barcode;

        double number = 0;
        string EANLIB = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!\"%&'*+-./_,:;=<>?";


        for (int i = 0; i <= barcode.Length - 1; i += 1) {
            char Symbol = barcode[i];
            int C = EANLIB.IndexOf(Symbol);
            int A = FuncMRCStart(EANLIB, Symbol);
            int P = GetPosition(ref workString, Symbol);
            int B = FuncMRCEnd(barcode, Symbol);

            number = number + Math.Pow(80, P) * C;
        }
        number = number / 100;
        return Convert.ToDecimal(number);
    }

    /// <summary>
    /// Получить позицию цыфры
    /// </summary>
    /// <param name="Barcode"></param>
    /// <param name="Symbol"></param>
    /// <returns></returns>
    private static int GetPosition(ref string Barcode, char Symbol) {
        // Each found character is replaced by ~, which is not in EANLIB, so a repeated character
        // gets a different position on each call. Equal digits that swap powers leave the sum
        // unchanged. The returned power is 3 for index 0 and 0 for index 3.
        int result = Barcode.LastIndexOf(Symbol);
        Barcode = Barcode.Remove(result, 1).Insert(result, "~");
        return Math.Abs(result - 3);
    }

    /// <summary>
    /// Получить позицаю цыфры слева
    /// </summary>
    /// <param name="str"></param>
    /// <param name="ch"></param>
    /// <returns></returns>
    private static int FuncMRCStart(string str, char ch) {
        for (int i = 0; i < str.Length; i++) {
            if (str[i] == ch) return i;
        }
        return -1;
    }

    /// <summary>
    /// Получить позицию цыфры справа
    /// </summary>
    /// <param name="str"></param>
    /// <param name="ch"></param>
    /// <returns></returns>
    private static int FuncMRCEnd(string str, char ch) {
        // Returns how far the last ch is from the end of str, or -1 if str does not contain it.
        for (int i = str.Length - 1; i >= 0; i--) {
            if (str[i] == ch) return str.Length - 1 - i;
        }
        return -1;
    }

    /// <summary>
    /// Получить акцизный код для алкогольной продукции
    /// </summary>
    /// <param name="Excise"></param>
    /// <returns></returns>
    public static string GetAlcoholCode(string Excise) {
        string result = string.Empty;
        // The translated string must have at least 19 characters, or Substring throws.
        Excise = ConvertString.TranslateKey(Excise, true);
        #region Decompress 
        string number = Excise.Substring(3, 16);
        System.Numerics.BigInteger resultNumber = 0;
        string SingleBase = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        // The loop starts at 1, so it reads only the last 15 of the 16 characters, as base-36
        // digits with the most significant first. Example: zeros followed by 1Z give 1*36+35 = 71,
        // which is formatted as 0000000000000000071.
        for (int i = 1; i < number.Length; i++) {
            resultNumber += SingleBase.IndexOf(number.Substring(i, 1)) * System.Numerics.BigInteger.Pow(36, number.Length - i - 1);
        }
        #endregion
        result = string.Format("{0:0000000000000000000}", resultNumber);
        return result;
    }

    /// <summary>
    /// Установка типа марки
    /// </summary>
    /// <param name="Code"></param>
    public static EMarkCodeType GetCodeType(string Code) {
        // Lengths 68 and 150 are matched before any prefix test, so codes of those lengths are
        // never sorted by their content.
        if (Code.Length < 14) return EMarkCodeType.None;
        if (Code.Length == 68) return EMarkCodeType.ExciseOld;
        if (Code.Length == 150) return EMarkCodeType.Excise;

        // Three starts are accepted: tag 01 with the serial tag 21 at index 16, or the same layout
        // one place later after a group separator or è.
        if (    (Code.Substring(0, 2) == SignMark && Code.Length >= 18 && Code.Substring(16, 2) == SerialSeparator) 
            ||  (Code[0] == GS                    && Code.Substring(1, 2) == SignMark && Code.Length >= 19 && Code.Substring(17, 2) == SerialSeparator)
            ||  (Code.Substring(0, 1) == "è"     && Code.Substring(1, 2) == SignMark && Code.Length >= 19 && Code.Substring(17, 2) == SerialSeparator)
        ){

            // This branch reads indexes 25 to 29 and 36 here and up to 38 below. Here, codes too
            // short for a read skip it.
            if ((Code.Length >= 29 && Code.Substring(25, 4) == SignPrice) || (Code.Length >= 30 && Code.Substring(26, 4) == SignPrice)) { // Класическая маркировка с ценой
                char s1 = Code[25];
                // s2 is NUL when the code ends before index 36, and then the code is sorted as
                // MarkBoxNotSymbol.
                char s2 = Code.Length > 36 ? Code[36] : '\0';
                // MarkBox needs a group separator both at index 25 and at index 36; any other
                // layout that has the price tag is MarkBoxNotSymbol.
                if (s1 == GS && s2 == GS)
                    return EMarkCodeType.MarkBox; // Классическая маркировка
                else
                    return EMarkCodeType.MarkBoxNotSymbol;
            } else if (Code.Length < 32) // Код "Легкая промышленность без доп параметров цепи. (код 2 варианта)
                return EMarkCodeType.Common;
            else if (Code.Substring(32, 2) == SignShooes || Code.Substring(33, 2) == SignShooes || Code.Substring(34, 2) == SignShooes)
                return EMarkCodeType.MarkShoes;
            else if (Code[31] != GS && Code[38] != GS)
                return EMarkCodeType.MarkShoesNotSymbol;  // Маркировка с доп параметрами цепи (код 4 варианта)
            else
                return EMarkCodeType.Common;
        }
        else { // Классическая маркировка
            // Without a recognized prefix, a code of at least 29 characters whose first 14
            // characters parse as a long is Mark, and any other code is None.
            if (Code.Length < 29)
                return EMarkCodeType.None;
            else {
                long Number;
                if (!long.TryParse(Code.Substring(0, 14), out Number))
                    return EMarkCodeType.None;
                else
                    return EMarkCodeType.Mark;
            }
        }
    }
    #endregion

}
