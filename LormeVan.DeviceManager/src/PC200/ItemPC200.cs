namespace LormeVan.DeviceManager.PC200
{
    /// <summary>
    /// Запись товара или группы (D) файла загрузки весов; поля пишутся по порядку через ";".
    /// Не заданные поля пишутся пустыми.
    /// </summary>
    public class ItemPC200
    {
        public string Code { get; set; }
        public string Barcode { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Price { get; set; }
        public int GroupCode1 { get; set; }
        public int GroupCode2 { get; set; }
        public int GroupCode3 { get; set; }
        public int GroupCode4 { get; set; }
        public int DateValidity { get; set; }
        public string DateSale { get; set; }
        public string Certificate { get; set; }
        public string ChangePrice { get; set; }
        public string LockSale { get; set; }
        public string NameCode { get; set; }
        public string LabelCode { get; set; }
        public string MessageCode { get; set; }
        public string FileMessageCode { get; set; }
        public string ImageCode { get; set; }
        public string SoundCode { get; set; }
        public string VideoCode { get; set; }
        public string TareCode1 { get; set; }
        public string TareCode2 { get; set; }
        public string TareCode3 { get; set; }
        public string TareWeight1 { get; set; }
        public string TareWeight2 { get; set; }
        public string TareWeight3 { get; set; }
        public string Reserved10 { get; set; }
        public string Reserved11 { get; set; }
        public string Reserved17 { get; set; }
        public string Reserved18 { get; set; }
        public string Reserved19 { get; set; }
        public string Reserved20 { get; set; }
        public string Reserved21 { get; set; }
    }

    /// <summary>
    /// Запись ресурса (R) файла загрузки весов: картинка товара и т.п.
    /// </summary>
    public class ItemResourcePC200
    {
        public string Code { get; set; }
        public int Type { get; set; }
        public string NameFile { get; set; }
        public string Reserved3 { get; set; }
        public string Reserved4 { get; set; }
        public string Reserved5 { get; set; }
        public string Reserved6 { get; set; }
        public string Reserved7 { get; set; }
        public string Reserved8 { get; set; }
        public string Reserved9 { get; set; }
        public string Reserved10 { get; set; }
        public string Reserved11 { get; set; }
        public string Reserved12 { get; set; }
        public string Reserved13 { get; set; }
        public string Reserved14 { get; set; }
        public string Reserved15 { get; set; }
        public string Reserved16 { get; set; }
        public string Reserved17 { get; set; }
        public string Reserved18 { get; set; }
        public string Reserved19 { get; set; }
        public string Reserved20 { get; set; }
        public string Reserved21 { get; set; }
    }
}
