/*
 * Loads a saved document into the operations form and handles picking its object, employee and
 * partner. EditDoc_v2 resolves the source and transfer objects, reads the document rows, sets the
 * price group and stock, and then passes each row (or each entry of receiptDetails when that is
 * set) to AddUpdateRowbsCurrentOperation_v2. That method places the good through SelectGood_v2 and
 * copies quantities, prices, currency and VAT onto the current Operation. State is shared through
 * opData, the binding sources and the form controls. Each picker updates opData and then calls
 * ChangeFocusControl, which moves input to the next field still missing.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Properties;
using LormeVan.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FormsOperations
{
	/// <summary>
	/// Form Operations
	/// </summary>
	public partial class FOperations : Form
	{
		/// <summary>
		/// When BaseOperType is still 0, the paired transfer document supplies the other object.
		/// For TransferIn the objects swap: the current object becomes the transfer target and the
		/// object of the paired outgoing document becomes the source. Both cases are then shown as
		/// a plain Transfer.
		/// </summary>
		private void EditDoc_v2()
		{
			var bsEditDoc = new BindingSource();
			var documents = new Documents();
			// GetDocument needs a machine name, so the local machine name is used when none is
			// set. It is cleared again once loading is done.
			opData.MachineName = string.IsNullOrWhiteSpace(opData.MachineName) ? Environment.MachineName : opData.MachineName;
			// The first loaded row is written into the row already current in the binding source.
			// Only later rows call AddNew.
			var IsAddRow = false;
			var IsAddRowSubOperation = false;
			if (opData.BaseOperType == 0)
			{
				var bsTransfer = new BindingSource();
				bsTransfer.Clear();
				switch (opData.OperType)
				{
					case ECodeOperationType.Transfer:
					{
						// The ObjectID of the first row of the paired incoming document gives the
						// destination object.
						bsTransfer.DataSource = new Documents().GetDocTransfer(opData.Object.DocPrefix, opData.CurrentDoc, (int)ECodeOperationType.TransferIn);
						opData.ObjectTransfer = TeltaRexData.Objects.FirstOrDefault(o => o.ID == (int)((DataRowView)bsTransfer.Current)["ObjectID"]);
						opData.TypeOperation = (int)ECodeOperationType.Transfer;
						break;
					}
					case ECodeOperationType.TransferIn:
					{
						bsTransfer.DataSource = new Documents().GetDocTransfer(opData.Object.DocPrefix, opData.CurrentDoc, (int)ECodeOperationType.Transfer);
						opData.ObjectTransfer = TeltaRexData.Objects.FirstOrDefault(o => o.ID == opData.Object.ID);
						opData.Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == (int)((DataRowView)bsTransfer.Current)["ObjectID"]);
						opData.TypeOperation = (int)ECodeOperationType.Transfer;
						break;
					}
				}
			}

			// Re-reads the object from the cached TeltaRexData.Objects list by ID, so later code
			// works with the list's instance.
			opData.Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == opData.Object.ID);

			SelectedOrganizations();

			// A user bound to an object (nonzero ObjectID) cannot change the document's object, so
			// the picker is locked.
			if (CurrentSettings_v2.ActiveUser.ObjectID != 0)
			{
				tbObject.Enabled = false;
				btnSelectObject.Enabled = false;
				btnSelectObject.Text = string.Empty;
				btnSelectObject.Image = Resources.btnLock;
			}

			switch (opData.OperType)
			{
				case ECodeOperationType.Transfer:
				case ECodeOperationType.TransferIn:
				{
					// If no transfer object was found, an empty Object_v3 is used so the
					// DisplayName read below still works.
					opData.ObjectTransfer = opData.ObjectTransfer == null ? new Object_v3() : TeltaRexData.Objects.FirstOrDefault(o => o.ID == opData.ObjectTransfer.ID);
					tbObject.Text = opData.Object.DisplayName;
					tbTransferObject.Text = opData.ObjectTransfer.DisplayName;
					break;
				}
				default:
				{
					tbObject.Text = opData.Object.DisplayName;
					break;
				}
			}

			// Falls back to TypeOperation while BaseOperType is 0, so GetDocument gets a real
			// operation type.
			opData.BaseOperType = opData.BaseOperType == 0 ? opData.TypeOperation : opData.BaseOperType;
			bsEditDoc.DataSource = documents.GetDocument(opData.Object.DocPrefix, opData.CurrentDoc, opData.Object.ID, opData.BaseOperType, opData.MachineName, false);

			if (bsEditDoc.Current != null)
			{
				// The partner comes from the first row's PartnerID. An unknown ID gives an empty
				// Partner_v3, so price group and display name read default values.
				var partner = TeltaRexData.Partners.FirstOrDefault(p => p.ID == (int)((DataRowView)bsEditDoc.Current)["PartnerID"]);
				opData.Partner = (partner == null) ? new Partner_v3() : partner;
			}

			// A table document with no object goes through LoadDataLockedObject. In every other
			// case the price group comes from the operation type, the partner and the object, and
			// goods are reloaded with that object's stock.
			if ((opData.OperType == ECodeOperationType.OT_Table) && (opData.Object.ID == 0))
			{
				LoadDataLockedObject();
			}
			else
			{
				opData.PriceGroupID = PriceGroup.GetId(opData.TypeOperation,
				opData.Partner.PriceGroupID, opData.Object.PriceGroupID);
				opData.store = GoodStore.GetQuantities(opData.Object.ID);
				TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			}

			opData.MachineName = string.Empty;

			// With receipt details, only the header fields come from the first document row. The
			// lines themselves come from receiptDetails.
			if (receiptDetails != null)
			{
				if (string.IsNullOrWhiteSpace(opData.Note))
				{
					bsEditDoc.Position = 0;
					opData.Note = ((DataRowView)bsEditDoc.Current)["Note"].ToString();
					tbNote.Text = opData.Note;
				}

				opData.CurrentDocDate = (DateTime)((DataRowView)bsEditDoc.Current)["CreatedDateTime"];
				opData.DocInNote = ((DataRowView)bsEditDoc.Current)["DocInNote"].ToString();
				opData.DocInDate = (DateTime)((DataRowView)bsEditDoc.Current)["DocInDate"];

				var employeeId = (int)((DataRowView)bsEditDoc.Current)["EmployeeID"];
				if (employeeId > 0)
				{
					opData.Employee = TeltaRexData.Users.FirstOrDefault(u => u.ID == employeeId);
				}

				foreach (var receiptDetail in receiptDetails)
				{
					// After each line is filled, CheckRow and CalcTotalRow run, so totals build up
					// one row at a time.
					AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, receiptDetail, IsAddRow);

					if (!IsAddRow)
					{
						IsAddRow = true;
					}

					CheckRow(null);
					CalcTotalRow(null, null);
				}
			}
			else
			{
				// Date, incoming note and date, and employee are read from the first row only. The
				// note comes from the first row whose Note is not blank.
				var IsLoadEmployee = true;
				foreach (DataRowView r in bsEditDoc)
				{
					if (string.IsNullOrWhiteSpace(opData.Note))
					{
						opData.Note = r["Note"].ToString();
						tbNote.Text = opData.Note;
					}
					if (IsLoadEmployee)
					{
						opData.CurrentDocDate = (DateTime)r["CreatedDateTime"];
						opData.DocInNote = r["DocInNote"].ToString();
						opData.DocInDate = (DateTime)r["DocInDate"];
						var employeeId = (int)r["EmployeeID"];
						if (employeeId > 0)
						{
							opData.Employee = TeltaRexData.Users.FirstOrDefault(u => u.ID == employeeId);
						}
						IsLoadEmployee = false;
					}

					// How a row maps to grid lines depends on the base operation type.
					switch ((ECodeOperationType)opData.BaseOperType)
					{
						case ECodeOperationType.Inventory:
						{
							// Inventory: a row with Sign -1 adds a line with Quantity 0 and the
							// row's quantity as RealQuantity, kept as is because isInventory is
							// true. Any other row sets Quantity on the existing line with the same
							// GoodID and AttributeID.
							foreach (Operation op in bsCurrentOperation)
							{
								if ((int)r["Sign"] == -1)
								{
									AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, r, 0, Convert.ToDecimal(r["Quantity"]), IsAddRow, true);
									break;
								}
								else
								{
									if (((int)r["GoodID"] == op.GoodID) && ((int)r["AttributeID"] == op.AttributeID))
									{
										op.Quantity = Convert.ToDecimal(r["Quantity"]);
										break;
									}
								}
							}
							break;
						}
						case ECodeOperationType.OT_Selection:
						{
							// Selection: rows with Sign -1 go to the main grid, and all other rows
							// go to the sub-operation grid, which has its own first-row flag.
							if ((int)r["Sign"] == -1)
							{
								AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, r, Convert.ToDecimal(r["Quantity"]), 0, IsAddRow, false);
							}
							else
							{
								AddUpdateRowbsCurrentOperation_v2(bsSubOperation, r, Convert.ToDecimal(r["Quantity"]), 0, IsAddRowSubOperation, false);
								IsAddRowSubOperation = IsAddRowSubOperation ? IsAddRowSubOperation : true;
							}
							break;
						}
						case ECodeOperationType.WriteOff:
						{
							// Write-off loads only rows with Sign 1. continue also skips the
							// IsAddRow update and totals, so a skipped row does not use up the
							// first-row slot.
							if ((int)r["Sign"] != 1)
							{
								continue;
							}

							AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, r, Convert.ToDecimal(r["Quantity"]), 0, IsAddRow, false);
							break;
						}
						default:
						{
							// RealQuantity stays 0 here, so AddUpdateRowbsCurrentOperation_v2
							// looks up current stock unless DocStatus is 1.
							AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, r, Convert.ToDecimal(r["Quantity"]), IsAddRow: IsAddRow);
							break;
						}
					}

					if (!IsAddRow)
					{
						IsAddRow = true;
					}

					CheckRow(null);
					CalcTotalRow(null, null);
				}
			}

			LoadAutoCompleteSource();

			tsslPriceGroup.Text = "ЦГ: " + PriceGroup.GetName(opData.PriceGroupID);

			tbPartner.Text = opData.Partner.DisplayName;
			tbUser.Text = opData.Employee?.DisplayName;
			tbDocInNote.Text = opData.DocInNote;
			dtpDocInDate.Value = opData.DocInDate;
			dtpDateOperation.Value = opData.CurrentDocDate;

			// In copy mode the number is reset to 0 and the date to now, so the document is
			// treated as new. The flag is cleared so this applies to one load only, and the
			// attachment lookup is skipped.
			if (IsDocСopy)
			{
				opData.CurrentDoc = 0;
				opData.CurrentDocDate = DateTime.Now;
				dtpDateOperation.Value = opData.CurrentDocDate;
				IsDocСopy = false;
			}
			else
			{
				// GetDocFilePath fills opData.FilePath. The label shows the file name only when
				// that file exists on disk.
				Operations.GetDocFilePath(opData);

				if (string.IsNullOrWhiteSpace(opData.FilePath))
				{
					llDocFile.Text = "Прикрепить файл к документу";
				}
				else
				{
					var _fileInfo = new FileInfo(opData.FilePath);
					llDocFile.Text = _fileInfo.Exists ? "Прикреплённый файл: " + _fileInfo.Name : "Прикрепить файл к документу";
				}
			}

			dtpDateOperation.Enabled = Configuration_v2.GetBool("ChangeDateDoc");

			string logValue = Translate.GetString(((ECodeOperationType)opData.TypeOperation).ToString());
			ApplicationLog.AddRecord(string.Format(@"Документ №{0} ({1}) для объекта [{2}] открыт для редакции или просмотра", opData.CurrentDoc, logValue, opData.Object?.DisplayName), ELogStatus.Information);

			// Commits any pending edit of the current row before the grid repaints.
			bsCurrentOperation.EndEdit();
			dgvOperation.Refresh();
		}

		/// <summary>
		/// Builds an Item from the good with the row's GoodID and an attribute carrying the row's
		/// ID, value and PriceOut, and lets SelectGood_v2 place it in the current row. A Quantity
		/// of 0 leaves the quantity SelectGood_v2 set. For example, an inventory row with Quantity
		/// 5 is passed as Quantity 0 and RealQuantity 5, so op.RealQuantity becomes 5.
		/// </summary>
		private void AddUpdateRowbsCurrentOperation_v2(BindingSource bsCurrent, DataRowView row, decimal Quantity = 0, decimal RealQuantity = 0, bool IsAddRow = false, bool isInventory = false)
		{
			if (IsAddRow)
			{
				bsCurrent.AddNew();
			}

			var item = new Item(TeltaRexData.Goods.FirstOrDefault(g => g.ID == Convert.ToInt32(row["GoodID"])))
			{
				Attribute = new GoodAttribute_v3()
				{
					ID = Convert.ToInt32(row["AttributeID"]),
					Value = row["AttributeValue"].ToString(),
					PriceOut = Convert.ToDecimal(row["PriceOut"])
				}
			};

			SelectGood_v2(bsCurrent, item);

			var op = (Operation)bsCurrent.Current;

			if (Quantity != 0)
			{
				op.Quantity = Quantity;
			}

			// A RealQuantity of 0 is replaced by live stock, unless the document status is 1 or
			// this is inventory. In those cases the value passed in is kept, even 0.
			if (RealQuantity == 0 && DocStatus != 1 && !isInventory)
			{
				op.RealQuantity = GetRealQuantity(op.Good.ID, op.AttributeID, RealQuantity);
			}
			else
			{
				op.RealQuantity = RealQuantity;
			}

			// Stock at the transfer target, for the remote quantity column.
			op.RealRemoteQuantity = GetRealQuantity(op.Good.ID, op.AttributeID, remote: true);

			// opData.Currency is overwritten for every row, so after loading it holds the last
			// row's currency.
			opData.Currency = Currency.FindCurrency(bsCurrencies, Convert.ToInt32(row["CurrencyID"]));
			op.CurrencyID = opData.Currency.ID;
			op.CurrencyName = opData.Currency.CodeISO;
			op.CurrencyValue = Convert.ToDecimal(row["CurrencyValue"]);

			op.PriceIn = Convert.ToDecimal(row["PriceIn"]);
			op.PriceOut = Convert.ToDecimal(row["PriceOut"]);
			op.PriceOutNotEdit = Convert.ToDecimal(row["PriceOutNotEdit"]);

			// Discount is copied for sales and skipped for the listed types. For any other type it
			// is copied only when the base type is not Sale.
			switch ((ECodeOperationType)opData.TypeOperation)
			{
				case ECodeOperationType.Sale:
				{
					op.Discount = Convert.ToDecimal(row["Discount"]);
					break;
				}
				case ECodeOperationType.Inventory:
				case ECodeOperationType.WriteOff:
				case ECodeOperationType.Transfer:
				case ECodeOperationType.OT_Selection:
				case ECodeOperationType.OT_Table:
				{
					break;
				}
				default:
				{
					if (opData.BaseOperType != (int)ECodeOperationType.Sale)
					{
						op.Discount = Convert.ToDecimal(row["Discount"]);
					}
					break;
				}
			}

			op.VatGroupCode = Convert.ToInt32(row["VatGroupCode"]);
			op.VatValue = Convert.ToDecimal(row["VatValue"]);
			op.VatIn = Convert.ToDecimal(row["VatIn"]);
			op.VatOut = Convert.ToDecimal(row["VatOut"]);

			// Totals use the row's stored Quantity, not op.Quantity. For example, PriceIn 12.50
			// and Quantity 4 give GoodTotal 50.00.
			op.GoodAnotherTotal = Convert.ToDecimal(row["PriceOut"]) * Convert.ToDecimal(row["Quantity"]);
			op.GoodVatTotal = Convert.ToDecimal(row["VatIn"]) * Convert.ToDecimal(row["Quantity"]);
			op.GoodTotal = Convert.ToDecimal(row["PriceIn"]) * Convert.ToDecimal(row["Quantity"]);
		}

		/// <summary>
		/// Fills a line from a receipt detail. The good is found by GoodID, and prices and VAT come
		/// from the good's current card, not from stored values. Currency is always ID 1. No
		/// discount or totals are set here; EditDoc_v2 calls CalcTotalRow afterwards.
		/// </summary>
		private void AddUpdateRowbsCurrentOperation_v2(BindingSource bsCurrent, ReceiptDetail receiptDetail, bool IsAddRow = false)
		{
			if (IsAddRow)
			{
				bsCurrent.AddNew();
			}

			var Good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == receiptDetail.GoodID);
			var attributeId = (receiptDetail.AttributeID);
			SelectGood_v2(bsCurrent, new Item(Good));

			var op = (Operation)bsCurrent.Current;

			op.Quantity = receiptDetail.Quantity;

			op.RealQuantity = GetRealQuantity(receiptDetail.GoodID, receiptDetail.AttributeID);
			op.RealRemoteQuantity = GetRealQuantity(op.Good.ID, attributeId, remote: true);

			opData.Currency = Currency.FindCurrency(bsCurrencies, 1);
			op.CurrencyID = opData.Currency.ID;
			op.CurrencyName = opData.Currency.CodeISO;
			op.CurrencyValue = opData.Currency.Value;

			op.PriceIn = Good.PriceIn;
			op.PriceOut = Good.PriceOut;
			op.PriceOutNotEdit = Good.PriceOut;

			op.VatGroupCode = Good.VAT.Code;
			op.VatValue = Good.VAT.VatValue;
		}

		/// <summary>
		/// Loads the details table and payment types, then adds a Payment_v2 for each type whose
		/// switch is on. Any type not listed in the switch is skipped. The operations table is
		/// loaded last.
		/// </summary>
		private void PreparingTables()
		{
			methodsOperations.GetDataTableDetails(ref opData.dsDetails);

			PaymentsTypes.GetAll();

			foreach (var paymentType in PaymentsTypes.AllTypes)
			{
				switch ((ECodeTypePay)paymentType.ID)
				{
					case ECodeTypePay.QRCode:
					{
						if (!CurrentSettings_v2.UseSBP)
						{
							continue;
						}
						break;
					}
					case ECodeTypePay.Card:
					{
						if (!Configuration_v2.GetBool("PayCard"))
						{
							continue;
						}
						break;
					}
					case ECodeTypePay.Account:
					{
						if (!Configuration_v2.GetBool("PayBank"))
						{
							continue;
						}
						break;
					}
					case ECodeTypePay.Prepay:
					{
						if (!Configuration_v2.GetBool("PayAvans"))
						{
							continue;
						}
						break;
					}
					case ECodeTypePay.Credit:
					{
						if (!Configuration_v2.GetBool("PayCredit"))
						{
							continue;
						}
						break;
					}
					case ECodeTypePay.Certificate:
					{
						// Certificates are controlled by the "Prepay" setting, while the Prepay
						// type uses "PayAvans".
						if (!Configuration_v2.GetBool("Prepay"))
						{
							continue;
						}
						break;
					}

					default:
					{
						continue;
					}
				}

				opData.Payments.Add(new Payment_v2(paymentType.ID));
			}

			methodsOperations.GetDataTableOperations(ref dtOperations);
		}

		private void btnSelectUser_Click(object sender, EventArgs e)
		{
			OpenDictionaryUsers();
		}

		private void btnSelectObject_Click(object sender, EventArgs e)
		{
			OpenDictionaryObjects();
		}

		/// <summary>
		/// Cancelling or choosing nothing leaves the state unchanged. With isTransfer the choice
		/// becomes the destination, it must differ from the source, and its stock fills remoteStore
		/// while the remote column header is renamed. Otherwise the choice becomes the source, and
		/// for transfers it must differ from the destination.
		/// </summary>
		private void OpenDictionaryObjects(bool isTransfer = false)
		{
			var _selectForm = new FDictionary("", "", false)
			{
				TypeData = (int)TypesDictionaryes.TD_Objects,
				TypeChange = (int)TypesChanges.TC_Select
			};

			if (_selectForm.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			if (_selectForm.selectedItems == null || _selectForm.selectedItems.Count == 0)
			{
				return;
			}

			if (isTransfer)
			{
				if (opData.Object?.ID == _selectForm.selectedItems[0].ID)
				{
					AppLogs.MessageLog("Исходный объект и объект для перемещения не могут совпадать", ELogStatus.Information, true);
					return;
				}
				opData.ObjectTransfer = (Object_v3)_selectForm.selectedItems[0];
				tbTransferObject.Text = opData.ObjectTransfer.DisplayName;
				opData.remoteStore = GoodStore.GetQuantities(opData.ObjectTransfer.ID);

				if (dgvOperation.Columns.Contains("RealRemoteQuantity"))
				{
					dgvOperation.Columns["RealRemoteQuantity"].HeaderText = tbTransferObject.Text;
				}
			}
			else
			{
				if (opData.TypeOperation == (int)ECodeOperationType.Transfer)
				{
					if (opData.ObjectTransfer?.ID == _selectForm.selectedItems[0].ID)
					{
						AppLogs.MessageLog("Исходный объект и объект для перемещения не могут совпадать", ELogStatus.Information, true);
						return;
					}
				}
				opData.Object = (Object_v3)_selectForm.selectedItems[0];
				// LoadGoods must run after the object is set, because the price group and stock
				// depend on it.
				LoadGoods();
				SelectedOrganizations();

				GoodAttribute_v3.GetAll();
				tbObject.Text = opData.Object.DisplayName;
			}
			ChangeFocusControl();
		}

		/// <summary>
		/// Moves focus to the first missing field and returns early when one is found. Otherwise it
		/// falls through, enables the grid and selects the first row's DisplayName cell, which
		/// needs at least one row.
		/// </summary>
		private void ChangeFocusControl()
		{
			switch (opData.TypeOperation)
			{
				case (int)ECodeOperationType.Transfer:
				{
					// When both transfer objects are set, or both are missing, it breaks out to
					// enable the grid.
					if (opData.Object != null && opData.ObjectTransfer == null)
					{
						tbTransferObject.Focus();
					}
					else if (opData.Object == null && opData.ObjectTransfer != null)
					{
						tbObject.Focus();
					}
					else
					{
						break;
					}
					return;
				}
				case (int)ECodeOperationType.Inventory:
				case (int)ECodeOperationType.WriteOff:
				case (int)ECodeOperationType.OT_Table:
				{
					// A null Object gives null, not 0, so it does not stop here and the grid is
					// enabled.
					if (opData.Object?.ID == 0)
					{
						return;
					}
					break;
				}
				case (int)ECodeOperationType.OT_Selection:
				{
					if (opData.Object?.ID == 0)
					{
						return;
					}
					dgvSubOperation.Enabled = true;
					dgvSubOperation.ReadOnly = false;
					break;
				}

				default:
				{
					// The partner is asked for first, but only once an object is chosen.
					// Otherwise, with object ID 0, the object field gets focus.
					if (opData.Partner?.ID == 0 && opData.Object?.ID != 0)
					{
						tbPartner.Focus();
					}
					else if (opData.Object?.ID == 0)
					{
						tbObject.Focus();
					}
					else
					{
						break;
					}
					return;
				}
			}

			dtpDateOperation.Enabled = Configuration_v2.GetBool("ChangeDateDoc");
			dgvOperation.Enabled = true;
			dgvOperation["DisplayName", 0].Selected = true;
			dgvOperation.Select();
		}

		/// <summary>
		/// Builds the autocomplete list once, from goods with nonzero Status. Later calls keep that
		/// first list even after goods are reloaded.
		/// </summary>
		private void LoadAutoCompleteSource()
		{
			if (!CurrentSettings_v2.FastSearchGood)
			{
				return;
			}
			if (ListDisplayName != null)
			{
				return;
			}

			ListDisplayName = new AutoCompleteStringCollection();
			var ac = TeltaRexData.Goods.Where(g => g.Status != 0).Select(g => g.DisplayName).ToArray();
			ListDisplayName.AddRange(ac);
		}

		/// <summary>
		/// After an employee is chosen, focus goes to the grid if it is enabled, otherwise to the
		/// partner field.
		/// </summary>
		private void OpenDictionaryUsers()
		{
			var _selectForm = new FDictionary("", "", false)
			{
				TypeData = (int)TypesDictionaryes.TD_Users,
				TypeChange = (int)TypesChanges.TC_Select
			};

			if (_selectForm.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			if (_selectForm.selectedItems == null || _selectForm.selectedItems.Count == 0)
			{
				return;
			}

			opData.Employee = (User_v3)_selectForm.selectedItems[0];
			tbUser.Text = opData.Employee.DisplayName;

			if (dgvOperation.Enabled)
			{
				dgvOperation["DisplayName", 0].Selected = true;
				dgvOperation.Select();
			}
			else
			{
				tbPartner.Focus();
			}
		}

		/// <summary>
		/// Returns true only when a partner was chosen and handed to CheckPartner.
		/// </summary>
		private bool OpenDictionaryPartners()
		{
			var _selectForm = new FDictionary("", "", false)
			{
				TypeData = (int)TypesDictionaryes.TD_Partners,
				TypeChange = (int)TypesChanges.TC_Select,
				TypeOperation = opData.TypeOperation
			};

			if (_selectForm.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			if (_selectForm.selectedItems == null || _selectForm.selectedItems.Count == 0)
			{
				return false;
			}

			CheckPartner((Partner_v3)_selectForm.selectedItems[0]);

			return true;
		}

		/// <summary>
		/// Null partner and object are replaced by empty ones so the price group can be computed.
		/// Stock and goods are reloaded when a real object has no stock loaded yet, or when the
		/// price group changed.
		/// </summary>
		private void LoadGoods()
		{
			opData.Partner ??= new Partner_v3();
			opData.Object ??= new Object_v3();

			var idPriceGroup = PriceGroup.GetId(opData.TypeOperation, opData.Partner.PriceGroupID, opData.Object.PriceGroupID);
			var isUpdatePriceGroup = idPriceGroup != opData.PriceGroupID;
			opData.PriceGroupID = idPriceGroup;

			if ((opData.store == null && opData.Object.ID != 0) || (opData.Object.ID != 0 & isUpdatePriceGroup))
			{
				opData.store = GoodStore.GetQuantities(opData.Object.ID);
				TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
				LoadAutoCompleteSource();
			}
			tsslPriceGroup.Text = "ЦГ: " + PriceGroup.GetName(opData.PriceGroupID);
		}

		/// <summary>
		/// Prefills a new partner with the typed text and group 1. It is applied through
		/// CheckPartner only if the edit form returns OK.
		/// </summary>
		private bool CreatePartner()
		{
			var _partner = new Partner_v3()
			{
				DisplayName = tbPartner.Text,
				PrintName = tbPartner.Text,
				GroupID = 1
			};

			using var _editForm = new FPartnersEdit(_partner, TypesChanges.TC_Select);
			if (_editForm.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}

			CheckPartner(_partner);

			return true;
		}


		/// <summary>
		/// Asks through a question dialog when only the dialog setting is on, creates a partner
		/// when only the create setting is on, and otherwise opens the dictionary. Both flags are
		/// re-read from configuration only after a successful selection.
		/// </summary>
		private void MethodsSelectPartner()
		{
			bool isOpenDictionary = true;

			if (isDialogPartner && !isCreatePartner)
			{
				var _dialog = new FDialogQuestion(dsGlobalData, (int)TypesDictionaryes.TD_Partners)
				{
					TypeChange = (int)TypesChanges.TC_Select,
					TypeOperation = opData.TypeOperation,
					CurrentTableGroup = "PartnersGroups"
				};

				if (_dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				isOpenDictionary = _dialog.IsOpenDictionary;
			}
			else if (!isDialogPartner && isCreatePartner)
			{
				isOpenDictionary = false;
			}

			if (isOpenDictionary)
			{
				if (!OpenDictionaryPartners())
				{
					return;
				}
			}
			else if (!CreatePartner())
			{
				return;
			}

			tbPartner.Text = opData.Partner?.DisplayName;
			ChangeFocusControl();

			isDialogPartner = Configuration_v2.GetBool("DialogQuestionPartner");
			isCreatePartner = Configuration_v2.GetBool("DialogQuestionCreatePartner");
		}
	}
}
