namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
    /// <summary>
    /// Текст хода выгрузки (событие Methods_1CRenridex.ChangeRestSum)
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
