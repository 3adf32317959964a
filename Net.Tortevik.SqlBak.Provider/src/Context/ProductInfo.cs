using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Net.Tortevik.SqlBak.Provider.Business;

namespace Net.Tortevik.SqlBak.Provider.Context
{
    /// <summary>
    /// The product provider of this installation: the first <see cref="ProductProviderBase"/> found in a
    /// "*.Provider.*.dll" beside the program, created once.
    /// </summary>
    public static class ProductInfo
    {
        private static readonly Lazy<IProductProvider> Provider = new Lazy<IProductProvider>(FindProvider);

        public static IProductProvider ProductProvider => Provider.Value;

        private static IProductProvider FindProvider()
        {
            var folder = Path.GetDirectoryName(typeof(ProductInfo).Assembly.Location) ?? AppDomain.CurrentDomain.BaseDirectory;
            var type = Directory.GetFiles(folder, "*.Provider.*.dll")
                .Select(Assembly.LoadFrom)
                .SelectMany(GetLoadableTypes)
                .FirstOrDefault(t => t.IsPublic && !t.IsAbstract && t.IsSubclassOf(typeof(ProductProviderBase)));
            if (type == null)
            {
                throw new InvalidOperationException("No product provider found in " + folder);
            }

            return (IProductProvider)Activator.CreateInstance(type);
        }

        /// <summary>
        /// The types of the assembly that load; a type whose base is out of reach here (a WPF control where
        /// WPF is missing) is skipped.
        /// </summary>
        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }
    }
}
