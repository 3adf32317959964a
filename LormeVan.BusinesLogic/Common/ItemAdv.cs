namespace ZalvaLio.Models
{
    /// <summary>
    /// Элемент списка с отметкой: код (имя колонки), текст и флажок
    /// </summary>
    public class ItemAdv
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public bool IsStatus { get; set; }

        public ItemAdv(string id, string name, bool isStatus)
        {
            ID = id;
            Name = name;
            IsStatus = isStatus;
        }
    }
}
