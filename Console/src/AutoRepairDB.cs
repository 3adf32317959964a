using System.Text;

namespace Console
{
    /// <summary>
    /// Analysis of a database of the other program (the one with ECRReceipts): one row per check, with the
    /// number of rows that the matching repair of fRepairDatabase would fix.
    /// </summary>
    public class AutoRepairDB
    {
        public string AnalizDB()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT N'Товары без имени' AS [Проверка], (SELECT COUNT(*) FROM [Goods] WHERE [Name] = '') AS [Результат]");
            sb.AppendLine("UNION ALL SELECT N'Товары без единицы измерения', (SELECT COUNT(*) FROM [Goods] WHERE [Measure1] = '' OR [Measure2] = '')");
            sb.AppendLine("UNION ALL SELECT N'Товары с коэффициентом 0', (SELECT COUNT(*) FROM [Goods] WHERE [Ratio] = 0)");
            sb.AppendLine("UNION ALL SELECT N'Товары без группы', (SELECT COUNT(*) FROM [Goods] WHERE ABS([GroupID]) NOT IN (SELECT [ID] FROM [GoodsGroups]))");
            sb.AppendLine("UNION ALL SELECT N'Рецептуры без состава', (SELECT COUNT(*) FROM [Goods] WHERE [ID] > 1 AND [IsRecipe] = '-1' AND [ID] NOT IN (SELECT [GoodID] FROM [Operations] WHERE [OperType] = 21))");
            sb.AppendLine("UNION ALL SELECT N'Дубли групп НДС', (SELECT COUNT(*) FROM [VATGroups] WHERE [ID] NOT IN (SELECT MIN([ID]) FROM [VATGroups] GROUP BY [Code], [Name], [VATValue]))");
            return sb.ToString();
        }
    }
}
