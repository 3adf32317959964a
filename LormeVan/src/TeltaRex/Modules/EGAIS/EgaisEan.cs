/*
 * Helpers for product barcodes. TryNormalize accepts trimmed, all-digit text that passes the
 * EAN-13 or EAN-8 check, after dropping the leading zero of a 14-digit value. Key strips leading
 * zeros so that Same can match codes that differ only in zero padding.
 */
using System;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public static class EgaisEan
    {
        public static bool TryNormalize(string raw, out string ean)
        {
            ean = string.Empty;
            if (string.IsNullOrWhiteSpace(raw)) return false;

            string value = raw.Trim();
            for (int i = 0; i < value.Length; i++)
                if (!char.IsDigit(value[i])) return false;

            // A 14-digit value starting with 0 loses that zero and becomes 13 digits, so it is
            // then checked as EAN-13.
            if (value.Length == 14 && value[0] == '0') value = value.Substring(1);

            if (!BusinesLogic.Validations.IsEAN13(value) && !BusinesLogic.Validations.IsEAN8(value)) return false;

            ean = value;
            return true;
        }

        public static string Key(string barcode)
        {
            if (string.IsNullOrWhiteSpace(barcode)) return string.Empty;
            return barcode.Trim().TrimStart('0');
        }

        public static bool Same(string left, string right)
        {
            string l = Key(left);
            string r = Key(right);
            // Blank or all-zero inputs give an empty key, so they never match anything, including
            // each other.
            return l.Length > 0 && l == r;
        }
    }
}
