using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.Plugins
{
    /// <summary>
    /// Контракт плагина: сборка в папке плагинов экспортирует [Export(typeof(IPlugin))]
    /// </summary>
    public interface IPlugin
    {
        /// <summary>Вид плагина (где он показывается)</summary>
        EType Type { get; }

        /// <summary>Уникальное имя</summary>
        String Name { get; }

        String Version { get; }

        Image Icon { get; }

        /// <summary>Страна, для которой предназначен плагин</summary>
        ECountry Country { get; }

        /// <summary>Заголовок кнопки</summary>
        String Title { get; }

        /// <summary>True - открывается вкладкой (OpenTabPage), иначе выполняется Execute</summary>
        Boolean IsTabPage { get; }

        Boolean Execute();

        Form OpenTabPage();
    }

    /// <summary>
    /// Вид плагина
    /// </summary>
    public enum EType
    {
        /// <summary>Кнопка бэк-офиса</summary>
        backup = 0,
        /// <summary>Интеграция с государственными и локальными API</summary>
        IntegrationLocaleAPI = 1,
    }

    /// <summary>
    /// Страна плагина; номера совпадают с настройкой Country
    /// </summary>
    public enum ECountry
    {
        All = -1,
        Russia = 0,
        Belarus = 1,
        Kazakhstan = 2,
        Georgia = 3,
        Bulgaria = 4,
        Uzbekistan = 5,
    }
}
