namespace LormeVan.UI
{
    /// <summary>
    /// Режим формы выбора FSelectOperType (что выбирается) и режимы загрузки FImportExcel.
    /// </summary>
    public enum EFormMethod
    {
        /// <summary>Один тип операции из списка.</summary>
        emView,
        /// <summary>Несколько типов операций в дереве с отметками (CurrentSelect).</summary>
        emChildView,
        /// <summary>Тип оплаты.</summary>
        emNew,
        /// <summary>Система налогообложения (СНО).</summary>
        emMarkSelect,
        /// <summary>Типы операций для кассовой книги.</summary>
        emCash,
        /// <summary>Загрузка из Excel: создать новые записи.</summary>
        CREATE,
        /// <summary>Загрузка из Excel: обновить найденные записи.</summary>
        UPDATE,
        /// <summary>Загрузка из Excel: пропустить найденные записи.</summary>
        SKIP,
        /// <summary>Типы операций для выгрузки в 1С (fExport1CRenridex): несколько, в дереве с отметками</summary>
        Edit = emChildView
    }
}
