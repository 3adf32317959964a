using ClosedXML.Excel;
using DataGridViewAutoFilter;
using FastColoredTextBoxNS;
using Krypton.Navigator;
using Microsoft.Win32;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Resources;
using LormeVan.UI.Controllers;
using Newtonsoft.Json;
using Ookii.Dialogs.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LormeVan.UI
{
	public partial class FOperations : Form
	{
		private void AddUpdateRowbsCurrentOperation_v2(BindingSource bsCurrent, ReceiptDetail receiptDetail, bool IsAddRow = false)
		{
			if (IsAddRow)
			{
				// AddNew must come first so SelectGood_v2 fills the new row, which then becomes
				// bsCurrent.Current.
				bsCurrent.AddNew();
			}
			Good_v3 byId = Good_v3.Get(receiptDetail.GoodID);
			Item goodItem = new Item(byId)
			{
				Attribute = ((receiptDetail.AttributeID == 0) ? null : TeltaRexData.Attributes.FirstOrDefault<GoodAttribute_v3>((GoodAttribute_v3 a) => (a.ID == receiptDetail.AttributeID && a.GoodID == byId.ID)))
			};
			SelectGood_v2(bsCurrent, goodItem, "", false, false, false);
			Operation currentOp = (Operation)bsCurrent.Current;
			currentOp.Quantity = receiptDetail.Quantity;
			// The false flag gives stock at the current object and true gives the remote one, as
			// in RealRemoteQuantity.
			currentOp.RealQuantity = this.GetRealQuantity(receiptDetail.GoodID, new int?(receiptDetail.AttributeID), false);
			currentOp.RealRemoteQuantity = this.GetRealQuantity(currentOp.Good.ID, new int?(receiptDetail.AttributeID), true);
			// This also overwrites the form-wide opData.Currency, not just this row.
			opData.Currency = Currency.FindCurrency(bsCurrencies, 1);
			currentOp.CurrencyID = opData.Currency.ID;
			currentOp.CurrencyName = opData.Currency.CodeISO;
			currentOp.CurrencyValue = opData.Currency.Value;
			currentOp.PriceIn = byId.PriceIn;
			currentOp.PriceOut = byId.PriceOut;
			// PriceOutNotEdit keeps the card price next to PriceOut, which may be edited.
			currentOp.PriceOutNotEdit = byId.PriceOut;
			currentOp.VatInGroup = byId.VAT;
			currentOp.VatOutGroup = byId.VAT;
		}

		private void PreparingTables()
		{
			// Types must be loaded before AllTypes is read. Payments is only appended to, so a
			// second call adds duplicates.
			PaymentsTypes.GetAll(false);
			foreach (PaymentsTypes types in PaymentsTypes.AllTypes)
			{
				switch ((ECodeTypePay)types.ID)
				{
					case ECodeTypePay.SBP:
						// SBP is offered only when at least one device is both active and
						// SBP-capable. The other types depend on config flags that default to
						// true.
						if (!Devices_v2.AllDevices.Any((Devices_v2 d) => d.Status && d.IsSBP))
						{
							continue;
						}
						break;
					case ECodeTypePay.Card:
						if (!Configuration_v2.GetBool("PayCard", true, -1))
						{
							continue;
						}
						break;
					case ECodeTypePay.Account:
						if (!Configuration_v2.GetBool("PayBank", true, -1))
						{
							continue;
						}
						break;
					case ECodeTypePay.PayAvans:
						if (!Configuration_v2.GetBool("PayAvans", true, -1))
						{
							continue;
						}
						break;
					case ECodeTypePay.Credit:
						if (!Configuration_v2.GetBool("PayCredit", true, -1))
						{
							continue;
						}
						break;
					case ECodeTypePay.Prepay:
						if (!Configuration_v2.GetBool("Prepay", true, -1))
						{
							continue;
						}
						break;
					// These types are never offered. Types not listed in the switch are always
					// added.
					case ECodeTypePay.NotDefined:
					case ECodeTypePay.Certificate:
					case ECodeTypePay.Bonus:
						continue;
				}
				// The cast requires payment type IDs to fit in a byte.
				opData.Payments.Add(new Payment_v2((byte)types.ID));
			}
			this.methodsOperations.GetDataTableOperations(ref dtOperations);
		}

		private void btnSelectObject_Click(object sender, EventArgs e)
		{
			OpenDictionaryObjects(false);
		}

		private void OpenDictionaryObjects(bool isTransfer = false)
		{
			int dictionaryId;
			FDictionary fDictionary = new FDictionary("", "", false)
			{
				TypeData = 4,
				TypeChange = 5
			};
			if (fDictionary.ShowDialog(this) != DialogResult.OK || fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
			{
				return;
			}
			if (isTransfer)
			{
				int? sourceObjectId = opData.Object?.ID;
				dictionaryId = fDictionary.selectedItems[0].ID;
				// Lifted-nullable comparison: when no source object is chosen yet, HasValue is
				// false and any target is accepted. A transfer may never have the same object as
				// source and target.
				if (sourceObjectId.GetValueOrDefault() == dictionaryId & sourceObjectId.HasValue)
				{
					AppLogs.MessageLog(Lang.ИсходныйОбъектИОбъектДляПеремещенияНеМогутСовпадать, ELogStatus.Error, true);
				}
				else
				{
					// Picking the target reloads its stock so the RealRemoteQuantity column shows
					// the target's quantities, and the column header takes the target's name.
					opData.ObjectTransfer = (Object_v3)fDictionary.selectedItems[0];
					ktbTransferObject.Text = opData.ObjectTransfer.DisplayName;
					opData.remoteStore = GoodStore.GetQuantities(opData.ObjectTransfer.ID);
					if (dgvOperation.Columns.Contains("RealRemoteQuantity"))
					{
						dgvOperation.Columns["RealRemoteQuantity"].HeaderText = ktbTransferObject.Text;
					}
				}
			}
			else
			{
				// When choosing the source in a transfer, it is rejected if it matches the already
				// chosen target.
				if (opData.OperType == ECodeOperationType.Transfer)
				{
					int? transferId = opData.ObjectTransfer?.ID;
					dictionaryId = fDictionary.selectedItems[0].ID;
					if (transferId.GetValueOrDefault() == dictionaryId & transferId.HasValue)
					{
						AppLogs.MessageLog(Lang.ИсходныйОбъектИОбъектДляПеремещенияНеМогутСовпадать, ELogStatus.Error, true);
						return;
					}
				}
				// LoadGoods must run first: it sets opData.Object, which SelectedOrganizations and
				// the text box below read.
				LoadGoods((Object_v3)fDictionary.selectedItems[0], false);
				this.SelectedOrganizations(null);
				GoodAttribute_v3.GetAll(null);
				ktbObject.Text = opData.Object.DisplayName;
			}
			ChangeFocusControl();
		}

		private void ChangeFocusControl()
		{
			switch (opData.OperType)
			{
				case ECodeOperationType.WriteOff:
				case ECodeOperationType.Inventory:
				case ECodeOperationType.Posting:
					{
						// Focus moves to the first missing header field and returns early, so the
						// grid stays disabled until the header is complete.
						if (opData.Object == null || opData.Object?.ID == 0)
						{
							ktbObject.Focus();
							ktbObject.Select();
							return;
						}
						break;
					}
				case ECodeOperationType.Transfer:
					{
						// Here only null is checked; an object with ID 0 counts as chosen.
						if (opData.Object == null && opData.ObjectTransfer == null)
						{
							ktbObject.Focus();
							ktbObject.Select();
							return;
						}
						if (opData.Object != null && opData.ObjectTransfer == null)
						{
							ktbTransferObject.Focus();
							ktbTransferObject.Select();
							return;
						}
						if (opData.Object == null && opData.ObjectTransfer != null)
						{
							ktbObject.Focus();
							ktbObject.Select();
							return;
						}
						break;
					}
				case ECodeOperationType.Production:
					{
						if (opData.Object == null || opData.Object?.ID == 0)
						{
							ktbObject.Focus();
							ktbObject.Select();
							return;
						}
						else
						{
							dgvSubOperation.Enabled = true;
							dgvSubOperation.ReadOnly = false;
							break;
						}
					}
				default:
				{
					// A missing partner takes focus whether or not the object is set. Only once a
					// partner exists does a missing object take focus.
					if (opData.Partner == null || opData.Partner?.ID == 0)
					{
						if (opData.Object == null || opData.Object?.ID == 0)
						{
							ktbPartner.Focus();
							ktbPartner.Select();
							return;
						}
					}
					if (opData.Partner == null || opData.Partner?.ID == 0)
					{
						if (opData.Object != null && opData.Object.ID > 0)
						{
							ktbPartner.Focus();
							ktbPartner.Select();
							return;
						}
					}
					if (opData.Partner != null && opData.Partner.ID > 0)
					{
						if (opData.Object == null || opData.Object?.ID == 0)
						{
							ktbObject.Focus();
							ktbObject.Select();
							return;
						}
					}
					break;
				}
			}
			dtpDateOperation.Enabled = Configuration_v2.GetBool("ChangeDateDoc", false, -1);
			dgvOperation.Enabled = true;
			chbMarksInventory.Enabled = true;
			// Expects the grid to have at least one row; the cursor goes to the last row's name
			// cell for entry.
			dgvOperation.CurrentCell = dgvOperation.Rows[dgvOperation.Rows.Count - 1].Cells["DisplayName"];
			dgvOperation.Select();
		}   

		private void LoadAutoCompleteSource()
		{
			// The list is built once. Later calls do nothing until ListDisplayName is reset to
			// null, even if the goods change.
			if (!CurrentSettings_v2.FastSearchGood)
			{
				return;
			}
			if (ListDisplayName != null)
			{
				return;
			}
			ListDisplayName = new AutoCompleteStringCollection();
			// Only goods with a non-zero Status are offered, sorted by name.
			string[] array = (from g in from g in TeltaRexData.Goods
						where g.Status != 0
						orderby g.DisplayName
						select g
				select g.DisplayName).ToArray<string>();
			ListDisplayName.AddRange(array);
		}

		private void OpenDictionaryUsers()
		{
			FDictionary fDictionary = new FDictionary("", "", false)
			{
				TypeData = 1,
				TypeChange = 5
			};
			if (fDictionary.ShowDialog(this) != DialogResult.OK || fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
			{
				return;
			}
			opData.Employee = (User_v3)fDictionary.selectedItems[0];
			ktbUser.Text = opData.Employee.DisplayName;
			ChangeFocusControl();
		}

		private bool OpenDictionaryPartners()
		{
			FDictionary fDictionary = new FDictionary("", "", false)
			{
				TypeData = 3,
				TypeChange = 5,
				TypeOperation = opData.TypeOperation
			};
			if (fDictionary.ShowDialog(this) != DialogResult.OK || fDictionary.selectedItems == null || fDictionary.selectedItems.Count == 0)
			{
				return false;
			}
			CheckPartner((Partner_v3)fDictionary.selectedItems[0]);
			return true;
		}

		private void LoadGoods(Object_v3 selectedObject, bool isRefresh = false)
		{
			bool isObjectChanged;
			OperationData operationDatum = opData;
			if (operationDatum.Partner == null)
			{
				Partner_v3 partnerV3 = new Partner_v3();
				operationDatum.Partner = partnerV3;
			}
			// With no selection, an empty placeholder object is kept so later reads of
			// opData.Object do not hit null.
			if (selectedObject == null)
			{
				operationDatum = opData;
				if (operationDatum.Object == null)
				{
					Object_v3 objectV3 = new Object_v3();
					operationDatum.Object = objectV3;
				}
				isObjectChanged = true;
			}
			else if (opData.Object == null)
			{
				opData.Object = selectedObject;
				isObjectChanged = true;
			}
			else
			{
				isObjectChanged = opData.Object.ID != selectedObject.ID;
				opData.Object = selectedObject;
			}
			// A price group override of 0 means the partner's own group is used. LoadGoods first
			// makes sure Partner is not null because this line reads Partner.PriceGroupID.
			int priceGroupId = PriceGroup.GetId(opData.TypeOperation, (opData.priceGroupChangeId == 0 ? opData.Partner.PriceGroupID : opData.priceGroupChangeId), opData.Object.PriceGroupID);
			bool isPriceGroupChanged = priceGroupId != opData.PriceGroupID;
			opData.PriceGroupID = priceGroupId;
			// Goods and stock are reloaded only for a real object (ID not 0), and only when the
			// object changed, a refresh was asked for, or the price group differs.
			if (opData.Object.ID != 0 && (isObjectChanged || isRefresh || isPriceGroupChanged))
			{
				opData.store = GoodStore.GetQuantities(opData.Object.ID);
				TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
				LoadAutoCompleteSource();
			}
			tsddbPriceGroup.Text = string.Concat(Lang.ЦГ, ": ", PriceGroup.GetName(opData.PriceGroupID));
		}

		private bool CreatePartner()
		{
			Partner_v3 partnerV3 = new Partner_v3()
			{
				DisplayName = ktbPartner.Text,
				PrintName = ktbPartner.Text,
				GroupID = 1
			};
			using (FPartnersEdit fPartnersEdit = new FPartnersEdit(partnerV3, TypesChanges.Select))
			{
				if (fPartnersEdit.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				CheckPartner(partnerV3);
			}
			return true;
		}

		private void MethodsSelectPartner()
		{
			bool isOpenDictionary = true;
			// Dialog on and create off: ask the user. Dialog off and create on: create directly.
			// Any other mix opens the dictionary.
			if (isDialogPartner && !isCreatePartner)
			{
				FDialogQuestion fDialogQuestion = new FDialogQuestion(3)
				{
					typeChange = 5,
                    typeOperation = opData.TypeOperation
                };
				if (fDialogQuestion.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				isOpenDictionary = fDialogQuestion.isOpenDictionary;
			}
			else if (!isDialogPartner && isCreatePartner)
			{
				isOpenDictionary = false;
			}
			if ((isOpenDictionary ? OpenDictionaryPartners() : CreatePartner()))
			{
				ktbPartner.Text = opData.Partner?.DisplayName;
				ChangeFocusControl();
				// The flags are re-read only after a successful choice.
				isDialogPartner = Configuration_v2.GetBool("DialogQuestionPartner", true, -1);
				isCreatePartner = Configuration_v2.GetBool("DialogQuestionCreatePartner", true, -1);
			}
		}

		private string SearchObject(string textSearch, bool isTransfer = false)
		{
			if (string.IsNullOrWhiteSpace(textSearch))
			{
				// An empty result means "not found or rejected"; the caller then opens the
				// dictionary.
				return string.Empty;
			}
			if (!Object_v3.FindMulti(textSearch, out var objectV3))
			{
				return string.Empty;
			}
			if (isTransfer)
			{
				int? sourceObjectId = opData.Object?.ID;
				int foundTargetId = objectV3.ID;
				if (sourceObjectId.GetValueOrDefault() == foundTargetId & sourceObjectId.HasValue)
				{
					AppLogs.MessageLog(Lang.ИсходныйОбъектИОбъектДляПеремещенияНеМогутСовпадать, ELogStatus.Error, true);
					return string.Empty;
				}
				opData.ObjectTransfer = objectV3;
				return opData.ObjectTransfer.DisplayName;
			}
			int? transferId = opData.ObjectTransfer?.ID;
			int foundSourceId = objectV3.ID;
			if (transferId.GetValueOrDefault() == foundSourceId & transferId.HasValue)
			{
				AppLogs.MessageLog(Lang.ИсходныйОбъектИОбъектДляПеремещенияНеМогутСовпадать, ELogStatus.Error, true);
				return string.Empty;
			}
			LoadGoods(objectV3, false);
			this.SelectedOrganizations(null);
			return opData.Object.DisplayName;
		}

		private void SelectedOrganizations(Organization_v3 organization = null)
		{
			Organization_v3 selectedOrganization;
			if (organization == null || organization.ID == 0)
			{
				selectedOrganization = TeltaRexData.Organizations.FirstOrDefault((Organization_v3 o) => o.ID == opData.Object?.OrganizationID);
			}
			else
			{
				selectedOrganization = organization;
			}
			if (selectedOrganization == null)
			{
				AppLogs.MessageLog(Lang.ОрганизацияЗакрепленнаяЗаТекущимОбъектомНеНайденаДальнейшаяСтабильнаяРаботаНеВозможнаNРекомендуемОбратитьсяКСпециалисту, ELogStatus.Warning, false);
				return;
			}
			opData.Organization = selectedOrganization;
			ktbOrganization.Text = opData.Organization.DisplayName;
		}

		private void SelectedObject_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
			{
				return;
			}
			string objectDisplayName = this.SearchObject((sender as Krypton.Toolkit.KryptonTextBox).Text, (sender as Krypton.Toolkit.KryptonTextBox).Name == "ktbTransferObject");
			if (string.IsNullOrEmpty(objectDisplayName))
			{
				OpenDictionaryObjects((sender as Krypton.Toolkit.KryptonTextBox).Name == "ktbTransferObject");
				return;
			}
			(sender as Krypton.Toolkit.KryptonTextBox).Text = objectDisplayName;
			// Target stock is refreshed even when only the source was entered, so it stays current
			// whenever a target exists.
			if (opData.ObjectTransfer != null)
			{
				opData.remoteStore = GoodStore.GetQuantities(opData.ObjectTransfer.ID);
			}
			// The sender's name decides which object gets the display text.
			if ((sender as Krypton.Toolkit.KryptonTextBox).Name != "ktbObject")
			{
				opData.ObjectTransfer.DisplayName = objectDisplayName;
			}
			else
			{
				opData.Object.DisplayName = objectDisplayName;
			}
			ChangeFocusControl();
		}

		private void tbPartner_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
			{
				return;
			}
			if (!Partner_v3.FindMulti(ktbPartner.Text, out var partnerV3, false))
			{
				CurrentSettings_v2.UserText = ktbPartner.Text;
				this.MethodsSelectPartner();
				return;
			}
			this.CheckPartner(partnerV3);
			ktbPartner.Text = opData.Partner.DisplayName;
			ChangeFocusControl();
		}

		private void btnSelectPartner_Click(object sender, EventArgs e)
		{
			if (!OpenDictionaryPartners())
			{
				ktbPartner.Focus();
				ktbPartner.Select();
				return;
			}
			ktbPartner.Text = opData.Partner.DisplayName;
			ChangeFocusControl();
		}


		private void TextBox_Click(object sender, EventArgs e)
		{
			(sender as Krypton.Toolkit.KryptonTextBox).SelectAll();
		}

		private void tsddOptions_DropDownOpening(object sender, EventArgs e)
		{
			ECodeOperationType operType = (ECodeOperationType)opData.TypeOperation;
			switch (operType)
			{
				case ECodeOperationType.Inventory:
				case ECodeOperationType.Transfer:
				case ECodeOperationType.Regrading:
				case ECodeOperationType.Production:
				{
					// These operation types have no partner. Nothing here enables the option
					// again.
					chbPartner.Enabled = false;
					break;
				}
			}
		}

		private void cmsVisibleColumnDataGridView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Tag holds the grid that opened the menu; it is set on a right-click of a column
			// header. Menu item names must equal column names.
			DataGridView dataGridView = (DataGridView)cmsVisibleColumnDataGridView.Tag;
			foreach (object item in cmsVisibleColumnDataGridView.Items)
			{
				// "Order" is a sort action, not a column.
				if (!(item is ToolStripMenuItem) || ((ToolStripMenuItem)item).Name == "Order")
				{
					continue;
				}
				((ToolStripMenuItem)item).Checked = dataGridView.Columns[((ToolStripMenuItem)item).Name].Visible;
			}
		}

		private void CmsVisibleColumnDataGridView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			DataGridView dataGridView = (DataGridView)cmsVisibleColumnDataGridView.Tag;
			if (e.ClickedItem.Name.Equals("Order"))
			{
				// The sort goes to bsCurrentOperation whatever grid is in Tag.
				bsCurrentOperation.Sort = "Order";
			}
			else if (!dataGridView.Columns[e.ClickedItem.Name].Visible)
			{
				dataGridView.Columns[e.ClickedItem.Name].Visible = true;
				// isLoadMinimalQuantity follows the visibility of the MinQuantity column.
				if (e.ClickedItem.Name == "MinQuantity")
				{
					isLoadMinimalQuantity = true;
				}
			}
			else
			{
				dataGridView.Columns[e.ClickedItem.Name].Visible = false;
				if (e.ClickedItem.Name == "MinQuantity")
				{
					isLoadMinimalQuantity = false;
				}
			}
		}

		private void dgvOperation_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			cmsVisibleColumnDataGridView.Tag = dgvOperation;
			cmsVisibleColumnDataGridView.Show(MousePosition);
		}

		private bool CloseOperation()
		{
			// A read-only grid holds nothing to lose.
			if (dgvOperation.ReadOnly)
			{
				return true;
			}
			// Counts as unsaved when there is more than one row, or when a current row's Good is
			// null or has a non-zero ID.
			if ((bsCurrentOperation.Current != null && ((Operation)bsCurrentOperation.Current).Good?.ID != 0 && bsCurrentOperation.Count > 0) || bsCurrentOperation.Count > 1)
			{
				if (MessageBox.Show(this, Lang.ВыйтиБезВыполненияОперации, Lang.Внимание, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return false;
				}
				AppLogs.MessageLog(Lang.ОперацияЗакрытаБезСохраненияДанных, ELogStatus.Warning, false);
			}
			return true;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// F9 saves only while the save button is enabled.
			if (e.KeyCode == Keys.F9 && bshgSaveApply.Enabled == Krypton.Toolkit.ButtonEnabled.True)
			{
				this.tsbSaveApply_Click(null, null);
				return;
			}
			if (e.Control && e.KeyCode == Keys.D)
			{
                // The scale weight is written only when the Quantity column is current.
                if (dgvOperation.Columns["Quantity"].Index != dgvOperation.CurrentCell.ColumnIndex)
                {
                    return;
                }
                decimal weight = Devices_v2.GetWeight(new decimal(0));
				// A zero reading is treated as a scale failure, so a true zero weight cannot be
				// entered this way.
				if (weight == new decimal(0))
				{
					AppLogs.MessageLog(Lang.НеУдалосьПолучитьДанныеОтВесов, ELogStatus.Warning, true);
					return;
				}
				((Operation)bsCurrentOperation.Current).Quantity = weight;
				return;
			}
			if (e.Control && e.KeyCode == Keys.F5)
			{
				RefreshData();
				return;
			}
			if (e.Control && e.KeyCode == Keys.F12)
			{
				GroupingPositions();
				return;
			}
			if (e.Control && e.KeyCode == Keys.B)
			{
				// Ctrl+B toggles print design mode. The green status label shows when it is on.
				printData.IsDesign = !printData.IsDesign;
				tsslStatus.Text = (printData.IsDesign ? Lang.РежимРедакцииПечатнойФормы : string.Empty);
				tsslStatus.BackColor = (printData.IsDesign ? Color.LimeGreen : Color.White);
				ssOperations.Refresh();
			}
		}

		private void SelectVatGroup(Operation op = null)
		{
			using (FDictionarySpecial fDictionarySpecial = new FDictionarySpecial(null)
			{
				isSelect = true,
				Text = Lang.ГруппыНДС,
				TypeData = ECodeDataType.VatsGroups
			})
			{
				if (fDictionarySpecial.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				VAT vAT = TeltaRexData.VATs.FirstOrDefault((VAT v) => v.ID == fDictionarySpecial.selectId);
				if (vAT == null)
				{
					return;
				}
				// With a row given, only that row changes. Otherwise every row changes, then rows
				// are rechecked and the change is logged.
				if (op != null)
				{
					op.VatInGroup = vAT;
					// The incoming price is recalculated from VatIn and the new rate, so the VAT
					// group and price stay consistent.
					op.PriceIn = MethodsOperations.CalcVatPlus(op.VatIn, op.VatInGroup.VatValue);
				}
				else
				{
					foreach (Operation operation in bsCurrentOperation)
					{
						operation.VatInGroup = vAT;
						operation.PriceIn = MethodsOperations.CalcVatPlus(operation.VatIn, operation.VatInGroup.VatValue);
					}
					this.CheckRow(null);
					ApplicationLog.Add("Изменена ставка НДС на [{0} ({1})] для всех товаров в операции", new object[]
					{
						vAT.VatValue,
						vAT.Code
					});
				}
			}
		}

        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (e.RowIndex < 0 || dgv.ReadOnly)
            {
                return;
            }
            BindingSource bindingSource;
            string openColumnName;
            // The grid name picks the binding source and its open-button column.
            if (dgv.Name == "dgvOperation")
            {
                openColumnName = "colOpen";
                bindingSource = this.bsCurrentOperation;
            }
            else
            {
                openColumnName = "colSubOpen";
                bindingSource = this.bsSubOperation;
            }
            string name = dgv.Columns[e.ColumnIndex].Name;
            if (name == "colOpen" || name == "colSubOpen")
            {
                int goodId = ((Operation)bindingSource.Current).Good.ID;
                this.OpenDictionaryGoods(bindingSource, goodId, "", "", true);
                // A good ID of 0 after the dictionary means nothing was chosen, so the cursor
                // stays.
                if (((Operation)bindingSource.Current).Good.ID == 0)
                {
                    return;
                }
                if (dgv.Rows[bindingSource.Position].Cells["Quantity"].Visible)
                {
                    dgv.CurrentCell = dgv.Rows[bindingSource.Position].Cells["Quantity"];
                    return;
                }
                // When Quantity is hidden, the cursor goes to the first visible column, in
                // collection order, whose DisplayIndex is past the open button.
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (column.DisplayIndex <= dgv.Columns[openColumnName].DisplayIndex || !column.Visible)
                    {
                        continue;
                    }
                    dgv.CurrentCell = dgv.Rows[bindingSource.Position].Cells[column.Name];
                    return;
                }
            }
            else if (name == "VatInGroupName")
            {
                this.SelectVatGroup((Operation)bindingSource.Current);
            }
        }
    }
}
