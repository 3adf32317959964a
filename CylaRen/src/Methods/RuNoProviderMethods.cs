using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace CylaRen.Methods
{
    /// <summary>
    /// Работа без оператора ЭДО (Россия): формализованный документ (УПД) берётся из XML-файла, выбранного пользователем.
    /// </summary>
    public class RuNoProviderMethods
    {
        public string documentContent;

        /// <summary>Текст выбранного XML-файла УПД (кодировка windows-1251, как у ФНС); отмена оставляет пустую строку.</summary>
        public bool GetFormalDoc()
        {
            documentContent = string.Empty;
            using (var dialog = new OpenFileDialog { Filter = "XML (*.xml)|*.xml", Title = "Документ УПД" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                try
                {
                    documentContent = File.ReadAllText(dialog.FileName, Encoding.GetEncoding(1251));
                    return true;
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(ex, "Method [RuNoProviderMethods.GetFormalDoc]");
                    return false;
                }
            }
        }
    }
}
