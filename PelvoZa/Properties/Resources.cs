using System.Drawing;
using System.IO;
using System.Reflection;

namespace PelvoZa.Properties
{
    /// <summary>
    /// Ресурсы плагина. Оригинальной картинки нет: значок - пустой прозрачный рисунок своего размера.
    /// Схемы XSD форм 07, 08 и 02 лежат в Resources/ и встроены в сборку.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        private static string Text(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PelvoZa.Resources." + name))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        internal static Bitmap AlcoholDeclaration32_2 => Blank(32);

        internal static string _22880_07 => Text("22880_07.xsd");

        internal static string _22881_08 => Text("22881_08.xsd");

        internal static string _23137_02 => Text("23137_02.xsd");
    }
}
