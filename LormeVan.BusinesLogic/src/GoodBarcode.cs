/*
 * Keeps the packaging barcodes of goods as bindable objects and mirrors them in the shared
 * TeltaRexData.Barcodes list. GetAll reloads that list from the GoodsBarcodes table. It then
 * appends one in-memory entry for every variant in TeltaRexData.Attributes that has a barcode, so
 * the variants have to be loaded first. Add, Update and Remove each write a single table row
 * through a private method that opens its own connection, logs any exception and returns false.
 * None of them changes the shared list.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Модель штрих-кода товара
	/// </summary>
	public class GoodBarcode : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Backing fields with defaults: a new barcode starts with ratio 1 and measure "шт." until
		/// a setter or a loaded row replaces them.
		/// </summary>
		private string barcode;
		private decimal ratio = 1;
        private string measure = "шт.";
		/// <summary>
		/// <para>сгенерированный как Identity</para>
		/// </summary>
		public int ID { get; set; }
		/// <summary>
		/// ID товара в таблице [Goods] -> [ID]
		/// </summary>
		public int GoodID { get; set; }
		/// <summary>
		/// ID характеристики товара в таблице [GoodsAttributes] -> [ID]
		/// </summary>
		public int AttributeID { get; set; }
        /// <summary>
        /// Штрих-код
        /// </summary>
		public string Barcode 
		{
			get 
			{
				return barcode;
			}
			// Each setter stores the value and then raises PropertyChanged with the property's own
			// name, even when the value is unchanged; that name must stay equal to the property
			// name for bindings to react.
			set
			{
				barcode = value;
                this.RaisePropertyChanged("Barcode");
			}
		}
        /// <summary>
        /// Кратность штрихкода по отношению к закупочному пакету
        /// </summary>
		public decimal Ratio
		{
			get
			{
				return this.ratio;
			}
			set
			{
				this.ratio = value;
				this.RaisePropertyChanged("Ratio");
			}
		}
        /// <summary>
        /// Единица измерения упаковки
        /// </summary>
		public string Measure
		{
			get
			{
				return this.measure;
			}
			set
			{
				this.measure = value;
				this.RaisePropertyChanged("Measure");
			}
		}
        /// <summary>
        /// Коэффициент и упаковка штрихкода
        /// </summary>
		public string Info
		{
			get
			{
				// Ratio 1 shows just the measure, e.g. "шт.". Any other ratio is appended after a
				// colon, so Measure "уп." with Ratio 12 gives "уп.:12". Info raises no
				// PropertyChanged of its own, so a binding to it is not told when Ratio or Measure
				// changes.
				if (this.Ratio != 1)
				{
					return $"{this.Measure}:{this.Ratio}";
				}
				else
				{
					return this.Measure;
				}
			}
		}
		protected void RaisePropertyChanged(string propertyName)
		{
			// Nothing happens when no handler is attached.
			if (PropertyChanged != null)
			{
				this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Получить все штрих-кода товаров
        /// </summary>
        /// <returns>
        /// <para>Если штрих-коды получены удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public static bool GetAll()
        {

            // On a failed read the method returns before the clear, so the shared list keeps its
            // previous contents.
            if (!GetAllBase(out List<GoodBarcode> barcodes))
            {
                return false;
            }
            // The shared list object is emptied and refilled in place, so code already holding a
            // reference to it sees the new contents.
            TeltaRexData.Barcodes.Clear();
            TeltaRexData.Barcodes.AddRange(barcodes);
            // Requires TeltaRexData.Attributes to be loaded first; variant barcodes are added as
            // extra entries with ID 0 and Ratio 1.
            var attributes = TeltaRexData.Attributes.Where(a => !string.IsNullOrWhiteSpace(a.Barcode)).ToList();
            for (var i = 0; i < attributes.Count; i++)
            {
                var attribute = attributes[i];
                // The entry copies the variant's barcode and its Measure, which falls back to
                // "шт." when blank. It exists only in memory, since the variant's barcode is
                // stored on its own row.
                GoodBarcode barcodeItem = new GoodBarcode
                {
                    GoodID = attribute.GoodID,
                    AttributeID = attribute.ID,
                    Barcode = attribute.Barcode,
                    Measure = attribute.Measure
                };
                TeltaRexData.Barcodes.Add(barcodeItem);
            }
            return true;
        }
        /// <summary>
        /// Добавление штрих-кода
        /// </summary>
        /// <returns>
        /// <para>Если штрих-кода добавлен удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool Add()
        {
            // Inserts a row and stores the new identity in ID; AttributeID is not written, and
            // TeltaRexData.Barcodes is not updated here.
            return this.InsertBase();
        }
        /// <summary>
        /// Обновить штрих-код
        /// </summary>
        /// <param name="original">исходный штрих-код</param>
        /// <returns>
        /// <para>Если штрих-кода обновлен удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool Update(GoodBarcode original)
        {
            // When barcode, measure and ratio all equal the original's, nothing is written and the
            // call counts as success.
            if (original.Barcode == this.Barcode && original.Measure == this.Measure && original.Ratio == this.Ratio)
            {
                return true;
            }
            // The row is found by GoodID and the original barcode text, not by ID, so every row of
            // this good carrying that barcode receives the new values.
            return this.UpdateBase(original.Barcode);
        }
        /// <summary>
        /// Удаление штрих-кода
        /// </summary>
        /// <returns>
        /// <para>Если штрих-кода удалена удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool Remove()
        {
            return this.RemoveBase();
        }

        private static bool GetAllBase(out List<GoodBarcode> barcodes)
        {
            // The list is set before the try, so callers get an empty list rather than null when
            // the query fails.
            barcodes = new List<GoodBarcode>();
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    var sqlCommand = "SELECT [ID], [GoodID], [Barcode], [Ratio], [Measure] FROM [GoodsBarcodes]";
                    // Dapper opens the closed connection itself and maps columns to properties by
                    // name. AttributeID is not selected, so every barcode loaded here has
                    // AttributeID 0.
                    barcodes = con.Query<GoodBarcode>(sqlCommand, commandTimeout: 0).ToList();
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GetAllBase]", ELogStatus.Information, false, true);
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
                    var cmd = new SqlCommand("INSERT INTO [GoodsBarcodes] ([GoodID], [Barcode], [Ratio], [Measure]) VALUES (@GoodID, @Barcode, @Ratio, @Measure) SELECT SCOPE_IDENTITY()", con);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Ratio", Ratio);
                    cmd.Parameters.AddWithValue("@Measure", Measure);
                    // SCOPE_IDENTITY returns the new key as a numeric value, hence
                    // Convert.ToInt32. A result of 0 or less makes Add return false.
                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GoodBarcode.InsertBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        private bool UpdateBase(string oldBarcode)
        {
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    var cmd = new SqlCommand("UPDATE [GoodsBarcodes] SET [Barcode] = @Barcode, [Ratio] = @Ratio, [Measure] = @Measure WHERE [GoodID] = @GoodID AND [Barcode] = @OldBarcode", con);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@Barcode", Barcode);
                    cmd.Parameters.AddWithValue("@Ratio", Ratio);
                    cmd.Parameters.AddWithValue("@Measure", Measure);
                    cmd.Parameters.AddWithValue("@OldBarcode", oldBarcode);
                    // Returns false when no row matched the old barcode.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GoodBarcode.UpdateBase]", ELogStatus.Information, false, true);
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
                    // Both ID and GoodID must match, so an object whose GoodID differs from the
                    // row's deletes nothing and Remove returns false.
                    var cmd = new SqlCommand("DELETE FROM [GoodsBarcodes] WHERE [ID] = @ID AND [GoodID] = @GoodID", con);
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GoodBarcode.RemoveBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
	}
}
