using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Dapper;
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Компонент рецептуры ([Recipes]): ID - товар-рецепт, ComponentID - ингредиент
    /// </summary>
    public class Recipe : Good_v3
    {
        public int ComponentID { get; set; }
        public decimal Proteins { get; set; }
        public decimal Fats { get; set; }
        public decimal Carbohydrates { get; set; }
        public decimal Calories { get; set; }
        public decimal ColdLoss { get; set; }
        public decimal HotLoss { get; set; }

        /// <summary>
        /// Справочник товаров, в котором Good_v2.FillComponents ищет компонент (ID)
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public BindingSource bsDictionary { get; set; }

        /// <summary>
        /// Встать в справочнике на строку компонента; IsResetFilter снимает фильтр справочника
        /// </summary>
        public bool FindDictionary(bool IsResetFilter = false)
        {
            if (IsResetFilter)
                bsDictionary.RemoveFilter();
            int index = bsDictionary.Find("ID", ID);
            if (index == -1)
                return false;
            bsDictionary.Position = index;
            return true;
        }

        /// <summary>
        /// Заполнить компонент товаром ID из базы, как его заполняет Good_v3.FillComponents (для Good_v2.FillComponents)
        /// </summary>
        public void GetGood(DataTable dtProperty, bool IsCopyData, bool isLoadMinimalQuantity)
        {
            int recipeID = RecipeID;
            if (Get(ID, out Good_v3 good))
                JsonConvert.PopulateObject(JsonConvert.SerializeObject(good), this);
            RecipeID = recipeID;
            ComponentID = ID;
        }

        /// <summary>
        /// Компоненты вложенной рецептуры (для Good_v2.FillComponents)
        /// </summary>
        public void FillComponents(BindingSource bsGoodsRecipes, DataTable dtProperties) => FillComponents();

        /// <summary>
        /// Загрузить все строки рецептур в TeltaRexData.Recipes
        /// </summary>
        public static bool GetAll()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    var recipes = connection.Query<Recipe>("SELECT [RecipeID] AS [ID], [RecipeID], [ComponentID], [Quantity], [Proteins], [Fats], [Carbohydrates], [Calories], [ColdLoss], [HotLoss] FROM [Recipes]").ToList();
                    TeltaRexData.Recipes.Clear();
                    TeltaRexData.Recipes.AddRange(recipes);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Recipe.GetAll]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Добавить компонент в рецептуру ID
        /// </summary>
        public new bool Add() => Execute("INSERT INTO [Recipes] ([RecipeID], [ComponentID], [Quantity], [Proteins], [Fats], [Carbohydrates], [Calories], [ColdLoss], [HotLoss]) " +
            "VALUES (@ID, @ComponentID, @Quantity, @Proteins, @Fats, @Carbohydrates, @Calories, @ColdLoss, @HotLoss)");

        /// <summary>
        /// Записать количество и пищевую ценность компонента
        /// </summary>
        public new bool Update() => Execute("UPDATE [Recipes] SET [Quantity] = @Quantity, [Proteins] = @Proteins, [Fats] = @Fats, [Carbohydrates] = @Carbohydrates, " +
            "[Calories] = @Calories, [ColdLoss] = @ColdLoss, [HotLoss] = @HotLoss WHERE [RecipeID] = @ID AND [ComponentID] = @ComponentID");

        /// <summary>
        /// Удалить компонент из рецептуры
        /// </summary>
        public new bool Remove() => Execute("DELETE FROM [Recipes] WHERE [RecipeID] = @ID AND [ComponentID] = @ComponentID");

        private bool Execute(string sql)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    connection.Execute(sql, new { ID, ComponentID, Quantity, Proteins, Fats, Carbohydrates, Calories, ColdLoss, HotLoss });
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Recipe]", ELogStatus.Error, true, true);
                return false;
            }
        }
    }
}
