/*
 * Groups the values of one declaration as plain auto-properties with no logic: a file name, a
 * DataSet, an organization id, two Boolean flags, further strings and integers, and five
 * BindingSources named for suppliers, producers, operations, purchases and objects. Nothing here
 * checks or links the values, so callers must fill them consistently.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration
{ 
    public class DeclarationData
    {
        public string FileName { get; set; }
        public DataSet dsGlobalData { get; set; }
        public int OrgID { get; set; }
        public string GodPeriod { get; set; }
        public Int32 Kvartal { get; set; }
        public Boolean Korrekt { get; set; }
        public string KorrektNumber { get; set; }
        public BindingSource BsSuppliers { get; set; }
        public BindingSource BsProducers { get; set; }
        public Boolean NullDekl { get; set; }
        public Int32 OborotPN { get;set; }
        public BindingSource Bsoperations { get; set; }
        public Int32 SvedProizvImportPN { get; set; }
        public Int32 DvijPN { get; set; }
        public BindingSource BsPurchase { get; set; }
        public BindingSource BsObjectsAlko { get; set; }
        public Int32 PostPN { get; set; }
    }
}
