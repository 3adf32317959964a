/*
 * Maps one row of the SQL Server [Scheduler] table to an object and reads or writes such rows
 * through ADO.NET. Each query or write opens its own connection, passes this instance's properties
 * as parameters, and returns true only when the database reports rows read, inserted or changed.
 * Failures are logged through AppLogs and turned into false, so callers only see a bool. StartDate
 * and EndDate keep minute precision and fall back to the current time when unset. GetTask works
 * from the in-memory bsDictionary instead of the database, so that binding source must be assigned
 * before it is called.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
#nullable disable
namespace LormeVan;

public class Scheduler
{
	public int ID { get; set; }

	private DateTime startDate;

	private DateTime endDate;

	public BindingSource bsDictionary;

	public string Name { get; set; } = string.Empty;

	public string Description { get; set; } = string.Empty;

	public DateTime StartDate
	{
		get
		{
			// Formatting to "yyyy-MM-ddTHH:mm" and parsing back drops seconds and fractions, e.g.
			// 14:05:42.7 becomes 14:05:00. An unset field (MinValue) yields the current time,
			// truncated the same way and recomputed on every read.
			return ((!(startDate == DateTime.MinValue)) ? DateTime.Parse(startDate.ToString("yyyy-MM-ddTHH:mm")) : DateTime.Parse(DateTime.Now.ToString("yyyy-MM-ddTHH:mm")));
		}
		set
		{
			// MinValue survives this round trip unchanged, so assigning it makes the getter fall
			// back to the current time again.
			startDate = DateTime.Parse(value.ToString("yyyy-MM-ddTHH:mm"));
		}
	}

	public DateTime EndDate
	{
		get
		{
			DateTime result = endDate;
			// With no stored end, the default is 30 minutes after now, truncated to the minute;
			// for example 10:17:20 gives 10:47.
			if (result == DateTime.MinValue)
			{
				result = DateTime.Now;
				result = result.AddMinutes(30.0);
				result = DateTime.Parse(result.ToString("yyyy-MM-ddTHH:mm"));
				return result;
			}
			result = DateTime.Parse(endDate.ToString("yyyy-MM-ddTHH:mm"));
			return result;
		}
		set
		{
			endDate = DateTime.Parse(value.ToString("yyyy-MM-ddTHH:mm"));
		}
	}

	public int ObjectID { get; set; }

	public Partner_v3 Partner { get; set; }

	public User_v3 Employee { get; set; }

	public Table Table { get; set; }

	public int DocNumber { get; set; }

	/// <summary>
	/// Zero is read by GetTasksBase as "no type filter", which is how the overload without a task
	/// type asks for every type.
	/// </summary>
	public int TypeID { get; set; } = 1;


	/// <summary>
	/// Queries return only rows whose Status is above zero, so a stored status of 0 or below hides
	/// the row from GetTasks.
	/// </summary>
	public int Status { get; set; } = 2;


	public Scheduler()
	{
	}

	public Scheduler(ETypeTask eTypeTask)
	{
		TypeID = (int)eTypeTask;
	}

	public static List<Scheduler> GetTasks(ETypeTask eTypeTask, DateTime startDate, DateTime endDate, int objectID = 0)
	{
		// A throwaway instance carries the filter values; only the list it fills is returned.
		Scheduler scheduler = new Scheduler(eTypeTask)
		{
			StartDate = startDate,
			EndDate = endDate,
			ObjectID = objectID
		};
		scheduler.GetTasksBase(out var schedulers);
		return schedulers;
	}

	public static List<Scheduler> GetTasks(DateTime startDate, DateTime endDate, int objectID = 0)
	{
		Scheduler scheduler = new Scheduler
		{
			StartDate = startDate,
			EndDate = endDate,
			ObjectID = objectID,
			TypeID = 0
		};
		scheduler.GetTasksBase(out var schedulers);
		return schedulers;
	}

	/// <summary>
	/// Uses this instance's own StartDate, EndDate, TypeID and ObjectID as the filter, so unset
	/// dates mean the current day's window.
	/// </summary>
	public List<Scheduler> GetTasks()
	{
		GetTasksBase(out var schedulers);
		return schedulers;
	}

	public bool GetTask()
	{
		// The task is looked up by ID in the binding source's list, and then its index is used to
		// move Position. Bound controls therefore follow the selected task.
		Scheduler value = bsDictionary.List.OfType<Scheduler>().ToList().Find((Scheduler w) => w.ID == ID);
		int taskIndex = bsDictionary.IndexOf(value);
		if (taskIndex == -1)
		{
			return false;
		}
		bsDictionary.Position = taskIndex;
		// Copies every field from the bound item except ID and Table, so Table keeps whatever this
		// instance already held.
		Scheduler scheduler = (Scheduler)bsDictionary.Current;
		Name = scheduler.Name;
		Description = scheduler.Description;
		StartDate = scheduler.StartDate;
		EndDate = scheduler.EndDate;
		ObjectID = scheduler.ObjectID;
		Partner = scheduler.Partner;
		Employee = scheduler.Employee;
		DocNumber = scheduler.DocNumber;
		TypeID = scheduler.TypeID;
		Status = scheduler.Status;
		return true;
	}

	public bool AddTask()
	{
		return InsertTaskBase();
	}

	public bool UpdateTask()
	{
		return UpdateTaskBase();
	}

	public bool UpdateTaskDate()
	{
		return UpdateTaskDateBase();
	}

	public bool UpdateTaskName()
	{
		return UpdateTaskNameBase();
	}

	public bool UpdateTaskStatusType()
	{
		return UpdateTaskStatusTypeBase();
	}

	public bool RemoveTask()
	{
		return RemoveTaskBase();
	}

	private bool GetTasksBase(out List<Scheduler> schedulers)
	{
		schedulers = new List<Scheduler>();
		try
		{
			// A row is kept when its start date, compared by day, is on or after @StartDate and
			// its end date, cast to a date, is not after @EndDate. A row ending on the same day as
			// @EndDate casts to that day's midnight, so it passes even though @EndDate keeps its
			// time of day. The TypeID clause is added only when TypeID is nonzero, the ObjectID
			// clause only when ObjectID is positive, and ORDER BY is appended in both cases.
			string cmdText = "SELECT [ID], [Name], [Description], [StartDate], [EndDate], [ObjectID], [PartnerID], [EmployeeID], ISNULL([TableID], 0) AS [TableID], [DocNumber], [TypeID], [Status] FROM [Scheduler] WHERE [Status] > 0 AND CAST([StartDate] AS date) >= @StartDate AND CAST([EndDate] AS date) <= @EndDate" + ((TypeID == 0) ? string.Empty : " AND [TypeID] = @TypeID") + ((ObjectID > 0) ? " AND [ObjectID] = @ObjectID ORDER BY [StartDate]" : " ORDER BY [StartDate]");
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			SqlCommand sqlCommand = new SqlCommand(cmdText, sqlConnection);
			sqlCommand.Parameters.AddWithValue("@StartDate", StartDate.Date);
			sqlCommand.Parameters.AddWithValue("@EndDate", EndDate);
			sqlCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
			sqlCommand.Parameters.AddWithValue("@TypeID", TypeID);
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			// An empty result gives false, the same as an error, but the list is then empty and
			// not null.
			if (!sqlDataReader.HasRows)
			{
				return false;
			}
			// Ordinals are resolved once so the loop reads columns by position.
			int ordinal = sqlDataReader.GetOrdinal("ID");
			int ordinal2 = sqlDataReader.GetOrdinal("Name");
			int ordinal3 = sqlDataReader.GetOrdinal("Description");
			int ordinal4 = sqlDataReader.GetOrdinal("StartDate");
			int ordinal5 = sqlDataReader.GetOrdinal("EndDate");
			int ordinal6 = sqlDataReader.GetOrdinal("ObjectID");
			int ordinal7 = sqlDataReader.GetOrdinal("PartnerID");
			int ordinal8 = sqlDataReader.GetOrdinal("EmployeeID");
			int ordinal9 = sqlDataReader.GetOrdinal("TableID");
			int ordinal10 = sqlDataReader.GetOrdinal("DocNumber");
			int ordinal11 = sqlDataReader.GetOrdinal("TypeID");
			int ordinal12 = sqlDataReader.GetOrdinal("Status");
			while (sqlDataReader.Read())
			{
				// Partner, Employee and Table are filled with their IDs only, and a NULL TableID
				// arrives as 0 through ISNULL. GetByte and GetInt16 require TypeID and Status to
				// come back as tinyint and smallint. On a cast failure the catch returns false,
				// while the list keeps the rows already added.
				Scheduler item = new Scheduler
				{
					ID = sqlDataReader.GetInt32(ordinal),
					Name = sqlDataReader.GetString(ordinal2),
					Description = sqlDataReader.GetString(ordinal3),
					StartDate = sqlDataReader.GetDateTime(ordinal4),
					EndDate = sqlDataReader.GetDateTime(ordinal5),
					ObjectID = sqlDataReader.GetInt32(ordinal6),
					Partner = new Partner_v3
					{
						ID = sqlDataReader.GetInt32(ordinal7)
					},
					Employee = new User_v3
					{
						ID = sqlDataReader.GetInt32(ordinal8)
					},
					Table = new Table
					{
						ID = sqlDataReader.GetInt32(ordinal9)
					},
					DocNumber = sqlDataReader.GetInt32(ordinal10),
					TypeID = sqlDataReader.GetByte(ordinal11),
					Status = sqlDataReader.GetInt16(ordinal12)
				};
				schedulers.Add(item);
			}
			return true;
		}
		catch (Exception ex)
		{
			AppLogs.MessageLog(ex, "Метод [Scheduler.GetTasksBase]");
			return false;
		}
	}

	private bool InsertTaskBase()
	{
		try
		{
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			// SELECT SCOPE_IDENTITY() after the INSERT returns the new identity, which
			// ExecuteScalar hands back and which is then stored in ID.
			SqlCommand sqlCommand = new SqlCommand("INSERT INTO [Scheduler] ([Name], [Description], [StartDate], [EndDate], [ObjectID], [PartnerID], [EmployeeID], [TableID], [DocNumber], [TypeID], [Status]) VALUES (@Name, @Description, @StartDate, @EndDate, @ObjectID, @PartnerID, @EmployeeID, @TableID, @DocNumber, @TypeID, @Status) SELECT SCOPE_IDENTITY()", sqlConnection);
			sqlCommand.Parameters.AddWithValue("Name", Name);
			sqlCommand.Parameters.AddWithValue("Description", Description);
			sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
			sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
			sqlCommand.Parameters.AddWithValue("ObjectID", ObjectID);
			// Partner, Employee and Table must be non-null. A null one throws here, and the
			// general catch below turns that into false.
			sqlCommand.Parameters.AddWithValue("PartnerID", Partner.ID);
			sqlCommand.Parameters.AddWithValue("EmployeeID", Employee.ID);
			sqlCommand.Parameters.AddWithValue("TableID", Table.ID);
			sqlCommand.Parameters.AddWithValue("DocNumber", DocNumber);
			sqlCommand.Parameters.AddWithValue("TypeID", TypeID);
			sqlCommand.Parameters.AddWithValue("Status", Status);
			// A positive new ID is the only success signal for an insert.
			ID = Convert.ToInt32(sqlCommand.ExecuteScalar());
			return ID > 0;
		}
		catch (Exception ex)
		{
			AppLogs.MessageLog(ex, "");
			return false;
		}
	}

	private bool UpdateTaskBase()
	{
		try
		{
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			// Overwrites every column of the row with this ID, so all properties must hold their
			// intended values first, not just the changed ones. Zero affected rows, meaning no
			// such ID, returns false.
			SqlCommand sqlCommand = new SqlCommand("UPDATE [Scheduler] SET [Name] = @Name, [Description] = @Description, [StartDate] = @StartDate, [EndDate] = @EndDate, [ObjectID] = @ObjectID, [PartnerID] = @PartnerID, [EmployeeID] = @EmployeeID, [TableID] = @TableID, [DocNumber] = @DocNumber, [TypeID] = @TypeID, [Status] = @Status WHERE ID = @ID", sqlConnection);
			sqlCommand.Parameters.AddWithValue("ID", ID);
			sqlCommand.Parameters.AddWithValue("Name", Name);
			sqlCommand.Parameters.AddWithValue("Description", Description);
			sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
			sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
			sqlCommand.Parameters.AddWithValue("ObjectID", ObjectID);
			sqlCommand.Parameters.AddWithValue("PartnerID", Partner.ID);
			sqlCommand.Parameters.AddWithValue("EmployeeID", Employee.ID);
			sqlCommand.Parameters.AddWithValue("TableID", Table.ID);
			sqlCommand.Parameters.AddWithValue("DocNumber", DocNumber);
			sqlCommand.Parameters.AddWithValue("TypeID", TypeID);
			sqlCommand.Parameters.AddWithValue("Status", Status);
			int rowsAffected = sqlCommand.ExecuteNonQuery();
			return rowsAffected > 0;
		}
		catch (Exception ex)
		{
			AppLogs.MessageLog(ex, "");
			return false;
		}
	}

	private bool UpdateTaskDateBase()
	{
		try
		{
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			// Touches only the two date columns, which is useful after moving or resizing a task
			// without reloading the other fields.
			SqlCommand sqlCommand = new SqlCommand("UPDATE [Scheduler] SET [StartDate] = @StartDate, [EndDate] = @EndDate WHERE [ID] = @ID", sqlConnection);
			sqlCommand.Parameters.AddWithValue("ID", ID);
			sqlCommand.Parameters.AddWithValue("StartDate", StartDate);
			sqlCommand.Parameters.AddWithValue("EndDate", EndDate);
			int rowsAffected = sqlCommand.ExecuteNonQuery();
			return rowsAffected > 0;
		}
		catch (SqlException ex)
		{
			// Only SqlException is caught here, unlike the insert and full update, so other
			// exceptions reach the caller.
			AppLogs.MessageLog(ex, "");
			return false;
		}
	}

	private bool UpdateTaskNameBase()
	{
		try
		{
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			// Changes only Name, leaving every other column as stored.
			SqlCommand sqlCommand = new SqlCommand("UPDATE [Scheduler] SET [Name] = @Name WHERE [ID] = @ID", sqlConnection);
			sqlCommand.Parameters.AddWithValue("ID", ID);
			sqlCommand.Parameters.AddWithValue("Name", Name);
			int rowsAffected = sqlCommand.ExecuteNonQuery();
			return rowsAffected > 0;
		}
		catch (SqlException ex)
		{
			AppLogs.MessageLog(ex, "");
			return false;
		}
	}

	private bool UpdateTaskStatusTypeBase()
	{
		try
		{
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			// Updates type and status together. Setting Status to 0 or below through this method
			// is enough to hide the row from later GetTasks calls.
			SqlCommand sqlCommand = new SqlCommand("UPDATE [Scheduler] SET [TypeID] = @TypeID, [Status] = @Status WHERE [ID] = @ID", sqlConnection);
			sqlCommand.Parameters.AddWithValue("ID", ID);
			sqlCommand.Parameters.AddWithValue("TypeID", TypeID);
			sqlCommand.Parameters.AddWithValue("Status", Status);
			int rowsAffected = sqlCommand.ExecuteNonQuery();
			return rowsAffected > 0;
		}
		catch (SqlException ex)
		{
			AppLogs.MessageLog(ex, "");
			return false;
		}
	}

	private bool RemoveTaskBase()
	{
		try
		{
			using SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
			sqlConnection.Open();
			// Removes the row outright, unlike a status change, which only hides it from queries.
			SqlCommand sqlCommand = new SqlCommand("DELETE FROM [Scheduler] WHERE [ID] = @ID", sqlConnection);
			sqlCommand.Parameters.AddWithValue("@ID", ID);
			int rowsAffected = sqlCommand.ExecuteNonQuery();
			return rowsAffected > 0;
		}
		catch (SqlException ex)
		{
			// Only database errors are logged and turned into false; zero deleted rows also
			// returns false.
			AppLogs.MessageLog(ex, "");
			return false;
		}
	}
}
