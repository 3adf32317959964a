/*
 * Sets up the operation form when it opens: it styles and orders the grid columns, fills the
 * column-visibility menu and loads the document's rows. FOperations_Load runs the steps in order:
 * panel preparation, column design for the main grid and then the sub grid, table preparation and
 * the blank cutting row. After that it loads either an existing document (editable for drafts,
 * read-only otherwise) or a new one bound to the user's locked object. Shared state lives in
 * opData (operation type, object, price group, stock). The isGrouping flag is cleared around each
 * document load and set again afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Docking;
using Krypton.Toolkit;
using Krypton.Ribbon;
using Krypton.Workspace;
using LormeVan.BusinesLogic;
using System.Data;

namespace LormeVan.TeltaRex.FormsOperations
{
	public partial class FOperations : Form
	{
		#region Operations

		/// <summary>
		/// Дизайн выделения уже введенной информации
		/// </summary>
		/// <param name="dgv">Сетка</param>
		private void LoadDesignDataGridView(DataGridView dgv)
		{
			// The sub grid is styled only for cutting and remain-correction cutting; for any other
			// operation type its columns are left exactly as designed.
			if ((dgv == dgvSubOperation) &&
			    ((opData.OperType != ECodeOperationType.RemainCorrectCutting) &&
			     (opData.OperType != ECodeOperationType.Cutting)))
					return;
			//Стандартное выравнивание колонок
			foreach (DataGridViewColumn _column in dgv.Columns)
			{
				// Every header is looked up by the key "str" plus the column name, and every
				// column starts read-only; only the cases below that set ReadOnly to false unlock
				// editing.
				_column.HeaderText = Translate.GetString(string.Format("str{0}", _column.Name), COUNTRY.Россия);
				_column.ReadOnly = true;
				// A case ending in break reaches the shared tail below, which records ReadOnly in
				// Tag and, for the main grid, adds a menu entry. A case ending in continue skips
				// that tail, so that column never appears in the visibility menu.
				switch (_column.Name)
				{
					case "Code":
						_column.DisplayIndex = 0;
						_column.Width = 70;
						_column.Visible = false;
						break;
					case "Barcode":
						_column.DisplayIndex = 1;
						_column.Width = 70;
						_column.Visible = false;
						break;
					case "DisplayName":
						_column.DisplayIndex = 2;
						_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						_column.ReadOnly = false;
						break;
					case "PrintName":
						_column.Visible = false;
						// PrintName is hidden and left out of the menu, so the user cannot show
						// it.
						continue;
					case "AttributeValue":
						_column.DisplayIndex = 3;
						_column.Width = 100;
						_column.Visible = false;
						break;
					case "ExpirationDate":
						_column.DisplayIndex = 4;
						_column.Width = 100;
						_column.Visible = false;
						break;
					case "colOpen":
					case "colSubOpen":
						_column.DisplayIndex = 5;
						// The open-button column is made visible only on the sub grid of a cutting
						// operation; elsewhere its designed visibility stays, and it gets no menu
						// entry.
						if ((dgv == dgvSubOperation) && (opData.OperType == ECodeOperationType.Cutting))
							_column.Visible = true;
						continue;
					case "Measure":
						_column.DisplayIndex = 6;
						_column.Width = 40;
						break;
					case "MinQuantity":
						_column.DisplayIndex = 7;
						_column.DefaultCellStyle.Format = "N3";
						_column.Width = 60;
						_column.Visible = false;
						break;
					case "Quantity":
						_column.ReadOnly = false;
						_column.DisplayIndex = 8;
						_column.DefaultCellStyle.Format = "N3";
						_column.DefaultCellStyle.NullValue = null;
						_column.Width = 70;
                        // This replaces the header set above with the shorter "_short" translation
                        // key.
                        _column.HeaderText = Translate.GetString(string.Format("str{0}_short", _column.Name), COUNTRY.Россия);
						// For type 101, which the load method marks as price revaluation, Quantity
						// is hidden and unlisted, so it cannot be shown from the menu.
						if (opData.TypeOperation == 101)
						{
							_column.Visible = false;
							continue;
						}
						break;
					case "RealQuantity":
						_column.DisplayIndex = 9;
						_column.DefaultCellStyle.Format = "N3";
						_column.DefaultCellStyle.NullValue = null;
						_column.Width = 70;

                        // For the listed operation types RealQuantity stays visible on the main
                        // grid but is hidden on the sub grid. For every other type it is hidden,
                        // though still listed in the menu.
                        switch ((ECodeOperationType)opData.TypeOperation)
                        {
                            case ECodeOperationType.RemainCorrectCutting:                            
                            case ECodeOperationType.Cutting:
                            case ECodeOperationType.Sale:
                            case ECodeOperationType.RefundClient:
                            case ECodeOperationType.Purchase:
                            case ECodeOperationType.PriceChange:
                                if (dgv == dgvSubOperation) _column.Visible = false;
                                break;
                            default:
                                _column.Visible = false;
                                break;
                        }
						break;
					case "RealRemoteQuantity":
						_column.DisplayIndex = 10;
						_column.DefaultCellStyle.Format = "N3";
						_column.DefaultCellStyle.NullValue = null;
						_column.Width = 70;
						_column.ReadOnly = true;
						// RealRemoteQuantity is left visible only on the main grid for sales and
						// client refunds.
						switch ((ECodeOperationType)opData.TypeOperation)
						{
							case ECodeOperationType.Sale:
							case ECodeOperationType.RefundClient:
								if (dgv == dgvSubOperation) _column.Visible = false;
								break;
							default:
								_column.Visible = false;
								break;
						}
						break;
					case "VatIn":
						_column.DisplayIndex = 11;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						// VatIn is hidden on both branches. The setting only decides whether it is
						// listed in the menu: with HideGoodPriceIn on, the user cannot turn it on.
						if (Configuration_v2.GetBool("HideGoodPriceIn", false, -1))
						{
							_column.Visible = false;
							continue;
						}
						_column.Visible = false;
						break;
					case "PriceIn":
						_column.DisplayIndex = 12;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						// With HideGoodPriceIn on, the purchase price is hidden and unlisted.
						// Otherwise its read-only state comes from GetStatusColumnReadOnly, with
						// true as the value passed in.
						if (Configuration_v2.GetBool("HideGoodPriceIn", false, -1))
						{
							_column.Visible = false;
							continue;
						}
						_column.ReadOnly = GetStatusColumnReadOnly(_column.Name, true);
						break;
					case "GoodLastPriceIn":
						_column.DisplayIndex = 13;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
						continue;
					case "PriceOut":
						_column.DisplayIndex = 14;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						if (dgv == dgvSubOperation) _column.Visible = false;
						// The value passed to GetStatusColumnReadOnly is the negation of the
						// ChangePrice setting: true (locked) when ChangePrice is off, false when
						// it is on.
						_column.ReadOnly = GetStatusColumnReadOnly(_column.Name, !Configuration_v2.GetBool("ChangePrice", false, -1));
						break;
					case "PriceOutNotEdit":
						_column.DisplayIndex = 15;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						// Only revaluation documents (type 101) show this column, under the header
						// for the price before the change.
						if (opData.TypeOperation == 101)
						{
							_column.HeaderText = "Цена до изменения";
							_column.Visible = true;
						}
						else _column.Visible = false;
						break;
					case "Discount":
						_column.DisplayIndex = 16;
						_column.DefaultCellStyle.Format = "N2";
						_column.DefaultCellStyle.NullValue = null;
                        // For Markup the column keeps its visibility and gets a markup header. The
                        // listed trading types hide it and skip the menu. Any other type hides it
                        // but still lists it, so the read-only line below runs only for Markup and
                        // the default case.
                        switch ((ECodeOperationType)opData.TypeOperation)
                        {
                            case ECodeOperationType.Markup:
                                _column.HeaderText = "Наценка (%)";
                                break;
                            case ECodeOperationType.Sale:
                            case ECodeOperationType.RefundClient:
                            case ECodeOperationType.Purchase:
                            case ECodeOperationType.PriceChange:
                            case ECodeOperationType.RemainCorrectCutting:
                            case ECodeOperationType.Cutting:
                                _column.Visible = false;
                                continue;
                            default:
                                _column.Visible = false;
                                break;
                        }
						_column.ReadOnly = GetStatusColumnReadOnly(_column.Name, !Configuration_v2.GetBool("ChangePrice", false, -1));
						break;
					case "VatOut":
						_column.DisplayIndex = 17;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
						_column.ReadOnly = GetStatusColumnReadOnly(_column.Name, !Configuration_v2.GetBool("ChangePrice", false, -1));
						break;
					case "VatValue":
						_column.DisplayIndex = 18;
						_column.DefaultCellStyle.Format = "N2";
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
                        break;
					case "CurrencyName":
						_column.DisplayIndex = 19;
						_column.Width = 60;
						_column.Resizable = DataGridViewTriState.False;
						_column.Visible = false;
						break;
					case "CurrencyValue":
						_column.DisplayIndex = 20;
						_column.DefaultCellStyle.Format = "N4";
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
						break;
					case "GoodMargin":
						_column.DisplayIndex = 21;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
						break;
					case "GoodAnotherTotal":
						_column.ToolTipText = @"Приходная или продажная стоимость в зависимости от операции";
						_column.HeaderText = "Ст-ть прих. или прод.";
						_column.DisplayIndex = 22;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
						break;
					case "GoodTotal":
						_column.DisplayIndex = 23;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						_column.ReadOnly = GetStatusColumnReadOnly(_column.Name, !Configuration_v2.GetBool("ChangePrice", false, -1));
						break;
					case "GoodVatTotal":
						_column.DisplayIndex = 24;
						_column.DefaultCellStyle.Format = string.Format("N{0}", CurrentSettings_v2.NumberOfDecimal);
						_column.DefaultCellStyle.NullValue = null;
						_column.Visible = false;
						_column.ReadOnly = GetStatusColumnReadOnly(_column.Name, !Configuration_v2.GetBool("ChangePrice", false, -1));
						break;
					case "GoodID":
					case "AttributeID":
					case "Subscription":
					case "Set":
					case "MarkSign":
					case "GroupID":
					case "TypeID":
					case "TypeGoodFPID":
					case "CurrencyID":
					case "Partner":
					case "Good":
					case "Employee":
					case "ID":
						_column.Visible = false;
						continue;
					default:
						_column.Visible = false;
						break;
				}
				// Tag receives the read-only flag decided above; columns that left through
				// continue do not get it.
				_column.Tag = _column.ReadOnly;
				if (dgv != dgvSubOperation)
				{
					// Each entry is named after the column, shows the translated header and shares
					// one click handler. Entries are added only for the main grid.
					cmsVisibleColumnDataGridView.Items.Add(_column.Name).Name = _column.Name;
					cmsVisibleColumnDataGridView.Items[_column.Name].Click += cmsVisibleColumnDataGridView_Click;
					cmsVisibleColumnDataGridView.Items[_column.Name].Text = _column.HeaderText;
				}
			}
		}

		/// <summary>
		/// Подготовка данных к разбору
		/// </summary>
		private void PreparingDataCutting()
		{
			// Перед выводом на экран добавляем в конец пустую строку, для ввода данных
			if (opData.OperType != ECodeOperationType.Cutting)
				return;

			// AddNew appends a blank row for input. The DisplayName cell in row 0 is then
			// deselected and the new row is committed with EndEdit.
			bsSubOperation.AddNew();
			dgvSubOperation["DisplayName", 0].Selected = false;
			bsSubOperation.EndEdit();
		}

		/// <summary>
		/// Открытие формы создания нового документа
		/// </summary>
		private void FOperations_Load(object sender, EventArgs e)
		{
			Icon = Icon.Clone() as Icon;
			// These dialog settings are copied into fields and into the checked state of the
			// matching menu items.
			isDialogPartner = Configuration_v2.GetBool("DialogQuestionPartner", false, -1);
			isCreatePartner = Configuration_v2.GetBool("DialogQuestionCreatePartner", false, -1);
			tsmiPartner.Checked = isDialogPartner;
			tsmiGood.Checked = Configuration_v2.GetBool("DialogQuestionGood", false, -1);
			//Подготовка панели операций
			PreparingPanelOperation();

			// The main grid is designed before the sub grid, and both before PreparingTables and
			// the blank cutting row are prepared.
			LoadDesignDataGridView(dgvOperation);
			LoadDesignDataGridView(dgvSubOperation);
			PreparingTables();
			PreparingDataCutting();
			// A positive CurrentDoc means an existing document is being opened; zero or less takes
			// the new-document branch below.
			if (opData.CurrentDoc > 0)
			{
				switch ((EDocStatusType)DocStatus)
				{
					// Drafts turn on saving, price rules, price calculation and grid editing
					// before loading. isGrouping is false only while EditDoc_v2 runs.
					case EDocStatusType.Draft:
					case EDocStatusType.DraftEDO:
						{
							tsbSave.Enabled = true;
							tsbSaveApply.Enabled = true;
							tsbViewPricesRules.Enabled = true;
							dgvOperation.Enabled = true;
							dgvOperation.ReadOnly = false;
							tsmiCalcPrice.Enabled = true;
							isGrouping = false;
							EditDoc_v2();
							isGrouping = true;
						}
						break;
					// Posted documents are shown read-only with the info panels and options
					// disabled. The tooltips explain why saving is refused; the save buttons
					// themselves are not disabled here.
					default:
						{
							dgvOperation.Enabled = true;
							dgvOperation.ReadOnly = true;
							pTopInfo.Enabled = false;
							pBottomInfo.Enabled = false;
							tsddOptions.Enabled = false;
							// Revaluation documents load through ViewDocPriceChange; all other
							// posted types load through EditDoc_v2.
							if (opData.TypeOperation == 101)//Переоценка
							{
								tsbSaveApply.ToolTipText = "Сохранение не возможно! Документ переоценки доступен только для просмотра.";
								tsbSave.ToolTipText = "Сохранение не возможно! Документ переоценки доступен только для просмотра.";
								isGrouping = false;
								ViewDocPriceChange();
								isGrouping = true;
							}
							else
							{
								tsbSaveApply.ToolTipText = "Сохранение не возможно! Для редактирования документа переведите его в черновик!";
								tsbSave.ToolTipText = "Сохранение не возможно! Для редактирования документа переведите его в черновик!";
								isGrouping = false;
								EditDoc_v2();
								isGrouping = true;
							}
						} break;
				}
			}
			else
			{
				// A new operation is logged with the form caption. The object bound to the current
				// user is then loaded, if there is one.
				ApplicationLog.AddRecord("Открыто окно создания операции " + Text, ELogStatus.Information, "TeltaRex Commerce");
				tsbSaveApply.ToolTipText = "Нет данных в операции или количества нулевые, не возможно провести документ!";
				tsbSave.ToolTipText = "Нет ни одного товара в операци, сохранение не возможно!";
				LoadDataLockedObject();
			}
			// After Deserializing, three display positions are fixed again. This overrides the
			// earlier values, for example AttributeValue moves from 3 to 5 and colOpen from 5 to
			// 6.
			Deserializing();
			dgvOperation.Columns["AttributeValue"].DisplayIndex = 5;
			dgvOperation.Columns["colOpen"].DisplayIndex = 6;
			dgvSubOperation.Columns["colSubOpen"].DisplayIndex = 6;
			// This records whether MinQuantity is visible after every layout step above has run.
			isLoadMinimalQuantity = dgvOperation.Columns["MinQuantity"].Visible;
		}
		/// <summary>
		/// Загрузка объекта,закрепленного на пользователе
		/// </summary>
		private void LoadDataLockedObject()
		{
			// An ObjectID of 0 means the user has no bound object, so the object field stays
			// editable and nothing is loaded.
			if (CurrentSettings_v2.ActiveUser.ObjectID == 0) return;
			opData.Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == CurrentSettings_v2.ActiveUser.ObjectID);
			// An empty partner is created when none is set, so that its PriceGroupID can be read
			// on the next line.
			if (opData.Partner == null) opData.Partner = new Partner_v3();
			// The price group is chosen from the operation type, the partner's group and the
			// object's group. Goods are then loaded for that group together with the object's
			// stock quantities.
			opData.PriceGroupID = PriceGroup.GetId(opData.TypeOperation, opData.Partner.PriceGroupID,
				opData.Object.PriceGroupID);
			tsslPriceGroup.Text = @"ЦГ: " + PriceGroup.GetName(opData.PriceGroupID);
			opData.store = GoodStore.GetQuantities(opData.Object.ID);
			TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			LoadAutoCompleteSource();
			tbObject.Text = opData.Object.DisplayName;
			// The object field and its button are locked, and the button shows a lock image
			// instead of text.
			tbObject.Enabled = false;
			btnSelectObject.Enabled = false;
			btnSelectObject.Text = string.Empty;
            btnSelectObject.Image = Properties.Resources.btnLock;
			SelectedOrganizations();
			ChangeFocusControl();
		}
		/// <summary>
		/// Режим просмотра операции
		/// </summary>
		private void ViewDocPriceChange()
		{
			// Document rows are read into a local binding source and copied one by one into
			// bsCurrentOperation.
			BindingSource _bsInformation = new BindingSource();
			Documents _doc = new Documents();
			bool _firstrow = false;
			// A nonzero object ID is refreshed from the cached object list. ID 0 is shown as "not
			// used", and its stock and document are still requested with ID 0.
			if (opData.Object.ID != 0)
				opData.Object =
					TeltaRexData.Objects.FirstOrDefault(o => o.ID == opData.Object.ID);
			SelectedOrganizations();
			tbObject.Text = opData.Object.ID == 0 ? "Не используется" : opData.Object.DisplayName;
			if (CurrentSettings_v2.ActiveUser.ObjectID != 0) tbObject.Enabled = false;
			opData.store = GoodStore.GetQuantities(opData.Object.ID);
			TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);
			_bsInformation.DataSource = _doc.GetDocument(opData.Object.DocPrefix, opData.CurrentDoc, opData.Object.ID,
				opData.TypeOperation, opData.MachineName, false);

			// Date and note are taken from the first returned row only; later rows just add goods.
			bool isFirst = true;
			foreach (DataRowView _drv in _bsInformation)
			{
				if (isFirst)
				{
					opData.CurrentDocDate = (DateTime)_drv["CreatedDateTime"];
					opData.Note = _drv["Note"].ToString();
					isFirst = false;
				}

				// _firstrow is false only for the first copied row and true for every later one.
				// Totals are recalculated after each row.
				AddUpdateRowbsCurrentOperation_v2(bsCurrentOperation, _drv, 0, 0, _firstrow, false);
				if (!_firstrow) _firstrow = true;
				CalcTotalRow(null, null);
			}
			// The date and note controls are filled after the loop; if no rows came back, the
			// values already held in opData are kept.
			dtpDateOperation.Value = opData.CurrentDocDate;
			tbNote.Text = opData.Note;
			// CheckRow is called without a row before the edit is committed and the grid is
			// redrawn.
			CheckRow(null);
			bsCurrentOperation.EndEdit();
			dgvOperation.Refresh();
		}
        #endregion
    }
}
