/*
 * Plain data holders with no behaviour. FileForm2RegInfo groups a waybill number, date and reg id
 * with Inform2Position entries that each hold a reg id and bottling date. FormaB wraps one
 * FormaBItem whose Formbmarkinfo entries hold a check value, a mark list and a box number.
 */
using System;
using System.Collections.Generic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class FileForm2RegInfo
    {
        public string Identity { get; set; }
        public string WBNUMBER { get; set; }
        public DateTime WBDate { get; set; }
        public string WBRegId { get; set; }
        /// <summary>
        /// A public field with no initializer, so it is null until assigned; the same holds for
        /// MarkInfo below.
        /// </summary>
        public List<Inform2Position> Inform2Position;
        
    }
    public class Inform2Position
    {
        public string Identity { get; set; }
        public string InformF2RegId;
        public DateTime BottlingDate;
        
    }
    public class FileHistoryF2
    {
        public string WBRegId;
    }

    public class FormaB
    {
        public FormaBItem FormaBItem { get; set; }
    }

    public class FormaBItem
    {
        public string BRegId { get; set; }

        public List<Formbmarkinfo> MarkInfo;
    }

    public class Formbmarkinfo
    {
        public int check;
        public string[] amclist;

        public string boxnumber;

       
    }
}
