/*
 * Looks up display strings in a .resx file under the application's Translate folder, loading it on
 * the first successful call and keeping it in a static field from then on, so the language setting
 * is read only at that load. Every language value resolves to the Russian file through the switch
 * default. A Belarus country appends "_by" to the key, and GetNameOperation uses an operation
 * code's enum member name as the key.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace LormeVan.BusinesLogic
{
    public static class Translate
    {
        private static ResXResourceSet resourceManager = null;

        public static string GetString(string name, COUNTRY country = COUNTRY.Россия)
        {
            string result = "NOT TRANSLATED";
            try
            {

                if (resourceManager == null)
                {
                    string path = string.Empty;
                    switch ((LANGUAGE)CurrentSettings_v2.Language)
                    {
                        default:
                            path = AppDomain.CurrentDomain.BaseDirectory + "Translate/Russian.resx";
                            break;
                    }

                    resourceManager = new ResXResourceSet(path);
                }

                switch (country)
                {
                    case COUNTRY.Беларусь:
                        name = name += "_by";
                        break;
                }

                // A key absent from the file returns null; "NOT TRANSLATED" comes back only when
                // loading or lookup throws, after logging.
                result = resourceManager.GetString(name);
                return result;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [Translate.GetString]", ELogStatus.Critical, false, false);
            }

            return result;
        }

        public static string GetNameOperation(int OperType)
        {
            return GetString(((ECodeOperationType)OperType).ToString(), COUNTRY.Россия);
        }
    }
}
