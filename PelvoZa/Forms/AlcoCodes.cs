using System;
using System.Collections.Generic;
using System.Linq;

namespace PelvoZa
{
    /// <summary>
    /// Коды вида продукции для выбора в диалогах операций: из перечисления схемы той формы, что выбрана в настройках организации
    /// (первое поле strSettings: 0 - форма 07, 1 - 08, 2 - 02, 3 - 03, 4 - 04).
    /// </summary>
    internal static class AlcoCodes
    {
        internal static List<string> Get(OrganizationAlco organization)
        {
            string type = organization.strSettings?.Split('^')[0];
            Type codes = type == "1" ? typeof(Schems08.ФайлДокументОбъемОборотаОборотП000000000003)
                : type == "2" ? typeof(Schems02.ОборотТипП000000000003)
                : type == "3" ? typeof(Schems03.ФайлДокументОбъемОборотаОборотП000000000003)
                : type == "4" ? typeof(Schems04.ФайлДокументОбъемОборотаОборотП000000000003)
                : typeof(Schems07.ФайлДокументОбъемОборотаОборотП000000000003);
            return Enum.GetValues(codes).Cast<object>().Select(x => Convert.ToInt32(x).ToString()).ToList();
        }

        /// <summary>
        /// Индекс для выбора в списке: в его пределах, иначе первый элемент (или -1 для пустого списка).
        /// </summary>
        internal static int Index(int index, int count) => count == 0 ? -1 : (index >= 0 && index < count ? index : 0);
    }
}
