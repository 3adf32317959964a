namespace ZalmeTro.Models
{
    /// <summary>
    /// Excise marks of one uScan EDO/EGAIS file.
    /// </summary>
    public class FilesCollection
    {
        public string FullName { get; set; }
        public List<FileCheckLine> Content { get; set; }
    }

    public class FileCheckLine
    {
        public string Name { get; set; }
        public string Excise { get; set; }
    }

    /// <summary>
    /// A .json check file: { "Content": [ { "Name": ..., "Excise": ... } ] }.
    /// </summary>
    public class FileCheckDocument
    {
        public List<FileCheckLine> Content { get; set; }
    }

    /// <summary>
    /// Everything the scanner terminal loads in one sync.
    /// </summary>
    public class AllDataBase
    {
        public List<BarcodesDict> BarcodesDict { get; set; }
        public List<ExcisesDict> ExcisesDict { get; set; }
        public List<AttributesDict> AttributesDict { get; set; }
        public List<GoodsDict> GoodsItems { get; set; }
        public List<PricesGroupsDict> PriceGroups { get; set; }
        public List<PricesDict> PriceItems { get; set; }
        public List<ObjectDict> ObjectDict { get; set; }
        public List<Quantities> Quantities { get; set; }
        public List<UserDict> UserDict { get; set; }
        public List<FilesCollection> FilesCheck { get; set; }
    }
}
