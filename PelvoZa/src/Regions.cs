/*
 * Builds an in-memory lookup of region codes as a two-column table of string codes and display
 * names, for binding or lookup by code.
 */
namespace PelvoZa
{
    /// <summary>
    /// Static with no state; its single method builds the table fresh each time.
    /// </summary>
    public static class Regions
    {
        /// <summary>
        /// Returns a new DataTable on each call, so a caller may add, remove or bind rows without
        /// affecting other callers. Columns are added by name only, so both ID and Name hold
        /// strings, and each Rows.Add call fills them in that order. Row order is the display
        /// order: the blank row first, then ascending codes.
        /// </summary>
        public static System.Data.DataTable TableRegion()
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("ID");
            dataTable.Columns.Add("Name");
            // The first row is a blank choice. Its int 0 is stored as the string "0" because the
            // column is string-typed, so it equals neither "00" nor the empty string.
            dataTable.Rows.Add(0, "");
            // Codes are two-digit strings with a leading zero, while the name repeats the number
            // in parentheses without it. For example, ID "01" has a name starting "(1)", so
            // matching by ID needs the zero-padded form.
            dataTable.Rows.Add("01", "(1) Республика Адыгея (Адыгея)");
            dataTable.Rows.Add("02", "(2) Республика Башкортостан");
            dataTable.Rows.Add("03", "(3) Республика Бурятия");
            dataTable.Rows.Add("04", "(4) Республика Алтай");
            dataTable.Rows.Add("05", "(5) Республика Дагестан");
            dataTable.Rows.Add("06", "(6) Республика Ингушетия");
            dataTable.Rows.Add("07", "(7) Кабардино-Балкарская Республика");
            dataTable.Rows.Add("08", "(8) Республика Калмыкия");
            dataTable.Rows.Add("09", "(9) Карачаево-Черкесская Республика");
            dataTable.Rows.Add("10", "(10) Республика Карелия");
            dataTable.Rows.Add("11", "(11) Республика Коми");
            dataTable.Rows.Add("12", "(12) Республика Марий Эл");
            dataTable.Rows.Add("13", "(13) Республика Мордовия");
            dataTable.Rows.Add("14", "(14) Республика Саха (Якутия)");
            dataTable.Rows.Add("15", "(15) Республика Северная Осетия-Алания");
            // This name and several later ones contain non-breaking spaces (U+00A0) instead of
            // ordinary spaces. A comparison against text typed with plain spaces does not find
            // them.
            dataTable.Rows.Add("16", "(16) Республика\u00A0Татарстан (Татарстан)");
            dataTable.Rows.Add("17", "(17) Республика Тыва");
            dataTable.Rows.Add("18", "(18) Удмуртская Республика");
            dataTable.Rows.Add("19", "(19) Республика Хакасия");
            dataTable.Rows.Add("20", "(20) Чеченская Республика");
            // Some names, like this one, end with a trailing space, which is part of the stored
            // value and counts in any exact text comparison.
            dataTable.Rows.Add("21", "(21) Чувашская Республика\u00A0–\u00A0Чувашия ");
            dataTable.Rows.Add("22", "(22) Алтайский край");
            dataTable.Rows.Add("23", "(23) Краснодарский край");
            dataTable.Rows.Add("24", "(24) Красноярский край");
            dataTable.Rows.Add("25", "(25) Приморский край");
            dataTable.Rows.Add("26", "(26) Ставропольский край");
            dataTable.Rows.Add("27", "(27) Хабаровский край");
            dataTable.Rows.Add("28", "(28) Амурская область");
            dataTable.Rows.Add("29", "(29) Архангельская область ");
            dataTable.Rows.Add("30", "(30) Астраханская область");
            dataTable.Rows.Add("31", "(31) Белгородская область");
            dataTable.Rows.Add("32", "(32) Брянская область");
            dataTable.Rows.Add("33", "(33) Владимирская область");
            dataTable.Rows.Add("34", "(34) Волгоградская область");
            dataTable.Rows.Add("35", "(35) Вологодская область");
            dataTable.Rows.Add("36", "(36) Воронежская область");
            dataTable.Rows.Add("37", "(37) Ивановская область");
            dataTable.Rows.Add("38", "(38) Иркутская область");
            dataTable.Rows.Add("39", "(39) Калининградская область");
            dataTable.Rows.Add("40", "(40) Калужская область");
            dataTable.Rows.Add("41", "(41) Камчатская область");
            dataTable.Rows.Add("42", "(42) Кемеровская область");
            dataTable.Rows.Add("43", "(43) Кировская область");
            dataTable.Rows.Add("44", "(44) Костромская область");
            dataTable.Rows.Add("45", "(45) Курганская область");
            dataTable.Rows.Add("46", "(46) Курская область");
            dataTable.Rows.Add("47", "(47) Ленинградская область");
            dataTable.Rows.Add("48", "(48) Липецкая область");
            dataTable.Rows.Add("49", "(49) Магаданская область");
            dataTable.Rows.Add("50", "(50) Московская область");
            dataTable.Rows.Add("51", "(51) Мурманская область");
            dataTable.Rows.Add("52", "(52) Нижегородская область");
            dataTable.Rows.Add("53", "(53) Новгородская область");
            dataTable.Rows.Add("54", "(54) Новосибирская область");
            dataTable.Rows.Add("55", "(55) Омская область");
            dataTable.Rows.Add("56", "(56) Оренбургская область");
            dataTable.Rows.Add("57", "(57) Орловская область");
            dataTable.Rows.Add("58", "(58) Пензенская область");
            dataTable.Rows.Add("59", "(59) Пермский край");
            dataTable.Rows.Add("60", "(60) Псковская область");
            dataTable.Rows.Add("61", "(61) Ростовская область");
            dataTable.Rows.Add("62", "(62) Рязанская область");
            dataTable.Rows.Add("63", "(63) Самарская область");
            dataTable.Rows.Add("64", "(64) Саратовская область");
            dataTable.Rows.Add("65", "(65) Сахалинская область");
            dataTable.Rows.Add("66", "(66) Свердловская область");
            dataTable.Rows.Add("67", "(67) Смоленская область");
            dataTable.Rows.Add("68", "(68) Тамбовская область");
            dataTable.Rows.Add("69", "(69) Тверская область");
            dataTable.Rows.Add("70", "(70) Томская область");
            dataTable.Rows.Add("71", "(71) Тульская область");
            dataTable.Rows.Add("72", "(72) Тюменская область");
            dataTable.Rows.Add("73", "(73) Ульяновская область");
            dataTable.Rows.Add("74", "(74) Челябинская область");
            dataTable.Rows.Add("75", "(75) Читинская область");
            dataTable.Rows.Add("76", "(76) Ярославская область");
            dataTable.Rows.Add("77", "(77) г. Москва");
            dataTable.Rows.Add("78", "(78) Санкт-Петербург");
            dataTable.Rows.Add("79", "(79) Еврейская автономная область");
            dataTable.Rows.Add("80", "(80) Агинский Бурятский автономный округ");
            // The asterisk is part of the name text.
            dataTable.Rows.Add("81", "(81) Коми-Пермяцкий автономный округ*");
            dataTable.Rows.Add("82", "(82) Корякский автономный округ");
            dataTable.Rows.Add("83", "(83) Ненецкий автономный округ");
            dataTable.Rows.Add("84", "(84) Таймырский (Долгано-Ненецкий) автономный округ");
            dataTable.Rows.Add("85", "(85) Усть\u00A0–\u00A0Ордынский Бурятский автономный округ");
            dataTable.Rows.Add("86", "(86) Ханты\u00A0–\u00A0Мансийский автономный округ\u00A0–\u00A0Югра");
            dataTable.Rows.Add("87", "(87) Чукотский автономный округ");
            dataTable.Rows.Add("88", "(88) Эвенкийский автономный округ");
            dataTable.Rows.Add("89", "(89) Ямало\u00A0–\u00A0Ненецкий автономный округ");
            dataTable.Rows.Add("90", "(90) Запорожская область ");
            dataTable.Rows.Add("91", "(91) Крым");
            dataTable.Rows.Add("92", "(92) Севастополь");
            dataTable.Rows.Add("93", "(93) Донецкая Народная Республика");
            dataTable.Rows.Add("94", "(94) Луганская Народная Республика");
            dataTable.Rows.Add("95", "(95) Херсонская область");

            // Codes 96 to 98 have no rows, so a lookup of those IDs finds nothing; 99 comes
            // straight after 95.
            dataTable.Rows.Add("99", "(99) Иные территории, включая город и космодром Байконур");
            return dataTable;
        }

    }
}
