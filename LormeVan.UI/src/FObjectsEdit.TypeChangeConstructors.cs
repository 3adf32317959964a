using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FObjectsEdit
    {
        /// <summary>
        /// Opens the record with the kind of change (create, edit...) given as TypesChanges.
        /// </summary>
        public FObjectsEdit(Object_v2 objectDict, TypesChanges typeChange) : this(objectDict)
        {
            TypeChange = (int)typeChange;
        }

        /// <summary>
        /// Opens an object of the loaded list (TeltaRexData.Objects): the form edits it as the Object_v2 that writes
        /// the [Objects] table, and a Save copies the saved fields back into the Object_v3, whose caller then commits
        /// them with EndEdit (or restores them with CancelEdit).
        /// </summary>
        public FObjectsEdit(Object_v3 objectDict, TypesChanges typeChange) : this(new Object_v2
        {
            CacheData = Object_v2.GetObjects(), ID = objectDict.ID, Code = objectDict.Code, DisplayName = objectDict.DisplayName,
            PrintName = objectDict.PrintName, Address = objectDict.Address, TaxNumber = objectDict.TaxNumber,
            UniqueCode = objectDict.UniqueCode, DocPrefix = objectDict.DocPrefix, OrganizationID = objectDict.OrganizationID,
            PriceGroupID = objectDict.PriceGroupID, Note = objectDict.Note, GroupID = objectDict.GroupID, Status = objectDict.Status
        }, typeChange)
        {
            FormClosed += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                objectDict.ID = ObjectDict.ID;
                objectDict.Code = ObjectDict.Code;
                objectDict.DisplayName = ObjectDict.DisplayName;
                objectDict.PrintName = ObjectDict.PrintName;
                objectDict.Address = ObjectDict.Address;
                objectDict.TaxNumber = ObjectDict.TaxNumber;
                objectDict.UniqueCode = ObjectDict.UniqueCode;
                objectDict.DocPrefix = ObjectDict.DocPrefix;
                objectDict.OrganizationID = ObjectDict.OrganizationID;
                objectDict.PriceGroupID = ObjectDict.PriceGroupID;
                objectDict.Note = ObjectDict.Note;
                objectDict.GroupID = ObjectDict.GroupID;
                objectDict.Status = ObjectDict.Status;
            };
        }
    }
}
