namespace MiriNor
{
    /// <summary>
    /// Carries the progress text shown while exporting (the same class as LanriVex.С1EventArgs).
    /// </summary>
    public class С1EventArgs
    {
        public С1EventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
