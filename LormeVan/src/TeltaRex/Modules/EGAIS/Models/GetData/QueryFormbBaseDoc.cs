/*
 * Plain data holders: QueryFormbBaseDoc carries one row's values as public fields, and
 * QueryFormbBaseDocArray wraps a list of such rows.
 */
using System;
using System.Collections.Generic;

namespace LormeVan.TeltaRex.Modules.EGAIS.Models.GetData
{
   public class QueryFormbBaseDoc
    {
        public DateTime Data;
        public Int32 GoodID;
        public Int32 RowNum;
        public string GoodName;
        public string FormA;
        public string FormB;
        public Int32 StatusInt;
        public string Signatura;
        public string Ticket1_Message;

    }

    public class QueryFormbBaseDocArray
    {
        /// <summary>
        /// Left null until assigned; nothing here creates the list.
        /// </summary>
        public List<QueryFormbBaseDoc> QueryFormbBaseDoc;

    }   

}
