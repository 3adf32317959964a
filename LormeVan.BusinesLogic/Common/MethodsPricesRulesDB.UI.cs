using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public static partial class MethodsPricesRulesDB
    {
        /// <summary>
        /// Правило из редактора правил (FPriceRulesEditor): без срока действия (1900-01-01) и с приоритетом 0.
        /// </summary>
        public static int AddPriceRule(string name, string script, int status)
        {
            return AddPriceRule(name, script, new DateTime(1900, 1, 1), 0, status);
        }

        /// <summary>
        /// Меняет имя и скрипт правила; срок действия и приоритет остаются.
        /// </summary>
        public static int UpdatePriceRule(int ruleID, string name, string script)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE [PricesRules] SET [Name] = @Name, [Script] = @Script WHERE [ID] = @RuleID", cn);
                    cmd.Parameters.AddWithValue("@RuleID", ruleID);
                    cmd.Parameters.AddWithValue("@Name", name);
                    cmd.Parameters.AddWithValue("@Script", script);
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                return 0;
            }
        }
    }
}
