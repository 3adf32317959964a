/*
 * Holds an outgoing electronic document as a row in the EDOFiles table: the file bytes go to
 * FileData, and a JSON copy of the fields not marked JsonIgnore goes to Note. InserBase first asks
 * GetDocNumber for the next number for this OperType and object, then inserts the row and keeps
 * the new identity in ID. UpdateBase later rewrites the row found by that ID. GetDataFromDatabase
 * loads rows and restores the JSON-only fields from Note. GetEDOOtpr passes the stored XML through
 * the Файл type and saves the result. The buyer partner is looked up on demand and cached.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using LormeVan.BusinesLogic;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;
using Newtonsoft.Json;

namespace CylaRen
{
    public class BaseOutDoc
    {
 
        /// <summary>
        /// 1000-ФЛ
        /// 1001-Документ торгового учета
        /// 1002-СЧФ+ДОП
        /// 1003-УПД
        /// 1004-АЦП
        /// </summary>
        [JsonIgnore]
        public int OperType { get; set; } = 1003;
        /// <summary>
        /// InserBase fills this from the generated identity and UpdateBase uses it as the row key;
        /// it is left out of the Note JSON.
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        public int ID { get; set; }
        [Browsable(false)]
        public int SenderOrgID { get; set; }
        [Browsable(false)]
        public int BuyerOrgID { get; set; }
        [JsonIgnore]
        [Browsable(false)]
        public Partner_v3 Buyer {
            get
            {
                if (_buyer == null)
                {
                    _buyer=TeltaRexData.Partners.FirstOrDefault(x => x.ID == BuyerOrgID);
                }

                return _buyer;
            }
        }
        [JsonIgnore]
        public string BuyerDisplayName
        {
            // This is null when no partner matches BuyerOrgID.
            get { return Buyer?.DisplayName; }
        }

        [JsonIgnore]
        public string BuyerIdentityNumber
        {
            get { return Buyer?.IdentityNumber; }
        }
        [JsonIgnore]
        public string BuyerTaxNumber
        {
            get { return Buyer?.TaxNumber; }
        }

        [Browsable(false)]
        public int ShipperOrgID { get; set; }
        [Browsable(false)]
        public int ConsigneOrgID { get; set; }
        [Browsable(false)]
        [JsonIgnore]
        public byte[] UPDDocByte { get; set; }

        // Номер документа ЭДО
        [JsonIgnore]
        public int DocNumber { get; set; }
        // Номер основного документа
        public int DocNumberBaseOp { get; set; }
        // Номер документа xml из шапки
        public string DocNumberXML { get; set; }

        /// <summary>
        /// Статус документа
        /// </summary>
        [JsonIgnore]
        public int Status { get; set; } = 1;
        public string StatusText
        {
            // Status is cast to StatusOutDoc; a number with no named member comes back as its
            // digits.
            get { return ((StatusOutDoc)Status).ToString(); }
        }
        /// <summary>
        /// It starts empty, so insert and update never read a null Response from a new object.
        /// </summary>
        public string Response { get; set; } = "";// Ответ как строка 
        [JsonIgnore]
        public string Note { get; set; }

        public DateTime CreatedDateTime { get; set; }
        /// <summary>
        /// ID Контрагента как отправителя документа
        /// </summary>
        public string EdoID_Sender { get; set; }
        /// <summary>
        /// ID Контрагента как получателя документа
        /// </summary>
        public string EdoID_Buyer { get; set; }


        /// <summary>
        /// This returns false when numbering fails, when any step throws (the exception is logged),
        /// or when the returned identity is not positive.
        /// </summary>
        public bool InserBase()
        {
            try
            {
                if (!GetDocNumber()) return false;
               
                // SCOPE_IDENTITY in the same batch returns the ID made by this insert, and
                // ExecuteScalar reads it.
                string sql =
                    "INSERT INTO EDOFiles  ([OperType], [DocNumber], [ObjectID], [CreatedDateTime], [EditedDateTime], [Status], [FileData], [Response], [Note]) " +
                    " VALUES  (@OperType, @DocNumber, @ObjectID, @CreatedDateTime, @EditedDateTime, @Status, @FileData, @Response, @Note) " +
                    "SELECT SCOPE_IDENTITY()";
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand SQL = new SqlCommand(sql, conn);
                    SQL.CommandTimeout = 120;
                    SQL.Parameters.AddWithValue("@OperType", OperType);
                    SQL.Parameters.AddWithValue("@DocNumber", DocNumber);
                    SQL.Parameters.AddWithValue("@ObjectID", CurrentSettings_v2.EDOObject.ID);
                    SQL.Parameters.AddWithValue("@CreatedDateTime", DateTime.Now);
                    SQL.Parameters.AddWithValue("@EditedDateTime", DateTime.Now);
                    SQL.Parameters.AddWithValue("@Status", Status);
                    SQL.Parameters.AddWithValue("@Response", Response);
                    // Note stores the serialized object without its JsonIgnore properties, so org
                    // IDs, DocNumberBaseOp, DocNumberXML, Response and the EDO IDs survive here.
                    // GetDataFromDatabase reads them back.
                    SQL.Parameters.AddWithValue("@Note", ToJson());

                    // FileData is typed VarBinary, with a size equal to the array length.
                    // UPDDocByte must be set; if it is null, reading Length throws, and the method
                    // logs the error and returns false.
                    SqlParameter param = new SqlParameter("@FileData", SqlDbType.VarBinary);
                    param.Direction = ParameterDirection.Input;
                    param.Size = UPDDocByte.Length;
                    param.Value = UPDDocByte;
                    SQL.Parameters.Add(param);
                    int NewID = Convert.ToInt32(SQL.ExecuteScalar());
                    ID = NewID;
                    return NewID > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [BaseOutDoc.InserBase]");
                return false;
            }
        }
        /// <summary>
        /// This rewrites the file, Note, Response and Status of the row matching ID, and leaves
        /// OperType, DocNumber and CreatedDateTime alone. It returns true even if no row matches,
        /// because the affected count is not checked.
        /// </summary>
        public bool UpdateBase()
        {
            try
            {
                string sql =
                    "Update EDOFiles set " +
                    "  [EditedDateTime] = @EditedDateTime,  [FileData] = @FileData,  [Note] = @Note, [Response] = @Response, Status = @Status where id = @id ";
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand SQL = new SqlCommand(sql, conn);
                    SQL.CommandTimeout = 120;
                    SQL.Parameters.AddWithValue("@id", ID);
                    SQL.Parameters.AddWithValue("@Response", Response);
                    SQL.Parameters.AddWithValue("@Status", Status);
                    SQL.Parameters.AddWithValue("@EditedDateTime", DateTime.Now);
                    SQL.Parameters.AddWithValue("@Note", ToJson());

                    SqlParameter param = new SqlParameter("@FileData", SqlDbType.VarBinary);
                    param.Direction = ParameterDirection.Input;
                    param.Size = UPDDocByte.Length;
                    param.Value = UPDDocByte;
                    SQL.Parameters.Add(param);
                    // The scalar result of an UPDATE is not used.
                    SQL.ExecuteScalar();
                  
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [BaseOutDoc.UpdateBase]");
                return false;
            }
        }
        private Partner_v3 _buyer;
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
        /// <summary>
        /// This builds a new instance from Note. Properties marked JsonIgnore keep their defaults
        /// in the result, for example OperType 1003 and Status 1.
        /// </summary>
        public BaseOutDoc FromJson()
        {
            return JsonConvert.DeserializeObject<BaseOutDoc>(Note);
        }



        /// <summary>
        /// The next number is one more than the highest DocNumber for the same OperType and current
        /// object across both EDOFiles and documentsfiles. For example, a maximum of 41 in one
        /// table and 45 in the other gives 46, and no rows at all gives 1. Only SqlException is
        /// caught here; other exceptions reach the caller.
        /// </summary>
        public bool GetDocNumber()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand SQL = null;
                    SQL = new SqlCommand("select ISNULL(MAX([DocNumber]), 0) + 1 from " +
                    "(select docnumber from EDOFiles where  opertype = @Opertype and objectid = @objectid " +
                    "union all " +
                    "select docnumber from documentsfiles where  opertype = @Opertype and objectid = @objectid) as tableDocs  ", conn);
                    SQL.Parameters.AddWithValue("@OperType",OperType);
                    SQL.Parameters.AddWithValue("@ObjectID", CurrentSettings_v2.EDOObject.ID);
            
                    DocNumber = (int)SQL.ExecuteScalar();
                    return DocNumber > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        /// <summary>
        /// Получить список событий из базы данных
        /// </summary>
        /// <returns></returns>
        public static TeltaRexBindingList<BaseOutDoc> GetDataFromDatabase()
        {
            using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                // The filter opertype > 1002 keeps types from 1003 on in the OperType list.
                // FileData is aliased to UPDDocByte so Dapper can map it by name.
                string sql =
                    "select ID, OperType, DocNumber, ObjectID, Status, FileData as UPDDocByte, CreatedDateTime, Note, Response from edofiles where opertype >1002";
                conn.Open();
                // Dapper maps columns to properties by name; ObjectID has no property here, so it
                // is not kept.
                var query = conn.Query<BaseOutDoc>(sql);
                foreach (var item in query)
                {
                    // Rows with an empty Note keep only the column values. For the others, the
                    // JSON-only fields are copied in, and Response is replaced by the copy from
                    // JSON.
                    if (!String.IsNullOrEmpty(item.Note))
                    {
                        var temp = JsonConvert.DeserializeObject<BaseOutDoc>(item.Note);
                        item.SenderOrgID = temp.SenderOrgID;
                        item.BuyerOrgID = temp.BuyerOrgID;
                        item.ShipperOrgID = temp.ShipperOrgID;
                        item.ConsigneOrgID = temp.ConsigneOrgID;
                        item.DocNumberBaseOp = temp.DocNumberBaseOp;
                        item.DocNumberXML = temp.DocNumberXML;
                        item.Response = temp.Response;
                        item.EdoID_Buyer = temp.EdoID_Buyer;
                        item.EdoID_Sender = temp.EdoID_Sender;
                        
                    }
                }
                // Query buffers its results by default, so the list holds the same objects the
                // loop changed.
                return new TeltaRexBindingList<BaseOutDoc>(query.AsList());
            }
        }

        /// <summary>
        /// This decodes the bytes as Windows-1251, deserializes them into Файл, serializes them
        /// back in the same encoding, replaces UPDDocByte and saves. Only content that Файл maps
        /// survives the round trip.
        /// </summary>
        public void GetEDOOtpr()
        {
            string xmlString = System.Text.Encoding.GetEncoding(1251).GetString(UPDDocByte);
            // Create an XmlSerializer for type Файл.
            System.Xml.Serialization.XmlSerializer serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(Файл));
            Файл file = null;
            using (System.IO.StringReader reader = new System.IO.StringReader(xmlString))
            {
                // Call the Deserialize method and cast to the object type.
                file = (Файл) serializer.Deserialize(reader);
            }

            byte[] result;
            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream())
            {
                // The writer is disposed before ToArray so its buffer is flushed into the stream.
                // ToArray still works after the MemoryStream is closed.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(memStream,System.Text.Encoding.GetEncoding("Windows-1251"))) 
                {
                    serializer.Serialize(sw, file);
                }
                result = memStream.ToArray();
            }

            UPDDocByte = result;
            // The result of UpdateBase is ignored; a failure is only logged.
            UpdateBase();
        }
    }


}
