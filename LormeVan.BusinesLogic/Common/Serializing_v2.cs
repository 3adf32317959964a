using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Сохранение настроек форм (JSON в папке Serialization) и преобразования JSON/XML
    /// </summary>
    public static class Serializing_v2
    {
        /// <summary>
        /// Сохранить данные пользователя; isFullPath - name уже содержит путь
        /// </summary>
        public static bool Save<T>(string name, T data, bool isFullPath = false)
            => WriteFile(isFullPath ? name : Paths.GetPathSerialization + name, data);

        /// <summary>
        /// Загрузить данные пользователя
        /// </summary>
        public static bool Load<T>(string name, out T data) => ReadFile(Paths.GetPathSerialization + name, out data);

        /// <summary>
        /// Загрузить настройки формы пользователя
        /// </summary>
        public static bool Load(string name, out SerializationData data) => Load<SerializationData>(name, out data);

        /// <summary>
        /// Сохранить данные, общие для всех пользователей базы
        /// </summary>
        public static bool SaveCommon<T>(string name, T data) => WriteFile(Paths.GetPathCommonSerialization + name, data);

        /// <summary>
        /// Загрузить данные, общие для всех пользователей базы
        /// </summary>
        public static bool LoadCommon<T>(string name, out T data) => ReadFile(Paths.GetPathCommonSerialization + name, out data);

        /// <summary>
        /// Загрузить общий именованный вид; при неудаче data не меняется
        /// </summary>
        public static bool LoadSpecial<T>(string name, ref T data)
        {
            if (!LoadCommon(name, out T loaded))
                return false;
            data = loaded;
            return true;
        }

        private static string FileName(string name) => name.EndsWith(".json", StringComparison.OrdinalIgnoreCase) ? name : name + ".json";

        private static bool WriteFile<T>(string name, T data)
        {
            try
            {
                File.WriteAllText(FileName(name), JsonConvert.SerializeObject(data, Formatting.Indented), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [Serializing_v2.Save] {name}", ELogStatus.Warning, false, true);
                return false;
            }
        }

        private static bool ReadFile<T>(string name, out T data)
        {
            data = default;
            try
            {
                string file = FileName(name);
                if (!File.Exists(file))
                    return false;
                data = JsonConvert.DeserializeObject<T>(File.ReadAllText(file, Encoding.UTF8));
                return data != null;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [Serializing_v2.Load] {name}", ELogStatus.Warning, false, true);
                return false;
            }
        }

        /// <summary>
        /// Объект в JSON
        /// </summary>
        public static string ToSerializeJson(this object data, Formatting formatting = Formatting.None)
            => JsonConvert.SerializeObject(data, formatting);

        /// <summary>
        /// Объект в JSON; ignoreNull - не выводить пустые свойства
        /// </summary>
        public static string ToSerializeJson(this object data, bool ignoreNull)
            => JsonConvert.SerializeObject(data, new JsonSerializerSettings { NullValueHandling = ignoreNull ? NullValueHandling.Ignore : NullValueHandling.Include });

        /// <summary>
        /// JSON в объект
        /// </summary>
        public static T ToDeSerializeJson<T>(this string json) => JsonConvert.DeserializeObject<T>(json);

        /// <summary>
        /// Глубокая копия через JSON
        /// </summary>
        public static T GetDeepClone<T>(T data) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(data));

        /// <summary>
        /// Объект в XML-строку
        /// </summary>
        public static string SerializeXml<T>(T data)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Объект в XML-строку без пространств имён и объявления XML
        /// </summary>
        public static string SerializeXmlNoNameSpace<T>(T data)
        {
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, data, namespaces);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Объект в XML-файл
        /// </summary>
        public static bool SerializeXmlFile<T>(T data, string fileName)
        {
            try
            {
                using (var stream = new FileStream(fileName, FileMode.Create))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, data);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [Serializing_v2.SerializeXmlFile] {fileName}", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// XML-строка в объект; при указании ns и root - с этим корневым элементом
        /// </summary>
        public static T DeserializeFromXmlString<T>(string xml, string ns = null, string root = null)
        {
            XmlSerializer serializer = root == null
                ? new XmlSerializer(typeof(T))
                : new XmlSerializer(typeof(T), new XmlRootAttribute(root) { Namespace = ns });
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
