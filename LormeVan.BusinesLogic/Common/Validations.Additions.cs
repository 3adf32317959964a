using System.Net;

namespace LormeVan.BusinesLogic
{
    public partial class Validations
    {
        /// <summary>
        /// Строка шаблона чека - команда отрезки бумаги ([Cut], [CutFeed], [CutPartial], [CutFeedPartial])
        /// </summary>
        public static bool IsCutSymbol(string value)
        {
            switch (value?.Trim())
            {
                case "[Cut]":
                case "[CutFeed]":
                case "[CutPartial]":
                case "[CutFeedPartial]":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Адрес по маске IP:Порт; address - без пробелов
        /// </summary>
        public static bool IsCheckAddress(ref string address)
        {
            address = (address ?? string.Empty).Replace(" ", "");
            string[] parts = address.Split(':');
            if (parts.Length != 2 || parts[0].Split('.').Length != 4 || !IPAddress.TryParse(parts[0], out _))
                return false;
            return int.TryParse(parts[1], out int port) && port > 0 && port <= 65535;
        }
    }
}
