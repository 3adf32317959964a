using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Атрибут товара - используется для группировки товаров по размеру, цвету и другим параметрам
	/// </summary>
	public class GoodAttribute_v3
	{
		/// <summary>
		/// Backing field for Measure; may hold null or blanks, which the getter replaces with a
		/// default unit.
		/// </summary>
		private string measure;
		/// <summary>
		/// Rebuilt on every read of Prices; Add and Update push these entries to the price table
		/// only after Prices has been read at least once, otherwise the field stays null and no
		/// prices are written.
		/// </summary>
		private List<Price_v3> prices = null;
		public int ID { get; set; }
		/// <summary>
		/// ID родительской записи товара
		/// </summary>
		public int GoodID { get; set; }
        /// <summary>
        /// Имя атрибута
        /// </summary>
        [Display(Name = "Значение")]
        public string Value { get; set; }
        [Display(Name = "Единица измерения")]
		public string Measure { 
			get 
			{
				// A null, empty or whitespace-only unit is never returned; callers always see
				// "шт." instead.
				if (!string.IsNullOrWhiteSpace(measure))
				{
					return measure;
				}
				else
				{
					return "шт.";
				}
			}
            set { measure = value; }
		}
        /// <summary>
        /// Штрих-код
        /// </summary>
        [Display(Name = "Штрихкод")]
		public string Barcode { get; set; } = string.Empty;
        /// <summary>
        /// Цена
        /// </summary>
        [Display(Name = "Приходная цена")]
        public decimal PriceIn { get; set; }
        /// <summary>
        /// Цена
        /// </summary>
        [Display(Name = "Продажная цена")]
        public decimal PriceOut { get; set; }
        /// <summary>
        /// ID типа товара
        /// </summary>
        [Display(Name = "Тип")]
        public int TypeID { get; set; }
        /// <summary>
        /// Группировка товара
        /// </summary>
        [Display(Name = "Группировка")]
		public string Grouping { get; set; }
        /// <summary>
        /// Срок годности
        /// </summary>
        [Display(Name = "Срок годности")]
		public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// Изображение атрибута товара или товара
        /// </summary>
        [Display(Name = "Изображение")]
        public byte[] ImageData { get; set; }
        /// <summary>
        /// Остаток товара
        /// </summary>
        public decimal Quantity { get; set; } = 0;
        /// <summary>
        /// Returns one entry per price group whose Status is not zero, in the order of
        /// TeltaRexData.PriceGroups; each read builds a new list, so edits to a previously returned
        /// list are lost on the next read.
        /// </summary>
        [Display(Name = "Цены")]
		public List<Price_v3> Prices 
		{
			get
			{
				prices = new List<Price_v3>();
				var groups = TeltaRexData.PriceGroups.Where(pg => pg.Status != 0).ToArray();
				for (int i = 0; i < groups.Length; i++)
				{
					var group = groups[i];
					// An unsaved variant or one without a parent good has no stored prices, so
					// each group gets an empty entry carrying only its name and group ID.
					if (this.ID == 0 || this.GoodID == 0)
					{
						prices.Add(new Price_v3() { Name = group.Name, PriceGroupID = group.ID });
					}
					else
					{
						// Only the first stored price matching good, variant and group is used;
						// duplicates in TeltaRexData.Prices are ignored.
						Price_v3 price = TeltaRexData.Prices.FirstOrDefault(p => p.GoodID == this.GoodID && p.AttributeID == this.ID && p.PriceGroupID == group.ID);
						if (price == null)
						{
							prices.Add(new Price_v3()
							{
								GoodID = this.GoodID,
								AttributeID = this.ID,
								Name = group.Name,
								PriceGroupID = group.ID
							});
						}
						else
						{
							decimal p = price.Price;
							// A zero price in group 1 falls back to PriceIn and in group 2 to
							// PriceOut, e.g. a stored 0 in group 2 with PriceOut 150 yields 150; a
							// zero in any other group stays zero.
							if (group.ID == 1 && p == 0m)
							{
								p = this.PriceIn;
							}
							else if (group.ID == 2 && p == 0m)
							{
								p = this.PriceOut;
							}

							prices.Add(new Price_v3()
							{
								ID = price.ID,
								GoodID = this.GoodID,
								AttributeID = this.ID,
								Name = group.Name,
								PriceGroupID = group.ID,
								Price = p
							});
						}
					}
				}
				return prices;
			}
		}

        /// <summary>
        /// Получить все характеристики товаров
        /// </summary>
        /// <param name="stores">Справочник остатков</param>
        /// <returns>
        /// <para>Если характеристики получены удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public static bool GetAll(List<GoodStore> stores = null)
        {
            // Loads every variant into TeltaRexData.Attributes, replacing the previous list, with
            // stock totals attached when a store list is available.
            return new GoodAttribute_v3().GetAllBase(stores);
        }
        /// <summary>
        /// Создать характеристику товара
        /// </summary>
        /// <param name="changedFrom">
        /// Место создания характеристики
        /// <para>[Справочник]</para>
        /// <para>[Карточка товара]</para>
        /// </param>
        /// <returns>
        /// <para>Если характеристика товара создана удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool Add(string changedFrom = "Справочник")
        {
            // The row must exist first because the price writes below need the new ID assigned by
            // InsertBase.
            var result = InsertBase();
            if (!result)
            {
                return result;
            }
            // Prices were never read when this field is null, and then no price rows are written
            // for the new variant.
            if (this.prices != null)
            {
                foreach (var item in this.prices)
                {
                    // Each entry goes through Price_v3.ChangePrice with -1 in the fourth argument
                    // and this variant's ID.
                    Price_v3.ChangePrice(this.GoodID, item.Price, item.PriceGroupID, -1, item.Name, this.ID);
                }
            }
            ApplicationLog.AddRecord($"[{changedFrom}] Создана новая характеристика [{Value}] к товару с ID: [{GoodID}]", ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }
        /// <summary>
        /// Обновить характеристику товара
        /// </summary>
        /// <returns>
        /// <para>Если характеристика товара обновлена удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool Update()
        {
            // The row is updated before the prices; if this first write fails, no prices are
            // changed.
            bool result = this.UpdateBase();
            if (!result)
            {
                return result;
            }
            if (this.prices != null)
            {
                foreach (var item in this.prices)
                {
                    Price_v3.ChangePrice(this.GoodID, item.Price, item.PriceGroupID, -1, item.Name, this.ID);
                }
            }
            // The row is written a second time after the prices, and this call's result is what
            // the method returns.
            return UpdateBase();
        }
        /// <summary>
        /// Обновить цену характеристики товара
        /// </summary>
        /// <param name="goodId">ID товара</param>
        /// <param name="attributeId">ID характеристики товара</param>
        /// <param name="price">Новая цена</param>
        /// <param name="isPriceOut">Если цена обновляется продажная - true</param>
        /// <returns>
        /// <para>Если цена характеристики товара обновлена удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public static bool UpdatePrice(int goodId, int attributeId, decimal price, bool isPriceOut = true)
        {
            // A temporary instance carries only the keys and the one price being changed, so no
            // other column is touched.
            var attribute = new GoodAttribute_v3()
            {
                ID = attributeId,
                GoodID = goodId
            };
            if (isPriceOut)
            {
                attribute.PriceOut = price;
            }
            else
            {
                attribute.PriceIn = price;
            }
            bool result = attribute.UpdatePrice(isPriceOut);
            return result;
        }
        /// <summary>
        /// Обновить цену характеристики товара
        /// </summary>
        /// <param name="isPriceOut">Если цена обновляется продажная - true</param>
        /// <returns>
        /// <para>Если цена характеристики товара обновлена удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool UpdatePrice(bool isPriceOut = true)
        {
            // Writes only PriceOut to the [Price] column when isPriceOut is true, otherwise only
            // PriceIn to [PriceIn].
            return this.UpdatePriceBase(isPriceOut);
        }
        /// <summary>
        /// Удалить характеристику товара
        /// </summary>
        /// <returns>
        /// <para>Если характеристика товара удалена удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool Remove()
        {
            return this.RemoveBase();
        }

        private bool GetAllBase(List<GoodStore> stores)
        {
            try
            {
                // The [Price] column is aliased to PriceOut so Dapper maps it by name; ImageData
                // is not loaded here.
                var sqlCommand = "SELECT [ID], [GoodID], [Value], [Measure], [Barcode], [PriceIn], [Price] AS [PriceOut], [TypeID], [Grouping], [ExpirationDate] FROM [GoodsAttributes]";
                using (var db = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Timeout 0 lets the query run without a time limit on large catalogues.
                    var itemsList = db.Query<GoodAttribute_v3>(sqlCommand, commandTimeout: 0);
                    IEnumerable<GoodStore> goodStores = null;
                    // An explicit store list takes priority; the global store is used only when it
                    // has entries, otherwise Quantity keeps its default of zero.
                    if (stores != null)
                    {
                        goodStores = stores;
                    }
                    else if (TeltaRexData.Store.Count > 0)
                    {
                        goodStores = TeltaRexData.Store;
                    }
                    if (goodStores != null)
                    {
                        // Every variant is kept even without stock rows; with no matching rows the
                        // sum is zero, and several rows for one variant are added up, e.g. 3 and
                        // 2.5 give 5.5.
                        itemsList = itemsList.GroupJoin(goodStores, q => q.ID, s => s.AttributeID, (q, s) =>
                        {
                            q.Quantity = s.Sum(x => x.Quantity);
                            return q;
                        });
                    }
                    // The lazy query and join run here, inside the open connection scope.
                    TeltaRexData.Attributes = itemsList.ToList();
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any error is logged and reported as false, leaving TeltaRexData.Attributes
                // unchanged.
                AppLogs.MessageLog(e, "Method [GoodAttrbute_v3.GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        private bool InsertBase()
        {
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // SCOPE_IDENTITY returns the identity created by this insert only, not by
                    // triggers or other sessions.
                    var cmd = new SqlCommand("INSERT INTO [GoodsAttributes] ([GoodID], [Value], [Measure], [Barcode], [ExpirationDate], [Grouping], [PriceIn], [Price], [TypeID]) VALUES (@GoodID, @ValueAttribute, @Measure, @Barcode, @ExpirationDate, @Grouping, @PriceIn, @Price, @TypeID) SELECT SCOPE_IDENTITY()", con);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@ValueAttribute", this.Value);
                    cmd.Parameters.AddWithValue("@Measure", this.Measure);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@ExpirationDate", ExpirationDate == DateTime.MinValue ? (object)DBNull.Value : ExpirationDate);
                    cmd.Parameters.AddWithValue("@Grouping", (object)Grouping ?? DBNull.Value);
                    // Both prices are always stored as zero on insert, whatever PriceIn and
                    // PriceOut hold; prices are set later through the price groups or UpdatePrice.
                    cmd.Parameters.AddWithValue("@PriceIn", 0);
                    cmd.Parameters.AddWithValue("@Price", 0);
                    cmd.Parameters.AddWithValue("@TypeID", TypeID);
                    this.ID = Convert.ToInt32(cmd.ExecuteScalar());
                    // A zero or negative ID is reported as failure even though no exception was
                    // thrown.
                    return this.ID > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        private bool UpdateBase()
        {
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // Prices are not part of this statement; both key columns must match, so a
                    // wrong GoodID updates nothing.
                    var cmd = new SqlCommand("UPDATE [GoodsAttributes] SET [Value] = @ValueAttribute, [Measure] = @Measure, [Barcode] = @Barcode, [ExpirationDate] = @ExpirationDate, [Grouping] = @Grouping, [TypeID] = @TypeID WHERE [ID] = @AttributeID AND [GoodID] = @GoodID", con);
                    cmd.Parameters.AddWithValue("@AttributeID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@ValueAttribute", this.Value);
                    cmd.Parameters.AddWithValue("@Measure", this.Measure);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@ExpirationDate", ExpirationDate);
                    cmd.Parameters.AddWithValue("@Grouping", Grouping);
                    cmd.Parameters.AddWithValue("@TypeID", TypeID);
                    cmd.ExecuteNonQuery();
                    // Returns true even when no row matched the keys.
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [UpdateBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        private bool UpdatePriceBase(bool isPriceOut)
        {
            try
            {
                var sqlCommand = "";
                if (isPriceOut)
                {
                    sqlCommand = "UPDATE [GoodsAttributes] SET [Price] = @Price WHERE [ID] = @AttributeID AND [GoodID] = @GoodID";
                }
                else
                {
                    sqlCommand = "UPDATE [GoodsAttributes] SET [PriceIn] = @PriceIn WHERE [ID] = @AttributeID AND [GoodID] = @GoodID";
                }
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    var cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@AttributeID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    // Both parameters are always added, though each statement uses only one of
                    // them.
                    cmd.Parameters.AddWithValue("@PriceIn", PriceIn);
                    cmd.Parameters.AddWithValue("@Price", PriceOut);
                    // False when no row matches both ID and GoodID.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [UpdatePriceBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        private bool RemoveBase()
        {
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    var cmd = new SqlCommand("DELETE FROM [GoodsAttributes] WHERE [ID] = @ID AND [GoodID] = @GoodID", con);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    // False when no row matches both keys.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GoodAttribute_v3.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
