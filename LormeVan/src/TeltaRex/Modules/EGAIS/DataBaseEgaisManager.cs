/*
 * Stores and loads EGAIS exchange data on either PostgreSQL or SQL Server: messages from the UTM,
 * edited documents, their status history, outgoing sends, tickets, stamps and the linked stock
 * operations. Most methods check CurrentSettings_v2.DatabaseType, pick one of two SQL texts and
 * run it through a QueryProvider command created in that call. A document moves through an edit
 * row, history rows for each status step, and send rows that tickets answer. The list loaders read
 * back the newest history, send and ticket per document with correlated subqueries. The _v2
 * inserts share one InsertDataBaseDoc and write each new id back into it. Exceptions are logged
 * and replaced by a fallback result.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using static LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.QueryAllTTN;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Carries no instance state, and every member is static. The shared state it touches is
    /// CurrentSettings_v2, for the provider, and FEgais.BsHistoryDoc_List, for the on-screen
    /// history. No method here opens a transaction around several calls. Multi-step work, such as
    /// an edit row followed by its history and send rows, is not rolled back as a whole if a later
    /// call fails, so callers have to cope with partly written documents.
    /// </summary>
    public class DataBaseEgaisManager
    {
        /// <summary>Тип строк Operations, которые пишет документ (OperType)</summary>
        public enum TypeDoc
        {
            /// <summary>
            /// The value is taken from ECodeOperationType.RefundSupplier instead of being written
            /// as a number, so casting the member to int gives the same code that stock rows carry
            /// in OperType, even if the operation codes change.
            /// </summary>
            ReturnTransferSendTicketConfirm = (int)ECodeOperationType.RefundSupplier,
        }

        /// <summary>Статус марки в EGAISExcise</summary>
        public enum UpdateEgaisExciseStatus
        {
            /// <summary>
            /// Tied to OperationStatus.OnBalance in the same way, so (int)ActiveSchet always equals
            /// that status code rather than a copy that could drift.
            /// </summary>
            ActiveSchet = (int)EnumerationStatus.OperationStatus.OnBalance,
        }

        /// <summary>
        /// Saves a message received from the UTM and writes the new row id back into idbd.TTNUTMID.
        /// It returns true only when the id is positive, so a failed insert leaves the caller with
        /// false.
        /// </summary>
        public static bool InsertUTMDoc_v2(InsertDataBaseDoc idbd)
        {
            // If anything inside throws, including the conversion of the returned id, the catch
            // logs it and returns false. idbd.TTNUTMID keeps its previous value when the failure
            // happens before the assignment.
            try
            {
                // Every branch below assigns the text, so the empty starting value is never
                // executed.
                string query = string.Empty;

                // PostgreSQL gets the new id from RETURNING. SQL Server runs SELECT
                // SCOPE_IDENTITY() as a second statement in the same batch, which returns the
                // identity from this scope only, so triggers that insert elsewhere do not affect
                // it.
                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    // The :name placeholders use the same names as the @name ones in the SQL
                    // Server text, so one set of AddParameter calls below serves both providers.
                    // PostgreSQL folds unquoted column names to lower case.
                    query = "INSERT INTO egaisutmdoc (waybillxml, form2reginfoxml, otherxml, type, docsendid, datexml, note, objectid, fsrarid) " +
                            "VALUES (:WaybillXML, :Form2XML, :OtherXML, :Type, :DocSendID, :DateXML, :Note, :ObjectID, :FsrarID) RETURNING id\r\n";
                }
                else
                {
                    // SCOPE_IDENTITY() yields a numeric value rather than an int, which is why the
                    // result goes through Convert.ToInt32 below instead of a cast. The INSERT
                    // returns no result set, so ExecuteScalar reads the value from the SELECT.
                    query = "INSERT INTO [EGAISUTMDoc] ([WaybillXML], [Form2RegInfoXML], [OtherXML], [Type], [DocSendID], [DateXML], [Note], [ObjectID], [FsrarID]) " +
                        "VALUES (@WaybillXML, @Form2XML, @OtherXML, @Type, @DocSendID, @DateXML, @Note, @ObjectID, @FsrarID) " +
                        "SELECT SCOPE_IDENTITY()";
                }

                // The provider and the command are both in using blocks, so they are disposed when
                // the method leaves, whether it returns or throws.
                using (var QueryProvider = new QueryProvider())
                {
                    // CommandType.Text marks the string as SQL text, not as a stored procedure
                    // name. The same pattern is used by every query in this class.
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // The parameter is named Form2XML while the column is Form2RegInfoXML.
                        // What has to match is the placeholder name in both query texts, not the
                        // column name.
                        cmd.AddParameter("WaybillXML", idbd.Waybill);
                        cmd.AddParameter("Form2XML", idbd.Form2RegInfo);
                        cmd.AddParameter("OtherXML", idbd.OtherFile);
                        cmd.AddParameter("Type", idbd.Type);
                        // DocSendID links this message to a send row. GetQuantityRegistrBase and
                        // GetQuantityRegistrBaseALL join egaisutmdoc.docsendid to egaissendutm.id
                        // to find the reply stored for a send, so a wrong value here detaches the
                        // reply from its request.
                        cmd.AddParameter("DocSendID", idbd.DocSendID);
                        // The received time is stamped here from the local clock, not taken from
                        // idbd.
                        cmd.AddParameter("DateXML", DateTime.Now);
                        cmd.AddParameter("Note", idbd.Note);
                        // ObjectID and FsrarID are the keys GetTTNBase filters on. A row stored
                        // under another object, or with a different non-empty FsrarID, does not
                        // appear in that list.
                        cmd.AddParameter("ObjectID", idbd.ObjectID);
                        cmd.AddParameter("FsrarID", idbd.FsrarID);

                        // The single value returned is the new row id, from RETURNING or from
                        // SCOPE_IDENTITY().
                        var id = cmd.ExecuteScalar();
                        // Convert.ToInt32 maps a null object to 0, which makes the method return
                        // false. A DBNull result throws InvalidCastException and goes to the catch
                        // instead.
                        idbd.TTNUTMID = Convert.ToInt32(id);
                        // For example, a new id of 57 leaves 57 in TTNUTMID and returns true. A
                        // result of 0 stores 0 and returns false.
                        return (idbd.TTNUTMID) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DataBaseEgaisManager.InsertUTMDoc_v2]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Same insert as InsertUTMDoc_v2, but the caller passes the date and gets the new id back.
        /// A return of 0 means the insert failed.
        /// </summary>
        public static int InsertUTMDoc(byte[] WaybillXML, byte[] Form2XML, byte[] OtherXML, int Type, int DocSendID, string Note, int ObjectID, string FsrarID, DateTime DateXML)
        {
            // Nothing is written back to a caller object. The new id is the only output, and 0
            // doubles as the failure value, so callers test for a positive result.
            try
            {
                string query = string.Empty;

                // Same provider test as InsertUTMDoc_v2. Any DatabaseType other than PostgresNGS
                // gets the SQL Server text.
                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    query = "INSERT INTO egaisutmdoc (waybillxml, form2reginfoxml, otherxml, type, docsendid, datexml, note, objectid, fsrarid) " +
                            "VALUES (:WaybillXML, :Form2XML, :OtherXML, :Type, :DocSendID, :DateXML, :Note, :ObjectID, :FsrarID) RETURNING id";
                }
                else
                {
                    // Here a semicolon separates the INSERT from the SELECT. SQL Server runs both
                    // statements of the batch either way, as in InsertUTMDoc_v2.
                    query = "INSERT INTO [EGAISUTMDoc] ([WaybillXML], [Form2RegInfoXML], [OtherXML], [Type], [DocSendID], [DateXML], [Note], [ObjectID], [FsrarID]) " +
                            "VALUES (@WaybillXML, @Form2XML, @OtherXML, @Type, @DocSendID, @DateXML, @Note, @ObjectID, @FsrarID); SELECT SCOPE_IDENTITY();";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("WaybillXML", WaybillXML);
                        cmd.AddParameter("Form2XML", Form2XML);
                        cmd.AddParameter("OtherXML", OtherXML);
                        cmd.AddParameter("Type", Type);
                        cmd.AddParameter("DocSendID", DocSendID);
                        // DateXML is whatever the caller passes, so rows from this overload can
                        // carry a time other than the moment of insert, unlike InsertUTMDoc_v2,
                        // which stamps DateTime.Now.
                        cmd.AddParameter("DateXML", DateXML);
                        cmd.AddParameter("Note", Note);
                        cmd.AddParameter("ObjectID", ObjectID);
                        cmd.AddParameter("FsrarID", FsrarID);

                        // A null scalar converts to 0, the same value the catch returns. The
                        // return value alone cannot tell an empty result from a logged exception.
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.InsertUTMDoc]", ELogStatus.Error);
                return 0;
            }
        }

        /// <summary>
        /// Finishes editing a document: stores the end time, note, confirmed sum and the edited
        /// XML. ShipperID is written only when it is not 0, so 0 means "leave the stored shipper
        /// unchanged" and can never clear it.
        /// </summary>
        public static void UpdateEditDoc(DateTime DateTimeEndEdit, string Note, int ID, decimal DocSumConfirm, byte[] EditDoc, int ShipperID = 0)
        {
            // All four query variants bind the same base parameters. The branches differ only in
            // whether shipperid appears in the SET list.
            try
            {
                string query = string.Empty;

                // The provider test and the ShipperID test combine into four texts: two per
                // provider, each with and without the shipper column.
                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    if (ShipperID != 0)
                    {
                        query = "UPDATE egaiseditdoc SET datetimeendedit = :DateTimeEndEdit, note = :Note, docsumconfirm = :DocSumConfirm, editdoc = :EditDoc, " +
                                "shipperid = :ShipperID WHERE id = :ID";
                    }
                    else
                    {
                        query = "UPDATE egaiseditdoc SET datetimeendedit = :DateTimeEndEdit, note = :Note, docsumconfirm = :DocSumConfirm, editdoc = :EditDoc WHERE id = :ID";
                    }
                }
                else if (ShipperID != 0)
                {
                    query = "UPDATE [EGAISEditDoc] SET [DateTimeEndEdit] = @DateTimeEndEdit, [Note] = @Note, [DocSumConfirm] = @DocSumConfirm, [EditDoc] = @EditDoc, [ShipperID] = @ShipperID WHERE [ID] = @ID";
                }
                else
                {
                    query = "UPDATE [EGAISEditDoc] SET [DateTimeEndEdit] = @DateTimeEndEdit, [Note] = @Note, [DocSumConfirm] = @DocSumConfirm, [EditDoc] = @EditDoc WHERE [ID] = @ID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // The parameters are added in an order that does not follow the SET list.
                        // Each value reaches its placeholder by name, so the order of these calls
                        // carries no meaning.
                        cmd.AddParameter("DateTimeEndEdit", DateTimeEndEdit);
                        cmd.AddParameter("Note", Note);
                        // DocSumConfirm is passed as a decimal. GetTTNBase reads it back cast to
                        // two decimal places, so extra precision stored here is not shown in that
                        // list.
                        cmd.AddParameter("DocSumConfirm", DocSumConfirm);
                        cmd.AddParameter("EditDoc", EditDoc);

                        // The parameter is added only when the query text contains :ShipperID or
                        // @ShipperID. The two checks on ShipperID have to agree.
                        if (ShipperID != 0)
                        {
                            cmd.AddParameter("ShipperID", ShipperID);
                        }

                        // ID is the only WHERE key, so the update reaches whatever egaiseditdoc
                        // rows carry this id and nothing else.
                        cmd.AddParameter("ID", ID);
                        // The affected-row count is discarded. An ID that matches no row changes
                        // nothing, and the caller is not told.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.UpdateEditDoc(5)]", ELogStatus.Error);
                // Failures are only logged. The void return gives the caller no sign that the
                // update did not happen, so later steps run as if it had.
                return;
            }
        }

        /// <summary>
        /// Replaces only the edited XML and the end-of-edit time, keeping the note, sums and
        /// shipper as they are.
        /// </summary>
        public static void UpdateEditDoc(DateTime DateTimeEndEdit, byte[] EditDoc, int ID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Only datetimeendedit and editdoc are in the SET list, so the note, both
                    // sums, the shipper and TTNRegID keep their stored values.
                    query = "UPDATE egaiseditdoc SET datetimeendedit = :DateTimeEndEdit, editdoc = :EditDoc WHERE id = :ID";
                }
                else
                {
                    query = "UPDATE [EGAISEditDoc] SET [DateTimeEndEdit] = @DateTimeEndEdit, [EditDoc] = @EditDoc WHERE [ID] = @ID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("DateTimeEndEdit", DateTimeEndEdit);
                        cmd.AddParameter("EditDoc", EditDoc);
                        cmd.AddParameter("ID", ID);

                        // As in the other update overloads, the number of rows changed is not
                        // checked.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.UpdateEditDoc(3)]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Stores the registration id the register assigned to the document, and stamps the current
        /// local time as the end of editing.
        /// </summary>
        public static void UpdateEditDoc(int ID, string TTNRegID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Because datetimeendedit is written together with ttnregid, the stored
                    // end-of-edit time moves to the moment the registration id is saved, replacing
                    // any earlier end time.
                    query = "UPDATE egaiseditdoc SET ttnregid = :TTNRegID, datetimeendedit = :DateTimeEndEdit WHERE id = :ID";
                }
                else
                {
                    query = "UPDATE [EGAISEditDoc] SET [TTNRegID] = @TTNRegID, [DateTimeEndEdit] = @DateTimeEndEdit WHERE [ID] = @ID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // ID is added first although the text uses it last. Values are bound by
                        // placeholder name, so the call order does not matter.
                        cmd.AddParameter("ID", ID);
                        // TTNRegID is stored as text. GetTTNBase and several act loaders read it
                        // back as TTNReg.
                        cmd.AddParameter("TTNRegID", TTNRegID);
                        cmd.AddParameter("DateTimeEndEdit", DateTime.Now);

                        // A missing ID updates no row and raises no error, so a wrong ID passes
                        // without notice apart from the unchanged data.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.UpdateEditDoc]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Stores a ticket reply against the send record it answers. It returns the new id, or 0
        /// when the insert yields nothing or fails.
        /// </summary>
        public static int InsertTickets(int DocSendID, byte[] TicketXML, string Note)
        {
            // id is declared before the try so the catch can return it. It stays 0 unless a real
            // result was converted.
            int id = 0;
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The new ticket id comes back through RETURNING on PostgreSQL and
                    // SCOPE_IDENTITY() on SQL Server, as in the other inserts.
                    query = "INSERT INTO egaistickets (docsendid, ticketxml, note) VALUES (:DocSendID, :TicketXML, :Note) RETURNING id";
                }
                else
                {
                    query = "INSERT INTO [EGAISTickets] ([DocSendID], [TicketXML], [Note]) VALUES (@DocSendID, @TicketXML, @Note); SELECT SCOPE_IDENTITY();";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // DocSendID links the ticket to the egaissendutm row it answers. The
                        // loaders find a document's ticket by taking the newest send for the
                        // document, then the newest ticket for that send. A ticket stored against
                        // an older send therefore stays out of the lists.
                        cmd.AddParameter("DocSendID", DocSendID);
                        cmd.AddParameter("TicketXML", TicketXML);
                        cmd.AddParameter("Note", Note);

                        var result = cmd.ExecuteScalar();

                        // ExecuteScalar can give null or DBNull when the batch returns no value.
                        // Both leave id at 0 instead of throwing.
                        if (result != null && result != DBNull.Value)
                        {
                            // Convert.ToInt32 handles both the numeric type SCOPE_IDENTITY()
                            // returns and the integer from RETURNING.
                            id = Convert.ToInt32(result);
                        }

                        return id;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.InsertTickets]", ELogStatus.Error);
                return id;
            }
        }

        /// <summary>
        /// Adds one status step to a document's history. Loaders take the newest row per document
        /// as its current status, so every status change has to go through this table.
        /// </summary>
        public static int InsertHistoryDoc(int DocEditID, int Type, string Note, int Status, DateTime DateTimeEdit)
        {
            // Declared outside the try so the catch can return it. It is 0 there unless the
            // failure came after the assignment.
            int id = 0;
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // No method here updates or deletes a single history row, so a status changes
                    // only by adding a newer row. DeleteEgaisDoc removes all of a document's
                    // history at once.
                    query = "INSERT INTO egaishistorydoc (doceditid, type, note, status, datetimeedit) VALUES (:DocEditID, :Type, :Note, :Status, :DateTimeEdit) RETURNING id";
                }
                else
                {
                    // A SQL Server batch needs no semicolon between the INSERT and SELECT
                    // SCOPE_IDENTITY().
                    query = "INSERT INTO [dbo].[EGAISHistoryDoc] ([DocEditID], [Type], [Note], [Status], [DateTimeEdit]) VALUES (@DocEditID, @Type, @Note, @Status, @DateTimeEdit) SELECT SCOPE_IDENTITY()";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("DocEditID", DocEditID);
                        cmd.AddParameter("Type", Type);
                        cmd.AddParameter("Note", Note);
                        // Status is the value the loaders read back as the document's current
                        // status while this is its newest row.
                        cmd.AddParameter("Status", Status);
                        // The caller supplies DateTimeEdit. GetTTNBase takes the row with the
                        // newest DateTimeEdit as current, while the other loaders take the highest
                        // id. If the time passed is earlier than an existing row's time, the two
                        // orderings name different rows.
                        cmd.AddParameter("DateTimeEdit", DateTimeEdit);

                        // The ToInt extension turns the scalar into the returned id. The value is
                        // also kept in id so the catch has it.
                        id = cmd.ExecuteScalar().ToInt();
                        return id;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.InsertHistoryDoc]", ELogStatus.Error);
                return id;
            }
        }

        /// <summary>
        /// Records an outgoing message for the UTM with send status 0. Ticket lookups pick the
        /// newest send per document by id, so the latest row here is the one that replies are
        /// matched to.
        /// </summary>
        public static int InsertSendUTM(int DocEditID, int Type, string SendXML, string Signatura, int ObjectID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // sendstatus is written as the literal 0 in both texts, with no parameter for
                    // it, so every new send row starts at 0.
                    query = "INSERT INTO egaissendutm (doceditid, type, sendxml, signatura, sendstatus, objectid) VALUES (:DocEditID, :Type, :SendXML, :Signatura, 0, :ObjectID) RETURNING id";
                }
                else
                {
                    // ObjectID is written without brackets here, unlike the other columns. SQL
                    // Server accepts a plain name either way.
                    query = "INSERT INTO [dbo].[EGAISSendUTM]([DocEditID], [Type], [SendXML], [Signatura], [SendStatus], ObjectID) VALUES (@DocEditID, @Type, @SendXML, @Signatura, 0, @ObjectID) SELECT SCOPE_IDENTITY()";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // DocEditID ties the send to the edit document. The loaders pick the
                        // newest send per document by the highest id, so the send inserted last
                        // becomes the one shown.
                        cmd.AddParameter("DocEditID", DocEditID);
                        cmd.AddParameter("Type", Type);
                        cmd.AddParameter("SendXML", SendXML);
                        cmd.AddParameter("Signatura", Signatura);
                        // ObjectID is stored on the send row. GetQuantityRegistrBase and
                        // GetQuantityRegistrBaseALL filter sends by this column.
                        cmd.AddParameter("ObjectID", ObjectID);

                        // The returned id is the value InsertTickets takes as DocSendID to attach
                        // a ticket to this send.
                        return cmd.ExecuteScalar().ToInt();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.InsertSendUTM]", ELogStatus.Error);
                return 0;
            }
        }

        /// <summary>
        /// Returns the id of the group named ЕГАИС in the given table, and creates it under parent
        /// 0 when it is missing. It returns 0 on bad input or failure.
        /// </summary>
        public static int GetGroupID(string tableName)
        {
            // The try also wraps the input check, which cannot throw. Every failure path ends in a
            // return of 0.
            try
            {
                // The table name is placed directly into the SQL text, so only letters, digits and
                // underscore are accepted. Anything else returns 0 without touching the database.
                if (string.IsNullOrEmpty(tableName) || !System.Text.RegularExpressions.Regex.IsMatch(tableName, "^[A-Za-z0-9_]+$"))
                {
                    return 0;
                }

                // One provider serves both the lookup and the insert, so they run one after the
                // other inside this using block.
                using (var QueryProvider = new QueryProvider())
                {
                    // Both texts are built before either runs. The insert text is used only when
                    // the select finds no group.
                    string querySelectGroup, queryGroupInsert;

                    if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                    {
                        // PostgreSQL table names are lowered to match unquoted identifiers. SQL
                        // Server uses the name as given, inside brackets.
                        querySelectGroup = "SELECT id FROM " + tableName.ToLower() + " WHERE name = 'ЕГАИС'";
                        queryGroupInsert = "INSERT INTO " + tableName.ToLower() + " (name, parentid) VALUES ('ЕГАИС', 0) RETURNING id";
                    }
                    else
                    {
                        querySelectGroup = "SELECT [ID] FROM [dbo].[" + tableName + "] WHERE [Name] = 'ЕГАИС'";
                        // The SQL Server insert ends with SELECT SCOPE_IDENTITY(), the same id
                        // pattern as the other inserts in this class.
                        queryGroupInsert = "INSERT INTO [dbo].[" + tableName + "] ([Name], [ParentID]) VALUES ('ЕГАИС', 0); SELECT SCOPE_IDENTITY()";
                    }

                    using (var cmd = QueryProvider.CreateCommand(querySelectGroup, System.Data.CommandType.Text))
                    {
                        // A result of 0 from ToInt is read as "no ЕГАИС group in this table",
                        // whether the select returned nothing or returned 0.
                        int GroupID = cmd.ExecuteScalar().ToInt();

                        if (GroupID != 0)
                        {
                            return GroupID;
                        }

                        // Reached only when the select found no group. Two callers running at the
                        // same time could both get here and each insert a group.
                        using (var cmd1 = QueryProvider.CreateCommand(queryGroupInsert, System.Data.CommandType.Text))
                        {
                            // The new id comes from RETURNING or SCOPE_IDENTITY(), as in the other
                            // inserts.
                            GroupID = cmd1.ExecuteScalar().ToInt();

                            if (GroupID != 0)
                            {
                                return Convert.ToInt32(GroupID);
                            }
                            else
                            {
                                // Reached when the insert gave no usable id. 0 is also the value
                                // used for bad input and errors, so callers cannot tell these
                                // cases apart.
                                return 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetGroupID]", ELogStatus.Error);
                return 0;
            }
        }

        /// <summary>
        /// Lists the stamps of one FormB for an object, with the status shown as text: 0 is
        /// Продана, 1 is Вскрыта, 2 is На балансе. Any other status comes back as NULL text. On an
        /// error it returns null.
        /// </summary>
        public static DataTable GetFormExcise(int ObjectID, string Formb)
        {
            try
            {
                // The table is named FormExcise. On success it holds two columns, excise and
                // status on PostgreSQL and Excise and Status on SQL Server.
                DataTable dt = new DataTable("FormExcise");

                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The Russian labels are produced in SQL by the CASE, not by the enum
                    // descriptions the loaders below use, so changing a description elsewhere does
                    // not change this table.
                    query = "SELECT excise, CASE WHEN ee.status = 0 THEN 'Продана' WHEN ee.status = 1 THEN 'Вскрыта' WHEN ee.status = 2 THEN 'На балансе' END AS status FROM egaisexcise ee WHERE objectid = :ObjectID AND formb = :formb";
                }
                else
                {
                    query = "Select Excise, case When ee.status = 0 then 'Продана' When ee.status = 1 then 'Вскрыта' When ee.status = 2 Then 'На балансе' End as [Status] from egaisexcise ee where ObjectID = @ObjectID and formb = @formb";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Both parameters are added with an @ prefix, while the PostgreSQL text
                        // names them :ObjectID and :formb.
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@formb", Formb);

                        // Fill loads every matching row at once. An object with no stamps for this
                        // FormB gives an empty table, and null is kept for errors.
                        cmd.Fill(dt);
                        return dt;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetFormExcise]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Counts how often a stamp is stored for an object. Callers can test for a value greater
        /// than 0 to detect a stamp that is already known.
        /// </summary>
        public static int GetExcise(int ObjectID, string excise)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Only stamps of this ObjectID are counted. The same stamp stored under
                    // another object does not raise the count.
                    query = "SELECT COUNT(*) FROM egaisexcise ee WHERE objectid = :ObjectID AND excise = :excise";
                }
                else
                {
                    query = "Select count(*) from egaisexcise ee where ObjectID = @ObjectID and excise = @excise";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@excise", excise);

                        // COUNT(*) returns exactly one row, so the scalar is never missing. For
                        // example, two stored rows give 2 and none give 0.
                        return cmd.ExecuteScalar().ToInt();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetExcise]", ELogStatus.Error);
                return 0;
            }
        }

        /// <summary>
        /// Loads incoming waybills (type 0) and transfer documents (type 16) that have an edited
        /// document. Each one is wired to its status form and ticket handler before it is returned.
        /// </summary>
        public static TeltaRexBindingList<Purchases> GetTTNBase(int ObjectID, string FsrarID)
        {
            try
            {
                // One EditStatusTTN is created for the whole load, and every row's PropertyChanged
                // is routed to it.
                EditStatusTTN FormExchTTN = new EditStatusTTN();
                // The list is created before the query so that an empty result can return it
                // unchanged.
                TeltaRexBindingList<Purchases> TTNBase_List = new TeltaRexBindingList<Purchases>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The two parts differ only in the shipper source. Type 0 takes the shipper
                    // from partners, while type 16 takes it from the shop's own objects joined to
                    // organizations, because there the other side is one of the shop's own
                    // outlets.
                    query = "SELECT eed.datetimeendedit AS dteditstatus, eud.type AS typeint, COALESCE((SELECT opernumber FROM egaisoperations WHERE ttnutmid = eed.ttnutmid ORDER BY id DESC LIMIT 1), 0) AS opernumber, '' AS urlwaybill, eud.waybillxml AS filewaybill, '' AS urlform2reginfo, eud.form2reginfoxml AS fileform2reginfo, '' AS urlhistoryf2, '' AS filehistoryf2, eud.id AS baseutmdocid, eed.editdoc AS filettnxml, COALESCE(eed.id, 0) AS baseeditdoc, eed.ttndate AS data, eed.ttnnumber AS number, eed.identity AS identity, eed.ttnregid AS ttnreg, eed.shipperid AS shipperid, p.displayname AS shipper, p.identitynumber AS inn, CAST(eed.docsum AS NUMERIC(18,2)) AS docsum, CAST(eed.docsumconfirm AS NUMERIC(18,2)) AS docsumconfirm, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY datetimeedit DESC LIMIT 1) AS statusint, COALESCE((SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1), '') AS signatura, COALESCE((SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1), '') AS ticket1, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY datetimeedit DESC LIMIT 1) AS basehistoryid, COALESCE((SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1), 0) AS docsendid, eud.fsrarid FROM egaisutmdoc eud LEFT JOIN egaiseditdoc eed ON eed.ttnutmid = eud.id LEFT JOIN partners p ON p.id = eed.shipperid WHERE eud.objectid = :ObjectID AND eud.type = 0 AND eud.id IS NOT NULL AND eed.editdoc IS NOT NULL AND (COALESCE(eud.fsrarid, '') = '' OR COALESCE(eud.fsrarid, '') = :FsrarID) AND COALESCE(eed.fsrarid, '') = COALESCE(eud.fsrarid, '') UNION ALL SELECT eed.datetimeendedit AS dteditstatus, eud.type AS typeint, COALESCE((SELECT opernumber FROM egaisoperations WHERE ttnutmid = eed.ttnutmid ORDER BY id DESC LIMIT 1), 0) AS opernumber, '' AS urlwaybill, eud.waybillxml AS filewaybill, '' AS urlform2reginfo, eud.form2reginfoxml AS fileform2reginfo, '' AS urlhistoryf2, '' AS filehistoryf2, eud.id AS baseutmdocid, eed.editdoc AS filettnxml, COALESCE(eed.id, 0) AS baseeditdoc, eed.ttndate AS data, eed.ttnnumber AS number, eed.identity AS identity, eed.ttnregid AS ttnreg, eed.shipperid AS shipperid, p.displayname AS shipper, p.identitynumber AS inn, CAST(eed.docsum AS NUMERIC(18,2)) AS docsum, CAST(eed.docsumconfirm AS NUMERIC(18,2)) AS docsumconfirm, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY datetimeedit DESC LIMIT 1) AS statusint, COALESCE((SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1), '') AS signatura, COALESCE((SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1), '') AS ticket1, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY datetimeedit DESC LIMIT 1) AS basehistoryid, COALESCE((SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1), 0) AS docsendid, eud.fsrarid FROM egaisutmdoc eud LEFT JOIN egaiseditdoc eed ON eed.ttnutmid = eud.id LEFT JOIN (SELECT ob.id AS id, ob.displayname AS displayname, org.identitynumber AS identitynumber, ob.taxnumber AS taxnumber, ob.address AS address, ob.uniquecode AS uniquecode FROM objects ob LEFT JOIN organizations org ON ob.organizationid = org.id) p ON p.id = eed.shipperid WHERE eud.objectid = :ObjectID AND eud.type = 16 AND eud.id IS NOT NULL AND eed.editdoc IS NOT NULL AND (COALESCE(eud.fsrarid, '') = '' OR COALESCE(eud.fsrarid, '') = :FsrarID) AND COALESCE(eed.fsrarid, '') = COALESCE(eud.fsrarid, '')";
                }
                else
                {
                    // Current status, signature, ticket and send id all come from the newest
                    // matching row, so each list row shows only the latest exchange.
                    query = "select eed.datetimeendedit as dtEditStatus, eud.type as TypeInt,  isnull((Select top 1 OperNumber from Egaisoperations Where TTNUTMID = eed.TTNUTMID order by id desc), 0) as [OperNumber], '' as [urlWaybill], eud.waybillxml as FileWaybill, '' as [urlForm2RegInfo], eud.Form2RegInfoXML as [FileForm2RegInfo], '' as [urlHistoryF2], '' as [FileHistoryF2], eud.id as [BaseUTMDocID], eed.EditDoc as [FileTTNxml], isnull(eed.id, '') as [BaseEditDoc], eed.TTNDate as [Data], eed.TTNNumber as [Number], eed.[Identity] as [Identity], eed.TTNRegID as [TTNReg], eed.ShipperID as [ShipperID], p.DisplayName as [Shipper], p.IdentityNumber as [INN], cast(eed.DocSum as decimal(18,2)) as [DocSum], cast(eed.DocSumConfirm  as decimal(18,2)) as [DocSumConfirm], (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by DateTimeEdit desc) as [StatusInt], isnull((Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc), '') as [Signatura], isnull((Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc),'') as [Ticket1], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by DateTimeEdit desc) as [BaseHistoryID], isnull((Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc), '') as [DocSendID], eud.FsrarID from dbo.EGAISUTMDoc eud left join dbo.EGAISEditDoc eed on eed.TTNUTMID = eud.id left join dbo.partners p on p.id = eed.ShipperID WHERE eud.ObjectID = @ObjectID and eud.type = 0 and eud.id is not null and eed.editdoc is not null  and (isnull(eud.FsrarID, '') = '' or isnull(eud.FsrarID, '') = @FsrarID) and isnull(eed.fsrarid, '') = isnull(eud.fsrarid, '')  UNION ALL select eed.datetimeendedit as dtEditStatus, eud.type as TypeInt, isnull((Select top 1 OperNumber from Egaisoperations Where TTNUTMID = eed.TTNUTMID order by id desc), 0) as [OperNumber], '' as [urlWaybill], eud.waybillxml as FileWaybill, '' as [urlForm2RegInfo], eud.Form2RegInfoXML as [FileForm2RegInfo], '' as [urlHistoryF2], '' as [FileHistoryF2], eud.id as [BaseUTMDocID], eed.EditDoc as [FileTTNxml], isnull(eed.id, '') as [BaseEditDoc], eed.TTNDate as [Data], eed.TTNNumber as [Number], eed.[Identity] as [Identity], eed.TTNRegID as [TTNReg], eed.ShipperID as [ShipperID], p.DisplayName as [Shipper], p.IdentityNumber as [INN], cast(eed.DocSum as decimal(18,2)) as [DocSum], cast(eed.DocSumConfirm  as decimal(18,2)) as [DocSumConfirm], (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by DateTimeEdit desc) as [StatusInt], isnull((Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc), '') as [Signatura], isnull((Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc),'') as [Ticket1], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by DateTimeEdit desc) as [BaseHistoryID], isnull((Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc), '') as [DocSendID],eud.FsrarID from dbo.EGAISUTMDoc eud left join dbo.EGAISEditDoc eed on eed.TTNUTMID = eud.id left join (select ob.id as id, ob.displayname as displayname, org.identitynumber as identitynumber, ob.taxnumber as taxnumber, ob.address as address, ob.uniquecode as uniquecode  from objects ob left join organizations org on ob.organizationid = org.id) p on p.id = eed.ShipperID WHERE  eud.ObjectID = @ObjectID and eud.type = 16 and eud.id is not null and eed.editdoc is not null and (isnull(eud.FsrarID, '') = '' or isnull(eud.FsrarID, '') = @FsrarID) and isnull(eed.fsrarid, '') = isnull(eud.fsrarid, '')";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // The same two parameters fill both halves of the UNION ALL, since each
                        // half uses the ObjectID and FsrarID placeholders.
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        // The reader is walked forward once. Each row becomes a Purchases item
                        // before the next Read.
                        IDataReader dr = cmd.ExecuteReader();

                        // An empty result returns the empty list. A failure returns null, so
                        // callers have to check for both.
                        if (!dr.Read())
                        {
                            return TTNBase_List;
                        }

                        // The first row was already read by the check above, so a do/while handles
                        // it before calling Read again.
                        do
                        {
                            // Guarded columns are tested with IsNullOrWhiteSpace on ToString(),
                            // because DBNull gives an empty string. So a missing shipper, sum,
                            // status or history id becomes 0, and a missing date becomes the
                            // current time. FileWaybill and FileForm2RegInfo are cast to byte[]
                            // without a guard, so NULL there throws and the whole load returns
                            // null. Bytes are decoded with Encoding.Default, which has to match
                            // how the XML was stored.
                            Purchases TTNBase = new Purchases()
                            {
                                dtEditStatus = string.IsNullOrWhiteSpace(dr["dtEditStatus"].ToString()) ? DateTime.Now : Convert.ToDateTime(dr["dtEditStatus"]),
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                urlWaybill = dr["urlWaybill"].ToString(),
                                FileWaybillString = Encoding.Default.GetString((byte[])dr["FileWaybill"]),
                                urlForm2RegInfo = dr["urlForm2RegInfo"].ToString(),
                                FileForm2RegInfoString = Encoding.Default.GetString((byte[])dr["FileForm2RegInfo"]),
                                urlHistoryF2 = string.IsNullOrWhiteSpace(dr["urlHistoryF2"].ToString()) ? string.Empty : dr["urlHistoryF2"].ToString(),
                                FileHistoryF2 = string.IsNullOrWhiteSpace(dr["FileHistoryF2"].ToString()) ? string.Empty : dr["FileHistoryF2"].ToString(),
                                BaseUTMDocID = Convert.ToInt32(dr["BaseUTMDocID"]),
                                FileTTNxmlString = string.IsNullOrWhiteSpace(dr["FileTTNxml"].ToString()) ? string.Empty : Encoding.Default.GetString((byte[])dr["FileTTNxml"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = string.IsNullOrWhiteSpace(dr["Data"].ToString()) ? DateTime.Now : Convert.ToDateTime(dr["Data"]),
                                Number = dr["Number"].ToString(),
                                Identity = dr["Identity"].ToString(),
                                TTNReg = dr["TTNReg"].ToString(),
                                ShipperID = string.IsNullOrWhiteSpace(dr["ShipperID"].ToString()) ? 0 : Convert.ToInt32(dr["ShipperID"]),
                                Shipper = dr["Shipper"].ToString(),
                                INN = dr["INN"].ToString(),
                                DocSum = string.IsNullOrWhiteSpace(dr["DocSum"].ToString()) ? 0 : Convert.ToDecimal(dr["DocSum"]),
                                DocSumConfirm = string.IsNullOrWhiteSpace(dr["DocSumConfirm"].ToString()) ? 0 : Convert.ToDecimal(dr["DocSumConfirm"]),
                                StatusInt = string.IsNullOrWhiteSpace(dr["StatusInt"].ToString()) ? 0 : Convert.ToInt32(dr["StatusInt"]),
                                Status = string.IsNullOrWhiteSpace(dr["StatusInt"].ToString()) ? "" : EnumerationStatus.GetDescription((EnumerationStatus.StatusTTN)Convert.ToInt32(dr["StatusInt"])),
                                Signatura = dr["Signatura"].ToString(),
                                Ticket = dr["Ticket1"].ToString(),
                                BaseHistoryID = string.IsNullOrWhiteSpace(dr["BaseHistoryID"].ToString()) ? 0 : Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = string.IsNullOrWhiteSpace(dr["DocSendID"].ToString()) ? 0 : Convert.ToInt32(dr["DocSendID"]),
                                TypeInt = Convert.ToInt32(dr["TypeInt"])
                            };
                            // Each row gets its own cancellation source, so a pending ticket wait
                            // can be cancelled per document.
                            TTNBase.CancelTokenTTN = new System.Threading.CancellationTokenSource();
                            // The shared form's TTN_PropertyChanged receives every property change
                            // raised by this row, including those raised during the status refresh
                            // below.
                            TTNBase.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchTTN.TTN_PropertyChanged);
                            // The handler is attached before ChangeNewStatus is called, so the
                            // status refresh started here can already raise GetTicket and be
                            // heard.
                            TTNBase.GetTicket += TTNBase.ChangeNewStatus;
                            TTNBase.ChangeNewStatus(TTNBase);
                            // Rows are added only after their handlers are attached, so every item
                            // in the returned list is already wired.
                            TTNBase_List.Add(TTNBase);

                        } while (dr.Read());

                        // Reached after the last row. The query has no ORDER BY, so the row order
                        // is whatever the database returns.
                        return TTNBase_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetTTNBase]", ELogStatus.Error);
                // Returning null on failure and an empty list on no rows lets callers tell an
                // error from an object with no documents.
                return null;
            }
        }

        /// <summary>
        /// Loads transfer acts of types 3 and 4, newest date first (column 5 is the date). A
        /// missing history status counts as 0.
        /// </summary>
        public static TeltaRexBindingList<TransferRegistr> GetActTransferRegBase(int ObjectID, string FsrarID)
        {
            try
            {
                // The list keeps the database order, which ORDER BY 5 DESC sets to the newest
                // TTNDate first.
                TeltaRexBindingList<TransferRegistr> ActTransferRegBase_List = new TeltaRexBindingList<TransferRegistr>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // ORDER BY 5 refers to the fifth select column, so inserting or moving a
                    // column before eed.ttndate changes what the list is sorted on.
                    query = "SELECT eed.type AS inttype, eed.ttnnumber AS opernumber, eed.editdoc AS filetransferregistrxml, eed.id AS baseeditdoc, eed.ttndate AS data, COALESCE((SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1), 0) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket1, COALESCE((SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1), 0) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed WHERE eed.objectid = :ObjectID AND eed.type IN (3, 4) AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY 5 DESC";
                }
                else
                {
                    query = "select eed.type as [intType], eed.TTNNumber as [OperNumber],  eed.EditDoc as [FileTransferRegistrXML], eed.id as [BaseEditDoc], eed.TTNDate as [Data], isnull((Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc), 0) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket1], isnull((Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc),0) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from dbo.EGAISEditDoc eed WHERE eed.ObjectID = @ObjectID and eed.type in (3, 4)  and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID)  order by 5 desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Both parameters are named with @. The PostgreSQL text uses :ObjectID and
                        // :FsrarID for the same values.
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ActTransferRegBase_List;
                        }

                        do
                        {
                            // FileTransferRegistrXML and Data are converted without a NULL check,
                            // so a row with no edited XML or no TTNDate throws and the load
                            // returns null. Type is the TypeActTransferReg description of intType.
                            // The query has already replaced a missing status with 0.
                            TransferRegistr ActTransferRegBase = new TransferRegistr()
                            {
                                TypeInt = Convert.ToInt32(dr["intType"]),
                                Type = EnumerationStatus.GetDescription((EnumerationStatusTransferReg.TypeActTransferReg)Convert.ToInt32(dr["intType"])),
                                OperNumber = string.IsNullOrWhiteSpace(dr["OperNumber"].ToString()) ? 0 : Convert.ToInt32(dr["OperNumber"]),
                                FileTransferRegistrXML = Encoding.Default.GetString((byte[])dr["FileTransferRegistrXML"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = Convert.ToDateTime(dr["Data"]),
                                StatusInt = string.IsNullOrWhiteSpace(dr["StatusInt"].ToString()) ? 0 : Convert.ToInt32(dr["StatusInt"]),
                                Status = string.IsNullOrWhiteSpace(dr["StatusInt"].ToString()) ? EnumerationStatus.GetDescription(EnumerationStatusTransferReg.StatusActTransferReg.NewAct) : EnumerationStatus.GetDescription((EnumerationStatusTransferReg.StatusActTransferReg)Convert.ToInt32(dr["StatusInt"])),
                                Signatura = string.IsNullOrWhiteSpace(dr["Signatura"].ToString()) ? string.Empty : dr["Signatura"].ToString(),
                                Ticket = string.IsNullOrWhiteSpace(dr["Ticket1"].ToString()) ? string.Empty : dr["Ticket1"].ToString(),
                                BaseHistoryID = string.IsNullOrWhiteSpace(dr["BaseHistoryID"].ToString()) ? 0 : Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = string.IsNullOrWhiteSpace(dr["DocSendID"].ToString()) ? 0 : Convert.ToInt32(dr["DocSendID"])
                            };
                            // A separate EditStatusTransferRegistr is made for every row, unlike
                            // GetTTNBase, which shares one form across the list.
                            EditStatusTransferRegistr FormExchTransfReg = new EditStatusTransferRegistr();
                            ActTransferRegBase.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchTransfReg.TTN_PropertyChanged);
                            // Only statuses 1 and 2 wait for a ticket. Acts in any other status
                            // are listed without a ticket handler.
                            switch (ActTransferRegBase.StatusInt)
                            {
                                // Status 1: the handler is attached to GetTicket and then called
                                // once with the row itself, so waiting starts during the load.
                                case 1:
                                    ActTransferRegBase.GetTicket += ActTransferRegBase.ChangeNewStatus;
                                    ActTransferRegBase.ChangeNewStatus(ActTransferRegBase);
                                    break;
                                // Status 2 is wired exactly like status 1, with ChangeNewStatus as
                                // the handler.
                                case 2:
                                    ActTransferRegBase.GetTicket += ActTransferRegBase.ChangeNewStatus;
                                    ActTransferRegBase.ChangeNewStatus(ActTransferRegBase);
                                    break;
                            }

                            // Every row is added whatever its status. Only the handler wiring
                            // depends on the status.
                            ActTransferRegBase_List.Add(ActTransferRegBase);
                        } while (dr.Read());

                        return ActTransferRegBase_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActTransferRegBase]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// isWrite picks write-off acts (types 6 and 11) or charge-on acts (types 7 and 12). The
        /// default clause assigned before the if is always replaced.
        /// </summary>
        public static TeltaRexBindingList<WriteCharge> GetActWriteCharge(int ObjectID, string FsrarID, bool isWrite = true)
        {
            try
            {
                // The initial four-type clause is overwritten on both branches of the if below, so
                // it never reaches the query.
                string type = "eed.type in (6,7,11,12)";

                if (isWrite)
                {
                    // isWrite true selects types 6 and 11.
                    type = "eed.type in (6,11)";
                }
                else
                {
                    // isWrite false selects types 7 and 12. These are also the types whose Note is
                    // read as TypeChargeOn below.
                    type = "eed.type in (7,12)";
                }

                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The type clause is built from fixed literals inside this method, never from
                    // caller input, so it can be joined into the SQL text.
                    query = "SELECT eed.ttnnumber AS opernumber, eed.editdoc AS filewritechargexml, eed.type AS typeint, eed.note AS note, eed.id AS baseeditdoc, eed.ttndate AS data, eed.identity AS identity, eed.ttnregid AS ttnreg, eed.docsum AS docsum, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed WHERE eed.objectid = :ObjectID AND " + type + " AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY 1 DESC";
                }
                else
                {
                    // ORDER BY 1 DESC sorts on the first column, eed.TTNNumber, so the highest
                    // numbers come first under the column's own type ordering.
                    query = "select eed.TTNNumber as [OperNumber],  eed.EditDoc as [FileWriteChargeXML], eed.type as [TypeInt], eed.note as [Note], eed.id as [BaseEditDoc], eed.TTNDate as [Data], eed.[Identity] as [Identity],  eed.TTNRegID as [TTNReg],  eed.docsum as [DocSum], (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from dbo.EGAISEditDoc eed  Where eed.ObjectID = @ObjectID and " + type + " and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID)  order by 1 desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // The list is created inside the command block here. An empty result still
                        // returns it empty rather than null.
                        TeltaRexBindingList<WriteCharge> WriteCharge_List = new TeltaRexBindingList<WriteCharge>();
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        // As in the other loaders, the reader is walked once with the first Read
                        // used as the empty check.
                        IDataReader dr = cmd.ExecuteReader();
                        
                        if (!dr.Read())
                        {
                            return WriteCharge_List;
                        }

                        do
                        {
                            // A new EditStatusActBalance is created for every row and receives
                            // only that row's property changes.
                            EditStatusActBalance FormExchWriteCharge = new EditStatusActBalance();
                            // Type and Registr come from one description split on '|': part 0 is
                            // the type text and part 1 the register, so a description without '|'
                            // throws. Note is split the same way, and part 0 goes to Enum.Parse,
                            // which accepts a member name or a number. Types 7 and 12 use
                            // TypeChargeOn, and every other type uses TypeWriteOff1. StatusInt,
                            // BaseHistoryID and DocSum are not guarded, so a document without
                            // history fails the whole load.
                            WriteCharge WriteCharge1 = new WriteCharge()
                            {
                                TypeInt = Convert.ToInt32(dr["TypeInt"]),
                                Type = EnumInfoTypeDocs.GetDescription((EnumInfoTypeDocs.InfoTypeDocs)Convert.ToInt32(dr["TypeInt"])).Split('|')[0],
                                Registr = EnumInfoTypeDocs.GetDescription((EnumInfoTypeDocs.InfoTypeDocs)Convert.ToInt32(dr["TypeInt"])).Split('|')[1],
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                FileWriteChargeXML = Encoding.Default.GetString((byte[])dr["FileWriteChargeXML"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = Convert.ToDateTime(dr["Data"]),
                                StatusInt = Convert.ToInt32(dr["StatusInt"]),
                                Status = EnumerationStatus.GetDescription((EnumerationStatusActWriteCharge.StatusActWriteCharge)Convert.ToInt32(dr["StatusInt"])),
                                Signatura = dr["Signatura"].ToString(),
                                Ticket = dr["Ticket"].ToString(),
                                BaseHistoryID = Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = string.IsNullOrWhiteSpace(dr["DocSendID"].ToString()) ? 0 : Convert.ToInt32(dr["DocSendID"]),
                                DocSumConfirm = Convert.ToDecimal(dr["DocSum"]),
                                Identity = dr["Identity"].ToString(),
                                Note = (Convert.ToInt32(dr["TypeInt"]) == 7 || Convert.ToInt32(dr["TypeInt"]) == 12) ? Description.GetDescription((TypeChargeOn)Convert.ToInt32(Enum.Parse(typeof(TypeChargeOn), dr["Note"].ToString().Split('|')[0]))) : Description.GetDescription((TypeWriteOff1)Convert.ToInt32(Enum.Parse(typeof(TypeWriteOff1), dr["Note"].ToString().Split('|')[0]))),
                                TTNReg = dr["TTNReg"].ToString()
                            };
                            // The form's handler is attached before the status switch, so it also
                            // hears changes made by ChangeNewStatus.
                            WriteCharge1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchWriteCharge.TTN_PropertyChanged);
                            // Statuses 1 and 3 keep waiting for a ticket. The other statuses are
                            // listed without one.
                            switch (WriteCharge1.StatusInt)
                            {
                                // Status 1: attach the ticket handler, then call it once to start
                                // waiting.
                                case 1:
                                    WriteCharge1.GetTicket += WriteCharge1.ChangeNewStatus;
                                    WriteCharge1.ChangeNewStatus(WriteCharge1);
                                    break;
                                // Status 3 gets the same wiring as status 1.
                                case 3:
                                    WriteCharge1.GetTicket += WriteCharge1.ChangeNewStatus;
                                    WriteCharge1.ChangeNewStatus(WriteCharge1);
                                    break;
                            }

                            // Rows in any status are listed. Those with statuses other than 1 and
                            // 3 just have no ticket handler.
                            WriteCharge_List.Add(WriteCharge1);
                        } while (dr.Read());

                        return WriteCharge_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActWriteCharge]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Bulk-copies stamp rows into egaisexcise. The DataTable must use the mapped column names.
        /// A null or empty table counts as success.
        /// </summary>
        public static bool AddExcise(DataTable DT)
        {
            try
            {
                // An empty or missing table sends nothing to the database and logs no success
                // message.
                if (DT == null || DT.Rows.Count == 0)
                {
                    return true;
                }

                // Bulk uses the table name as the target, so the caller's table is renamed as a
                // side effect.
                DT.TableName = "egaisexcise";

                // Each pair maps a DataTable column to the destination column of the same name, so
                // DT has to use these exact column names.
                var columnMappings = new List<(string, string)>
                {
                    ("ObjectID", "ObjectID"), 
                    ("GoodID", "GoodID"), 
                    ("FormA", "FormA"), 
                    ("FormB", "FormB"), 
                    ("Excise", "Excise"), 
                    ("EditedDateTime", "EditedDateTime"), 
                    ("Status", "Status"), 
                    ("TTNUTMID", "TTNUTMID"), 
                    ("Quantity", "Quantity"), 
                    ("Note", "Note"),
                    ("FsrarID", "FsrarID")
                };

                using (var QueryProvider = new QueryProvider())
                {
                    // A false result from Bulk is passed on without a log entry from this method.
                    if (!QueryProvider.Bulk(DT, columnMappings, 0))
                    {
                        return false;
                    }

                    // The logged count is DT.Rows.Count, the number of rows handed to Bulk, not a
                    // count reported back by the database.
                    AppLogs.MessageLog(null, $"Method: DatabaseEgaismanager.AddExcise() \n Было добавлено {DT.Rows.Count} марок");
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.AddExcise]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns the highest status for a document, ignoring 16–20 and 99. If the query fails,
        /// including when it finds no rows, it returns 1, because OldMaxStatus still holds 0 and
        /// the catch adds 1.
        /// </summary>
        public static int OldMaxStatus(int DocEditID)
        {
            // Declared outside the try so the catch can use it. It is still 0 there, because the
            // only assignment is the statement that throws.
            int OldMaxStatus = 0;
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // For example, history statuses 1, 2 and 17 give 2, because 17 is excluded
                    // before MAX is taken.
                    query = "SELECT MAX(status) FROM egaishistorydoc WHERE doceditid = :DocEditID AND status NOT IN (16, 17, 18, 19, 20, 99)";
                }
                else
                {
                    query = "select max(status) from EGAISHistoryDoc where DocEditID = @DocEditID and status not in (16, 17, 18, 19, 20, 99)";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Only DocEditID is bound. The excluded statuses are literals in the text.
                        cmd.AddParameter("DocEditID", DocEditID);

                        // MAX over no rows gives NULL, and casting that to int throws, which leads
                        // to the catch value of 1.
                        OldMaxStatus = (int)cmd.ExecuteScalar();
                        return OldMaxStatus;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.OldMaxStatus]", ELogStatus.Error);
                return OldMaxStatus + 1;
            }
        }

        /// <summary>
        /// The same as OldMaxStatus, but for returns, ignoring statuses 15–18.
        /// </summary>
        public static int OldMaxStatusReturn(int DocEditID)
        {
            int OldMaxStatus = 0;
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // For example, history statuses 2, 4 and 15 give 4. Status 20, which
                    // OldMaxStatus excludes, is counted here.
                    query = "SELECT MAX(status) FROM egaishistorydoc WHERE doceditid = :DocEditID AND status NOT IN (15, 16, 17, 18)";
                }
                else
                {
                    query = "select max(status) from EGAISHistoryDoc where DocEditID = @DocEditID and status not in (15, 16, 17, 18)";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("DocEditID", DocEditID);

                        // The cast expects a boxed int. A NULL MAX result from no matching rows
                        // throws here just as in OldMaxStatus, and the catch returns 1.
                        OldMaxStatus = (int)cmd.ExecuteScalar();
                        return OldMaxStatus;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.OldMaxStatusReturn]", ELogStatus.Error);
                return OldMaxStatus + 1;
            }
        }

        /// <summary>
        /// Deletes one document together with its history, tickets and send records. Type is used
        /// only in the log text.
        /// </summary>
        public static void DeleteEgaisDoc(int BaseEditDoc, string Type)
        {
            try
            {
                // All four texts are built first. Each one filters only by the edit document id.
                string queryEd, queryHd, queryT, queryS;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    queryEd = "DELETE FROM egaiseditdoc WHERE id = :BaseEditDoc";
                    queryHd = "delete from egaishistorydoc where doceditid = :BaseEditDoc";
                    queryT = "DELETE FROM egaistickets WHERE docsendid IN (SELECT id FROM egaissendutm WHERE doceditid = :BaseEditDoc)";
                    queryS = "DELETE FROM egaissendutm WHERE doceditid = :BaseEditDoc";
                }
                else
                {
                    queryEd = "delete from egaiseditdoc where id = @BaseEditDoc";
                    queryHd = "delete from egaishistorydoc where doceditid = @BaseEditDoc";
                    queryT = "delete from egaistickets where docsendid in (select id from egaissendutm where doceditid = @BaseEditDoc)";
                    queryS = "delete from egaissendutm where doceditid = @BaseEditDoc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    // The four commands sit in nested using blocks, so all are disposed together
                    // when the deletes finish or one of them throws.
                    using (var cmdEd = QueryProvider.CreateCommand(queryEd, System.Data.CommandType.Text))
                    {
                        using (var cmdHd = QueryProvider.CreateCommand(queryHd, System.Data.CommandType.Text))
                        {
                            using (var cmdT = QueryProvider.CreateCommand(queryT, System.Data.CommandType.Text))
                            {
                                using (var cmdS = QueryProvider.CreateCommand(queryS, System.Data.CommandType.Text))
                                {
                                    // Each command needs its own parameter, so the same id is
                                    // added once per command.
                                    cmdEd.AddParameter("@BaseEditDoc", BaseEditDoc);
                                    cmdHd.AddParameter("@BaseEditDoc", BaseEditDoc);
                                    cmdT.AddParameter("@BaseEditDoc", BaseEditDoc);
                                    cmdS.AddParameter("@BaseEditDoc", BaseEditDoc);

                                    // Tickets are deleted before sends because they are found
                                    // through a subquery on egaissendutm, so the sends must still
                                    // exist at that point. The edit document can go first since
                                    // the remaining steps only use its id value. The four
                                    // statements share no transaction, so a failure partway leaves
                                    // the later tables untouched.
                                    cmdEd.ExecuteNonQuery();
                                    // History rows are keyed by doceditid, so they can still be
                                    // found and deleted after the edit row is gone.
                                    cmdHd.ExecuteNonQuery();
                                    cmdT.ExecuteNonQuery();
                                    // Sends are deleted last, after the tickets that were found
                                    // through them.
                                    cmdS.ExecuteNonQuery();

                                    // The log line is written only when all four statements ran
                                    // without an exception. It does not say how many rows each one
                                    // removed.
                                    AppLogs.MessageLog("Документ " + Type + " был удален.");
                                }
                            }
                        }
                    }   
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "MethodName: [DataBaseEgaisManager.DeleteEgaisDoc]", ELogStatus.Error);
            }
        }

        /// <summary>
        /// Bulk-copies the link rows between stock operations, FormA/FormB and the UTM document. A
        /// null or empty table counts as success.
        /// </summary>
        public static bool AddEgOperations(DataTable DT)
        {
            try
            {
                // As in AddExcise, an empty or missing table returns true without touching the
                // database.
                if (DT == null || DT.Rows.Count == 0)
                {
                    return true;
                }

                // Bulk takes the target from the table name, as in AddExcise, so the caller's
                // DataTable is renamed here.
                DT.TableName = "egaisoperations";

                // Six columns are mapped to destination columns of the same name. Other columns in
                // DT are not listed.
                var columnMappings = new List<(string, string)>
                {
                    ("OperNumber", "OperNumber"), 
                    ("TTNUTMID", "TTNUTMID"), 
                    ("GoodID", "GoodID"), 
                    ("FormA", "FormA"), 
                    ("FormB", "FormB"), 
                    ("QuantityOper", "QuantityOper")
                };

                using (var QueryProvider = new QueryProvider())
                {
                    // Bulk's result is returned as it is. Unlike AddExcise, no row count is logged
                    // on success.
                    return QueryProvider.Bulk(DT, columnMappings, 0);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.AddEgOperations]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Sets the quantity of stock operation rows that are matched by type, number, object and
        /// the note ЕГАИС/ followed by the FormB. The note has to be written in exactly that form
        /// for the row to be found.
        /// </summary>
        public static void UpdateOperations(decimal Quantity, int OperType, int DocNumber, int ObjectID, string FormaB)
        {
            try
            {
                string query = string.Empty;

                // A row matches only if all four keys agree: operation type, document number,
                // object and the exact note text built from FormaB.
                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // PostgreSQL joins strings with ||, SQL Server with +. Both produce the same
                    // 'ЕГАИС/' + FormB text.
                    query = "UPDATE operations SET quantity = :Quantity WHERE opertype = :OperType AND docnumber = :DocNumber AND objectid = :ObjectID AND note = 'ЕГАИС/' || :FormaB";
                }
                else
                {
                    query = "UPDATE Operations Set Quantity = @Quantity WHERE OperType = @OperType AND DocNumber = @DocNumber AND ObjectID = @ObjectID AND NOTE = 'ЕГАИС/' + @FormaB";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Quantity replaces the stored value rather than being added to it.
                        cmd.AddParameter("Quantity", Quantity);
                        cmd.AddParameter("OperType", OperType);
                        cmd.AddParameter("DocNumber", DocNumber);
                        cmd.AddParameter("ObjectID", ObjectID);
                        cmd.AddParameter("FormaB", FormaB);

                        // Every row matching all four conditions gets the same quantity, so two
                        // lines of one document with the same FormB note both change.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.UpdateOperations]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Tags a sale operation with the register document number and the ЕГАИС/FormB note. That
        /// note is what UpdateOperations and DeleteOneRowOperations later match on.
        /// </summary>
        public static void UpdateOperationsSale(string docNumber, string formaB, int opID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The DocInNote written here is what GetActReturn, GetActSale and
                    // GetActTransferObject join on when they look up an operations document number
                    // for an act's TTNNumber.
                    query = "UPDATE operations SET docinnote = :docNumber, note = 'ЕГАИС/' || :formaB WHERE id = :opID";
                }
                else
                {
                    query = "UPDATE Operations Set DocInNote = @docNumber, Note = 'ЕГАИС/' + @formaB WHERE ID = @opID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // opID alone selects the row, so at most the operation with that id
                        // changes.
                        cmd.AddParameter("opID", opID);
                        cmd.AddParameter("docNumber", docNumber);
                        // Parameter names are matched without regard to case here (FormaB against
                        // :formaB), so this relies on the provider's name lookup.
                        cmd.AddParameter("FormaB", formaB);

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.UpdateOperationsSale]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Deletes the stock operation rows carrying the ЕГАИС/FormB note. Every row that matches
        /// is removed, not only one.
        /// </summary>
        public static void DeleteOneRowOperations(int OperType, int DocNumber, int ObjectID, string FormaB)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Same four keys as the quantity update, so this deletes exactly the rows that
                    // update would change.
                    query = "DELETE FROM operations WHERE opertype = :OperType AND docnumber = :DocNumber AND objectid = :ObjectID AND note = 'ЕГАИС/' || :FormaB";
                }
                else
                {
                    query = "Delete From Operations WHERE OperType = @OperType AND DocNumber = @DocNumber AND ObjectID = @ObjectID AND NOTE = 'ЕГАИС/' + @FormaB";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("OperType", OperType);
                        cmd.AddParameter("DocNumber", DocNumber);
                        cmd.AddParameter("ObjectID", ObjectID);
                        cmd.AddParameter("FormaB", FormaB);

                        // No row count is checked, so deleting nothing is not reported.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.DeleteOneRowOperations]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Sets the status on every line of one stock document for the object.
        /// </summary>
        public static void UpdateOperations(int Status, int OperType, int DocNumber, int ObjectID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Unlike the quantity overload, there is no note filter, so every line of the
                    // document changes status whatever its FormB.
                    query = "UPDATE operations SET status = :Status WHERE opertype = :OperType AND docnumber = :DocNumber AND objectid = :ObjectID";
                }
                else
                {
                    query = "UPDATE Operations Set status = @Status WHERE OperType = @OperType AND DocNumber = @DocNumber AND ObjectID = @ObjectID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("Status", Status);
                        cmd.AddParameter("OperType", OperType);
                        cmd.AddParameter("DocNumber", DocNumber);
                        cmd.AddParameter("ObjectID", ObjectID);

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DataBaseEgaisManager.UpdateOperations]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Changes the status of every egaisexcise row holding this stamp, across all objects,
        /// because the filter is on the stamp alone.
        /// </summary>
        public static void UpdateEgaisExcise(string Excise, int status)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The stamp is compared as stored, without removing character 29, unlike
                    // UpdateEgaisExciseBeer.
                    query = "UPDATE egaisexcise SET status = :status WHERE excise = :excise";
                }
                else
                {
                    query = "UPDATE Egaisexcise set status = @status where excise = @excise";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Parameters are added with @ here. The PostgreSQL text names them :excise
                        // and :status.
                        cmd.AddParameter("@excise", Excise);
                        cmd.AddParameter("@status", status);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.UpdateEgaisExcise]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Copies one status 11 row for the stamp and FormB as a new row with status 0, leaving the
        /// original in place. Character 29 (the GS separator) is removed before comparing, so the
        /// caller must pass the stamp without it.
        /// </summary>
        public static void UpdateEgaisExciseBeer(string Excise, string formb)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Nothing is copied when no status 11 row matches. LIMIT 1 and TOP 1 make sure
                    // at most one row is inserted even when the stamp is stored more than once.
                    query = "INSERT INTO egaisexcise (objectid, goodid, quantity, forma, formb, excise, editeddatetime, status, ttnutmid, note, fsrarid) SELECT objectid, goodid, quantity, forma, formb, excise, editeddatetime, 0, ttnutmid, note, fsrarid FROM egaisexcise WHERE REPLACE(excise, CHR(29), '') = :excise AND status = 11 AND formb = :formb LIMIT 1";
                }
                else
                {
                    // On SQL Server, TOP 1 has the same effect as LIMIT 1. Neither text has an
                    // ORDER BY, so when several rows match, which one is copied is left to the
                    // database.
                    query = "INSERT INTO [EGAISExcise] ([ObjectID], [GoodID], [Quantity], [FormA], [FormB], [Excise], [EditedDateTime], [Status], [TTNUTMID], [Note], [FsrarID]) SELECT TOP 1 [ObjectID], [GoodID], [Quantity], [FormA], [FormB], [Excise], [EditedDateTime], 0, [TTNUTMID], [Note], [FsrarID] FROM [EGAISExcise] WHERE REPLACE([Excise], CHAR(29), '') = @excise AND [Status] = 11 AND [FormB] = @formb";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // excise is compared after character 29 is removed from the stored value,
                        // while formb must match exactly.
                        cmd.AddParameter("@excise", Excise);
                        cmd.AddParameter("@formb", formb);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.UpdateEgaisExcise]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Marks the opertype 106 alcohol operation for this FormB as done. Its id is taken from
        /// the ttnutmid of the first status 11 stamp row. When no stamp matches, the subquery is
        /// NULL and no row is updated.
        /// </summary>
        public static void UpdateOperationsAlcohol(string formb, string excise)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // status is set to 'True'. GetExciseBeerDraft lists only stamps whose opertype
                    // 106 operation has status 'false', so a stamp handled here drops out of that
                    // list.
                    query = "UPDATE operationsalcohol SET status = 'True' WHERE formb = :formb AND opertype = 106 AND id = (SELECT ttnutmid FROM egaisexcise WHERE excise = :excise AND status = 11 AND formb = :formb ORDER BY id LIMIT 1)";
                }
                else
                {
                    query = "UPDATE operationsalcohol set status = 'True' where formb = @formb and opertype = 106 and id = (select top 1 ttnutmid from egaisexcise where excise = @excise and status = 11 and formb = @formb)";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // formb appears twice in each text but is bound once. Both places read the
                        // same named parameter.
                        cmd.AddParameter("@formb", formb);
                        cmd.AddParameter("@excise", excise);
                        // There is no check that a row was updated, so a stamp without a status 11
                        // row passes without notice.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.UpdateOperationsAlcohol]", ELogStatus.Error);
                return;
            }
        }

        /// <summary>
        /// Loads type 9 documents for the object. The command has no timeout because the correlated
        /// subqueries run once per row.
        /// </summary>
        public static TeltaRexBindingList<QueryAllTTN> GetNotProcessedTTN(int ObjectID, string FsrarID)
        {
            try
            {
                TeltaRexBindingList<QueryAllTTN> NotProcessedTTN_List = new TeltaRexBindingList<QueryAllTTN>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // ORDER BY 5 sorts on eed.ttndate, the fifth select column, newest first.
                    query = "SELECT eed.type AS inttype, eed.ttnnumber AS opernumber, eed.editdoc AS filenotprocessedttn, eed.id AS baseeditdoc, eed.ttndate AS data, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket1, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed WHERE eed.objectid = :ObjectID AND eed.type = 9 AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY 5 DESC";
                }
                else
                {
                    query = "select eed.type as [intType], eed.TTNNumber as [OperNumber],  eed.EditDoc as [FileNotProcessedTTN], eed.id as [BaseEditDoc], eed.TTNDate as [Data], (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket1], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from dbo.EGAISEditDoc eed WHERE eed.ObjectID = @ObjectID and eed.type =9 and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID)  order by 5 desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.CommandTimeout = 0;
                        // FsrarID is bound before ObjectID here. Binding is by name, so the order
                        // has no effect.
                        cmd.AddParameter("@FsrarID", FsrarID);
                        cmd.AddParameter("@ObjectID", ObjectID);

                        IDataReader dr = cmd.ExecuteReader();
                        
                        if (!dr.Read())
                        {
                            return NotProcessedTTN_List;
                        }
                        
                        do
                        {
                            // Optional columns are checked against DBNull directly. A document
                            // with no history row gets status 1, and missing send, ticket or
                            // history values become empty text or 0. Data has no check, so a NULL
                            // TTNDate throws and the load returns null.
                            QueryAllTTN NotProcessedTTN = new QueryAllTTN()
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                FileNotProcessedTTN = dr["FileNotProcessedTTN"] == DBNull.Value ? string.Empty : Encoding.Default.GetString((byte[])dr["FileNotProcessedTTN"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = Convert.ToDateTime(dr["Data"]),
                                statusInt = dr["StatusInt"] == DBNull.Value ? 1 : Convert.ToInt32(dr["StatusInt"]),
                                Signatura = dr["Signatura"] == DBNull.Value ? string.Empty : dr["Signatura"].ToString(),
                                Ticket1 = dr["Ticket1"] == DBNull.Value ? string.Empty : dr["Ticket1"].ToString(),
                                BaseHistoryID = dr["BaseHistoryID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = dr["DocSendID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["DocSendID"])
                            };
                            // StatusInt is set after construction, from the read value, so any
                            // logic in its setter runs on the final value.
                            NotProcessedTTN.StatusInt = NotProcessedTTN.statusInt;
                            // The status text is derived after the StatusInt setter ran, from the
                            // StatusNotProcessed description of that number.
                            NotProcessedTTN.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusNotProcessed)NotProcessedTTN.StatusInt);
                            // A new EditStatusQueryAllTTN per row, whose TTN_PropertyChanged
                            // receives that row's changes.
                            EditStatusQueryAllTTN FormExchQueryAllTTN = new EditStatusQueryAllTTN();
                            NotProcessedTTN.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchQueryAllTTN.TTN_PropertyChanged);
                            // Every row gets the ticket handler whatever its status, unlike the
                            // act loaders, which wire it only for chosen statuses.
                            NotProcessedTTN.GetTicket += NotProcessedTTN.ChangeNewStatus;
                            NotProcessedTTN.ChangeNewStatus(NotProcessedTTN);
                            NotProcessedTTN_List.Add(NotProcessedTTN);
                        } while (dr.Read());

                        return NotProcessedTTN_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetNotProcessedTTN]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads type 10 requests, ordered by TTNNumber cast to smallint. A number that is not
        /// numeric, or is above 32767, makes the whole query fail.
        /// </summary>
        public static TeltaRexBindingList<ReAnswerTTN> GetReAnswerTTN(int ObjectID, string FsrarID)
        {
            try
            {
                TeltaRexBindingList<ReAnswerTTN> ReAnswerTTN_List = new TeltaRexBindingList<ReAnswerTTN>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Casting TTNNumber to a number makes '12' sort above '9' in the descending
                    // order, where a plain text sort would put '9' first.
                    query = "SELECT eed.ttnnumber AS opernumber, eed.ttnregid AS ttnregid, eed.editdoc AS filegetttn, eed.id AS baseeditdoc, eed.datetimestartedit AS createdate, eed.datetimeendedit AS senddate, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket1, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed WHERE eed.objectid = :ObjectID AND eed.type = 10 AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY CAST(eed.ttnnumber AS SMALLINT) DESC";
                }
                else
                {
                    query = "Select eed.TTNNumber as [OperNumber], eed.TTNRegID as [TTNRegID], eed.EditDoc as [FileGetTTN], eed.id as [BaseEditDoc], eed.DateTimeStartEdit as [CreateDate], eed.DateTimeEndEdit as [SendDate],   (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket1], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from EGAISEditDoc eed WHERE eed.ObjectID = @ObjectID and eed.type = 10 and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID)  order by cast(eed.TTNNumber as smallint) desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // No command timeout, as in GetNotProcessedTTN, because the same per-row
                        // subqueries are used.
                        cmd.CommandTimeout = 0;
                        cmd.AddParameter("@FsrarID", FsrarID);
                        cmd.AddParameter("@ObjectID", ObjectID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ReAnswerTTN_List;
                        }

                        do
                        {
                            // CreateDate and SendDate are converted without a check, so a request
                            // with no DateTimeEndEdit throws and the load returns null. A missing
                            // status becomes 1, as in GetNotProcessedTTN.
                            ReAnswerTTN ReAnswerTTN = new ReAnswerTTN()
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                TTNRegID = dr["TTNRegID"].ToString(),
                                FileGetTTN = dr["FileGetTTN"] == DBNull.Value ? string.Empty : Encoding.Default.GetString((byte[])dr["FileGetTTN"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                CreateDate = Convert.ToDateTime(dr["CreateDate"]),
                                SendDate = Convert.ToDateTime(dr["SendDate"]),
                                statusInt = dr["StatusInt"] == DBNull.Value ? 1 : Convert.ToInt32(dr["StatusInt"]),
                                Signatura = dr["Signatura"] == DBNull.Value ? string.Empty : dr["Signatura"].ToString(),
                                Ticket1 = dr["Ticket1"] == DBNull.Value ? string.Empty : dr["Ticket1"].ToString(),
                                BaseHistoryID = dr["BaseHistoryID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = dr["DocSendID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["DocSendID"])
                            };

                            // The backing statusInt is copied into StatusInt after construction,
                            // the same two-step pattern as in GetNotProcessedTTN.
                            ReAnswerTTN.StatusInt = ReAnswerTTN.statusInt;
                            // Status uses the StatusReAnswer enum of
                            // EnumerationStatusNotProceesed, not StatusNotProcessed.
                            ReAnswerTTN.Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusReAnswer)ReAnswerTTN.StatusInt);
                            // No PropertyChanged or GetTicket handler is attached to rows from
                            // this loader.
                            ReAnswerTTN_List.Add(ReAnswerTTN);
                        } while (dr.Read());

                        return ReAnswerTTN_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetReAnswerTTN]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads type 13 FormB queries with their parsed contents. A document with no history row
        /// makes the status conversion throw.
        /// </summary>
        public static TeltaRexBindingList<FileQueryFormB> GetActQueryFormb(int ObjectID, string FsrarID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Only the history status and history id are selected. Unlike the other
                    // loaders, there are no send, signature or ticket columns.
                    query = "SELECT eed.ttnnumber AS opernumber, eed.editdoc AS filedocqueryformb, eed.id AS baseeditdoc, eed.datetimestartedit AS createdate, eed.datetimeendedit AS data, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid FROM egaiseditdoc eed WHERE eed.objectid = :ObjectID AND eed.type = 13 AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY CAST(eed.ttnnumber AS SMALLINT) DESC";
                }
                else
                {
                    query = "Select eed.TTNNumber as [OperNumber],  eed.EditDoc as [FileDocQueryFormB], eed.id as [BaseEditDoc], eed.DateTimeStartEdit as [CreateDate], eed.DateTimeEndEdit as [Data],   (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID] from EGAISEditDoc eed WHERE eed.ObjectID = @ObjectID and eed.type = 13 and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID)  order by cast(eed.TTNNumber as smallint) desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        // The list is built inside the command block. An empty result returns it
                        // empty.
                        TeltaRexBindingList<FileQueryFormB> ActQueryFormB_List = new TeltaRexBindingList<FileQueryFormB>();
                        IDataReader dr = cmd.ExecuteReader();
                        
                        if (!dr.Read())
                        {
                            return ActQueryFormB_List;
                        }

                        do
                        {
                            // The decoded XML text is handed to FEgais.GetListQueryFormB, and its
                            // result becomes QueryFormBXML. Date comes from DateTimeEndEdit,
                            // aliased Data, not from the start time selected as CreateDate.
                            // EditDoc and BaseHistoryID are not guarded, so a NULL in either
                            // throws.
                            FileQueryFormB ActQueryFormB = new FileQueryFormB
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                QueryFormBXML = FEgais.GetListQueryFormB(Encoding.Default.GetString((byte[])dr["FileDocQueryFormB"])),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                BaseHistoryID = Convert.ToInt32(dr["BaseHistoryID"]),
                                StatusInt = Convert.ToInt32(dr["StatusInt"]),
                                Date = Convert.ToDateTime(dr["Data"]),
                                Status = EnumerationStatusQueryFormB.GetDescription((EnumerationStatusQueryFormB.StatusDocQueryFormB)Convert.ToInt32(dr["StatusInt"]))
                            };
                            ActQueryFormB_List.Add(ActQueryFormB);
                        } while (dr.Read());

                        return ActQueryFormB_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActQueryFormb]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads goods queries. The type 15 is passed as a parameter rather than written into the
        /// text.
        /// </summary>
        public static TeltaRexBindingList<FileQueryGoods> GetActQueryGoods(int ObjectID, string FsrarID)
        {
            try
            {
                TeltaRexBindingList<FileQueryGoods> FileQueryGoods_List = new TeltaRexBindingList<FileQueryGoods>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The aliases are written in mixed case, but PostgreSQL folds unquoted aliases
                    // to lower case. The reader therefore sees the same lower-case names as in the
                    // other loaders' texts.
                    query = "SELECT eed.ttnnumber AS OperNumber, eed.editdoc AS FileDocQueryGoods, eed.id AS BaseEditDoc, eed.datetimestartedit AS CreateDate, eed.datetimeendedit AS Data, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS StatusInt, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS BaseHistoryID FROM egaiseditdoc eed WHERE eed.objectid = :ObjectID AND eed.type = :type AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY CAST(eed.ttnnumber AS SMALLINT) DESC";
                }
                else
                {
                    query = "Select eed.TTNNumber as [OperNumber],  eed.EditDoc as [FileDocQueryGoods], eed.id as [BaseEditDoc], eed.DateTimeStartEdit as [CreateDate], eed.DateTimeEndEdit as [Data],   (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID] from EGAISEditDoc eed WHERE eed.ObjectID = @ObjectID and eed.type = @type and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID)  order by cast(eed.TTNNumber as smallint) desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@type", 15);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        IDataReader dr = cmd.ExecuteReader();
                        
                        if (!dr.Read())
                        {
                            return FileQueryGoods_List;
                        }

                        do
                        {
                            // Built the same way as in GetActQueryFormb, with
                            // FEgais.GetListQueryGoods parsing the XML. A document without history
                            // fails at the StatusInt conversion.
                            FileQueryGoods FileQueryGoods = new FileQueryGoods
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                QueryGoodsXML = FEgais.GetListQueryGoods(Encoding.Default.GetString((byte[])dr["FileDocQueryGoods"])),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                BaseHistoryID = Convert.ToInt32(dr["BaseHistoryID"]),
                                StatusInt = Convert.ToInt32(dr["StatusInt"]),
                                Date = Convert.ToDateTime(dr["Data"]),
                                Status = EnumerationStatusQueryGoods.GetDescription((EnumerationStatusQueryGoods.StatusDocQueryGoods)Convert.ToInt32(dr["StatusInt"]))
                            };
                            FileQueryGoods_List.Add(FileQueryGoods);
                        } while (dr.Read());

                        return FileQueryGoods_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActQueryGoods]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Saves an edited document and writes its new id into idbd.EditDocID. It returns true only
        /// when that id is positive.
        /// </summary>
        public static bool InsertEditDoc_v2(InsertDataBaseDoc idbd)
        {
            try
            {
                string query = string.Empty;

                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    // The column list and the placeholders are in the same order. ttnutmid links
                    // this row to the egaisutmdoc row that GetTTNBase joins on.
                    query = "INSERT INTO egaiseditdoc (ttnutmid, editdoc, type, datetimestartedit, datetimeendedit, note, shipperid, ttnnumber, ttnregid, ttndate, identity, docsum, docsumconfirm, objectid, fsrarid) " +
                        "VALUES (:TTNUTMID, :EditDoc, :Type, :DateTimeStartEdit, :DateTimeEndEdit, :Note, :ShipperID, :TTNNumber, :TTNRegID, :TTNDate, :Identity, :DocSum, " +
                        ":DocSumConfirm, :ObjectID, :FsrarID) RETURNING id";
                }
                else
                {
                    query = "INSERT INTO [EGAISEditDoc] ([TTNUTMID], [EditDoc], [Type], [DateTimeStartEdit], [DateTimeEndEdit], [Note], [ShipperID], [TTNNumber], [TTNRegID], [TTNDate], [Identity], [DocSum], [DocSumConfirm], [ObjectID], [FSRARID]) " +
                        "VALUES (@TTNUTMID, @EditDoc, @Type, @DateTimeStartEdit, @DateTimeEndEdit, @Note, @ShipperID, @TTNNumber, @TTNRegID, @TTNDate, @Identity, @DocSum , @DocSumConfirm, @ObjectID, @FsrarID) " +
                        "SELECT SCOPE_IDENTITY()";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // EditDoc is passed as a SqlParameter of type varbinary sized to the data.
                        // idbd.EditDoc must not be null, because .Length would throw before the
                        // insert runs.
                        SqlParameter parms = new SqlParameter("@EditDoc", SqlDbType.VarBinary)
                        {
                            Direction = ParameterDirection.Input,
                            Size = idbd.EditDoc.Length,
                            Value = idbd.EditDoc
                        };

                        // The varbinary parameter goes straight into cmd.Parameters rather than
                        // through AddParameter, so its type and size are set explicitly.
                        cmd.Parameters.Add(parms);
                        // The loaders join egaiseditdoc.ttnutmid to egaisutmdoc.id, so this value
                        // decides which UTM message the edited document is listed under.
                        // InsertUTMDoc_v2 leaves that id in the same field.
                        cmd.AddParameter("@TTNUTMID", idbd.TTNUTMID);
                        cmd.AddParameter("@Type", idbd.Type);
                        cmd.AddParameter("@DateTimeStartEdit", idbd.DateTimeStartEdit);
                        cmd.AddParameter("@DateTimeEndEdit", idbd.DateTimeEndEdit);
                        cmd.AddParameter("@Note", idbd.Note);
                        // ShipperID is written as given, including 0. The long UpdateEditDoc
                        // overload later writes it only when it is not 0.
                        cmd.AddParameter("@ShipperID", idbd.ShipperID);
                        cmd.AddParameter("@TTNNumber", idbd.TTNNumber);
                        cmd.AddParameter("@TTNRegID", idbd.TTNRegID);
                        // TTNDate is the column several loaders sort on through ORDER BY 5.
                        cmd.AddParameter("@TTNDate", idbd.TTNDate);
                        cmd.AddParameter("@Identity", idbd.Identity);
                        cmd.AddParameter("@DocSum", idbd.DocSum);
                        cmd.AddParameter("@DocSumConfirm", idbd.DocSumConfirm);
                        cmd.AddParameter("@ObjectID", idbd.ObjectID);
                        cmd.AddParameter("@FsrarID", idbd.FsrarID);
                        // EditDocID is overwritten before the positive check, so a result of 0
                        // leaves 0 there. InsertHistoryDoc_v2 and InsertSendUTM_v2 read this field
                        // next.
                        idbd.EditDocID = Convert.ToInt32(cmd.ExecuteScalar());
                        return (idbd.EditDocID) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.InsertEditDoc_v2]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Adds a history row using idbd.EditDocID and mirrors it into FEgais.BsHistoryDoc_List, so
        /// the on-screen history updates without being reloaded.
        /// </summary>
        public static bool InsertHistoryDoc_v2(InsertDataBaseDoc idbd)
        {
            try
            {
                string query = string.Empty;

                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    query = "INSERT INTO egaishistorydoc (doceditid, type, note, status, datetimeedit) VALUES (:DocEditID, :Type, :Note, :Status, :DateTimeEdit) RETURNING id";
                }
                else
                {
                    query = "INSERT INTO [dbo].[EGAISHistoryDoc] ([DocEditID], [Type], [Note], [Status], [DateTimeEdit]) " +
                        "VALUES (@DocEditID, @Type, @Note, @Status, @DateTimeEdit) " +
                        "SELECT SCOPE_IDENTITY()";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // DocEditID is idbd.EditDocID, the id InsertEditDoc_v2 wrote, so that
                        // insert must have run on the same object first.
                        cmd.AddParameter("@DocEditID", idbd.EditDocID);
                        cmd.AddParameter("@Type", idbd.Type);
                        cmd.AddParameter("@Note", idbd.Note);
                        // idbd.StatusInt becomes the status the loaders read back as current while
                        // this is the document's newest history row.
                        cmd.AddParameter("@Status", idbd.StatusInt);
                        // The end-of-edit time doubles as the history time, so both show the same
                        // moment.
                        cmd.AddParameter("@DateTimeEdit", idbd.DateTimeEndEdit);

                        // HistoryDocID is overwritten with the new id. A null scalar gives 0 and a
                        // false return.
                        idbd.HistoryDocID = Convert.ToInt32(cmd.ExecuteScalar());

                        // The in-memory entry carries type, time, document and status, the same
                        // four fields GetHistoryDoc reads from the table, but no id or note.
                        LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.HistoryDoc hd = new LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.HistoryDoc()
                        {
                            Type = idbd.Type,
                            DatetimeEdit = idbd.DateTimeEndEdit,
                            DocEditID = idbd.EditDocID,
                            StatusInt = idbd.StatusInt
                        };

                        // The in-memory list is updated even if the returned id is 0, so it can
                        // show a step that the table lacks.
                        FEgais.BsHistoryDoc_List.Add(hd);

                        return (idbd.HistoryDocID) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.InsertHistoryDoc_v2]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Records an outgoing message and writes the new send id into idbd.DocSendID.
        /// </summary>
        public static bool InsertSendUTM_v2(InsertDataBaseDoc idbd)
        {
            try
            {
                string query = string.Empty;

                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    query = "INSERT INTO egaissendutm (doceditid, type, sendxml, signatura, sendstatus, objectid) VALUES (:DocEditID, :Type, :SendXML, :Signatura, 0, :ObjectID) RETURNING id";
                }
                else
                {
                    query = "INSERT INTO [dbo].[EGAISSendUTM]([DocEditID], [Type], [SendXML], [Signatura], [SendStatus], ObjectID) VALUES (@DocEditID, @Type, @SendXML, @Signatura, 0, @ObjectID) " +
                        " SELECT SCOPE_IDENTITY()";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // The send is tied to idbd.EditDocID, so that field has to be set by
                        // InsertEditDoc_v2 or by the caller first.
                        cmd.AddParameter("@DocEditID", idbd.EditDocID);
                        cmd.AddParameter("@Type", idbd.Type);
                        cmd.AddParameter("@SendXML", idbd.SendXML);
                        cmd.AddParameter("@Signatura", idbd.Signatura);
                        cmd.AddParameter("@ObjectID", idbd.ObjectID);

                        // GetQuantityRegistrBase joins egaisutmdoc.docsendid to this id, and
                        // InsertUTMDoc_v2 writes idbd.DocSendID into that column. Calling it later
                        // with the same idbd therefore links the stored reply to this send.
                        idbd.DocSendID = Convert.ToInt32(cmd.ExecuteScalar());
                        return (idbd.DocSendID) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.InsertSendUTM_v2]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Lists stamps of an object in the given status. For status 5 it returns one row per good
        /// with the quantity summed, and the id, forms and stamp left blank.
        /// </summary>
        public static TeltaRexBindingList<ExciseForms> GetExciseFormsOpenRev(int ObjectID, int Status)
        {
            try
            {
                TeltaRexBindingList<ExciseForms> ExciseFormsOpenRev_List = new TeltaRexBindingList<ExciseForms>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Plain case: one row per stamp of the object in the requested status.
                    query = "SELECT id, goodid, formb, forma, excise, status, quantity FROM egaisexcise WHERE objectid = :ObjectID AND status = :Status";

                    // Status 5 switches to a grouped text that sums quantity per good. The
                    // ExciseForms built below then get id 0 and empty forms and stamp.
                    if (Status == 5)
                    {
                        query = "SELECT 0 AS id, goodid, '' AS formb, '' AS forma, '' AS excise, SUM(quantity) AS quantity, 5 AS status FROM egaisexcise WHERE objectid = :ObjectID AND status = :Status GROUP BY goodid";
                    }
                }
                else
                {
                    query = "select id, goodid, formb, forma, excise, status, quantity from egaisexcise where objectid = @ObjectID and status = @Status";

                    if (Status == 5)
                    {
                        query = "select 0 as id, goodid, '' as formb, '' as forma, '' as excise, sum(quantity) as quantity, 5 as status from egaisexcise where objectid = @ObjectID and status = @Status group by goodid";
                    }
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        // The status is bound as a parameter in the grouped text too, even though
                        // 5 is written into its select list.
                        cmd.AddParameter("@Status", Status);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ExciseFormsOpenRev_List;
                        }
                        
                        do
                        {
                            // Columns are looked up by name, so the different column order of the
                            // grouped text does not matter. ShipperID, TTNNumber and DocNumber get
                            // fixed empty values because this query has no such columns.
                            ExciseForms EFOR = new ExciseForms()
                            {
                                ID = Convert.ToInt32(dr["id"]),
                                GoodID = Convert.ToInt32(dr["GoodID"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                FormA = dr["FormA"].ToString(),
                                FormB = dr["FormB"].ToString(),
                                Excise = dr["Excise"].ToString(),
                                ShipperID = 0,
                                TTNNumber = string.Empty,
                                DocNumber = string.Empty
                            };
                            decimal Quantity;
                            Quantity = 0;
                            // Quantity is parsed from text, so a NULL or a value that cannot be
                            // parsed ends up as 0 instead of throwing.
                            decimal.TryParse(dr["quantity"].ToString(), out Quantity);
                            EFOR.Quantity = Quantity;
                            ExciseFormsOpenRev_List.Add(EFOR);
                        } while (dr.Read());

                        return ExciseFormsOpenRev_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetExciseFormsOpenRev]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Lists status 11 stamps whose opertype 106 alcohol operation is not yet done. Because the
        /// WHERE filters on oa columns, the left join acts as an inner join.
        /// </summary>
        public static TeltaRexBindingList<ExciseForms> GetExciseBeerDraft(int ObjectID)
        {
            try
            {
                TeltaRexBindingList<ExciseForms> ExciseBeerDraft_List = new TeltaRexBindingList<ExciseForms>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    query = "SELECT ee.goodid, ee.quantity, ee.formb, ee.excise FROM egaisexcise ee LEFT JOIN operationsalcohol oa ON oa.id = ee.ttnutmid AND ee.formb = oa.formb AND ee.objectid = oa.objectid WHERE ee.status = 11 AND oa.status = 'false' AND oa.opertype = 106 AND ee.objectid = :ObjectID";
                }
                else
                {
                    query = "select ee.goodid, ee.quantity, ee.formb, ee.excise from egaisexcise ee left join operationsalcohol oa on oa.id = ee.ttnutmid and ee.formb = oa.formb and ee.objectid = oa.objectid where ee.status = 11  and oa.status = 'false' and oa.opertype = 106 and ee.objectid = @ObjectID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Only ObjectID is bound. Status 11, opertype 106 and 'false' are literals
                        // in the text.
                        cmd.AddParameter("@ObjectID", ObjectID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ExciseBeerDraft_List;
                        }

                        do
                        {
                            // The stamp text has \x1D, character 29, removed, the same character
                            // UpdateEgaisExciseBeer strips from stored stamps before comparing.
                            // This value can therefore be passed back there as it is.
                            ExciseForms EFOR = new ExciseForms()
                            {
                                GoodID = Convert.ToInt32(dr["GoodID"]),
                                FormB = dr["FormB"].ToString(),
                                Quantity = Convert.ToDecimal(dr["Quantity"]),
                                Excise = dr["excise"].ToString().Replace("\x1D", string.Empty)
                            };
                            decimal Quantity;
                            Quantity = 0;
                            decimal.TryParse(dr["quantity"].ToString(), out Quantity);
                            EFOR.Quantity = Quantity;
                            ExciseBeerDraft_List.Add(EFOR);
                        } while (dr.Read());

                        return ExciseBeerDraft_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetExciseFormsOpenRev]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Lists opened stamps (status 6) with what is left to sell, as opened quantity minus sold
        /// quantity. For example, 1.0 opened minus 0.3 sold leaves 0.7.
        /// </summary>
        public static TeltaRexBindingList<ExciseForms> GetExciseDraftCooking(int ObjectID)
        {
            try
            {
                TeltaRexBindingList<ExciseForms> ExciseDraftCooking_List = new TeltaRexBindingList<ExciseForms>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The three parts cover: sold in part and still left over, opened with no
                    // other rows for the stamp, and opened with nothing sold. Only the first part
                    // subtracts sales. The others report 0 sold.
                    query = "SELECT ee.goodid, eeCook.excise, COALESCE(eeCook.quantity, 0) AS openedquantity, ee.formb, COALESCE(SUM(eeSale.quantity), 0) AS salequantity FROM egaisexcise eeCook LEFT JOIN egaisexcise ee ON ee.excise = eeCook.excise AND ee.forma <> '' LEFT JOIN egaisexcise eeSale ON eeSale.excise = eeCook.excise WHERE eeCook.status = 6 AND ee.status = 1 AND eeCook.objectid = :ObjectID AND eeSale.status = 0 AND ee.formb <> '' GROUP BY eeCook.excise, eeCook.quantity, ee.forma, ee.formb, ee.goodid HAVING eeCook.quantity > SUM(eeSale.quantity) UNION ALL SELECT eeCook.goodid, eeCook.excise, COALESCE(eeCook.quantity, 0) AS openedquantity, eeCook.formb, 0 AS salequantity FROM egaisexcise eeCook WHERE status = 6 AND excise NOT IN (SELECT excise FROM egaisexcise WHERE status <> 6) AND objectid = :ObjectID AND formb <> '' UNION ALL SELECT ee.goodid, eeCook.excise, COALESCE(eeCook.quantity, 0) AS openedquantity, ee.formb, 0 AS salequantity FROM egaisexcise eeCook LEFT JOIN egaisexcise ee ON ee.excise = eeCook.excise AND ee.forma <> '' WHERE eeCook.status = 6 AND ee.status = 1 AND eeCook.objectid = :ObjectID AND ee.formb <> '' AND eeCook.excise NOT IN (SELECT excise FROM egaisexcise WHERE status = 0) GROUP BY eeCook.excise, eeCook.quantity, ee.forma, ee.formb, ee.goodid";
                }
                else
                {
                    query = "select ee.goodid, eeCook.excise, isnull(eeCook.Quantity, 0) as OpenedQuantity,  ee.formb, isnull(sum(eeSale.quantity), 0) as SaleQuantity     from egaisexcise eeCook    left join egaisexcise ee on ee.excise = eeCook.excise  and ee.forma<>''    left join egaisexcise eeSale on eeSale.excise = eeCook.excise        where eeCook.status = 6 and ee.status =1  and eeCook.ObjectID = @ObjectID and eeSale.status = 0 and ee.formb <>''  group by eeCook.excise, eeCook.Quantity, ee.forma, ee.formb, ee.goodid    having eeCook.Quantity>sum(eeSale.quantity)  union all select eeCook.goodid, eeCook.excise, isnull(eeCook.Quantity, 0) as OpenedQuantity,  eeCook.formb, 0 as SaleQuantity   from egaisexcise eeCook    where status = 6    and excise not in (select excise from egaisexcise where status<> 6) and ObjectID = @ObjectID and formb<>'' union all select ee.goodid, eeCook.excise, isnull(eeCook.Quantity, 0) as OpenedQuantity,  ee.formb, 0 as SaleQuantity     from egaisexcise eeCook    left join egaisexcise ee on ee.excise = eeCook.excise  and ee.forma<>''         where eeCook.status = 6 and ee.status = 1  and eeCook.ObjectID = @ObjectID and ee.formb<>'' and eeCook.excise  not in (select excise from egaisexcise where status =0)  group by eeCook.excise, eeCook.Quantity, ee.forma, ee.formb, ee.goodid";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // One ObjectID parameter fills the placeholder in all three parts of the
                        // UNION ALL.
                        cmd.AddParameter("@ObjectID", ObjectID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ExciseDraftCooking_List;
                        }

                        do
                        {
                            // Quantity is computed here rather than in SQL. For rows from the
                            // second and third parts, SaleQuantity is 0, so an opened quantity of
                            // 0.5 stays 0.5. OpenedQuantity cannot be NULL, because the query
                            // replaces it with 0.
                            ExciseForms EFOR = new ExciseForms()
                            {
                                GoodID = Convert.ToInt32(dr["GoodID"]),
                                FormB = dr["FormB"].ToString(),
                                Quantity = Convert.ToDecimal(dr["OpenedQuantity"]) - Convert.ToDecimal(dr["SaleQuantity"]),
                                Excise = dr["excise"].ToString()
                            };
                            ExciseDraftCooking_List.Add(EFOR);
                        } while (dr.Read());

                        return ExciseDraftCooking_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetExciseDraftCooking]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads every history row with no filter. On an empty table it returns a fresh empty list.
        /// </summary>
        public static TeltaRexBindingList<HistoryDoc> GetHistoryDoc()
        {
            try
            {
                TeltaRexBindingList<HistoryDoc> HistoryDoc_List = new TeltaRexBindingList<HistoryDoc>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    query = "SELECT type, status, datetimeedit, doceditid FROM egaishistorydoc\r\n";
                }
                else
                {
                    query = "select type, status, datetimeedit, doceditid from egaishistorydoc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // No parameters are bound, because the query has none.
                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            // A new empty list is returned here rather than HistoryDoc_List. Both
                            // are empty at this point.
                            return new TeltaRexBindingList<HistoryDoc>();
                        }

                        do
                        {
                            // Type, status, time and document id are the same four fields
                            // InsertHistoryDoc_v2 puts into FEgais.BsHistoryDoc_List, so items
                            // from both sources look alike. A NULL in any of these columns throws
                            // and the load returns null.
                            HistoryDoc HD = new HistoryDoc()
                            {
                                Type = Convert.ToInt32(dr["type"]),
                                StatusInt = Convert.ToInt32(dr["status"]),
                                DatetimeEdit = Convert.ToDateTime(dr["DatetimeEdit"]),
                                DocEditID = Convert.ToInt32(dr["DocEditID"])
                            };
                            HistoryDoc_List.Add(HD);
                        } while (dr.Read());

                        return HistoryDoc_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetHistoryDoc]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads return acts (type 5). OperNumber is the highest stock document number of type 39
        /// whose note holds this TTNNumber, or 0 when there is none.
        /// </summary>
        public static TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer> GetActReturn(int ObjectID, string FsrarID)
        {
            try
            {
                // The item type is the fully qualified ListGrid.ReturnTransfer. GetActSale and
                // GetActTransferObject build lists of the same type.
                TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer> ActReturn_List = new TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The derived table keeps the highest docnumber per docinnote, opertype and
                    // objectid. The join then takes the type 39 row whose docinnote equals this
                    // act's TTNNumber, so type 39 documents 14 and 21 with the same note give 21.
                    // ORDER BY 5 sorts on eed.ttndate.
                    query = "SELECT COALESCE(o.docnumber, 0) AS opernumber, eed.ttnnumber AS number, eed.editdoc AS filettnxml, eed.id AS baseeditdoc, eed.ttndate AS data, eed.identity AS identity, eed.ttnregid AS ttnreg, eed.shipperid AS shipperid, p.displayname AS shipper, p.identitynumber AS inn, p.taxnumber AS shipperkpp, p.address AS shipperaddress, p.uniquecode AS shipperfsrarid, eed.docsum AS docsum, eed.docsumconfirm AS docsumconfirm, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed LEFT JOIN partners p ON p.id = eed.shipperid LEFT JOIN (SELECT MAX(docnumber) AS docnumber, docinnote, opertype, objectid FROM operations GROUP BY docinnote, opertype, objectid) o ON o.docinnote = eed.ttnnumber AND o.opertype = 39 AND o.objectid = eed.objectid WHERE eed.objectid = :ObjectID AND eed.type = 5 AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY 5 DESC";
                }
                else
                {
                    query = "select Isnull(o.DocNumber,0) as [OperNumber], eed.TTNNumber as [Number],  eed.EditDoc as [FileTTNxml], eed.id as [BaseEditDoc], eed.TTNDate as [Data], eed.[Identity] as [Identity],  eed.TTNRegID as [TTNReg], eed.ShipperID as ShipperID, p.DisplayName as [Shipper], p.IdentityNumber as [INN], p.TaxNumber as [ShipperKPP], p.Address as [ShipperAddress], p.UniqueCode as [ShipperFSRARID],eed.docsum as [DocSum], eed.Docsumconfirm as [DocSumConfirm],  (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from dbo.EGAISEditDoc eed left join partners p on p.id = eed.shipperid left join (Select max(DocNumber) as DocNumber, DocInNote, opertype, ObjectID From Operations group by DocInNote, Opertype, Objectid) o on o.DocInNote = eed.TTNNumber and o.opertype = 39 and o.ObjectID = eed.ObjectID Where eed.ObjectID = @ObjectID and eed.type = 5 and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID) order by 5 desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ActReturn_List;
                        }

                        // A single status form is shared by every row of this load.
                        EditStatusReturnTransfer FormExchRetTransfer = new EditStatusReturnTransfer();
                        do
                        {
                            // Number is converted to int, so a non-numeric TTNNumber throws and
                            // the load returns null. ShipperID, StatusInt, BaseHistoryID, both
                            // sums and the edited XML have no NULL guard, unlike DocSendID.
                            ReturnTransfer ActRetTransfer = new ReturnTransfer()
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                Number = Convert.ToInt32(dr["Number"]),
                                FileTTNxml = Encoding.Default.GetString((byte[])dr["FileTTNxml"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = Convert.ToDateTime(dr["Data"]),
                                StatusInt = Convert.ToInt32(dr["StatusInt"]),
                                Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)Convert.ToInt32(dr["StatusInt"])),
                                Signatura = dr["Signatura"].ToString(),
                                Ticket = dr["Ticket"].ToString(),
                                BaseHistoryID = Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = string.IsNullOrWhiteSpace(dr["DocSendID"].ToString()) ? 0 : Convert.ToInt32(dr["DocSendID"]),
                                DocSumConfirm = Convert.ToDecimal(dr["DocSumConfirm"]),
                                DocSum = Convert.ToDecimal(dr["DocSum"]),
                                Identity = dr["Identity"].ToString(),
                                ShipperID = Convert.ToInt32(dr["ShipperID"]),
                                Shipper = dr["Shipper"].ToString(),
                                ShipperINN = dr["INN"].ToString(),
                                ShipperKPP = dr["ShipperKPP"].ToString(),
                                ShipperAddress = dr["ShipperAddress"].ToString(),
                                ShipperFSRARID = dr["ShipperFSRARID"].ToString(),
                                TTNReg = dr["TTNReg"].ToString(),
                                TypeDoc = 5
                            };
                            // Every row's changes go to the one shared FormExchRetTransfer.
                            ActRetTransfer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchRetTransfer.TTN_PropertyChanged);
                            // Each status selects the handler that waits for the next reply.
                            // Statuses 3, 9 and 10, and any unlisted status, get no handler.
                            switch (ActRetTransfer.StatusInt)
                            {
                                // Status 1 uses FirstTicketReturnTransfer, which is attached and
                                // then called once with the row.
                                case 1:
                                    ActRetTransfer.GetTicket += ActRetTransfer.FirstTicketReturnTransfer;
                                    ActRetTransfer.FirstTicketReturnTransfer(ActRetTransfer);
                                    break;
                                // Status 2 moves on to SecondTicketReturnTransfer, wired the same
                                // way.
                                case 2:
                                    ActRetTransfer.GetTicket += ActRetTransfer.SecondTicketReturnTransfer;
                                    ActRetTransfer.SecondTicketReturnTransfer(ActRetTransfer);
                                    break;
                                // Status 4 is wired to GetTTNReg in the same attach-then-call way.
                                case 4:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTTNReg;
                                    ActRetTransfer.GetTTNReg(ActRetTransfer);
                                    break;
                                // 8 has no body of its own and falls through to 11, so both use
                                // GetTicketReturnTransferDifferences.
                                case 8:
                                case 11:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTicketReturnTransferDifferences;
                                    ActRetTransfer.GetTicketReturnTransferDifferences(ActRetTransfer);
                                    break;
                                // Status 12 uses the same differences handler as 8 and 11, written
                                // as a separate case.
                                case 12:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTicketReturnTransferDifferences;
                                    ActRetTransfer.GetTicketReturnTransferDifferences(ActRetTransfer);
                                    break;
                                // Status 15 is wired to GetTicketReturnTransferReject.
                                case 15:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTicketReturnTransferReject;
                                    ActRetTransfer.GetTicketReturnTransferReject(ActRetTransfer);
                                    break;
                                case 3:
                                    break;
                                case 9:
                                    break;
                                case 10:
                                    break;
                            }

                            // Rows are added in every status. Only the handler wiring depends on
                            // it.
                            ActReturn_List.Add(ActRetTransfer);
                        } while (dr.Read());

                        return ActReturn_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActReturn]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// The same as GetActReturn but for sale acts (type 17), with the operation number taken
        /// from stock documents of type 2.
        /// </summary>
        public static TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer> GetActSale(int ObjectID, string FsrarID)
        {
            try
            {
                // Same list type as GetActReturn, so callers can handle sale and return acts with
                // the same code.
                TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer> ActReturn_List = new TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // ORDER BY 5 sorts on eed.ttndate, newest first. The derived table is the same
                    // as in GetActReturn, but it is joined on opertype 2.
                    query = "SELECT COALESCE(o.docnumber, 0) AS opernumber, eed.ttnnumber AS number, eed.editdoc AS filettnxml, eed.id AS baseeditdoc, eed.ttndate AS data, eed.identity AS identity, eed.ttnregid AS ttnreg, eed.shipperid AS shipperid, p.displayname AS shipper, p.identitynumber AS inn, p.taxnumber AS shipperkpp, p.address AS shipperaddress, p.uniquecode AS shipperfsrarid, eed.docsum AS docsum, eed.docsumconfirm AS docsumconfirm, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed LEFT JOIN partners p ON p.id = eed.shipperid LEFT JOIN (SELECT MAX(docnumber) AS docnumber, docinnote, opertype, objectid FROM operations GROUP BY docinnote, opertype, objectid) o ON o.docinnote = eed.ttnnumber AND o.opertype = 2 AND o.objectid = eed.objectid WHERE eed.objectid = :ObjectID AND eed.type = 17 AND (COALESCE(eed.fsrarid, '') = '' OR COALESCE(eed.fsrarid, '') = :FsrarID) ORDER BY 5 DESC";
                }
                else
                {
                    query = "select Isnull(o.DocNumber,0) as [OperNumber], eed.TTNNumber as [Number],  eed.EditDoc as [FileTTNxml], eed.id as [BaseEditDoc], eed.TTNDate as [Data], eed.[Identity] as [Identity],  eed.TTNRegID as [TTNReg], eed.ShipperID as ShipperID, p.DisplayName as [Shipper], p.IdentityNumber as [INN], p.TaxNumber as [ShipperKPP], p.Address as [ShipperAddress], p.UniqueCode as [ShipperFSRARID],eed.docsum as [DocSum], eed.Docsumconfirm as [DocSumConfirm],  (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from dbo.EGAISEditDoc eed left join partners p on p.id = eed.shipperid left join (Select max(DocNumber) as DocNumber, DocInNote, opertype, ObjectID From Operations group by DocInNote, Opertype, Objectid) o on o.DocInNote = eed.TTNNumber and o.opertype = 2 and o.ObjectID = eed.ObjectID Where eed.ObjectID = @ObjectID and eed.type = 17 and (isnull(eed.FsrarID, '') = '' or isnull(eed.FsrarID, '') = @FsrarID) order by 5 desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ActReturn_List;
                        }

                        // As in GetActReturn, one EditStatusReturnTransfer is shared by all rows,
                        // and it is created only when at least one row exists.
                        EditStatusReturnTransfer FormExchRetTransfer = new EditStatusReturnTransfer();
                        do
                        {
                            // The field mapping is identical to GetActReturn apart from TypeDoc
                            // 17, so a change to one mapping belongs in both.
                            ReturnTransfer ActRetTransfer = new ReturnTransfer()
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                Number = Convert.ToInt32(dr["Number"]),
                                FileTTNxml = Encoding.Default.GetString((byte[])dr["FileTTNxml"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = Convert.ToDateTime(dr["Data"]),
                                StatusInt = Convert.ToInt32(dr["StatusInt"]),
                                Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)Convert.ToInt32(dr["StatusInt"])),
                                Signatura = dr["Signatura"].ToString(),
                                Ticket = dr["Ticket"].ToString(),
                                BaseHistoryID = Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = string.IsNullOrWhiteSpace(dr["DocSendID"].ToString()) ? 0 : Convert.ToInt32(dr["DocSendID"]),
                                DocSumConfirm = Convert.ToDecimal(dr["DocSumConfirm"]),
                                DocSum = Convert.ToDecimal(dr["DocSum"]),
                                Identity = dr["Identity"].ToString(),
                                ShipperID = Convert.ToInt32(dr["ShipperID"]),
                                Shipper = dr["Shipper"].ToString(),
                                ShipperINN = dr["INN"].ToString(),
                                ShipperKPP = dr["ShipperKPP"].ToString(),
                                ShipperAddress = dr["ShipperAddress"].ToString(),
                                ShipperFSRARID = dr["ShipperFSRARID"].ToString(),
                                TTNReg = dr["TTNReg"].ToString(),
                                TypeDoc = 17
                            };
                            ActRetTransfer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchRetTransfer.TTN_PropertyChanged);
                            // The status-to-handler table is the same as in GetActReturn and
                            // GetActTransferObject.
                            switch (ActRetTransfer.StatusInt)
                            {
                                // Each listed case attaches its handler to GetTicket and then
                                // calls it once with the row.
                                case 1:
                                    ActRetTransfer.GetTicket += ActRetTransfer.FirstTicketReturnTransfer;
                                    ActRetTransfer.FirstTicketReturnTransfer(ActRetTransfer);
                                    break;
                                case 2:
                                    ActRetTransfer.GetTicket += ActRetTransfer.SecondTicketReturnTransfer;
                                    ActRetTransfer.SecondTicketReturnTransfer(ActRetTransfer);
                                    break;
                                case 4:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTTNReg;
                                    ActRetTransfer.GetTTNReg(ActRetTransfer);
                                    break;
                                // 8 falls through to 11, and both use the differences handler,
                                // like 12.
                                case 8:
                                case 11:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTicketReturnTransferDifferences;
                                    ActRetTransfer.GetTicketReturnTransferDifferences(ActRetTransfer);
                                    break;
                                case 12:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTicketReturnTransferDifferences;
                                    ActRetTransfer.GetTicketReturnTransferDifferences(ActRetTransfer);
                                    break;
                                case 15:
                                    ActRetTransfer.GetTicket += ActRetTransfer.GetTicketReturnTransferReject;
                                    ActRetTransfer.GetTicketReturnTransferReject(ActRetTransfer);
                                    break;
                                case 3:
                                    break;
                                case 9:
                                    break;
                                case 10:
                                    break;
                            }

                            ActReturn_List.Add(ActRetTransfer);
                        } while (dr.Read());

                        return ActReturn_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActSale]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads transfers to another object (type 8). The shipper is an own object, taken through
        /// organizations, and the number comes from stock documents of type 77.
        /// </summary>
        public static TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer> GetActTransferObject(int ObjectID, string FsrarID)
        {
            try
            {
                // Same list type as the return and sale loaders.
                TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer> ActTransferObject_List = new TeltaRexBindingList<LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid.ReturnTransfer>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // fsrarid is left unqualified. Of the sources in this FROM, only egaiseditdoc
                    // supplies such a column, since neither derived table selects one, so it
                    // resolves to eed.fsrarid.
                    query = "SELECT COALESCE(o.docnumber, 0) AS opernumber, eed.ttnnumber AS number, eed.editdoc AS filettnxml, eed.id AS baseeditdoc, eed.ttndate AS data, eed.identity AS identity, eed.ttnregid AS ttnreg, eed.shipperid AS shipperid, p.displayname AS shipper, p.identitynumber AS inn, p.taxnumber AS shipperkpp, p.address AS shipperaddress, p.uniquecode AS shipperfsrarid, eed.docsum AS docsum, eed.docsumconfirm AS docsumconfirm, (SELECT status FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS statusint, (SELECT signatura FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS signatura, (SELECT note FROM egaistickets WHERE docsendid = (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) ORDER BY id DESC LIMIT 1) AS ticket, (SELECT id FROM egaishistorydoc WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS basehistoryid, (SELECT id FROM egaissendutm WHERE doceditid = eed.id ORDER BY id DESC LIMIT 1) AS docsendid FROM egaiseditdoc eed LEFT JOIN (SELECT ob.id AS id, ob.displayname AS displayname, org.identitynumber AS identitynumber, ob.taxnumber AS taxnumber, ob.address AS address, ob.uniquecode AS uniquecode FROM objects ob LEFT JOIN organizations org ON ob.organizationid = org.id) p ON p.id = eed.shipperid LEFT JOIN (SELECT MAX(docnumber) AS docnumber, docinnote, opertype, objectid FROM operations GROUP BY docinnote, opertype, objectid) o ON o.docinnote = eed.ttnnumber AND o.opertype = 77 AND o.objectid = eed.objectid WHERE eed.objectid = :ObjectID AND eed.type = 8 AND (COALESCE(fsrarid, '') = '' OR COALESCE(fsrarid, '') = :FsrarID) ORDER BY 5 DESC";
                }
                else
                {
                    query = "select Isnull(o.DocNumber,0) as [OperNumber], eed.TTNNumber as [Number],  eed.EditDoc as [FileTTNxml], eed.id as [BaseEditDoc], eed.TTNDate as [Data], eed.[Identity] as [Identity],  eed.TTNRegID as [TTNReg], eed.ShipperID as ShipperID, p.DisplayName as [Shipper], p.IdentityNumber as [INN],p.TaxNumber as [ShipperKPP], p.Address as [ShipperAddress], p.UniqueCode as [ShipperFSRARID], eed.docsum as [DocSum], eed.Docsumconfirm as [DocSumConfirm],  (Select top 1 status from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [StatusInt], (Select top 1 Signatura From EGAISSendUTM Where DocEditID = eed.id order by id desc) as [Signatura], (Select top 1 Note from dbo.EGAISTickets where DocSendID = (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) order by id desc) as [Ticket], (Select top 1 ID from dbo.EGAISHistoryDoc where DocEditID = eed.id order by id desc) as [BaseHistoryID], (Select top 1 ID from EGAISSendUTM where DocEditID = eed.id order by id desc) as [DocSendID] from dbo.EGAISEditDoc eed left join (select ob.id as id, ob.displayname as displayname, org.identitynumber as identitynumber, ob.taxnumber as taxnumber, ob.address as address, ob.uniquecode as uniquecode  from objects ob left join organizations org on ob.organizationid = org.id) p on p.id = eed.shipperid left join (Select max(DocNumber) as DocNumber, DocInNote, opertype, ObjectID From Operations group by DocInNote, Opertype, Objectid) o on o.DocInNote = eed.TTNNumber and o.opertype = 77 and o.ObjectID = eed.ObjectID Where eed.ObjectID = @ObjectID and eed.type = 8  and(isnull(FsrarID, '') = '' or isnull(FsrarID, '') = @FsrarID) order by 5 desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ActTransferObject_List;
                        }

                        do
                        {
                            // A new status form is created for each row here, unlike the loaders
                            // that share one.
                            EditStatusReturnTransfer FormExchRetTransferObject = new EditStatusReturnTransfer();
                            // Same mapping as GetActReturn, with TypeDoc 8. Shipper and INN come
                            // from the objects/organizations derived table instead of partners.
                            ReturnTransfer ActRetTransferObject = new ReturnTransfer()
                            {
                                OperNumber = Convert.ToInt32(dr["OperNumber"]),
                                Number = Convert.ToInt32(dr["Number"]),
                                FileTTNxml = Encoding.Default.GetString((byte[])dr["FileTTNxml"]),
                                BaseEditDoc = Convert.ToInt32(dr["BaseEditDoc"]),
                                Data = Convert.ToDateTime(dr["Data"]),
                                StatusInt = Convert.ToInt32(dr["StatusInt"]),
                                Status = EnumerationStatus.GetDescription((EnumerationStatus.StatusReturn)Convert.ToInt32(dr["StatusInt"])),
                                Signatura = dr["Signatura"].ToString(),
                                Ticket = dr["Ticket"].ToString(),
                                BaseHistoryID = Convert.ToInt32(dr["BaseHistoryID"]),
                                DocSendID = string.IsNullOrWhiteSpace(dr["DocSendID"].ToString()) ? 0 : Convert.ToInt32(dr["DocSendID"]),
                                DocSumConfirm = Convert.ToDecimal(dr["DocSumConfirm"]),
                                DocSum = Convert.ToDecimal(dr["DocSum"]),
                                Identity = dr["Identity"].ToString(),
                                ShipperID = Convert.ToInt32(dr["ShipperID"]),
                                Shipper = dr["Shipper"].ToString(),
                                ShipperINN = dr["INN"].ToString(),
                                ShipperKPP = dr["ShipperKPP"].ToString(),
                                ShipperAddress = dr["ShipperAddress"].ToString(),
                                ShipperFSRARID = dr["ShipperFSRARID"].ToString(),
                                TTNReg = dr["TTNReg"].ToString(),
                                TypeDoc = 8
                            };
                            // Each row's own form receives its changes.
                            ActRetTransferObject.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormExchRetTransferObject.TTN_PropertyChanged);
                            // Same status-to-handler table as GetActReturn.
                            switch (ActRetTransferObject.StatusInt)
                            {
                                // Status 1: attach FirstTicketReturnTransfer, then run it once for
                                // this row.
                                case 1:
                                    ActRetTransferObject.GetTicket += ActRetTransferObject.FirstTicketReturnTransfer;
                                    ActRetTransferObject.FirstTicketReturnTransfer(ActRetTransferObject);
                                    break;
                                case 2:
                                    ActRetTransferObject.GetTicket += ActRetTransferObject.SecondTicketReturnTransfer;
                                    ActRetTransferObject.SecondTicketReturnTransfer(ActRetTransferObject);
                                    break;
                                case 4:
                                    ActRetTransferObject.GetTicket += ActRetTransferObject.GetTTNReg;
                                    ActRetTransferObject.GetTTNReg(ActRetTransferObject);
                                    break;
                                // 8 falls through to 11.
                                case 8:
                                case 11:
                                    ActRetTransferObject.GetTicket += ActRetTransferObject.GetTicketReturnTransferDifferences;
                                    ActRetTransferObject.GetTicketReturnTransferDifferences(ActRetTransferObject);
                                    break;
                                case 12:
                                    ActRetTransferObject.GetTicket += ActRetTransferObject.GetTicketReturnTransferDifferences;
                                    ActRetTransferObject.GetTicketReturnTransferDifferences(ActRetTransferObject);
                                    break;
                                case 15:
                                    ActRetTransferObject.GetTicket += ActRetTransferObject.GetTicketReturnTransferReject;
                                    ActRetTransferObject.GetTicketReturnTransferReject(ActRetTransferObject);
                                    break;
                                case 3:
                                    break;
                                case 9:
                                    break;
                                case 10:
                                    break;
                            }

                            ActTransferObject_List.Add(ActRetTransferObject);
                        } while (dr.Read());

                        return ActTransferObject_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetActTransferObject]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Lists stamps together with their purchase operation data. The two providers build this
        /// differently, so the same data can give different rows.
        /// </summary>
        public static TeltaRexBindingList<ExciseForms> GetExciseForms(int ObjectID)
        {
            try
            {
                TeltaRexBindingList<ExciseForms> ExciseForms_List = new TeltaRexBindingList<ExciseForms>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // PostgreSQL starts from type 1 operations with an ЕГАИС note and joins stamps
                    // by FormB and good. The filters on ee columns drop operations without a
                    // stamp. Stamps with ttnutmid 0 come from the second part, with zero document,
                    // price and shipper.
                    query = "SELECT DISTINCT COALESCE(ee.id, 0) AS eeid, o.docnumber AS docnumber, o.pricein, o.docinnote AS ttnnumber, o.goodid, o.partnerid AS shipperid, eo.formb, eo.forma, COALESCE(ee.excise, '') AS excise, COALESCE(ee.status, 99) AS status, o.note FROM operations o LEFT JOIN egaisoperations eo ON eo.goodid = o.goodid AND eo.opernumber = o.docnumber LEFT JOIN egaisutmdoc eud ON eud.id = eo.ttnutmid LEFT JOIN egaisexcise ee ON ee.formb = eo.formb AND ee.goodid = eo.goodid WHERE ee.objectid = :ObjectID AND opertype = 1 AND o.note LIKE 'ЕГАИС%' AND ee.ttnutmid <> 0 UNION ALL SELECT DISTINCT COALESCE(id, 0), 0, 0, '', goodid, 0, formb, forma, excise, status, '' AS note FROM egaisexcise WHERE objectid = :ObjectID AND formb <> '' AND ttnutmid = 0";
                }
                else
                {
                    // SQL Server starts from the stamps and also keeps stamps with no operation
                    // (o.id is null). The shipper comes from egaiseditdoc instead of
                    // operations.partnerid, and the operation note must end with the stamp's
                    // FormB.
                    query = "select distinct isnull(ee.id, '') as eeid, isnull(max(o.docnumber), 0) as DocNumber, isnull(o.pricein, 0) as pricein, isnull(o.docinnote, '') as ttnnumber, ee.goodid, isnull(eed.shipperid, 0) as ShipperID, ee.formb, ee.forma, isnull(ee.excise, '') as excise, isnull(ee.status, 99) as status, isnull(o.note, '') from egaisexcise ee left join egaisoperations eo on eo.formb = ee.formb left join operations o on eo.goodid = o.goodid and eo.opernumber = o.docnumber  and o.note like '%' + ee.formb left join egaisutmdoc eud on eud.id = eo.ttnutmid left join egaiseditdoc eed on eed.ttnutmid = ee.ttnutmid where ee.ObjectID = @ObjectID and ee.formb <> '' and ((opertype = 1 and o.id is not null ) or o.id is null) and ee.ttnutmid <> 0 group by  ee.id, o.pricein, o.docinnote, ee.goodid, eed.shipperid,  ee.formb, ee.forma, isnull(ee.excise, ''),  isnull(ee.status, 99), o.note union all select distinct isnull(ee.id, '') as eeid, 0  as DocNumber, 0 as pricein, '' ttnnumber, ee.goodid, 0 as ShipperID, ee.formb, ee.forma, isnull(ee.excise, '') as excise, isnull(ee.status, 99) as status, '' as note from egaisexcise ee where ee.ObjectID = @ObjectID and ee.formb <> '' and ee.ttnutmid = 0"; 
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // One ObjectID parameter serves both parts of the union.
                        cmd.AddParameter("@ObjectID", ObjectID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return ExciseForms_List;
                        }

                        do
                        {
                            // DocNumber is stored as text through ToString, although the query
                            // returns a number. PriceIn and ShipperID are converted without a NULL
                            // guard, so a NULL there fails the load.
                            ExciseForms EFOR = new ExciseForms()
                            {
                                ID = Convert.ToInt32(dr["eeid"]),
                                GoodID = Convert.ToInt32(dr["GoodID"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                FormA = dr["FormA"].ToString(),
                                FormB = dr["FormB"].ToString(),
                                Excise = dr["Excise"].ToString(),
                                ShipperID = Convert.ToInt32(dr["ShipperID"]),
                                TTNNumber = dr["TTNNumber"].ToString(),
                                PriceIn = Convert.ToDecimal(dr["pricein"]),
                                DocNumber = dr["DocNumber"].ToString()
                            };
                            ExciseForms_List.Add(EFOR);
                        } while (dr.Read());

                        return ExciseForms_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetExciseForms]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Reads the object's receipt operations (opertype 1) whose note starts with ЕГАИС, and
        /// turns each one into a FormB_BottlingDate by splitting the note on '/'. It returns an
        /// empty list when nothing matches and null on an error.
        /// </summary>
        public static TeltaRexBindingList<FormB_BottlingDate> GetFormB_BottlingDate(int ObjectID)
        {
            try
            {
                TeltaRexBindingList<FormB_BottlingDate> FormB_BottlingDate_List = new TeltaRexBindingList<FormB_BottlingDate>();
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Receipt notes have the form ЕГАИС/FormB/bottling date. Part 1 is the FormB
                    // and part 2 is the date.
                    query = "SELECT goodid, note FROM operations WHERE opertype = 1 AND objectid = :ObjectID AND note LIKE 'ЕГАИС%'";
                }
                else
                {
                    query = "Select GoodID, Note from Operations where opertype = 1 and objectID = @ObjectID and note like 'ЕГАИС%'";
                }


                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@ObjectID", ObjectID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return FormB_BottlingDate_List;
                        }

                        do
                        {
                            // GoodID is set on every item. FormB and BottlingDate are filled only
                            // when the note has enough parts.
                            FormB_BottlingDate Op = new FormB_BottlingDate()
                            {
                                GoodID = Convert.ToInt32(dr["GoodID"])
                            };
                            // Notes with fewer parts leave the matching fields unset instead of
                            // throwing. An unparsable date is skipped.
                            if (dr["Note"].ToString().Split('/').Length >= 3)
                            {
                                DateTime BottlingDate;
                                // DateTime.TryParse uses the current culture, so which date texts
                                // are accepted depends on the machine's regional settings.
                                if (DateTime.TryParse(dr["Note"].ToString().Split('/')[2], out BottlingDate))
                                { 
                                    // The bottling date is stored as day.month.year text.
                                    Op.BottlingDate = BottlingDate.ToString("dd.MM.yyyy"); 
                                }
                            }
                            if (dr["Note"].ToString().Split('/').Length >= 2)
                            { 
                                // Part 1 becomes the FormB whenever a second part exists, even
                                // with no date. For example, the note ЕГАИС/ABC gives FormB ABC
                                // and no bottling date.
                                Op.FormB = dr["Note"].ToString().Split('/')[1]; 
                            }
                            FormB_BottlingDate_List.Add(Op);
                        } while (dr.Read());

                        return FormB_BottlingDate_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.FormB_BottlingDate_List]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Loads the newest send of the given register type for this object, together with its
        /// stored reply file and date. When there is no reply date yet, the date falls back to the
        /// current time.
        /// </summary>
        public static QuantityFiles GetQuantityRegistrBase(int ObjectID, int Registr, string FsrarID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // The FsrarID check covers rows with no FsrarID as well as rows with the
                    // requested one, so a blank FsrarID in the table matches every caller.
                    query = "SELECT COALESCE(eud.datexml, CURRENT_TIMESTAMP) AS datexml, esu.id AS egaissendutmid, signatura, eud.otherxml AS filereg FROM egaissendutm esu LEFT JOIN egaisutmdoc eud ON esu.id = eud.docsendid WHERE esu.type = :Registr AND (eud.type = :Registr OR eud.type IS NULL) AND esu.objectid = :ObjectID AND (COALESCE(fsrarid, '') = '' OR COALESCE(fsrarid, '') = :FsrarID) ORDER BY esu.id DESC LIMIT 1";
                }
                else
                {
                    // A send with no stored reply still qualifies, because eud.type may be NULL.
                    // Its date then comes from GETDATE() or CURRENT_TIMESTAMP, and FileReg is
                    // empty.
                    query = "select top 1 isnull(eud.DateXML, GetDate()) as [DateXML], esu.id as EgaisSendUTMID, signatura, eud.OtherXML as FileReg from [dbo].EGAISSendUTM esu left join [dbo].Egaisutmdoc eud on esu.id = eud.DocSendID where esu.type = @Registr and (eud.type = @Registr or eud.type is null) and esu.ObjectID = @ObjectID and(isnull(FsrarID, '') = '' or isnull(FsrarID, '') = @FsrarID) order by esu.id desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Registr fills two placeholders: the send type and the reply type.
                        cmd.AddParameter("@Registr", Registr);
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        // The result object is created before the read but returned only when a
                        // row exists.
                        QuantityFiles QRBase = new QuantityFiles();
                        IDataReader dr = cmd.ExecuteReader();

                        // An empty result gives null here, not an empty object. Callers have to
                        // tell "nothing sent yet" apart from a filled QuantityFiles.
                        if (!dr.Read())
                        {
                            return null;
                        }

                        // The query returns at most one row, so this loop runs once. If it ran
                        // more than once, the same object would be overwritten and the last row
                        // would win.
                        do
                        {
                            // DateXML already falls back to the server time in SQL. The
                            // DateTime.Now branch covers any empty value that still gets through.
                            QRBase.Date = string.IsNullOrWhiteSpace(dr["DateXML"].ToString()) ? DateTime.Now : Convert.ToDateTime(dr["DateXML"]);
                            QRBase.Registr = Registr;
                            QRBase.signatura = dr["signatura"].ToString();
                            QRBase.Status = 0;
                            // EgaisSendUTMID identifies the send. It is the id that InsertSendUTM
                            // or InsertSendUTM_v2 returned for it.
                            QRBase.EgaisSendUTMID = Convert.ToInt32(dr["EgaisSendUTMID"]);
                            // An empty FileReg, as a send without a reply gives, becomes an empty
                            // string instead of failing the byte[] cast.
                            QRBase.FileQuantity = string.IsNullOrWhiteSpace(dr["FileReg"].ToString()) ? string.Empty : Encoding.Default.GetString((byte[])dr["FileReg"]);
                        } while (dr.Read());

                        return QRBase;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetQuantityRegistrBase]", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Returns the newest register replies for an object, up to ten examined rows. On an error
        /// it returns null rather than the partly filled list.
        /// </summary>
        public static TeltaRexBindingList<QuantityFiles> GetQuantityRegistrBaseALL(int ObjectID, int Registr, string FsrarID)
        {
            TeltaRexBindingList<QuantityFiles> QRBase_List = new TeltaRexBindingList<QuantityFiles>();

            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // Here eud.type must equal Registr, so sends without a stored reply are left
                    // out, unlike the single-row query in GetQuantityRegistrBase.
                    query = "SELECT COALESCE(eud.datexml, CURRENT_TIMESTAMP) AS datexml, esu.id AS egaissendutmid, signatura, eud.otherxml AS filereg FROM egaissendutm esu LEFT JOIN egaisutmdoc eud ON esu.id = eud.docsendid WHERE esu.type = :Registr AND eud.type = :Registr AND esu.objectid = :ObjectID AND (COALESCE(fsrarid, '') = '' OR COALESCE(fsrarid, '') = :FsrarID) ORDER BY esu.id DESC";
                }
                else
                {
                    query = "select isnull(eud.DateXML, GetDate()) as [DateXML], esu.id as EgaisSendUTMID, signatura, eud.OtherXML as FileReg from [dbo].EGAISSendUTM esu left join [dbo].Egaisutmdoc eud on esu.id = eud.DocSendID where esu.type = @Registr and eud.type = @Registr and esu.ObjectID = @ObjectID and(isnull(FsrarID, '') = '' or isnull(FsrarID, '') = @FsrarID) order by esu.id desc";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@Registr", Registr);
                        cmd.AddParameter("@ObjectID", ObjectID);
                        cmd.AddParameter("@FsrarID", FsrarID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            return QRBase_List;
                        }

                        // Counts rows read, not columns. Because the query orders by esu.id
                        // descending, the rows counted are the newest sends.
                        int ColumnCount = 0;
                        do
                        {
                            // For example, if two of the first ten rows hold the wrong reply type,
                            // the list gets at most eight entries, even if row eleven would match.
                            ColumnCount++;
                            // Only the first ten rows read are examined. Rows skipped by the type
                            // check below still count towards the ten, so the list can hold fewer
                            // than ten entries even when more matching rows exist further down.
                            if (ColumnCount > 10)
                                break;
                            // Each row's stored reply is turned back into a string and
                            // deserialized into Documents, so the reply type can be checked before
                            // the row is added to the list.
                            string FileReg = Encoding.Default.GetString((byte[])dr["FileReg"]);
                            var result = LormeVan.BusinesLogic.Serializing_v2.DeserializeFromXmlString<Documents>(FileReg);
                            // Registr 1 keeps only replies whose document item is ReplyRests_v3.
                            // Any other Registr keeps only ReplyRestsShop_v2. A row of the wrong
                            // kind is skipped with continue, and in a do/while that still moves on
                            // to dr.Read().
                            if (Registr == 1)
                            {
                                if (!(result.Document.Item is ReplyRests_v3))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!(result.Document.Item is ReplyRestsShop_v2))
                                { 
                                    continue; 
                                }
                            }

                            // FileQuantity reuses the string already decoded for the type check
                            // instead of decoding the bytes again.
                            QuantityFiles QRBase = new QuantityFiles();
                            QRBase.Date = string.IsNullOrWhiteSpace(dr["DateXML"].ToString()) ? DateTime.Now : Convert.ToDateTime(dr["DateXML"]);
                            QRBase.Registr = Registr;
                            QRBase.signatura = dr["signatura"].ToString();
                            // Status is set to 0 on every entry built here, whatever the send row
                            // holds.
                            QRBase.Status = 0;
                            QRBase.EgaisSendUTMID = Convert.ToInt32(dr["EgaisSendUTMID"]);
                            QRBase.FileQuantity = FileReg;
                            QRBase_List.Add(QRBase);
                        } while (dr.Read());

                        return QRBase_List;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: GetQuantityRegistrBaseALL", ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Moves every reference from oldGoodID to newGoodID across the listed tables, then deletes
        /// the old good. Each statement uses its own QueryProvider, so if a later step fails, the
        /// updates already run stay in place.
        /// </summary>
        public static bool UpdateMergeGood(int oldGoodID, int newGoodID)
        {
            try
            {
                // These table names are joined straight into the SQL text, so they must stay fixed
                // literals. On PostgreSQL they are left unquoted, so the server folds them to
                // lower case.
                var tablelist = new List<string>
                {
                    "EGAISExcise", 
                    "EgaisOperations", 
                    "GoodsBarcodes", 
                    "MenuGoods", 
                    "Operations", 
                    "OperationsAlcohol", 
                    "OrdersDetails", 
                    "GoodsAlcohol"
                };

                string query = string.Empty;
                // The list order is the update order, so EGAISExcise changes first and
                // GoodsAlcohol last, each by its own statement.
                foreach (string tn in tablelist)
                {
                    if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                    {
                        query = "UPDATE " + tn + " SET goodid = :newGoodID WHERE goodid = :oldGoodID";
                    }
                    else
                    {
                        query = "UPDATE " + tn + " SET GoodID = @newGoodID WHERE GoodID = @oldGoodID";
                    }

                    // A new provider for every table, so each update finishes on its own before
                    // the next one begins.
                    using (var QueryProvider = new QueryProvider())
                    {
                        using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                        {
                            cmd.AddParameter("@newGoodID", newGoodID);
                            cmd.AddParameter("@oldGoodID", oldGoodID);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                
                // The old good is deleted only after all the references have been moved. Deleting
                // it first could be blocked by, or orphan, rows that still point at it.
                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    query = "DELETE FROM goods WHERE id = :oldGoodID";
                }
                else
                {
                    query = "DELETE from Goods WHERE ID = @oldGoodID";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // Only oldGoodID is needed for the delete. The good with newGoodID stays
                        // as the one that remains.
                        cmd.AddParameter("@oldGoodID", oldGoodID);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Returns true even when no row referenced oldGoodID. The updates do not check how
                // many rows they changed.
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.UpdateCancelOperations]", ELogStatus.Error);
                return false;
            }
        }

        /// <summary>
        /// Gives the current balance of one FormB for one good as the sum of quantity times sign.
        /// Incoming rows carry a positive sign and outgoing rows a negative one, so quantities 10
        /// (+1) and 4 (−1) give 6. No rows gives 0.
        /// </summary>
        public static decimal GetCurenQuantityFormB(string formB, int goodID)
        {
            try
            {
                string query = string.Empty;

                if (CurrentSettings_v2.DatabaseType == (int)EDatabaseType.PostgresNGS)
                {
                    // COALESCE makes an empty set give 0 instead of NULL. ISNULL does the same on
                    // SQL Server.
                    query = "SELECT COALESCE(SUM(quantity * sign), 0) FROM operationsalcohol WHERE formb = :formB AND goodid = :goodID AND objectid = :objectID";
                }
                else
                {
                    query = "Select isnull(sum(quantity*sign), 0) from operationsalcohol where formb = @formB and goodid = @goodID and objectID = @objectID";
                }
                
                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        cmd.AddParameter("@formB", formB);
                        cmd.AddParameter("@goodID", goodID);
                        // The object comes from the current settings, not from a parameter, so
                        // this balance always belongs to the configured EGAIS object.
                        cmd.AddParameter("@objectID", LormeVan.BusinesLogic.CurrentSettings_v2.Egais_ObjectID);

                        // Because the SQL always yields a value, the conversion never meets NULL.
                        // A 0 from the catch looks the same as a real zero balance.
                        return Convert.ToDecimal(cmd.ExecuteScalar());
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetCurenQuantityFormB]", ELogStatus.Error);
                return 0;
            }
        }

        /// <summary>
        /// Collects sale operations (opertype 2) that are not yet processed and were created after
        /// the most recent opertype 4 row for the same FormB. On success the out list holds them,
        /// and it is empty when nothing matches. On an error it returns false.
        /// </summary>
        public static bool GetGoodForWrite(out List<OperationAlcohol> listOpAlco)
        {
            // An out parameter has to be assigned before any return, so the list is created first.
            // On the false path it may still hold rows added before the error.
            listOpAlco = new List<OperationAlcohol>();

            try
            {
                string query = string.Empty;

                if (LormeVan.BusinesLogic.CurrentSettings_v2.DatabaseType == (int)LormeVan.BusinesLogic.EDatabaseType.PostgresNGS)
                {
                    // The subquery finds the latest opertype 4 time for each FormB. A FormB with
                    // no opertype 4 row gets NULL, the comparison is never true, and its sales are
                    // left out.
                    query = "SELECT id, opertype, objectid, doceditid, goodid, formb, quantity, sign, createddatetime, status FROM operationsalcohol opalco WHERE createddatetime > (SELECT createddatetime FROM operationsalcohol WHERE formb = opalco.formb AND opertype = 4 ORDER BY createddatetime DESC LIMIT 1) AND opertype = 2 AND objectid = :objectID AND status = 'false'";
                }
                else
                {
                    query = "select  [ID] , [OperType] , [ObjectID] , [DocEditID] , [GoodID] , [FormB] , [Quantity] , [Sign] , [CreatedDateTime] , [Status] from operationsalcohol opalco where createddatetime>(select top 1 createddatetime from operationsalcohol where formb = opalco.formb and opertype = 4 order by createddatetime desc) and opertype = 2 and objectid = @objectID and status = 'false'";
                }

                using (var QueryProvider = new QueryProvider())
                {
                    using (var cmd = QueryProvider.CreateCommand(query, System.Data.CommandType.Text))
                    {
                        // The object comes from the settings, as in GetCurenQuantityFormB, so
                        // there is no ObjectID argument.
                        cmd.AddParameter("@objectID", CurrentSettings_v2.Egais_ObjectID);

                        IDataReader dr = cmd.ExecuteReader();

                        if (!dr.Read())
                        {
                            // No rows counts as success, with an empty list.
                            return true;
                        }

                        // Column ordinals are looked up once, before the loop, so the typed
                        // getters below do not search by name on every row.
                        int ID = dr.GetOrdinal("ID");
                        int OperType = dr.GetOrdinal("OperType");
                        int ObjectID = dr.GetOrdinal("ObjectID");
                        int DocEditID = dr.GetOrdinal("DocEditID");
                        int GoodID = dr.GetOrdinal("GoodID");
                        int FormB = dr.GetOrdinal("FormB");
                        int Quantity = dr.GetOrdinal("Quantity");
                        int Sign = dr.GetOrdinal("Sign");
                        // Status is selected but its ordinal is not taken, because the query
                        // already limits status to 'false'.
                        int DocDateTime = dr.GetOrdinal("CreatedDateTime");

                        do
                        {
                            // The typed getters need matching column types: OperType must read as
                            // a byte, Sign as a 16-bit integer, and the rest as int, decimal,
                            // string or DateTime without NULL. Any mismatch or NULL throws, and
                            // the method returns false.
                            OperationAlcohol OpAl = new OperationAlcohol
                            {
                                ID = dr.GetInt32(ID),
                                OperType = (ECodeOperationType)dr.GetByte(OperType),
                                ObjectID = dr.GetInt32(ObjectID),
                                DocEditID = dr.GetInt32(DocEditID),
                                GoodID = dr.GetInt32(GoodID),
                                FormB = dr.GetString(FormB),
                                Quantity = dr.GetDecimal(Quantity),
                                Sign = (ESign)dr.GetInt16(Sign),
                                CreatedDateTime = dr.GetDateTime(DocDateTime),
                            };
                            listOpAlco.Add(OpAl);
                        } while (dr.Read());

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method: [DatabaseEgaismanager.GetGoodForWrite]", ELogStatus.Error);
                return false;
            }
        }
    }
}
