using System.Configuration;
using System.Xml;
using System.Xml.Serialization;

namespace TaldaVio
{
    /// <summary>
    /// Общее для заявок ВЕТИС
    /// </summary>
    public static class VetisGlobal
    {
        /// <summary>
        /// Адрес сервисов Меркурия: параметр VetisApiUrl файла конфигурации программы (например, заменитель на этой
        /// машине, http://127.0.0.1:8090), иначе https://api.vetrf.ru
        /// </summary>
        public static string ApiUrl = ConfigurationManager.AppSettings["VetisApiUrl"]?.TrimEnd('/') ?? "https://api.vetrf.ru";

        /// <summary>
        /// Заявка в XML-элемент для ApplicationDataWrapper.Any (корень и пространство имён - из XmlRoot её класса)
        /// </summary>
        public static XmlElement Serialize(object data)
        {
            var document = new XmlDocument();
            using (XmlWriter writer = document.CreateNavigator().AppendChild())
                new XmlSerializer(data.GetType()).Serialize(writer, data);
            return document.DocumentElement;
        }
    }
}
