/*
 * Keeps the description and preparation text for one recipe, keyed by RecipeID, in the RecipesInfo
 * table. GetInfo fills the two text properties from the stored row and keeps their current values
 * when there is no row. AddUpdate saves them by updating the row if one exists or inserting it
 * otherwise. RecipeID must be set before either call, and a RecipeID of 0 is never saved.
 */
#region usings

using System;
using System.Data.SqlClient;

#endregion

namespace LormeVan.BusinesLogic
{
    public class RecipeInfo
    {
        #region Инстансы

        /// <summary>
        /// ИД справки
        /// </summary>
        public int RecipeID { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Подготовка
        /// </summary>
        public string Preparation { get; set; } = string.Empty;

        /// <summary>
        /// Получение данных о справке
        /// </summary>
        /// <returns></returns>
        public bool GetInfo()
        {
            return this.GetInfoBase();
        }

        /// <summary>
        /// Добавление и обновление данных о справке
        /// </summary>
        /// <returns></returns>
        public bool AddUpdate()
        {
            // With no recipe ID there is nothing to save, and this is reported as success.
            if (RecipeID == 0) return true;
            return this.InsertUpdateBase();
        }
        
        /// <summary>
        /// Получение данных о справке
        /// </summary>
        /// <returns></returns>
        private bool GetInfoBase()
        {
            string commandText = "SELECT [Description], [Preparation] FROM [RecipesInfo] WHERE [RecipeID] = @RecipeID";

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(commandText, connection);
                    command.Parameters.AddWithValue("@RecipeID", this.RecipeID);
                    
                    SqlDataReader reader = command.ExecuteReader();
                    
                    // A missing row is not an error: true is returned, and Description and
                    // Preparation keep the values they had, which are empty strings on a new
                    // instance.
                    if (!reader.HasRows) return true;

                    while (reader.Read())
                    {
                        // Columns are read by position in SELECT order, and ToString turns a
                        // database NULL into an empty string instead of throwing; if several rows
                        // match, the last one read wins.
                        this.Description = reader.GetValue(0).ToString();
                        this.Preparation = reader.GetValue(1).ToString();
                    }
                    
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [RecipeInfo.GetInfoBase]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Добавление и обновление данных о справке
        /// </summary>
        /// <returns></returns>
        private bool InsertUpdateBase()
        {
            string commandText;

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = null;

                    // The existence check decides between UPDATE and INSERT, since ExecuteScalar
                    // returns null only when no row matched.
                    SqlCommand cmdCheck = new SqlCommand("SELECT [RecipeID] FROM [RecipesInfo] WHERE [RecipeID] = @RecipeID", connection);
                    cmdCheck.Parameters.AddWithValue("@RecipeID", this.RecipeID);
                    
                    if (cmdCheck.ExecuteScalar() != null)
                    {
                        commandText = "UPDATE [RecipesInfo] SET [Description] = @Description, [Preparation] = @Preparation WHERE [RecipeID]=@RecipeID";
                        
                        command = new SqlCommand(commandText, connection);
                        command.Parameters.AddWithValue("@RecipeID", this.RecipeID);
                        command.Parameters.AddWithValue("@Description", this.Description);
                        command.Parameters.AddWithValue("@Preparation", this.Preparation);
                    }
                    else
                    {
                        commandText = "INSERT INTO [RecipesInfo] ([RecipeID], [Description], [Preparation]) VALUES (@RecipeID, @Description, @Preparation)";
                        
                        command = new SqlCommand(commandText, connection);
                        command.Parameters.AddWithValue("@RecipeID", this.RecipeID);
                        command.Parameters.AddWithValue("@Description", this.Description);
                        command.Parameters.AddWithValue("@Preparation", this.Preparation);
                    }

                    // True means a row was written by whichever statement was chosen; errors from
                    // either query are logged and give false.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [RecipeInfo.InsertUpdateBase]", ELogStatus.Information);
                return false;
            }
        }

        #endregion
    }
}
