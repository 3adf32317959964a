/*
 * Three data holders with the same shape, each pairing an integer Number with a string Line, with
 * no logic or validation.
 */
namespace LormeVan.DeviceManager
{
    public class Header
    {
        public int Number { get; set; }
        public string Line { get; set; }
    }

    public class Detail
    {
        public int Number { get; set; }
        public string Line { get; set; }
    }

    public class Footer
    {
        public int Number { get; set; }
        public string Line { get; set; }
    }
}
