using System.Collections.Generic;
using System.Threading.Tasks;

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Штрихкод товара для общей базы штрихкодов (ImportGoods отправляет загруженные товары одним пакетом;
    /// адрес сервиса в программе не задан, поэтому пакет не отправляется, а только отмечается в журнале программы)
    /// </summary>
    public class TeltaRexBarcode
    {
        public string Barcode { get; set; }

        public string Name { get; set; }

        public string Measure { get; set; }

        public static Task AddAsyncBulk(List<TeltaRexBarcode> barcodes) =>
            Task.Run(() => AppLogs.Info("Штрихкоды для общей базы не отправлены (адрес сервиса не задан): {0}", barcodes?.Count ?? 0));
    }
}
