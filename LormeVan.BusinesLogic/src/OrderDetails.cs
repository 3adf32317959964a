using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using LormeVan.Resources;

namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Класс отображения с инф-ей по товарам в заказе 
	/// </summary>
	public class OrderDetails : INotifyPropertyChanged
	{
		/// <summary>
		/// Событие для смены свойства
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the name of the calling property when no name is passed.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// ID позиции заказа
		/// </summary>
		public int ID { get; set; }

		/// <summary>
		/// ReferenceID is never read or written by the SQL in this class.
		/// </summary>
		public int ReferenceID { get; set; }

		/// <summary>
		/// ID заказа
		/// </summary>
		public int OrderID { get; set; }

		/// <summary>
		/// ID товара
		/// </summary>
		public int GoodID { get; set; }

		/// <summary>
		/// ID атрибута
		/// </summary>
		public int AttributeID { get; set; }

		/// <summary>
		/// Номер документа
		/// </summary>
		public int DocNumber { get; set; }

		/// <summary>
		/// Наименование товара
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Цена
		/// </summary>
		public decimal Price { get; set; }

		/// <summary>
		/// Скидка
		/// </summary>
		public decimal Discount { get; set; }

		/// <summary>
		/// Кол-во
		/// </summary>
		public decimal Quantity { get; set; }

		/// <summary>
		/// Статус
		/// </summary>
		private int status;

		/// <summary>
		/// Значение статуса
		/// </summary>
		public int Status
		{
			get { return status; }
			set
			{
				// The event fires only on a real change, so setting the same value again raises
				// nothing.
				if (value == status)
				{
					return;
				}

				status = value;
				NotifyPropertyChanged(nameof(Status));
			}
		}

		/// <summary>
		/// Примечание
		/// </summary>
		public string Note { get; set; }

		/// <summary>
		/// Наименование статуса
		/// </summary>
		public string StatusName
		{
			get
			{
				string status;

				// Codes outside the four known statuses show as an empty string.
				switch ((EOrderItemStatus)Status)
				{
					case EOrderItemStatus.Cancel:
						status = Lang.Аннулирован;
						break;

					case EOrderItemStatus.New:
						status = Lang.Новый;
						break;

					case EOrderItemStatus.Close:
						status = Lang.Готов;
						break;

					case EOrderItemStatus.Issued:
						status = Lang.Выдан;
						break;

					default:
						status = string.Empty;
						break;
				}

				return status;
			}
		}

		/// <summary>
		/// Пустой конструктор, надо для автомата
		/// </summary>
		public OrderDetails()
		{

		}

		/// <summary>
		/// Конструктор для зактрытия детализации 
		/// </summary>
		public OrderDetails(int id, int status)
		{
			ID = id;
			Status = status;
		}

		/// <summary>
		/// Добавить Запись в БД
		/// </summary>
		/// <returns></returns>
		public bool Add()
		{
			return InsertBase();
		}

		/// <summary>
		/// Обновить Запись в БД (Статус)
		/// </summary>
		/// <returns></returns>
		public bool UpdateStatus()
		{
			return UpdateStatusBase();
		}

		/// <summary>
		/// Обновить Запись в БД
		/// </summary>
		/// <returns></returns>
		public bool Update()
		{
			if (ID == 0)
			{
				return false;
			}

			return UpdateBase();
		}

		/// <summary>
		/// Сохранить запись в БД
		/// </summary>
		private bool InsertBase(string mark = "")
		{
			try
			{
				using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
				{
					connection.Open();

					var commandText =
						"INSERT INTO [OrdersDetails] (" +
						"[OrderID], " +
						"[GoodID], " +
						"[AttributeID], " +
						"[Mark], " +
						"[Quantity], " +
						"[Price], " +
						"[Discount], " +
						"[Note], " +
						"[Status]" +
						") VALUES (" +
						"@OrderID, " +
						"@GoodID, " +
						"@AttributeID, " +
						"@Mark, " +
						"@Quantity, " +
						"@Price, " +
						"@Discount, " +
						"@Note, " +
						"@Status" +
						") " +
						"SELECT SCOPE_IDENTITY()";

					var command = new SqlCommand(commandText, connection);

					command.Parameters.AddWithValue(nameof(OrderID), OrderID);
					command.Parameters.AddWithValue(nameof(GoodID), GoodID);
					command.Parameters.AddWithValue(nameof(AttributeID), AttributeID);
					command.Parameters.AddWithValue("@Mark", mark);
					// A marked line is always stored with quantity 1, whatever Quantity holds; an
					// unmarked line uses Quantity.
					command.Parameters.AddWithValue(nameof(Quantity), string.IsNullOrWhiteSpace(mark) ? Quantity : decimal.One);
					command.Parameters.AddWithValue(nameof(Price), Price);
					command.Parameters.AddWithValue(nameof(Discount), Discount);
					// A null Note is passed as an empty string, so the parameter always has a
					// value.
					command.Parameters.AddWithValue(nameof(Note), Note ?? string.Empty);
					command.Parameters.AddWithValue(nameof(Status), Status);

					// SCOPE_IDENTITY returns the new row ID, which is written back to ID; any
					// error is logged and the method returns false.
					ID = Convert.ToInt32(command.ExecuteScalar());

					return ID > 0;
				}
			}
			catch (Exception ex)
			{
				// Database errors are logged at the Information level and the method returns false
				// instead of throwing.
				AppLogs.MessageLog(ex, $"Method {nameof(OrderDetails)}.InsertBase", ELogStatus.Information, false, true);
				return false;
			}
		}

		/// <summary>
		/// Обновленть запись в БД
		/// </summary>
		private bool UpdateBase()
		{
			var commandText =
						"UPDATE [OrdersDetails] SET " +
						"[Quantity] = @Quantity, " +
						"[Price] = @Price, " +
						"[Note] = @Note, " +
						"[Status] = @Status " +
						"WHERE [ID] = @OrderID";

			using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
			{
				connection.Open();

				var command = new SqlCommand(commandText, connection);

				// The @OrderID parameter actually holds this line's own ID, as the WHERE clause on
				// [ID] shows.
				command.Parameters.AddWithValue("@OrderID", ID);
				command.Parameters.AddWithValue(nameof(Quantity), Quantity);
				command.Parameters.AddWithValue(nameof(Price), Price);
				command.Parameters.AddWithValue(nameof(Note), Note ?? string.Empty);
				command.Parameters.AddWithValue(nameof(Status), Status);

				// Unlike InsertBase, this method does not catch exceptions, so SQL errors reach
				// the caller.
				return command.ExecuteNonQuery() > 0;
			}
		}

		private bool UpdateStatusBase()
		{
			var commandText =
						"UPDATE [OrdersDetails] SET " +
						"[Status] = @Status " +
						"WHERE [ID] = @OrderID";

			using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
			{
				connection.Open();

				var command = new SqlCommand(commandText, connection);

				command.Parameters.AddWithValue("@OrderID", ID);
				command.Parameters.AddWithValue(nameof(Status), Status);

				return command.ExecuteNonQuery() > 0;
			}
		}

		/// <summary>
		/// Получить статус из БД
		/// </summary>
		/// <returns></returns>
		public bool GetStatus()
		{
			return GetStatusBase();
		}

		/// <summary>
		/// Получить статус из БД
		/// </summary>
		private bool GetStatusBase()
		{
			var commandText =
					"SELECT [Status] FROM [OrdersDetails] " +
					" WHERE [ID] = @OrderID";

			using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
			{
				connection.Open();

				var command = new SqlCommand(commandText, connection);

				command.Parameters.AddWithValue("@OrderID", ID);

				// A missing row gives a null scalar, which Convert turns into status 0; the method
				// still returns true.
				var status = Convert.ToInt32(command.ExecuteScalar());

				Status = status;

				return true;
			}
		}
	}
}
