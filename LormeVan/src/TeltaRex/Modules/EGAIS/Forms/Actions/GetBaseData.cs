/*
 * Looks up a partner by its FSRAR ID in a bound partner list and returns a Producer that holds
 * that partner's ID.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions;
using LormeVan.BusinesLogic;

using System;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    public class GetBaseData
    {
        /// <summary>
        /// A blank ID returns a Producer with ID 0, and no match returns null. Single quotes are
        /// doubled, and the filter stays on the shared BindingSource.
        /// </summary>
        private static Producer GetProd(string FsrarID, BindingSource BsPartners)
        {
            Producer prod = new Producer();
            if (string.IsNullOrWhiteSpace(FsrarID))
            {
                prod.ProducerID = 0;
                return prod;
            }
            BsPartners.RemoveFilter();
            BsPartners.Filter = "UniqueCode = '" + FsrarID.Replace("'", "''") + "'";
            if (BsPartners.Count == 0)
            {
                return null;
            }
            System.Data.DataRowView drv = (System.Data.DataRowView)BsPartners.Current;
            prod.ProducerID = Convert.ToInt32(drv["ID"]);
            return prod;
        }
    }
}
