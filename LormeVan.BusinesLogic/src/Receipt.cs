/*
 * Records fiscal register events, such as expenses, returns, X and Z reports and cash movements,
 * as rows in the Receipts table. A constructor fixes the amount and register name, and optionally
 * the object, operation type and document number. The creation time, current user and machine name
 * are captured when the instance is built. Each public action method sets ReceiptType and
 * ReceiptNumber and then calls InsertBase, which opens its own connection and writes one row from
 * the current property values. Database errors are logged and turned into a false result instead
 * of propagating.
 */
using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public class Receipt
    {
        public int OperType { get; set; }
        public int DocNumber { get; set; }
        public int ObjectID { get; set; }
        public int ReceiptNumber { get; set; }
        public int ReceiptType { get; set; }
        public string ECR { get; set; }
        public decimal TotalSum { get; set; }
        /// <summary>
        /// Evaluated once when the instance is constructed, so every row inserted through the same
        /// instance carries the same timestamp.
        /// </summary>
        public DateTime CreatedDate { get; set; } = DateTime.Now;
        /// <summary>
        /// Read from the active user at construction time; a later change of the active user does
        /// not alter an existing receipt.
        /// </summary>
        public int CreatedUserID { get; set; } = CurrentSettings_v2.ActiveUser.ID;
        public string Note { get; set; } = string.Empty;
        public string MachineName { get; set; } = Environment.MachineName;
        /// <summary>Признак способа расчёта фискального чека (тег 1214)</summary>
        public int PaymentTypeSign { get; set; }

        /// <summary>
        /// Leaves OperType, DocNumber and ObjectID at 0; only the five-argument constructor sets an
        /// operation type, which Correct depends on.
        /// </summary>
        public Receipt(decimal amount, string deviceName)
        {
            TotalSum = amount;
            ECR = deviceName;
        }

        /// <summary>
        /// A null object id is stored as 0 rather than left out of the row.
        /// </summary>
        public Receipt(int? objectId, decimal amount, string deviceName)
        {
            ObjectID = objectId ?? 0;
            TotalSum = amount;
            ECR = deviceName;
        }

        public Receipt(ECodeOperationType operType, int docNumber, int? objectId, decimal amount, string deviceName)
        {
            OperType = (int)operType;
            DocNumber = docNumber;
            ObjectID = objectId ?? 0;
            TotalSum = amount;
            ECR = deviceName;
        }

        /// <summary>
        /// Takes the receipt type from the caller as a raw number, unlike the action methods below,
        /// which each pick a fixed EReceiptType value.
        /// </summary>
        public void Add(int receiptType, int receiptNumber)
        {
            ReceiptType = receiptType;
            ReceiptNumber = receiptNumber;

            InsertBase();
        }

        /// <summary>
        /// The receipt number defaults to 0 when the register number is not supplied; the same
        /// default applies to the other action methods below.
        /// </summary>
        public void Expense(int receiptNumber = 0)
        {
            ReceiptNumber = receiptNumber;
            ReceiptType = EReceiptType.Expense.ID();

            InsertBase();
        }

        public void Correct(int receiptNumber = 0)
        {
            ReceiptNumber = receiptNumber;
            // Chooses the return type from the stored operation: an operation with the Expense
            // code becomes ExpenseReturn, and any other code, including the 0 left by the shorter
            // constructors, becomes InputReturn.
            ReceiptType = OperType == ECodeOperationType.Expense.ID() ?
                EReceiptType.ExpenseReturn.ID() : EReceiptType.InputReturn.ID();

            InsertBase();
        }

        public void ReportX(int receiptNumber = 0)
        {
            ReceiptNumber = receiptNumber;
            ReceiptType = EReceiptType.ReportX.ID();

            InsertBase();
        }

        public void ReportZ(int receiptNumber = 0)
        {
            ReceiptNumber = receiptNumber;
            ReceiptType = EReceiptType.ReportZ.ID();

            InsertBase();
        }

        public void MoneyIn(int receiptNumber = 0)
        {
            ReceiptNumber = receiptNumber;
            ReceiptType = EReceiptType.MoneyIn.ID();

            InsertBase();
        }

        public void MoneyOut(int receiptNumber = 0)
        {
            ReceiptNumber = receiptNumber;
            ReceiptType = EReceiptType.MoneyOut.ID();

            InsertBase();
        }

        /// <summary>
        /// Inserts one Receipts row from the current property values, so ReceiptType and
        /// ReceiptNumber must be set before it runs, as the action methods above do. It returns
        /// true when at least one row is affected. Any exception from opening the connection or
        /// executing the command is logged and yields false.
        /// </summary>
        public bool InsertBase()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand("INSERT INTO [Receipts] ([OperType]," +
                                                                                "[ObjectID]," +
                                                                                "[DocNumber]," +
                                                                                "[ReceiptNumber]," +
                                                                                "[ReceiptType]," +
                                                                                "[ECR]," +
                                                                                "[TotalSum]," +
                                                                                "[CreatedDateTime]," +
                                                                                "[CreatedUserID]," +
                                                                                "[Note]," +
                                                                                "[MachineName])" +
                                                        " VALUES (@OperType, " +
                                                                "@ObjectID, " +
                                                                "@DocNumber, " +
                                                                "@ReceiptNumber, " +
                                                                "@ReceiptType, " +
                                                                "@ECR, " +
                                                                "@TotalSum, " +
                                                                "@CreatedDate, " +
                                                                "@CreatedUserID, " +
                                                                "@Note, " +
                                                                "@MachineName)", connection);
                    command.Parameters.AddWithValue("OperType", OperType);
                    command.Parameters.AddWithValue("ObjectID", ObjectID);
                    command.Parameters.AddWithValue("DocNumber", DocNumber);
                    command.Parameters.AddWithValue("ReceiptNumber", ReceiptNumber);
                    command.Parameters.AddWithValue("ReceiptType", ReceiptType);
                    command.Parameters.AddWithValue("ECR", ECR);
                    command.Parameters.AddWithValue("TotalSum", TotalSum);
                    command.Parameters.AddWithValue("CreatedDate", CreatedDate);
                    command.Parameters.AddWithValue("CreatedUserID", CreatedUserID);
                    command.Parameters.AddWithValue("Note", Note);
                    command.Parameters.AddWithValue("MachineName", MachineName);

                    // ExecuteNonQuery reports the number of affected rows, so a single successful
                    // insert gives 1 and therefore true.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Receipt.InsertBase]");

                return false;
            }
        }
    }
}
