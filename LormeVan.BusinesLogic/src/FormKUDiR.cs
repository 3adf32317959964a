/*
 * Holds report filters (a date range and user, object, pay type, operation type and cash type IDs)
 * plus the grid column layout.
 */
using System;
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public class FormKUDiR
    {
        //Фильтры

        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public int UserID { get; set; }
        public int ObjectID { get; set; }
        public int PayType { get; set; }
        public int TypeOperation { get; set; }
        public int CashType { get; set; }


        //Грид
        public List<DictMenu> GridHeaderMenu { get; set; }
    }
}
