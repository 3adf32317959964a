/*
 * Keeps the list of print documents in PrintManager.xml under Paths.PathDataApp and offers it in
 * two shapes. One is TeltaRexPrint with PrintManager_v2 entries, read and written through
 * XmlSerializer; the other is a DataTable read and written through DataSet XML. Both shapes use a
 * TeltaRex root with one PrintManager element per document. Every getter reads the file afresh and
 * every setter overwrites it.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace LormeVan.BusinesLogic {
    [XmlRoot(ElementName = "TeltaRex")]
    public class TeltaRexPrint
    {
        /// <summary>
        /// With no wrapping list element, each entry is written directly under the root as a
        /// PrintManager element.
        /// </summary>
        [XmlElement(ElementName = "PrintManager")]
        public System.Collections.Generic.List<PrintManager_v2> ListDocuments { get; set; }
    }

    [XmlRoot(ElementName = "PrintManager")]
    public class PrintManager_v2
    {
        public string GUID { get; set; }
        public string DocName { get; set; }
        public string DocFilePath { get; set; }
        public int ID { get; set; }
        public string Priority { get; set; }
        public int OperType { get; set; } = 0;
        public int DocType { get; set; } = 0;
        public string OtherType { get; set; } = string.Empty;
        public int OtherTypeInt { get; set; } = 0;
        /// <summary>
        /// Taken from CurrentSettings_v2.Country when the object is constructed. XmlSerializer
        /// constructs each entry before filling it in, so an entry in the file that has no Country
        /// gets the current setting.
        /// </summary>
        public int Country { get; set; } = CurrentSettings_v2.Country;
        public int Language { get; set; } = 0;
        //Означает, необходимо ли требовать проверку конфигурации, или печатать любой документ данного типа. 
        //0 - не требовать
        //1 - требовать (значение по умолчанию)
        public int ActionType { get; set; } = 1;
    }

    public static class PrintManager
    {
        /// <summary>
        /// Hold the last value passed to each setter; the getters read the file, not these fields.
        /// </summary>
        private static DataTable getPrintDocuments;
        private static TeltaRexPrint getListPrintDocuments;

        public static TeltaRexPrint GetListPrintDocuments
        {
            get
            {
                string path = Paths.PathDataApp;
                FileInfo fi = new FileInfo(path + @"PrintManager.xml");
                TeltaRexPrint xMLPrint = new TeltaRexPrint();
                if (fi.Exists)
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, DTDs and entities the file refers to are not loaded from
                    // outside.
                    doc.XmlResolver = null;
                    doc.Load(path + @"PrintManager.xml");
                    using (XmlReader reader = XmlReader.Create(new StringReader(doc.InnerXml)))
                    {
                        xMLPrint = (TeltaRexPrint)new XmlSerializer(typeof(TeltaRexPrint)).Deserialize(reader);
                    }
                }
                // A missing file, or one without documents, gives an empty ListDocuments. Load
                // errors are not caught here.
                if (xMLPrint.ListDocuments == null)
                    xMLPrint.ListDocuments = new System.Collections.Generic.List<PrintManager_v2>();
                return xMLPrint;
            }
            set
            {
                try
                {
                    getListPrintDocuments = value;
                    XmlSerializer formatter = new XmlSerializer(typeof(TeltaRexPrint));
                    
                    // FileMode.Create replaces any existing file. Failures are only logged, so the
                    // caller is never told that the save failed.
                    using (System.IO.FileStream writer = new System.IO.FileStream(Paths.PathDataApp + @"PrintManager.xml", FileMode.Create))
                    {
                        formatter.Serialize(writer, getListPrintDocuments);
                    }
                }
                catch(Exception ex)
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
            }
        }

        public static DataTable GetPrintDocuments {
            get {
                // Because the table sits in a DataSet named TeltaRex, WriteXml on it uses TeltaRex
                // as the root element, which matches the XmlSerializer form.
                DataSet dataSet = new DataSet("TeltaRex");
                DataTable printDocumentsTable = new DataTable("PrintManager");
                string path = Paths.PathDataApp;
                FileInfo fi = new FileInfo(path + @"PrintManager.xml");
                if (fi.Exists) {
                    // Columns are declared before ReadXml so the table has a schema to load into,
                    // and OperType, ID and ActionType come back as integers.
                    printDocumentsTable.Columns.Add("GUID");
                    printDocumentsTable.Columns.Add("OperType", System.Type.GetType("System.Int32"));
                    printDocumentsTable.Columns.Add("DocName");
                    printDocumentsTable.Columns.Add("DocFilePath");
                    printDocumentsTable.Columns.Add("ID", System.Type.GetType("System.Int32"));
                    printDocumentsTable.Columns.Add("Priority");
                    printDocumentsTable.Columns.Add("Country");
                    printDocumentsTable.Columns.Add("Language");
                    printDocumentsTable.Columns.Add("ActionType", typeof(int));

                    dataSet.Tables.Add(printDocumentsTable);
                    dataSet.Tables["PrintManager"].ReadXml(path + @"PrintManager.xml");
                    return dataSet.Tables["PrintManager"];
                }
                else {
                    // Even without a file the caller gets an empty table with the same columns,
                    // ready to fill and assign back through the setter.
                    printDocumentsTable.TableName = "PrintManager";
                    printDocumentsTable.Columns.Add("GUID");
                    printDocumentsTable.Columns.Add("OperType", System.Type.GetType("System.Int32"));
                    printDocumentsTable.Columns.Add("DocName");
                    printDocumentsTable.Columns.Add("DocFilePath");
                    printDocumentsTable.Columns.Add("ID", System.Type.GetType("System.Int32"));
                    printDocumentsTable.Columns.Add("Priority");
                    printDocumentsTable.Columns.Add("Country");
                    printDocumentsTable.Columns.Add("Language");
                    printDocumentsTable.Columns.Add("ActionType", typeof(int));
                    dataSet.Tables.Add(printDocumentsTable);

                    return dataSet.Tables["PrintManager"];
                }
            }

            set {
                getPrintDocuments = value;
                try {
                    // Writes whatever columns the given table has. A null value fails inside the
                    // try and is only logged.
                    getPrintDocuments.WriteXml(Paths.PathDataApp + @"PrintManager.xml");
                }
                catch (Exception ex) {
                    AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
                }
            }
        }
    }
}
