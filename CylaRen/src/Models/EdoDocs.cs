// Documents kept in the database (EDODocs) and excise-mark information, written from DBManagerEDO, fEDOConnectorMain and ViewDocModel.
using System;
using System.Collections.Generic;

namespace CylaRen
{
    /// <summary>Состояние исходящего документа (EDOFiles.Status).</summary>
    public enum StatusOutDoc
    {
        Создан = 1,
        Отправлен = 2,
        Ошибка = 3,
    }

    public static class EnumsEDO
    {
        /// <summary>Состояние документа ЭДО в базе (EDODocs.StatusInt).</summary>
        public enum StatusBaseDoc
        {
            New = 0,
            SigningApproved = 1,
        }
    }
    public class DataBaseDocs
    {
        public int DocID { get; set; }
        public int ID { get; set; }
        public int OperNumber { get; set; }
        public int StatusInt { get; set; }
    }
    public class ExcisesInfo
    {
        public string DateDoc { get; set; }
        public string Excise { get; set; }
        public string ExpirationDate { get; set; }
        public string MaxRetailPrice { get; set; }
        public string NumberDoc { get; set; }
        public string Status { get; set; }
        public System.Drawing.Color StatusColor { get; set; }
        public string StatusGroup { get; set; }
        public string TypeDoc { get; set; }
    }
}
