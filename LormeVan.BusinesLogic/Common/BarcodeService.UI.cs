namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Наименование товара по штрих-коду из веб-сервиса штрих-кодов. Из таких сервисов в коде есть один: Olegon
    /// (при заданном ключе OlegonAPI), как в том же поиске формы операций 009 (FOperations.SelectGood, GetDataGood).
    /// </summary>
    public partial class BarcodeService
    {
        /// <summary>
        /// Наименование найдено
        /// </summary>
        public bool IsResult { get; private set; }

        /// <summary>
        /// Наименование товара
        /// </summary>
        public string Name { get; private set; }

        /// <param name="barcode">Штрих-код товара</param>
        /// <param name="option">Второй признак вызова (форма операций передаёт false); что он включает, в коде не видно, здесь не используется.</param>
        public static BarcodeService Get(string barcode, bool option = true)
        {
            BarcodeService result = new BarcodeService();
            if (string.IsNullOrEmpty(CurrentSettings_v2.OlegonAPI)) return result;

            result.Name = Olegon_api.GetGoodName(barcode);
            result.IsResult = !string.IsNullOrWhiteSpace(result.Name);
            return result;
        }
    }
}
