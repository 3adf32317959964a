/*
 * Stores partner prepayments in the Prepayments table. The static GetSum totals the stored sums
 * for a partner, optionally for one object, and Add inserts the current instance. The creation
 * date, user and machine name are filled from the environment when the object is constructed.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
	public class Prepayment
	{
		public int ID { get; set; }

		public int OperType { get; set; }

		public DateTime CreatedDate { get; set; } = DateTime.Now;

		public int DocNumber { get; set; }

		public int PartnerID { get; set; }

		public decimal Sum { get; set; }

		/// <summary>
		/// Read at construction, so ActiveUser must be set before any instance exists, including
		/// the temporary one GetSum creates.
		/// </summary>
		public int UserID { get; set; } = CurrentSettings_v2.ActiveUser.ID;

		public int ObjectID { get; set; }

		/// <summary>
		/// An objectId of 0 sums across all objects. If the query fails, the error is logged and 0
		/// is returned, because GetSumBase's result is ignored.
		/// </summary>
		public static decimal GetSum(int partnerId, int objectId = 0)
		{
			// Запрос суммы предоплат
			new Prepayment().GetSumBase(partnerId, objectId, out decimal sum);

			// Возвращаем итоговую сумму
			return sum;
		}

		public string Transaction { get; set; } = string.Empty;

		public string MachineName { get; set; } = Environment.MachineName;

		public string Note { get; set; } = string.Empty;

		public bool Add()
		{
			// A zero Sum counts as success without touching the database, so ID stays 0. Any
			// non-zero sum, including a negative one, is inserted.
			return Sum == 0 || InsertBase();
		}

		private bool GetSumBase(int partnerId, int objectId, out decimal sum)
		{
			sum = 0;

			try
			{
				using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
				{
					connection.Open();

					// The query filters by partner and, when @ObjectID is not zero, by object too.
					var query = new SqlCommand(
						"SELECT SUM([Sum]) AS [Sum] FROM [Prepayments] " +
						"WHERE [PartnerID] = @PartnerID AND (@ObjectID = 0 OR [ObjectID] = @ObjectID)", connection);

					query.Parameters.AddWithValue("@PartnerID", partnerId);
					query.Parameters.AddWithValue("@ObjectID", objectId);

					// SUM over no matching rows yields NULL. DBNull converts to an empty string,
					// so TryParse fails and sum stays 0.
					decimal.TryParse(query.ExecuteScalar().ToString(), out sum);

					return true;
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Method [Prepayment.GetSumBase]", ELogStatus.Information, false, true);
				return false;
			}
		}

		private bool InsertBase()
		{
			try
			{
				using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
				{
					connection.Open();

					var commandText =
						"INSERT INTO [Prepayments](" +
						"[OperType]," +
						"[DocNumber]," +
						"[PartnerID]," +
						"[Sum]," +
						"[CreatedDate]," +
						"[UserID]," +
						"[ObjectID]," +
						"[Transaction]," +
						"[MachineName]," +
						"[Note]" +
						") VALUES (" +
						"@OperType, " +
						"@DocNumber, " +
						"@PartnerID, " +
						"@Sum, " +
						"@CreatedDate, " +
						"@UserID, " +
						"@ObjectID, " +
						"@Transaction, " +
						"@MachineName, " +
						"@Note" +
						") " +
						"SELECT SCOPE_IDENTITY()";

					var command = new SqlCommand(commandText, connection);

					command.Parameters.AddWithValue(nameof(OperType), OperType);
					command.Parameters.AddWithValue(nameof(DocNumber), DocNumber);
					command.Parameters.AddWithValue(nameof(PartnerID), PartnerID);
					command.Parameters.AddWithValue(nameof(Sum), Sum);
					// The string keeps only whole seconds, so fractional seconds of CreatedDate
					// are not stored.
					command.Parameters.AddWithValue(nameof(CreatedDate), CreatedDate.ToString("yyyy-MM-ddTHH:mm:ss"));
					command.Parameters.AddWithValue(nameof(UserID), UserID);
					command.Parameters.AddWithValue(nameof(ObjectID), ObjectID);
					command.Parameters.AddWithValue(nameof(Transaction), Transaction);
					command.Parameters.AddWithValue(nameof(MachineName), MachineName);
					command.Parameters.AddWithValue(nameof(Note), Note);

					// SCOPE_IDENTITY returns the identity of the row just inserted, and a positive
					// value is taken as success.
					ID = Convert.ToInt32(command.ExecuteScalar());

					return ID > 0;
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Method [Prepayment.InserBase]", ELogStatus.Information, false, true);
				return false;
			}
		}
	}
}
