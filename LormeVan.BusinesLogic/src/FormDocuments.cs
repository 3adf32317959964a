/*
 * Holds document list filters (a date range, operation type, object and status) and the column
 * layouts for the main and goods grids.
 */
using System;
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public class FormDocuments:GlobalForm
    {
        //Фильтры

        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public int OperType { get; set; }
        public int Object { get; set; }
        public int Status { get; set; }
        //Грид
        public List<DictMenu> GridHeaderMenu { get; set; }
        //Грид в товарах
        public List<DictMenu> GridGoodsHeaderMenu { get; set; }
        /// <summary>
        /// Starts false, so a new instance does not show goods in operations until it is set.
        /// </summary>
        public bool GoodsInOperations { get; set; } = false;
    }
}
