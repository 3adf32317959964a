namespace LormeVan.BusinesLogic
{
    public partial class Validations
    {
        /// <summary>
        /// Штрихкод EAN-13: 13 цифр с верной контрольной цифрой
        /// </summary>
        public static bool IsEAN13(string value) => IsEan(value, 13);

        /// <summary>
        /// Штрихкод EAN-8: 8 цифр с верной контрольной цифрой
        /// </summary>
        public static bool IsEAN8(string value) => IsEan(value, 8);

        /// <summary>
        /// Код транспортной упаковки SSCC: 18 цифр с верной контрольной цифрой (как у EAN)
        /// </summary>
        public static bool IsSSCC(string value) => IsEan(value, 18);

        static bool IsEan(string value, int length)
        {
            if (value == null || value.Length != length) return false;
            int sum = 0;
            for (int i = 0; i < length - 1; i++)
            {
                if (!char.IsDigit(value[i])) return false;
                // weights 1 and 3 alternate from the right, the check digit excluded
                sum += (value[i] - '0') * ((length - 1 - i) % 2 == 1 ? 3 : 1);
            }
            return char.IsDigit(value[length - 1]) && (10 - sum % 10) % 10 == value[length - 1] - '0';
        }
    }
}
