using DataGridViewAutoFilter;
using FastColoredTextBoxNS;
using Krypton.Navigator;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.UI
{
	// 017's Documents (its GetDocument reads the columns the rows are loaded with), not 009's LormeVan.Documents.
	using Documents = LormeVan.BusinesLogic.Documents;

	public partial class FOperations : Form
	{
		private void FOperations_Load(object sender, EventArgs e)
		{
			Icon = Icon.Clone() as Icon;
			khgCommon.ValuesPrimary.Heading = Text;
			isDialogPartner = Configuration_v2.GetBool("DialogQuestionPartner", false, -1);
			isCreatePartner = Configuration_v2.GetBool("DialogQuestionCreatePartner", false, -1);
			chbPartner.Checked = isDialogPartner;
			PreparingPanelOperation();
			PreparingPanelOptions(false);
			LoadDesignDataGridView(dgvOperation);
			LoadDesignDataGridView(dgvSubOperation);
			PreparingTables();
			PreparingDataCutting();
			if (opData.CurrentDoc > 0)
			{
				int docStatus = DocStatus;
				// Only statuses 0 and 2 open as editable. Any other status opens read-only.
				if (docStatus == 0 || docStatus == 2)
				{
					bshgSave.Enabled = ButtonEnabled.True;
					bshgSaveApply.Enabled = ButtonEnabled.True;
					chbViewPricesRules.Enabled = true;
					dgvOperation.Enabled = true;
					dgvOperation.ReadOnly = false;
					bshgCalcPrice.Enabled = ButtonEnabled.True;
					// isGrouping stays false only while rows are loaded and is set back to true
					// afterwards.
					isGrouping = false;
					EditDoc_v2();
					isGrouping = true;
				}
				else
				{
					dgvOperation.Enabled = true;
					dgvOperation.ReadOnly = true;
					tlpCommon.Enabled = false;
					pBottomInfo.Enabled = false;
					khgCommon.HeaderVisibleSecondary = false;
					// Type 101 in a read-only status loads through ViewDocPriceChange instead of
					// EditDoc_v2.
					if (opData.TypeOperation == 101)
					{
						bshgSaveApply.ToolTipBody = Resources.Lang.СохранениеНеВозможноДокументПереоценкиДоступенТолькоДляПросмотра;
						bshgSave.ToolTipBody = bshgSaveApply.ToolTipBody;
						isGrouping = false;
						ViewDocPriceChange();
						isGrouping = true;
					}
					else
					{
						bshgSaveApply.ToolTipBody = Resources.Lang.СохранениеНеВозможноДляРедактированияДокументаПереведитеЕгоВЧерновик;
						bshgSave.ToolTipBody = bshgSaveApply.ToolTipBody;
						isGrouping = false;
						EditDoc_v2();
						isGrouping = true;
					}
				}
			}
			else
			{
				ApplicationLog.AddRecord(Resources.Lang.ОткрытоОкноСозданияОперации + Text, ELogStatus.Information, "TeltaRex Commerce");
				bshgSaveApply.ToolTipBody = Resources.Lang.НетДанныхВОперацииИлиКоличестваНулевыеНеВозможноПровестиДокумент;
				bshgSave.ToolTipBody = Resources.Lang.НетНиОдногоТовараВОперациСохранениеНеВозможно;
				// LoadDefaultPartner runs first, so LoadDataLockedObject keeps the chosen partner
				// and only creates an empty one when none is set.
				LoadDefaultPartner();
				LoadDataLockedObject();
			}
			// The display indexes below are applied after Deserializing, so they give the final
			// order. MinQuantity visibility is read only after that.
			Deserializing();
			dgvOperation.Columns["AttributeValue"].DisplayIndex = 5;
			dgvOperation.Columns["colOpen"].DisplayIndex = 6;
			dgvSubOperation.Columns["colSubOpen"].DisplayIndex = 6;
			isLoadMinimalQuantity = dgvOperation.Columns["MinQuantity"].Visible;
		}

		private void LoadDefaultPartner()
		{
			if (opData.OperType != ECodeOperationType.Sale)
			{
				return;
			}
			if (!CurrentSettings_v2.UseDefaultPartnerForBackOffice)
			{
				return;
			}
			int defaultPartnerId = Configuration_v2.GetInt("DefaultClient", 0);
			// If no partner has this ID, the form keeps its current partner.
			Partner_v3 defaultPartner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 p) => p.ID == defaultPartnerId);
			if (defaultPartner == null)
			{
				return;
			}
			CheckPartner(defaultPartner);
			ktbPartner.Text = opData.Partner.DisplayName;
			ChangeFocusControl();
		}

		private void LoadDataLockedObject()
		{
			// The menu is filled before the ObjectID check, so users without a fixed object still
			// get the price groups. Items are appended without clearing.
			foreach (PriceGroup priceGroup in TeltaRexData.PriceGroups)
			{
				tsddbPriceGroup.DropDownItems.Add(new ToolStripMenuItem
				{
					Text = priceGroup.Name,
					Tag = priceGroup.ID
				});
			}
			if (CurrentSettings_v2.ActiveUser.ObjectID == 0)
			{
				return;
			}
			opData.Object = TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == CurrentSettings_v2.ActiveUser.ObjectID);
			if (opData.Partner == null)
			{
				opData.Partner = new Partner_v3();
			}
			opData.PriceGroupID = PriceGroup.GetId(opData.TypeOperation, opData.Partner.PriceGroupID, opData.Object.PriceGroupID);
			tsddbPriceGroup.Text = Resources.Lang.ЦГ + ": " + PriceGroup.GetName(opData.PriceGroupID);
			// Stock is read for the object before LoadGoods, which takes it.
			opData.store = GoodStore.GetQuantities(opData.Object.ID);
			TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			LoadAutoCompleteSource();
			ktbObject.Text = opData.Object.DisplayName;
			ktbObject.Enabled = false;
			SelectedOrganizations(null);
			ChangeFocusControl();
		}

		private void ViewDocPriceChange()
		{
			BindingSource bindingSource = new BindingSource();
			Documents documents = new Documents();
			bool addRow = false;
			if (opData.Object.ID != 0)
			{
				opData.Object = TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == opData.Object.ID);
			}
			SelectedOrganizations(null);
			ktbObject.Text = ((opData.Object.ID == 0) ? Resources.Lang.НеИспользуется : opData.Object.DisplayName);
			if (CurrentSettings_v2.ActiveUser.ObjectID != 0)
			{
				ktbObject.Enabled = false;
			}
			opData.store = GoodStore.GetQuantities(opData.Object.ID);
			TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			bindingSource.DataSource = documents.GetDocument(opData.Object.DocPrefix, opData.CurrentDoc, opData.Object.ID, opData.TypeOperation, opData.MachineName, false);
			bool isFirstRow = true;
			foreach (DataRowView dataRowView in bindingSource)
			{
				if (isFirstRow)
				{
					// Date and note are taken from the first row only.
					opData.CurrentDocDate = (DateTime)dataRowView["CreatedDateTime"];
					opData.Note = dataRowView["Note"].ToString();
					isFirstRow = false;
				}
				// Zero quantities keep what SelectGood_v2 sets. RealQuantity stays zero when the
				// status is 1 and is looked up from stock otherwise.
				AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, dataRowView, 0m, 0m, addRow);
				if (!addRow)
				{
					addRow = true;
				}
				CalcTotalRow(null, null);
			}
			dtpDateOperation.Value = opData.CurrentDocDate;
			ktbNote.Text = opData.Note;
			CheckRow(null);
			bsCurrentOperation.EndEdit();
			dgvOperation.Refresh();
		}

		private void EditDoc_v2()
		{
			BindingSource bindingSource = new BindingSource();
			Documents documents = new Documents();
			// Falls back to this machine's name for the lookup. It is cleared again once the rows
			// are read.
			opData.MachineName = ((string.IsNullOrWhiteSpace(opData.MachineName) ? Environment.MachineName : opData.MachineName));
			bool addRow = false;
			bool addSubRow = false;
			// BaseOperType 0 means the type is not resolved yet. Transfers are read through their
			// linked transfer record and then loaded as type 7. For an incoming transfer the
			// current object becomes the transfer object, and the object comes from the record.
			if (opData.BaseOperType == 0)
			{
				BindingSource bsTransfer = new BindingSource();
				bsTransfer.Clear();
				switch (opData.OperType)
				{
				case ECodeOperationType.Transfer:
					bsTransfer.DataSource = new Documents().GetDocTransfer(opData.Object.DocPrefix, opData.CurrentDoc, 8);
					opData.ObjectTransfer = TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == (int)((DataRowView)bsTransfer.Current)["ObjectID"]);
					opData.TypeOperation = 7;
					break;
				case ECodeOperationType.TransferIn:
					bsTransfer.DataSource = new Documents().GetDocTransfer(opData.DocPrefix, opData.CurrentDoc, 7);
					opData.ObjectTransfer = TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == opData.Object.ID);
					opData.Object = TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == (int)((DataRowView)bsTransfer.Current)["ObjectID"]);
					opData.TypeOperation = 7;
					break;
				}
			}
			opData.Object = ((opData.Object == null || opData.Object.ID == 0) ? new Object_v3() : TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == opData.Object.ID));
			SelectedOrganizations((Organization_v3)opData.Organization);
			if (CurrentSettings_v2.ActiveUser.ObjectID != 0)
			{
				ktbObject.Enabled = false;
			}
			switch (opData.OperType)
			{
			case ECodeOperationType.TransferIn:
			case ECodeOperationType.Transfer:
				opData.ObjectTransfer = ((opData.ObjectTransfer == null) ? new Object_v3() : TeltaRexData.Objects.FirstOrDefault((Object_v3 o) => o.ID == opData.ObjectTransfer.ID));
				ktbObject.Text = opData.Object.DisplayName;
				ktbTransferObject.Text = opData.ObjectTransfer.DisplayName;
				break;
			default:
				ktbObject.Text = opData.Object.DisplayName;
				break;
			}
			// From here BaseOperType is never 0, so transfer documents load their rows as type 7.
			opData.BaseOperType = ((opData.BaseOperType == 0) ? opData.TypeOperation : opData.BaseOperType);
			bindingSource.DataSource = documents.GetDocument(opData.Object.DocPrefix, opData.CurrentDoc, opData.Object.ID, opData.BaseOperType, opData.MachineName, false);
			// The partner comes from the first row. An unknown ID leaves an empty partner rather
			// than null.
			if (bindingSource.Current != null)
			{
				Partner_v3 partner = TeltaRexData.Partners.FirstOrDefault((Partner_v3 p) => p.ID == (int)((DataRowView)bindingSource.Current)["PartnerID"]);
				opData.Partner = partner ?? new Partner_v3();
			}
			// LoadDataLockedObject also loads goods with stock. The next call reloads them with no
			// store, so the call order decides which set the grid uses.
			if (opData.OperType == ECodeOperationType.PriceChange && opData.Object.ID == 0)
			{
				LoadDataLockedObject();
				TeltaRexData.LoadGoods(opData.PriceGroupID, null);
			}
			else if (opData.OperType == ECodeOperationType.OPER_STORAGE_MOV)
			{
				// Uses opData.CurrentDocDate as it stands on entry. The document's own date is
				// only read from its rows further down.
				opData.store = GoodStore.GetQuantities(opData.CurrentDocDate, opData.Object.ID);
				TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			}
			else
			{
				opData.store = GoodStore.GetQuantities(opData.Object.ID);
				TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			}
			opData.MachineName = string.Empty;
			// Here the lines come from receiptDetails. The document rows only supply header values
			// from the first row.
			if (receiptDetails != null)
			{
				if (bindingSource.Current != null)
				{
					if (string.IsNullOrWhiteSpace(opData.Note))
					{
						bindingSource.Position = 0;
						opData.Note = ((DataRowView)bindingSource.Current)["Note"].ToString();
						ktbNote.Text = opData.Note;
					}
					opData.CurrentDocDate = (DateTime)((DataRowView)bindingSource.Current)["CreatedDateTime"];
					opData.DocInNote = ((DataRowView)bindingSource.Current)["DocInNote"].ToString();
					opData.DocInDate = (DateTime)((DataRowView)bindingSource.Current)["DocInDate"];
					int employeeID = (int)((DataRowView)bindingSource.Current)["EmployeeID"];
					if (employeeID > 0)
					{
						opData.Employee = TeltaRexData.Users.FirstOrDefault((User_v3 u) => u.ID == employeeID);
					}
				}
				foreach (ReceiptDetail row in receiptDetails)
				{
					AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, row, addRow);
					if (!addRow)
					{
						addRow = true;
					}
					CheckRow(null);
					CalcTotalRow(null, null);
				}
			}
			else
			{
				bool isFirstRow = true;
				foreach (DataRowView dataRowView in bindingSource)
				{
					// The note comes from the first row whose note is not blank, and only when
					// none was set before.
					if (string.IsNullOrWhiteSpace(opData.Note))
					{
						opData.Note = dataRowView["Note"].ToString();
						ktbNote.Text = opData.Note;
					}
					if (isFirstRow)
					{
						opData.CurrentDocDate = (DateTime)dataRowView["CreatedDateTime"];
						opData.DocInNote = dataRowView["DocInNote"].ToString();
						opData.DocInDate = (DateTime)dataRowView["DocInDate"];
						int employeeID = (int)dataRowView["EmployeeID"];
						if (employeeID > 0)
						{
							opData.Employee = TeltaRexData.Users.FirstOrDefault((User_v3 u) => u.ID == employeeID);
						}
						isFirstRow = false;
					}
					switch (opData.BaseOperType)
					{
					// Sign -1 rows become new lines with the row quantity as RealQuantity. Other
					// rows only set a quantity when a line with the same good and attribute is
					// already in the grid. With an empty grid no row is added.
					case 4:
						foreach (Operation existingOperation in bsCurrentOperation)
						{
							if ((int)dataRowView["Sign"] == -1)
							{
								AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, dataRowView, 0m, Convert.ToDecimal(dataRowView["Quantity"]), addRow, true);
								break;
							}
							if ((int)dataRowView["GoodID"] == existingOperation.Good?.ID && (int)dataRowView["AttributeID"] == existingOperation.AttributeID)
							{
								existingOperation.Quantity = Convert.ToDecimal(dataRowView["Quantity"]);
								break;
							}
						}
						break;
					// Sign -1 rows go to the main grid and all others to the sub grid, each with
					// its own add flag.
					case 24:
						if ((int)dataRowView["Sign"] == -1)
						{
							AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, dataRowView, Convert.ToDecimal(dataRowView["Quantity"]), 0m, addRow, false);
						}
						else
						{
							AddUpdateRowbsCurrentOperation_v2(bsSubOperation, dataRowView, Convert.ToDecimal(dataRowView["Quantity"]), 0m, addSubRow, false);
							addSubRow = ((!addSubRow) ? true : addSubRow);
						}
						break;
					case 5:
						// Rows whose Sign is not 1 skip the add flag, checks and totals, so the
						// first kept row still fills the existing line.
						if ((int)dataRowView["Sign"] != 1)
						{
							continue;
						}
						AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, dataRowView, Convert.ToDecimal(dataRowView["Quantity"]), 0m, addRow, false);
						break;
					default:
						AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, dataRowView, Convert.ToDecimal(dataRowView["Quantity"]), 0m, addRow, false);
						break;
					}
					if (!addRow)
					{
						addRow = true;
					}
					CheckRow(null);
					CalcTotalRow(null, null);
				}
			}
			LoadAutoCompleteSource();
			tsddbPriceGroup.Text = Resources.Lang.ЦГ + ": " + PriceGroup.GetName(opData.PriceGroupID);
			ktbPartner.Text = opData.Partner?.DisplayName;
			ktbUser.Text = opData.Employee?.DisplayName;
			ktbDocInNote.Text = opData.DocInNote;
			kdtpDocInDate.Value = opData.DocInDate;
			dtpDateOperation.Value = opData.CurrentDocDate;
			// A copy is saved as a new document, with number 0 and the current time. The flag is
			// cleared so it applies only once, and no attached file is looked up.
			if (IsDocСopy)
			{
				opData.CurrentDoc = 0;
				opData.CurrentDocDate = DateTime.Now;
				dtpDateOperation.Value = opData.CurrentDocDate;
				IsDocСopy = false;
			}
			else
			{
				Operations.GetDocFilePath(opData);
				if (string.IsNullOrWhiteSpace(opData.FilePath))
				{
					bshgDocFile.Text = Resources.Lang.ФайлКДокументу;
				}
				else
				{
					FileInfo fileInfo = new FileInfo(opData.FilePath);
					bshgDocFile.Text = (fileInfo.Exists ? (Resources.Lang.ПрикреплённыйФайл + ": " + fileInfo.Name) : Resources.Lang.ФайлКДокументу);
				}
			}
			// Whether the date can be edited follows only the ChangeDateDoc setting, not the
			// document status.
			dtpDateOperation.Enabled = Configuration_v2.GetBool("ChangeDateDoc", false, -1);
			ApplicationLog.AddRecord(string.Format(Resources.Lang.ДокументДляОбъектаОткрытДляРедакцииИлиПросмотра, new object[]
			{
				opData.CurrentDoc,
				Text,
				opData.Object?.DisplayName
			}), ELogStatus.Information, "TeltaRex Commerce");
			bsCurrentOperation.EndEdit();
			// The first line is made current: Mono's grid, scrolled to the last line while the form was not yet in its page, keeps that scroll once enlarged, hiding the lines.
			bsCurrentOperation.Position = 0;
			dgvOperation.Refresh();
		}

		/// <summary>
		/// With IsAddRow false the values are written into the line that is already current. The
		/// first loaded row therefore fills the grid's existing line and later rows append. A
		/// Quantity of zero keeps the quantity set by SelectGood_v2.
		/// </summary>
		private void AddUpdateRowbsCurrentOperation_v2(BindingSource bsCurrent, DataRowView row, decimal Quantity = 0m, decimal RealQuantity = 0m, bool IsAddRow = false, bool isInventory = false)
		{
			if (IsAddRow)
			{
				bsCurrent.AddNew();
				// The new (last) line becomes current, as .NET's AddNew makes it; Mono's leaves the position where it was.
				bsCurrent.Position = bsCurrent.Count - 1;
			}
			Operation operation;
			Good_v3 good;
			if (!Good_v3.Get(row["GoodID"].ToInt(), out good))
			{
				return;
			}
			Item item = new Item(good);
			item.Attribute = new GoodAttribute_v3();
			item.Attribute.ID = row["AttributeID"].ToInt();
			if (item.Attribute.ID > 0)
			{
				GoodAttribute_v3 attribute = TeltaRexData.Attributes.FirstOrDefault((GoodAttribute_v3 a) => a.ID == row["AttributeID"].ToInt());
				if (attribute != null)
				{
					item.Attribute = attribute.GetDeepClone<GoodAttribute_v3>();
				}
			}
			// Set before SelectGood_v2 so the line is built with the price saved in the document.
			item.Attribute.PriceOut = row["PriceOut"].ToDecimal();
			SelectGood_v2(bsCurrent, item, string.Empty, false, false, false);
			operation = (Operation)bsCurrent.Current;
			if (CurrentSettings_v2.ShippedWork != 0)
			{
				operation.IsShipped = row["IsShipped"].ToString().ToBool();
			}
			if (Quantity != 0m)
			{
				operation.Quantity = Quantity;
			}
			// Stock is looked up only when the caller passes zero, the status is not 1 and the row
			// is not an inventory row. Otherwise the passed value is kept, zero included.
			if (RealQuantity == 0m && DocStatus != 1 && !isInventory)
			{
				operation.RealQuantity = GetRealQuantity(operation.Good.ID, new int?(operation.AttributeID), RealQuantity);
			}
			else
			{
				operation.RealQuantity = RealQuantity;
			}
			operation.RealRemoteQuantity = GetRealQuantity(operation.Good.ID, new int?(operation.AttributeID), true);
			// opData.Currency is overwritten for every row, so after loading it holds the last
			// row's currency.
			opData.Currency = Currency.FindCurrency(bsCurrencies, Convert.ToInt32(row["CurrencyID"]));
			operation.CurrencyID = opData.Currency.ID;
			operation.CurrencyName = opData.Currency.CodeISO;
			operation.CurrencyValue = Convert.ToDecimal(row["CurrencyValue"]);
			operation.PriceIn = Convert.ToDecimal(row["PriceIn"]);
			operation.PriceInNotEdit = Convert.ToDecimal(row["PriceInNotEdit"]);
			operation.PriceOut = Convert.ToDecimal(row["PriceOut"]);
			operation.PriceOutNotEdit = Convert.ToDecimal(row["PriceOutNotEdit"]);
			// Discount is read for incoming documents and for unlisted types, except when
			// BaseOperType is 1. The listed types keep whatever discount SelectGood_v2 set.
			switch ((ECodeOperationType)opData.TypeOperation)
			{
			case ECodeOperationType.Purchase:
				operation.Discount = Convert.ToDecimal(row["Discount"]);
				operation.PriceFirstSupplier = Convert.ToDecimal(row["PriceFirstSupplier"]);
				operation.Note = row["Note"].ToString();
				break;
			case ECodeOperationType.OPER_STORAGE_MOV:
			case ECodeOperationType.RefundClient:
			case ECodeOperationType.Transfer:
			case ECodeOperationType.Cutting:
			case ECodeOperationType.PriceChange:
				break;
			default:
				if (opData.BaseOperType != 1)
				{
					operation.Discount = Convert.ToDecimal(row["Discount"]);
				}
				break;
			}
			// A stored group keeps the rate saved with the row. Without one, the good's own group
			// is used as VAT.Get returns it.
			if (row["VatInGroupID"].ToInt() > 0)
			{
				VAT vatIn = VAT.Get(row["VatInGroupID"].ToInt());
				vatIn.VatValue = row["VatInRate"].ToDecimal();
				operation.VatInGroup = vatIn;
			}
			else
			{
				operation.VatInGroup = VAT.Get(item.Good.VatGroupID);
			}
			if (row["VatOutGroupID"].ToInt() > 0)
			{
				VAT vatOut = VAT.Get(row["VatOutGroupID"].ToInt());
				vatOut.VatValue = row["VatOutRate"].ToDecimal();
				operation.VatOutGroup = vatOut;
			}
			else
			{
				operation.VatOutGroup = VAT.Get(item.Good.VatGroupID);
			}
			operation.VatIn = Convert.ToDecimal(row["VatIn"]);
			operation.VatOut = Convert.ToDecimal(row["VatOut"]);
			// Totals use the row's Quantity column, not the Quantity argument. Example: PriceIn
			// 120, VatIn 20 and Quantity 3 give TotalVAT (120 - 20) * 3 = 300, GoodVatTotal 60 and
			// GoodTotal 360.
			operation.TotalVAT = (Convert.ToDecimal(row["PriceIn"]) - Convert.ToDecimal(row["VatIn"])) * Convert.ToDecimal(row["Quantity"]);
			// Both totals hold PriceOut * row Quantity, e.g. 150 * 3 = 450.
			operation.GoodAnotherTotal = Convert.ToDecimal(row["PriceOut"]) * Convert.ToDecimal(row["Quantity"]);
			operation.GoodAnotherTotal2 = Convert.ToDecimal(row["PriceOut"]) * Convert.ToDecimal(row["Quantity"]);
			operation.GoodVatTotal = Convert.ToDecimal(row["VatIn"]) * Convert.ToDecimal(row["Quantity"]);
			operation.GoodTotal = Convert.ToDecimal(row["PriceIn"]) * Convert.ToDecimal(row["Quantity"]);
		}
	}
}
