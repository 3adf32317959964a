namespace LormeVan.Database
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Текст запроса, очищающего базу-приемник перед конвертацией (NortaDor).
        /// isAll = true - перенос из базы LormeVan: очищаются все таблицы, кроме GoodsMeasure и OperationsTypes, которые не переносятся;
        /// isAll = false - перенос из Microinvest: очищаются таблицы, которые заполняет конвертация; записи с ID = 1,
        /// ценовые группы 1 и 2 и свойства с ID до 99 остаются.
        /// </summary>
        public string QueryClearTables(bool isAll)
        {
            if (isAll)
                return @"DECLARE @Query NVARCHAR(MAX) SELECT @Query = ISNULL(@Query + ' ', '') + 'DELETE FROM ' + QUOTENAME(name) FROM sys.tables WHERE name NOT IN ('GoodsMeasure', 'OperationsTypes') EXEC(@Query)";

            return @"DELETE FROM [Operations] DELETE FROM [Payments] DELETE FROM [Receipts] DELETE FROM [Recipes] DELETE FROM [EGAISExcise]
                DELETE FROM [GoodsBarcodes] DELETE FROM [GoodsProperties] DELETE FROM [GoodsPrices] DELETE FROM [GoodsAttributes] DELETE FROM [Goods]
                DELETE FROM [GoodsGroups] WHERE [ID] <> 1 DELETE FROM [Objects] WHERE [ID] <> 1 DELETE FROM [ObjectsGroups] WHERE [ID] <> 1
                DELETE FROM [Partners] WHERE [ID] <> 1 DELETE FROM [PartnersGroups] WHERE [ID] <> 1 DELETE FROM [Users] WHERE [ID] <> 1
                DELETE FROM [UsersGroups] WHERE [ID] <> 1 DELETE FROM [Organizations] WHERE [ID] <> 1
                DELETE FROM [PricesGroups] WHERE [ID] NOT IN (1, 2) DELETE FROM [PropertiesTypes] WHERE [ID] > 99";
        }
    }
}
