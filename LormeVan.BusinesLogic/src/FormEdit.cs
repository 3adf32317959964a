/*
 * Holds edit window settings: tax and measure codes, a screen position, status, image and code
 * flags, a print flag and grid columns.
 */
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public class FormEdit
    {
        public int VatGroup { get; set; }
        public int TaxSystem { get; set; }
        public int MeasureMain { get; set; }
        public int MeasureAdv { get; set; }
        public int LocationX { get; set; }
        public int LocationY { get; set; }
      
        /// <summary>
        /// Status starts at 1, not 0. IsCompressImage and AutoCode start true, so a new instance
        /// has both on.
        /// </summary>
        public int Status { get; set; } = 1;
        public bool IsCompressImage { get; set; } = true;

        public bool AutoCode { get; set; } = true;

        //Печать
        public bool LabelPrint { get; set; }
        //Грид
        public List<DictMenu> GridHeaderMenu { get; set; }

    }
}
