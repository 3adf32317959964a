namespace ZalvaLio.Models
{
    /// <summary>
    /// Простой элемент списка: номер и текст
    /// </summary>
    public class ItemSimple
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public ItemSimple()
        {
        }

        public ItemSimple(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString() => Name;
    }
}
