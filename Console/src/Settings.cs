namespace Console
{
    /// <summary>
    /// One name/value pair of the LormeVan settings file (App.json).
    /// </summary>
    public class Settings
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
