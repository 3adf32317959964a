using System.Linq;
using System.Text;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Сканер штрихкодов через COM-порт.
    /// </summary>
    public interface IBarcodeScaner
    {
        bool Connect();
        bool CheckConnection();
        bool Disconnect();
    }

    /// <summary>
    /// Общая часть сканеров штрихкодов: сбор символов до суффикса (CR/LF) и передача штрихкода.
    /// </summary>
    public abstract class BarcodeScanerCommon
    {
        /// <summary>Порт открыт, данные принимаются</summary>
        protected bool connect;

        /// <summary>Коды символов, завершающих штрихкод</summary>
        protected int[] suffix = { 13, 10 };

        /// <summary>Последний принятый штрихкод</summary>
        protected string barcode = string.Empty;

        private readonly StringBuilder buffer = new StringBuilder();

        /// <summary>
        /// Принять символ со сканера: символ суффикса завершает штрихкод и передаёт его.
        /// </summary>
        protected void Read(char symbol)
        {
            if (suffix != null && suffix.Contains(symbol))
            {
                if (buffer.Length == 0) return;
                barcode = buffer.ToString();
                buffer.Clear();
                SendBarcode();
                return;
            }
            buffer.Append(symbol);
        }

        /// <summary>Передать штрихкод в активное окно</summary>
        protected virtual void SendBarcode()
        {
            BarcodeScanner.BarcodeScanner_GetBarcode(barcode);
        }
    }
}
