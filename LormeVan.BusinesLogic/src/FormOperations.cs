/*
 * Holds checkbox states, two grid column layouts, the prepay flag and the last chosen pay type for
 * the operations form.
 */
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public class FormOperations
    {
        //Checkbox
        public bool IsPrintDocs { get; set; }
        public bool IsReceiptEmailSMS { get; set; }
        public bool IsAutoSave { get; set; }
        public bool IsEnterQuantity { get; set; }

        //Грид
        public List<DictMenu> GridHeaderMenu { get; set; }
        /// <summary>
        /// Column layout for a second grid, kept apart from GridHeaderMenu.
        /// </summary>
        public List<DictMenu> GridSubHeaderMenu { get; set; }
        /// <summary>Менять сумму предоплаты</summary>
        public bool IsChangePrepay { get; set; }
        /// <summary>Последний выбранный вид оплаты (ECodeTypePay)</summary>
        public int LastPayType { get; set; }
    }
}
