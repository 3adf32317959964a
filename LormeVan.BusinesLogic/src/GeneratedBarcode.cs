/*
 * Builds numeric barcode strings from a settings prefix, a type digit or field, and a number taken
 * from Good_v2, then appends a check digit from CalculateCheckSumDigit. IsValidBarcode checks such
 * a digit on its own for 8, 12, 13 and 14 character codes. The builders catch exceptions, log them
 * as Information and return an empty string, so callers must treat an empty result as a failure.
 * The d2/d3/d6 widths only pad, so a value wider than its width makes the code longer.
 */
using System;

namespace LormeVan.BusinesLogic;

/// <summary>
/// Генерация ШК
/// </summary>
public static partial class GeneratedBarcode {
    public static string BarcodeAttributeEAN13(int rowAttribute) {
        try {
            string result = string.Empty;
            int numberBarcode = Good_v2.UniqueNumber;
            // The check digit is computed over the same 12 digits that are then formatted again
            // with it appended. Example: prefix 20, row 5 and number 42 give 209005000042, whose
            // check digit is 4, so the result is 2090050000424.
            int checkSum = CalculateCheckSumDigit(string.Format("{0:d2}9{1:d3}{2:d6}", CurrentSettings_v2.PrefixBarcode, rowAttribute, numberBarcode));
            result = string.Format("{0:d2}9{1:d3}{2:d6}{3}", CurrentSettings_v2.PrefixBarcode, rowAttribute, numberBarcode, checkSum);
            return result;
        } catch (Exception e) {
            AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
            return string.Empty;
        }
    }

    public static string GetBarcodeAttributePrefix(int PrefixCity = 0) {
        string result = string.Empty;
        try {
            int numberBarcode = Good_v2.UniqueNumberAttribute;
            // When UniqueNumberAttribute is -1, an empty string is returned instead of a code.
            if (numberBarcode == -1) return result;
            int checkSum = CalculateCheckSumDigit(string.Format("{0:d2}{1:d2}{2:d8}", CurrentSettings_v2.PrefixBarcode, PrefixCity, numberBarcode));
            result = string.Format("{0:d2}{1:d2}{2:d8}{3}", CurrentSettings_v2.PrefixBarcode, PrefixCity, numberBarcode, checkSum);
            return result;
        } catch (Exception e) {
            AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
            return result;
        }
    }

    public static string BarcodeWeight(string Code = "") {
        string result = string.Empty;
        int numberCode = 0;

        try {
            // An empty or non-numeric Code, including the default, goes to the else branch, which
            // takes the largest existing code from Good_v2. The text "ww.wwwc" stays in the result
            // as literal characters.
            if (int.TryParse(Code, out numberCode))
                result = string.Format("{0}{1:d5}ww.wwwc", CurrentSettings_v2.PrefixWeightMain, numberCode);
            else {
                var good = new Good_v2();
                good.GetMaxCode();
                result = string.Format("{0}{1:d5}ww.wwwc", CurrentSettings_v2.PrefixWeightMain, Convert.ToInt32(good.Code));
            }
            return result;
        } catch (Exception e) {
            AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
            return result;
        }
    }

    public static string BarcodeMainEAN13() {
        try {
            string result = string.Empty;
            int numberBarcode = Good_v2.UniqueNumber;
            int checkSum = CalculateCheckSumDigit(string.Format("{0:d2}1{1:d9}", CurrentSettings_v2.PrefixBarcode, numberBarcode));
            result = string.Format("{0:d2}1{1:d9}{2}", CurrentSettings_v2.PrefixBarcode, numberBarcode, checkSum);
            return result;
        } catch (Exception e) {
            AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
            return string.Empty;
        }
    }

    /// <summary>
    /// Validation Barcode
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    public static bool IsValidBarcode(string code) {
        if (string.IsNullOrWhiteSpace(code))
            return false;

        //  Only checking EAN8, EAN13, UPC-A, GTIN-14
        if (code.Length != 8 && code.Length != 12 && code.Length != 13 && code.Length != 14)
            return false;

        int sum = 0;
        // Weights are counted from the right end, so one loop fits every allowed length: the digit
        // just left of the check digit always gets weight 3. For 13 characters an odd i gets 3;
        // for 8, 12 or 14 characters an even i does.
        for (int i = 0; i < code.Length - 1; i++) {
            if (!char.IsNumber(code[i]))
                return false;

            int digit = (int)char.GetNumericValue(code[i]);
            if ((code.Length + i) % 2 == 0)
                sum += digit * 3;
            else
                sum += digit;
        }

        char lastDigit = code[code.Length - 1];
        if (!char.IsNumber(lastDigit))
            return false;

        int checksumDigit = (int)char.GetNumericValue(lastDigit);
        return checksumDigit == (10 - sum % 10) % 10;
    }

    /// <summary>
    /// Расчет хэша
    /// </summary>
    /// <param name="barcode"></param>
    /// <returns></returns>
    public static int CalculateCheckSumDigit(string barcode) {
        string stringCode = barcode;
        int iSumOddPos = 0, iSumEvenPos = 0;

        // Positions are 1-based from the left, with even positions weighted 3 and odd positions 1,
        // which matches EAN-13 for a 12-digit input. iSumOddPos holds the current digit and
        // iSumEvenPos the running total. A non-digit makes Convert.ToInt32 throw.
        for (int i = stringCode.Length; i >= 1; i--) {
            iSumOddPos = Convert.ToInt32(stringCode.Substring(i - 1, 1));
            if (i % 2 == 0) {
                iSumEvenPos = iSumEvenPos + iSumOddPos * 3;
            } else {
                iSumEvenPos = iSumEvenPos + iSumOddPos;
            }
        }
        int CheckSumDigit = (10 - iSumEvenPos % 10) % 10;
        return CheckSumDigit;
    }
}
