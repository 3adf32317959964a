/*
 * Loads the document lists for the current EDO provider into the formalized and free-form grids,
 * and maps EDO devices to goods groups. GetDocPlatforma makes two GetDocuments requests through
 * methods, combines both replies in listAllDocumentsPlatforma, and joins each document to
 * listDataBaseDocs by id. FilterDocFormal and FilterDocUnFormal then rebuild the bound lists from
 * that combined list and the checkbox states, so they must run after a load. SelectCurrentEDO
 * builds one EdoSetings per matching active device, and GetGroup resolves or creates the marked
 * and unmarked goods groups for each one.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.ServiceModel.Channels;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using CsvHelper;
using Dadata.Model;
using Krypton.Navigator;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using CylaRen.Models;
using CylaRen.Models.ModelsPlatforma;
using CylaRen.Models.ModelsPotok;
using Newtonsoft.Json;
using static System.Collections.Specialized.BitVector32;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace CylaRen
{
    public partial class fEDOConnectorMain : Form
    {
        #region Методы
        /// <summary>
        /// Replaces bsFormalDocs.DataSource with a filtered list for the active provider. Any other
        /// provider value leaves the grid unchanged.
        /// </summary>
        private void FilterDocFormal()
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                // With the checkbox set, documents whose status is ACCEPTED or REJECTED are
                // dropped. Without it, every document that is not UNFORMALIZED is kept.
                case 1:
                    if (listAllDocumentsPlatforma == null)
                        return;
                    if (chbViewAcceptedDocs.Checked)
                        listFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(listAllDocumentsPlatforma.Where(x => x.type != "UNFORMALIZED" && x.status != "ACCEPTED" && x.status != "REJECTED").ToList());
                    else
                        listFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(listAllDocumentsPlatforma.Where(x => x.type != "UNFORMALIZED").ToList());

                    bsFormalDocs.DataSource = listFormalDocumentsPlatforma;
                    break;
                // Formalized Potok documents are those whose docTypeId matches a
                // methods.listDocType entry marked formalized. With the checkbox set, a document
                // also needs a statusEDO found in listStatusApproved.
                case 3:
                    // Unlike case 1 there is no null check, so listAllDocumentsPotok must already
                    // be loaded.
                    if (chbViewAcceptedDocs.Checked)
                        listFormalDocumentsPotok = new TeltaRexBindingList<CylaRen.Models.ModelsPotok.Datum>(listAllDocumentsPotok.Where(x => methods.listDocType.Where(y => y.formalized).Select(a => a.id).Contains(x.docTypeId)).Where(x => listStatusApproved.Contains(x.statusEDO)).ToList());
                    else
                        listFormalDocumentsPotok = new TeltaRexBindingList<CylaRen.Models.ModelsPotok.Datum>(listAllDocumentsPotok.Where(x => methods.listDocType.Where(y=>y.formalized).Select(a=>a.id).Contains(x.docTypeId)).ToList());

                    bsFormalDocs.DataSource = listFormalDocumentsPotok;
                    break;
                default:
                    break;
            }            
        }
        /// <summary>
        /// With chbNoViewUnFormal checked, the free-form grid hides ACCEPTED and REJECTED
        /// documents. Provider 3 has no free-form filtering here.
        /// </summary>
        private void FilterDocUnFormal()
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case 1:
                    // listAllDocumentsPlatforma is not checked for null in this case.
                    if (chbNoViewUnFormal.Checked)
                        listUnFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(listAllDocumentsPlatforma.Where(x=>x.type == "UNFORMALIZED" && x.status != "ACCEPTED" && x.status != "REJECTED").ToList());
                    else
                        listUnFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(listAllDocumentsPlatforma.Where(x => x.type == "UNFORMALIZED").ToList());

                    bsUnFormalDocs.DataSource = listUnFormalDocumentsPlatforma;
                    break;
                case 3:
                    break;
                default:
                    break;
            }          
        }

        /// <summary>
        /// Two independent blocks each catch their own exceptions, so a failure in the formalized
        /// request still lets the free-form request run. Both logs include the raw reply for
        /// diagnosis.
        /// </summary>
        private void GetDocPlatforma()
        {
            try
            {
                methods.GetDocuments("UTD, NEW_UTD, COR_UTD, NEW_COR_UTD, TRADE");
                // A short reply is logged but not treated as the end. Deserialization still runs,
                // and a null result is treated as an empty list.
                if (methods.documentsJson.Length < 5)
                {
                    AppLogs.MessageLog("Нет документов для отображения", ELogStatus.Warning);
                }
                else if (methods.documentsJson == "Error")
                {
                    AppLogs.MessageLog("Во время запроса Документов произошла ошибка.", ELogStatus.Warning);
                }
                var documentsPlatformOfd = JsonConvert.DeserializeObject<IEnumerable<ItemDocumentsPlatforma>>(methods.documentsJson);
                if (documentsPlatformOfd == null)
                    documentsPlatformOfd = new List<ItemDocumentsPlatforma>();


                // listAllDocumentsPlatforma is replaced on every call, so the second block's
                // appends do not pile up across calls when this line is reached.
                listAllDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(documentsPlatformOfd.ToList());

                listFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(listAllDocumentsPlatforma.Where(x => x.type != "UNFORMALIZED").ToList());

                // Each formalized document picks up the first database row whose DocID equals its
                // id. Documents with no match keep their current BaseDocNumer, IdBase and
                // StatusBaseInt.
                var groupDocuments = listFormalDocumentsPlatforma.GroupJoin(listDataBaseDocs, d => d.id, s => s.DocID, (d, b) =>
                {
                    var baseDoc = b.FirstOrDefault();
                    if (baseDoc != null)
                    {
                        d.BaseDocNumer = baseDoc.OperNumber;
                        d.IdBase = baseDoc.ID;
                        d.StatusBaseInt = baseDoc.StatusInt;
                    }
                    return d;
                });

                listFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(groupDocuments.ToList());
                bsFormalDocs.DataSource = listFormalDocumentsPlatforma;

                // FilterDocFormal rebuilds the bound list from listAllDocumentsPlatforma according
                // to chbViewAcceptedDocs, replacing the data source set just above.
                FilterDocFormal();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog($"Метод [GetDocPlatforma]\n" +
                                   $"Запрос формализованных документов\n" +
                                   $"{ex.Message}\n\n" +
                                   $"{methods.documentsJson}\n", ELogStatus.Error);
            }


            try
            {
                // Unlike the first request, an empty or error reply returns here. An empty reply
                // clears the free-form grid; after an error earlier documents stay as they were.
                methods.GetDocuments("UNFORMALIZED");
                if (methods.documentsJson.Length < 5)
                {
                    AppLogs.MessageLog("Нет документов для отображения", ELogStatus.Warning);
                    listUnFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(new List<ItemDocumentsPlatforma>());
                    bsUnFormalDocs.DataSource = listUnFormalDocumentsPlatforma;
                    return;
                }
                else if (methods.documentsJson == "Error")
                {
                    AppLogs.MessageLog("Во время запроса Документов произошла ошибка.", ELogStatus.Warning);
                    return;
                }
                var documentsPlatformOfd = JsonConvert.DeserializeObject<IEnumerable<ItemDocumentsPlatforma>>(methods.documentsJson);


                // Free-form documents are appended to the list from the first block, so both
                // filters read one combined list.
                var tmp = documentsPlatformOfd.ToList();
                foreach (var item in tmp)
                {
                    listAllDocumentsPlatforma.Add(item);
                }
                // The same join as the formalized one copies the database status, number and ID
                // onto each matching free-form document.
                listUnFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(listAllDocumentsPlatforma.Where(x => x.type == "UNFORMALIZED").ToList());

                var groupUnFormalDocuments = listUnFormalDocumentsPlatforma.GroupJoin(listDataBaseDocs, d => d.id, s => s.DocID, (d, b) =>
                {
                    var baseDoc = b.FirstOrDefault();
                    if (baseDoc != null)
                    {
                        d.StatusBaseInt = baseDoc.StatusInt;
                        d.BaseDocNumer = baseDoc.OperNumber;
                        d.IdBase = baseDoc.ID;
                    }
                    return d;
                });

                listUnFormalDocumentsPlatforma = new TeltaRexBindingList<ItemDocumentsPlatforma>(groupUnFormalDocuments.ToList());

                if (listUnFormalDocumentsPlatforma.Count() > 0)
                {
                    // Senders are queried once per distinct sender.id. For example, five documents
                    // from two senders produce two GetRecipient calls.
                    var listInn = listUnFormalDocumentsPlatforma.Select(x => x.sender.id).ToList();

                    foreach (var item in listInn.Distinct().ToList())
                    {
                        // The out value is cast to IEnumerable<RecipientData>, so GetRecipient is
                        // expected to return that shape when it is not null.
                        methods.GetRecipient(item, out object recipient);
                        if (recipient != null)
                        {
                            // Each recipient's name is written to every free-form document whose
                            // sender.id equals the recipient's Gid. Documents with no matching
                            // recipient keep UnformalSellerName as it was.
                            foreach (var rec in (IEnumerable<RecipientData>)recipient)
                            {
                                if (rec == null) continue;
                                foreach (var item2 in listUnFormalDocumentsPlatforma.Where(x => x.sender.id == rec.Gid))
                                {
                                    item2.UnformalSellerName = rec.Details.Name.ToString();
                                }
                            }
                        }
                    }
                }
                
                bsUnFormalDocs.DataSource = listUnFormalDocumentsPlatforma;

                // Applies chbNoViewUnFormal, replacing the data source set just above.
                FilterDocUnFormal();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog($"Метод [GetDocPlatforma]\n" +
                                   $"Запрос неформализованных документов\n" +
                                   $"{ex.Message}\n\n" +
                                   $"{methods.documentsJson}\n", ELogStatus.Error);
            }
        }

        #endregion
        #region Datagrid
        /// <summary>
        /// Re-filters the free-form grid from the already loaded list without a new request.
        /// </summary>
        private void chbNoViewUnFormal_CheckedChanged(object sender, EventArgs e)
        {
            FilterDocUnFormal();
        }
        #endregion

        /// <summary>
        /// A device qualifies only if it is active, belongs to the EDO group, and has an
        /// EDOProvider string equal to the current provider number and an ObjectID equal to the
        /// current EDO object. No match yields an empty list.
        /// </summary>
        private void SelectCurrentEDO(out List<EdoSetings> edoSetings)
        {
            edoSetings = new List<EdoSetings>();
            var currentDevices = Devices_v2.AllDevices.Where(d => d.Status && d.GroupID == EDeviceType.EDO && d.EDOProvider == CurrentSettings_v2.EDOProvider.ToString() && d.ObjectID == CurrentSettings_v2.EDOObject.ID);

            foreach (var device in currentDevices)
            {
                EdoSetings setting = new EdoSetings();
                setting.SNO = device.TaxSystem;
                // GetGroup reloads the goods-group cache and may create groups, so it runs once
                // per qualifying device.
                GetGroup(device, out int goodGroupMark, out int goodGroupNoMark);
                setting.GroupNoMark = goodGroupNoMark;
                setting.Group = goodGroupMark;
                setting.TypeMark = device.EDOMarkType;
                setting.TypeMark_Name = device.Name;
                setting.VAT = device.VatGroupID;
                edoSetings.Add(setting);
            }
        }

        /// <summary>
        /// Returns 0 for both groups until they are resolved. When EDOGroupAllocate is off,
        /// markGroup and NoMarkGroup are the same parent group.
        /// </summary>
        private void GetGroup(Devices_v2 device, out int markGroup, out int NoMarkGroup)
        {
            markGroup = 0;
            NoMarkGroup = 0;
            int parentGroup = 0;
            bool split = device.EDOGroupAllocate;

            // The shared TeltaRexData.GoodsGroups cache is replaced from DictionaryGroups on each
            // call, so later calls can find groups created by earlier ones if GetAll returns them.
            DictionaryGroups.GetAll(out var groups);
            TeltaRexData.GoodsGroups.Clear();
            TeltaRexData.GoodsGroups.AddRange(groups);

            // An ID that is not in the cache is logged and treated as 0. For example,
            // EDONewGoodGroup "57" with no group 57 falls through to the group named "ЭДО".
            int goodGroup = ConvertString.ToInt(device.EDONewGoodGroup);
            if (TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ID == goodGroup) == null)
            {
                AppLogs.MessageLog($"Группа товаров с ID= {goodGroup} не была найдена. Новые товары будут созданы в группу с названием [\"ЭДО\"]", ELogStatus.Error);
                goodGroup = 0;
            }

            // The "ЭДО" group is matched by name alone, with any parent.
            if (goodGroup == 0)
            {
                var docGroup = TeltaRexData.GoodsGroups.FirstOrDefault(x => x.Name == "ЭДО");
                if (docGroup == null)
                {
                    // The group is created here, but the ID is not added to
                    // TeltaRexData.GoodsGroups. The cache does not yet contain this new parent.
                    parentGroup = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "ЭДО");
                }
                else parentGroup = docGroup.ID;

            }
            else parentGroup = goodGroup;

            // The two subgroups are looked up by name under parentGroup and created there if
            // missing. For example, with parent 12, a child of 12 named "Маркированный товар"
            // supplies markGroup.
            if (split)
            {
                int tmp = parentGroup;
                var docGroup = TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ParentID == tmp && x.Name == "Маркированный товар");
                if (docGroup == null)
                {
                    markGroup = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "Маркированный товар", parentGroup);
                }
                else markGroup = docGroup.ID;

                docGroup = TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ParentID == parentGroup && x.Name == "Немаркированный товар");
                if (docGroup == null)
                {
                    NoMarkGroup = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "Немаркированный товар", parentGroup);
                }
                else NoMarkGroup = docGroup.ID;

            }
            else
            {
                // Without splitting, marked and unmarked goods share the parent group.
                NoMarkGroup = parentGroup;
                markGroup = parentGroup;
            }
        }
    }
}
