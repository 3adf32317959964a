using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Преобразования строк
    /// </summary>
    public static class ConvertString
    {
        /// <summary>
        /// Заменяет разделитель дробной части на текущий разделитель системы
        /// </summary>
        public static string ChangeSeparator(string value)
        {
            if (value == null)
                return null;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return value.Replace(",", separator).Replace(".", separator);
        }

        /// <summary>
        /// Строка в целое; при ошибке 0 (isMessage - записать ошибку в лог)
        /// </summary>
        public static int ToInt(this string value, bool isMessage = true)
        {
            if (int.TryParse(value?.Trim(), out int result))
                return result;
            if (isMessage && !string.IsNullOrEmpty(value))
                AppLogs.MessageLog($"Не удалось преобразовать в число: {value}", ELogStatus.Warning, false, true);
            return 0;
        }

        /// <summary>
        /// Значение (SelectedValue, Tag и т.п.) в целое; null - 0
        /// </summary>
        public static int ToInt(object value) => ToInt(value?.ToString());

        /// <summary>
        /// Строка в long; при ошибке 0
        /// </summary>
        public static long ToLong(this string value)
        {
            long.TryParse(value?.Trim(), out long result);
            return result;
        }

        /// <summary>
        /// Строка в decimal с любым разделителем; при ошибке 0
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            decimal.TryParse(ChangeSeparator(value?.Trim().Replace(" ", "")), NumberStyles.Any, CultureInfo.CurrentCulture, out decimal result);
            return result;
        }

        /// <summary>
        /// Значение (ячейка строки данных и т.п.) в decimal; null и DBNull - 0
        /// </summary>
        public static decimal ToDecimal(this object value) => value == null || value == DBNull.Value ? 0 : ToDecimal(value.ToString());

        /// <summary>
        /// Строка шаблона чека - команда отрезки ([Cut], [CutFeed]...)
        /// </summary>
        public static bool IsCutSymbol(this string value) => Validations.IsCutSymbol(value);

        /// <summary>
        /// Строка в bool: "1"/"true" - истина
        /// </summary>
        public static bool ToBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            if (bool.TryParse(value.Trim(), out bool result))
                return result;
            return ToInt(value, false) != 0;
        }

        /// <summary>
        /// null в пустую строку
        /// </summary>
        public static string ToStringNull(object value) => value?.ToString() ?? string.Empty;

        /// <summary>
        /// Подстрока без выхода за границы строки
        /// </summary>
        public static string SafeSubstring(string value, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(value) || startIndex >= value.Length)
                return string.Empty;
            if (startIndex < 0)
                startIndex = 0;
            return value.Substring(startIndex, Math.Min(length, value.Length - startIndex));
        }

        /// <summary>
        /// Строка, обрезанная до длины maxLength
        /// </summary>
        public static string SafeSubstringWithLength(string value, int maxLength) => SafeSubstring(value, 0, maxLength);

        /// <summary>
        /// Строка в Base64 (UTF8)
        /// </summary>
        public static string Base64Encode(this string value) => Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty));

        /// <summary>
        /// Байты в шестнадцатеричную строку
        /// </summary>
        public static string ByteArrayToString(byte[] bytes) => bytes == null ? string.Empty : string.Concat(bytes.Select(b => b.ToString("X2")));

        /// <summary>
        /// Шестнадцатеричная строка в байты
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            hex = hex ?? string.Empty;
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Строка в шестнадцатеричное представление её байтов (UTF8)
        /// </summary>
        public static string ToHexString(this string value) => ByteArrayToString(Encoding.UTF8.GetBytes(value ?? string.Empty));

        /// <summary>
        /// Адрес с префиксом http:// (или https:// при isHttps), если префикса нет
        /// </summary>
        public static string ToWithHttp(this string address, bool isHttps = false)
        {
            if (string.IsNullOrWhiteSpace(address))
                return address;
            address = address.Trim();
            if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return address;
            return (isHttps ? "https://" : "http://") + address;
        }

        private const string keysRu = "йцукенгшщзхъфывапролджэячсмитьбюЙЦУКЕНГШЩЗХЪФЫВАПРОЛДЖЭЯЧСМИТЬБЮ";
        private const string keysEn = "qwertyuiop[]asdfghjkl;'zxcvbnm,.QWERTYUIOP{}ASDFGHJKL:\"ZXCVBNM<>";

        /// <summary>
        /// Перевод раскладки клавиатуры: toEnglish - из русской в английскую, иначе обратно
        /// </summary>
        public static string TranslateKey(string value, bool toEnglish)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            string from = toEnglish ? keysRu : keysEn;
            string to = toEnglish ? keysEn : keysRu;
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                int i = from.IndexOf(c);
                sb.Append(i >= 0 ? to[i] : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Шрифт из строки вида "Century Gothic; 10pt; style=Regular"; при ошибке defaultFont
        /// </summary>
        public static Font ToFont(this string value, Font defaultFont = null)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(value))
                    return (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                // строка не описывает шрифт
            }
            return defaultFont ?? SystemFonts.DefaultFont;
        }

        /// <summary>
        /// Шрифт из строки настройки
        /// </summary>
        public static Font GetFont(this string value) => ToFont(value);

        /// <summary>
        /// Строка настройки из шрифта
        /// </summary>
        public static string GetFont(Font font) => TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
    }
}
