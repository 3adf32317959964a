/*
 * Picks a color for a named element from the theme number stored in the current settings; only the
 * "MainColor" name is told apart, and any other name gets the fallback color.
 */
using LormeVan.BusinesLogic;
using System.Drawing;

namespace LormeVan.TeltaRex.Settings
{
    public static class Themes
    {

        #region Процедуры и функции (Колорит)

        /// <summary>
        /// Theme 1 gives ForestGreen for "MainColor"; theme 0 and any other number give DarkOrange.
        /// </summary>
        public static Color changeColor(string NameElement)
        {
            switch (CurrentSettings_v2.Theme)
            {
                case 0:
                    {
                        switch (NameElement)
                        {
                            case "MainColor":
                                return Color.DarkOrange;
                        }
                       
                        break;
                    }
                case 1:
                    {
                        switch (NameElement)
                        {
                            case "MainColor":
                                return Color.ForestGreen;
                        }

                        break;
                    }
                default:
                    // Стиль по умолчанию
                    switch (NameElement)
                    {
                        case "MainColor":
                            return Color.DarkOrange;
                    }

                    break;
            }

            // Reached for any element name other than "MainColor", whatever the theme.
            return Color.DarkOrange;
        }
        #endregion
    }
}
