/*
 * Static input checks that depend on CurrentSettings_v2: one recognises weight barcodes by prefix,
 * the other validates a Russian INN by length and check digits, passing everything in other
 * countries. The INN check reports failure through an out message, and any exception while
 * checking becomes false with a generic message.
 */
namespace LormeVan.BusinesLogic
{
    public partial class Validations
    {
        /// <summary>
        /// Является ли префиксом весового кода
        /// </summary>
        public static bool IsWeightPrefix(string barcode)
        {
            // Only 13-character codes qualify; range entries are compared exactly with the first
            // two characters, without trimming: with "21;22" a code starting 22 matches, but an
            // entry " 22" would not.
            if (barcode.Length != 13) return false;

            if (barcode.StartsWith(CurrentSettings_v2.PrefixWeightMain)) return true;

            string prefix = barcode.Substring(0, 2);

            foreach (string s in CurrentSettings_v2.RangePrefixWeight.Split(';'))
            {
                if (prefix == s) return true;
            }

            return false;
        }

        /// <summary>
        /// Проверить корректность ИНН
        /// </summary>
        /// <param name="INN">ИНН</param>
        /// <param name="ReturnMessage">Текст ошибки</param>
        public static bool IsValidINN(string INN, out string ReturnMessage, bool IsIndividual = false)
        {
            ReturnMessage = string.Empty;

            try
            {
                // Outside Russia every input passes and ReturnMessage stays empty.
                if (CurrentSettings_v2.Country != (int)COUNTRY.Россия) return true;

                long n;
                // TryParse also rejects null, which gives the not-numeric message rather than an
                // exception.
                if (!(long.TryParse(INN, out n)))
                {
                    ReturnMessage = "Не корректный ИНН. Не является числовым значением";
                    return false;
                }

                if (INN.Length != 10 && INN.Length != 12)
                {
                    ReturnMessage = "Не корректный ИНН. Длинна не соответствует 10 или 12 символам.";
                    return false;
                }

                // A 10-digit number is rejected for individuals here, so only legal entities reach
                // the 10-digit check.
                if (IsIndividual && INN.Length != 12)
                {
                    ReturnMessage = "Не корректный ИНН. Для физического лица ИНН должен содержать 12 символов.";
                    return false;
                }

                if (INN.Length == 10 && !IsIndividual)
                {
                    // расчёт контрольного числа
                    int W1 = 0;
                    // The weighted sum of the first nine digits is reduced mod 11, then mod 10,
                    // and must equal the tenth digit: a sum of 263 gives 263 % 11 = 10, then 0, so
                    // the last digit must be 0.
                    W1 = ((2 * int.Parse(INN.Substring(0, 1)) + 4 * int.Parse(INN.Substring(1, 1)) + 10 * int.Parse(INN.Substring(2, 1)) + 3 * int.Parse(INN.Substring(3, 1)) + 5 * int.Parse(INN.Substring(4, 1)) + 9 * int.Parse(INN.Substring(5, 1)) + 4 * int.Parse(INN.Substring(6, 1)) + 6 * int.Parse(INN.Substring(7, 1)) + 8 * int.Parse(INN.Substring(8, 1))) % 11) % 10;

                    if (int.Parse(INN.Substring(9, 1)) != W1)
                    {
                        ReturnMessage = "Не корректный ИНН. Проверка контрольного числа не пройдена.";
                        return false;
                    }

                    return true;
                }

                // расчёт контрольных чисел
                int W2 = 0;
                int W3 = 0;

                // Twelve digits carry two check digits: W2 from the first ten checks the 11th, and
                // W3 from the first eleven, W2's digit included, checks the 12th, each with the
                // same mod 11 then mod 10 reduction.
                W2 = ((7 * int.Parse(INN.Substring(0, 1)) + 2 * int.Parse(INN.Substring(1, 1)) + 4 * int.Parse(INN.Substring(2, 1)) + 10 * int.Parse(INN.Substring(3, 1)) + 3 * int.Parse(INN.Substring(4, 1)) + 5 * int.Parse(INN.Substring(5, 1)) + 9 * int.Parse(INN.Substring(6, 1)) + 4 * int.Parse(INN.Substring(7, 1)) + 6 * int.Parse(INN.Substring(8, 1)) + 8 * int.Parse(INN.Substring(9, 1))) % 11) % 10;
                W3 = ((3 * int.Parse(INN.Substring(0, 1)) + 7 * int.Parse(INN.Substring(1, 1)) + 2 * int.Parse(INN.Substring(2, 1)) + 4 * int.Parse(INN.Substring(3, 1)) + 10 * int.Parse(INN.Substring(4, 1)) + 3 * int.Parse(INN.Substring(5, 1)) + 5 * int.Parse(INN.Substring(6, 1)) + 9 * int.Parse(INN.Substring(7, 1)) + 4 * int.Parse(INN.Substring(8, 1)) + 6 * int.Parse(INN.Substring(9, 1)) + 8 * int.Parse(INN.Substring(10, 1))) % 11) % 10;

                if (int.Parse(INN.Substring(10, 1)) != W2 || int.Parse(INN.Substring(11, 1)) != W3)
                {
                    ReturnMessage = "Не корректный ИНН. Проверка контрольного числа не пройдена.";
                    return false;
                }

                return true;
            }
            catch
            {
                // Any exception raised while parsing single digits ends here as a false result.
                ReturnMessage = "Не удалось проверить корректность ИНН";
                return false;
            }
        }
    }
}
