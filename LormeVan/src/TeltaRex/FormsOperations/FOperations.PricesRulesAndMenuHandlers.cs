using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.UI;
using Standard.Licensing;

namespace LormeVan.TeltaRex.FormsOperations
{
	/// <summary>
	/// Окно создания операции
	/// </summary>
	public partial class FOperations 
	{
		#region Методы

		/// <summary>
		/// Метод, выполняющий функции подстановки дополнительного условия в запрос при изменении даты и
		/// заполнения в таблице товарами, найденными на данную дату
		/// </summary>
		private bool ChangeDateTimeOperations()
		{
			// The date check runs only while the grid is editable, so a locked document or an open
			// price-rules preview never prompts or resets the date.
			if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
				return false;

			// Receipts, give-outs and price imports only log the new date; they skip the stocktake
			// check, the confirmation and the stock reload.
			if (opData.TypeOperation == ((int)ECodeOperationType.Sale) || opData.TypeOperation == ((int)ECodeOperationType.Giveout) ||
				opData.TypeOperation == ((int)ECodeOperationType.PriceChange))
			{
				ApplicationLog.AddRecord($"Изменена дата документа на {dtpDateOperation.Value}", ELogStatus.Warning);
				return true;
			}

			// The comparison is by date only, so an earlier time on today's date does not count
			// as backdating.
			if (dtpDateOperation.Value.Date < DateTime.Today)
			{
				// A stocktake between the chosen date and now blocks backdating outright, and the
				// date snaps back to the current moment.
				if (Operations.ExistInventory(dtpDateOperation.Value, opData.Object.ID, true))
				{
					AppLogs.MessageLog("Не возможно провести операцию задним числом. Между планируемой датой операции и текущей датой имеются сформированные переучеты.", ELogStatus.Warning, true);
					dtpDateOperation.Value = DateTime.Now;
					return false;
				}
				else if (MessageBox.Show("Вы действительно хотите провести операцию задним числом?", "Внимание",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					dtpDateOperation.Value = DateTime.Now;
					return false;
				}

				// Stock is reloaded as of the chosen date, so each row's RealQuantity shows the
				// balance on that day rather than today.
				opData.store = GoodStore.GetQuantities(dtpDateOperation.Value, opData.Object.ID);
				ApplicationLog.AddRecord($"Пользователь подтвердил проведение документа задним числом {dtpDateOperation.Value}", ELogStatus.Warning);

				foreach (Operation op in bsCurrentOperation)
				{
					// Rows with neither a good nor an attribute are the blank entry row and are
					// skipped.
					if (op.GoodID != 0 || op.AttributeID != 0)
					{
						GoodStore goodStore = (opData.store.FirstOrDefault(s => s.GoodID == op.Good.ID && s.AttributeID == op.AttributeID));

						// A good and attribute pair with no stock record on that date is shown as
						// zero.
						op.RealQuantity = goodStore != null ? goodStore.Quantity : decimal.Zero;
					}
				}
				// Commits the pending edit so the grid shows the recalculated quantities.
				bsCurrentOperation.EndEdit();

				dgvOperation.Refresh();
			}
			else if (dtpDateOperation.Value.Date > DateTime.Today)
			{
				if (MessageBox.Show("Вы действительно хотите провести операцию будущим числом?", "Внимание",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					dtpDateOperation.Value = DateTime.Now;
					return false;
				}
				ApplicationLog.AddRecord($"Пользователь изменил дату документа на будущее число {dtpDateOperation.Value}", ELogStatus.Warning);
			}

			return true;
		}

		/// <summary>
		/// Метод предварительного просмотра цен с применёнными правилами
		/// </summary>
		private void ApplyPricesRules(bool IsVisible = false)
		{
			if (IsVisible)
				return;

			// Each preview starts from a new BindingSource so rows from an earlier preview don't
			// carry over.
			bsOpWithRules = new BindingSource();
			bsOpWithRules.Clear();

			// Проверка на включение правил в настройках
			if (!CurrentSettings_v2.UsePricesRules)
			{
				// With rules switched off, the preview source is the live document list and the
				// method returns before rebinding, so the grid and the toggle stay as they were.
				bsOpWithRules = bsCurrentOperation;
				return;
			}

			// Rules act on clones, so the preview never changes the document's own rows.
			foreach (Operation op in bsCurrentOperation)
				bsOpWithRules.Add(op.Clone());

			bsOpWithRules.EndEdit();

			// Вычисление и применение сработавших правил
			methodsRules.ActivateRules(bsOpWithRules, opData);

			// If the rules stop the operation, the method returns before rebinding, so no preview
			// is shown.
			if (opData.IsStopOperation)
				return;
			bsOpWithRules.EndEdit();

			// Пересчёт маржи
			foreach (Operation op in bsOpWithRules)
			{
				// Rules may change prices, so VAT and margin are recomputed from the new prices
				// before the totals.
				op.VatIn = methodsOperations.CalcVat(op.PriceIn, op.VatValue);
				op.VatOut = methodsOperations.CalcVat(op.PriceOut, op.VatValue);
				op.GoodMargin = CalcMargin(op);

				CalcTotalRow(bsOpWithRules, op);
			}

			dgvOperation.AutoGenerateColumns = false;
			dgvOperation.DataSource = bsOpWithRules;
			tsbViewPricesRules.Checked = true;
			tsbViewPricesRules.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			CheckRow(bsOpWithRules);
			// The preview is read-only and the top and bottom panels are disabled, because edits
			// here would only reach the clones. CancelPricesRules undoes all of this.
			dgvOperation.ReadOnly = true;
			pTopInfo.Enabled = false;
			pBottomInfo.Enabled = false;
		}

		/// <summary>
		/// Метод, вызываемый при сбросе просмотра цен по правилам
		/// </summary>
		private void CancelPricesRules()
		{
			dgvOperation.DataSource = bsCurrentOperation;
			tsbViewPricesRules.Checked = false;
			tsbViewPricesRules.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
			CheckRow(null);
			dgvOperation.ReadOnly = false;
			pTopInfo.Enabled = true;
			pBottomInfo.Enabled = true;
			// Per-column locks kept as bool values in the column Tag are reapplied after the grid
			// is unlocked. A Tag holding anything other than a bool fails the cast.
			CheckLockColumns();
		}

		/// <summary>
		/// Метод, выполняющий блокировку колонок в зависимости от типа операции
		/// </summary>
		private void CheckLockColumns()
		{
			foreach (DataGridViewColumn r in dgvOperation.Columns)
			{
				// Columns without a Tag keep whatever ReadOnly state they already have.
				if (r.Tag != null)
					r.ReadOnly = (bool)r.Tag;
			}
		}
		#endregion

		#region Кнопки

		/// <summary>
		/// Метод, вызываемый по нажатию кнопки
		/// </summary>
		private void dtpDateOperation_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				dgvOperation.Select();
		}

		/// <summary>
		/// Событие, вызываемое при потере фокуса компонентом
		/// </summary>
		private void dtpDateOperation_Leave(object sender, EventArgs e)
		{
			ChangeDateTimeOperations();
		}

		/// <summary>
		/// Метод, вызываемый при нажатии кнопки [Предварительный просмотр цены с правилами]
		/// </summary>
		private void tsbViewPricesRules_Click(object sender, EventArgs e)
		{
			if (tsbViewPricesRules.Checked)
			{
				CancelPricesRules();
			}
			else
			{
				// Ends the cell edit in progress so the value being typed is included in the
				// cloned rows.
				dgvOperation.EndEdit();
				ApplyPricesRules();
			}
		}

		/// <summary>
		/// Метод, вызываемый согласно настроенному таймеру [Автоматическое сохранение]
		/// </summary>
		private async void tAutoSave_Tick(object sender, EventArgs e)
		{
			// Autosave is skipped when it is switched off, while the grid is locked or previewing,
			// and when there is nothing to save.
			if (!tsmiAutoSave.Checked)
			{
				return;
			}
			else if (dgvOperation.ReadOnly || !dgvOperation.Enabled)
			{
				return;
			}
			else if (bsCurrentOperation.Current == null)
			{
				return;
			}
			else if (((Operation)bsCurrentOperation.Current).GoodID == 0 && bsCurrentOperation.Count == 1)
			{
				return;
			}

			// Проверка каждого типа документа
			switch (opData.OperType)
			{
				case ECodeOperationType.Assembly:
				case ECodeOperationType.Cutting:
					// Assembly and disassembly documents can't be saved without a transfer object,
					// so autosave stops and warns without a modal dialog.
					if (opData.ObjectTransfer == null || opData.ObjectTransfer.ID == 0)
					{
						AppLogs.MessageLog("Не выбран объект для перемещения! Автосохранение невозможно.", ELogStatus.Warning, false);
						return;
					}
					break;
			}

			if (await SaveNotApplyAsync())
			{
				string typeDoc = Translate.GetString(((ECodeOperationType)opData.TypeOperation).ToString());
				ApplicationLog.AddRecord($"Выполнено автоматическое сохранение документа №{opData.CurrentDoc} ({typeDoc}) для объекта [{opData.Object.DisplayName}]");
				Text = $"Редакция документа №{opData.CurrentDoc} ({typeDoc})";
				// The Tag joins type, document number and object ID with no separator. Type 2,
				// document 15 and object 3 give "2153".
				Tag = string.Format("{0}{1}{2}", opData.TypeOperation, opData.CurrentDoc, opData.Object.ID);
				tsslStatus.Text = $"Автосохранение [{DateTime.Now}]";
				tsslStatus.BackColor = Color.LimeGreen;
			}
			else
			{
				// Each failed attempt appends the marker again, so repeated failures add up in the
				// status text.
				tsslStatus.Text = tsslStatus.Text + "[Не успешно]";
				tsslStatus.BackColor = Color.Red;
			}
		}
		#endregion

		#region События

		/// <summary>
		/// Событие, вызываемое при смене позиции в таблице
		/// </summary>
		private void BsCurrentOperation_CurrentItemChanged(object sender, EventArgs e)
		{
			Operation op = (Operation)bsCurrentOperation.Current;
		}

		/// <summary>
		/// Событие, вызываемое при смене позиции в таблице
		/// </summary>
		private void BsCurrentOperation_PositionChanged(object sender, EventArgs e)
		{
			// Current is null when the list is empty, so there is no row to show.
			if (bsCurrentOperation.Current == null)
				return;

			Operation op = (Operation)bsCurrentOperation.Current;
			FillComponents(op);
		}

		/// <summary>
		/// Метод, исключающий позицию из операции при неиспользовании
		/// </summary>
		private void RemovePosition()
		{
			bsCurrentOperation.RemoveCurrent();
			// An empty entry row is added back only when none is left, so there is always exactly
			// one place to type a new position.
			if (!methodsOperations.FindEmptyRow(bsCurrentOperation))
				bsCurrentOperation.AddNew();

			bsCurrentOperation.EndEdit();
			dgvOperation["DisplayName", bsCurrentOperation.Position].Selected = true;
		}
		#endregion

		#region Характеристики

		/// <summary>
		/// Метод, выполняющий функции создания новой характеристики при её отсутствии и изменения типа товара для создания характеристик
		/// </summary>
		private void AddAttribute(GoodAttribute_v3 goodAttribute)
		{
			Operation op = (Operation)bsCurrentOperation.Current;

			// A blank attribute value cancels the position instead of creating an empty attribute.
			if (string.IsNullOrWhiteSpace(goodAttribute.Value))
			{
				RemovePosition();
				return;
			}

			// Подтверждение у пользователя, если товар не позволяет создавать характеристики
			using (var t = TransactionBuilder.TransactionSuppress())
			{
				if (op.Good.TypeID != (int)EGoodType.GoodAttribute)
				{
					// Проверка на наличие операций
					if (op.Good.IsExistOperations())
					{
						AppLogs.MessageLog("Товар ранее участвовал в операциях, не возможно изменить тип товара", ELogStatus.Warning, true);
						RemovePosition();
						return;
					}
					else if (MessageBox.Show(this,
							 "Тип данного товара не является \"Товар с характеристикой\". Хотите изменить тип и создать характеристику?",
							 "Внимание",
							 MessageBoxButtons.YesNo,
							 MessageBoxIcon.Question) != DialogResult.Yes)
					{
						RemovePosition();
						return;
					}

					if (!op.Good.UpdateGoodType(EGoodType.GoodAttribute))
					{
						AppLogs.MessageLog("Не удалось изменить тип товара.", ELogStatus.Warning, true);
						RemovePosition();
						return;
					}
					// The in-memory good is updated only after the stored type change succeeds.
					op.Good.TypeID = (int)EGoodType.GoodAttribute;
				}

				// Запись новой характеристики
				goodAttribute.Grouping = string.IsNullOrWhiteSpace(goodAttribute.Grouping) ? dtpDateOperation.Value.ToShortDateString() : goodAttribute.Grouping;
				goodAttribute.TypeID = 4;
				if (!goodAttribute.Add(this.Text))
				{
					AppLogs.MessageLog("Не удалось создать характеристику для товара.", ELogStatus.Warning, true);
					RemovePosition();
					return;
				}
				t.Complete();
			}

			// Заполнение новыми данными операций
			ApplicationLog.AddRecord($"Создана новая характеристика [{goodAttribute.Value}] к товару [{op.Good.DisplayName}] с ID: [{op.Good.ID}]");
			// The shared attribute list and the row are filled only after the scope is completed,
			// so a failed write leaves neither changed.
			TeltaRexData.Attributes.Add(goodAttribute);
			op.AttributeID = goodAttribute.ID;
			op.AttributeValue = goodAttribute.Value;
			op.ExpirationDate = goodAttribute.ExpirationDate;
			bsCurrentOperation.EndEdit();
		}
		#endregion

		#region Грузовая таможенная декларация

		/// <summary>
		/// Событие, вызываемое при нажатии клавиши вводе в компонент
		/// </summary>
		private void tbCargoDeclaration_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				dgvOperation.Select();
		}
		#endregion

		#region Обновление данных

		/// <summary>
		/// Метод обновления данных из окна редактирования операций
		/// </summary>   
		private void RefreshData()
		{
			if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
				return;

			if (MessageBox.Show("Процедура обновления данных может занять некоторое время. Вы действительно хотите продолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			tsslStatus.Text = "Выполняется обновление данных";
			ssOperations.Refresh();

			// Goods are reloaded with the document's price group and the current stock snapshot.
			TeltaRexData.LoadGoods(opData.PriceGroupID, opData.store);

			// VAT is recomputed only when the organization has no VAT group set.
			if (opData.Organization.VatGroupID == 0)
			{
				foreach (Operation op in bsCurrentOperation)
				{
					op.VatIn = methodsOperations.CalcVat(op.PriceIn, op.VatValue);
					op.VatOut = methodsOperations.CalcVat(op.PriceOut, op.VatValue);
					CalculateDifferentPrice(bsCurrentOperation, op);
				}
			}

			tsslStatus.Text = String.Empty;
			ssOperations.Refresh();
		}

		/// <summary>
		/// Событие, вызываемое при нажатии на пункт меню
		/// </summary>
		private void tsmiRefreshData_Click(object sender, EventArgs e)
		{
			RefreshData();
		}

		/// <summary>
		/// Событие, вызываемое при нажатии на пункт меню
		/// </summary>
		private void tsmiRefreshCurrencies_Click(object sender, EventArgs e)
		{
			// Получение базового курса
			Currency BYNCurrency = Currency.FindCurrency(bsCurrencies, 1); // курс белорусского рубля по умолчанию равен 1 на всех базах
			// The filter is removed so that every currency, not only the visible ones, is
			// refreshed.
			bsCurrencies.RemoveFilter();

			foreach (DataRowView dr in bsCurrencies)
			{
				// Проверка на рубль
				if ((int)dr["ID"] != 1)
				{
					// Получения курса из банка
					decimal newValue = LormeVan.BusinesLogic.API.CurrenciesExchange.GetRate(BYNCurrency.CodeISO, dr["CodeISO"].ToString());

					// Проверка полученного значения
					if (newValue > 1)
					{
						dr["Value"] = newValue;

						// Изменение валюты
						Currency.FindCurrency(bsCurrencies, (int)dr["ID"]).UpdateCurrency();
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Событие, вызываемое при нажатии на кнопку
		/// </summary>
		void llDocFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Прикреплённый файл уже есть
			if (!string.IsNullOrWhiteSpace(opData.FilePath))
			{
				// For documents in Working or Completed status the user can open or replace the
				// file. In any other status an attached file can only be opened.
				if (DocStatus == (int)EDocStatus.Working || DocStatus == (int)EDocStatus.Completed)
				{
					// Выбор действия
					switch (MessageBox.Show("Файл уже прикреплён к операции.\nПри нажатии [Да], будет открыт файл.\nПри нажатии [Нет] можно заменить прикрепленный файл.",
											"Выбор действия",
											MessageBoxButtons.YesNoCancel,
											MessageBoxIcon.Question))
					{
						case DialogResult.Yes:
							// Проверка файла
							if (!new System.IO.FileInfo(opData.FilePath).Exists)
							{
								AppLogs.MessageLog($"Файл по указанному пути {opData.FilePath} не найден", ELogStatus.Warning, true);
								return;
							}

							// Открытие файла
							System.Diagnostics.Process.Start(opData.FilePath);
							return;
						case DialogResult.No:
							break;
						case DialogResult.Cancel:
							return;
					}
				}
				else
				{
					// Проверка файла
					if (!new System.IO.FileInfo(opData.FilePath).Exists)
					{
						AppLogs.MessageLog($"Файл по указанному пути {opData.FilePath} не найден", ELogStatus.Warning, true);
						return;
					}

					// Открытие файла
					System.Diagnostics.Process.Start(opData.FilePath);
					return;
				}
			}

			ofdImportFile.Filter = "Все файлы|*.*";
			if (ofdImportFile.ShowDialog(this) != DialogResult.OK)
				return;

			System.IO.FileInfo fi = new System.IO.FileInfo(ofdImportFile.FileName);
			opData.FilePath = ofdImportFile.FileName;
			llDocFile.Text = $"Прикреплённый файл: {fi.Name}";

			// The file record is written at once only outside Working and Completed status.
			// Otherwise the path is kept only on the document data.
			if (DocStatus != (int)EDocStatus.Working && DocStatus != (int)EDocStatus.Completed)
			{
				Operations.InsertUpdateFile(opData, opData.CurrentDoc);
			}
		}

		/// <summary>
		/// Метод, вызываемый при открытии диалога для расчёта цен продажи товаров
		/// </summary>
		private void tsmiCalcPrice_Click(object sender, EventArgs e)
		{
			if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
				return;

			using (FCalcPrice fcp = new FCalcPrice(opData.PriceGroupID, opData.TypeOperation, bsCurrentOperation))
			{
				if (fcp.ShowDialog() != DialogResult.OK)
					return;

				foreach (Operation op in bsCurrentOperation)
				{
					// Rows without a good are the blank entry row and get no price recalculation.
					if (op.GoodID != 0)
					{
						op.VatIn = methodsOperations.CalcVat(op.PriceIn, op.VatValue);
						op.VatOut = methodsOperations.CalcVat(op.PriceOut, op.VatValue);
						CalculateDifferentPrice(null, op);
					}
				}

				CheckRow(null);
			}
		}

		#region Инвентаризация

		/// <summary>
		/// Метод, выполняющий включение/выключение опции полного переучёта
		/// </summary>
		private void tsmiFullInventory_Click(object sender, EventArgs e)
		{
			ApplicationLog.AddRecord((tsmiFullInventory.Checked ? "Включена" : "Отключена") + " опция полный переучет");
		}

		/// <summary>
		/// Метод, выполняющий открытие окна выбора группы товаров
		/// </summary>
		private void tsmiGroupsInventory_Click(object sender, EventArgs e)
		{
			using (FDictionaryGroups f = new FDictionaryGroups(ECodeDataType.Goods, opData.CurrentGoodsGroups))
			{
				if (f.ShowDialog() != DialogResult.OK)
					return;
				opData.CurrentGoodsGroups = f.GroupsID;
				// An empty selection hides the label, so the text is shown only when groups are
				// set.
				lblGroupsInventory.Visible = !string.IsNullOrWhiteSpace(opData.CurrentGoodsGroups);
				lblGroupsInventory.Text = "Группы для переучёта: " + f.GroupsName;
				ttMain.SetToolTip(lblGroupsInventory, "Нажмите для сброса выбранных групп");
			}
		}

		/// <summary>
		/// Метод, выполняющий сброс выбранных групп для инвентаризации
		/// </summary>
		private void lblGroupsInventory_Click(object sender, EventArgs e)
		{
			// Уточнение
			if (MessageBox.Show("Сбросить выбранные группы товаров для полного переучёта?", "Сброс групп", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			ApplicationLog.AddRecord("Выполнен сброс выбранных групп товаров для полного переучёта");
			opData.CurrentGoodsGroups = string.Empty;
			lblGroupsInventory.Visible = false;
		}

		/// <summary>
		/// Смена базовой или тары единицы измерения по двойному кликову по ячейке Единица измерения
		/// </summary>
		private void dgvOperation_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if (dgvOperation.Columns["Measure"].Index == e.ColumnIndex && e.RowIndex != -1)
				{
					Operation op = (Operation)bsCurrentOperation.Current;
					if (op.Good.MeasureMain == op.Good.MeasureAdv)
						return;

					// A ratio of 1 or less would make the two units equal or invert them, so no
					// switch is made.
					if (op.Good.Ratio <= 1)
						return;

					if (op.Measure == op.Good.MeasureMain)
					{
						op.Measure = op.Good.MeasureAdv;
						// The quantity is rescaled so the amount stays the same: with a ratio of
						// 10, 2 in the main unit become 20 in the additional unit, and back again.
						op.Quantity *= op.Good.Ratio;
					}
					else if (op.Measure == op.Good.MeasureAdv)
					{
						op.Measure = op.Good.MeasureMain;
						op.Quantity /= op.Good.Ratio;
					}
					CalculateDifferentPrice(null, null);
				}
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Метод [Operation_CellMouseDoubleClick]");
			}
		}

		/// <summary>
		/// Событие, вызываемое при нажатии на пункт меню
		/// </summary>
		private void tsmiMarksInventory_Click(object sender, EventArgs e)
		{
			LoadMarkInventory();
		}

		/// <summary>
		/// Метод выполняющий обработку запросов
		/// </summary>
		private void LoadMarkInventory()
		{
			if (tsmiMarksInventory.Checked)
			{
				tsslMarksInventory.Visible = false;
				tsmiMarksInventory.Checked = false;
				ApplicationLog.AddRecord("Отключена опция переучёта по акцизным маркам");
				return;
			}

			// The option is switched on only if the excise marks for this object were updated.
			// Otherwise the menu item stays unchecked.
			if (!Excises.UpdateStatusExcises(opData.Object.ID, 3, ((int)EStatusExcise.Selected).ToString("d")))
				return;

			tsslMarksInventory.Visible = true;
			tsmiMarksInventory.Checked = true;
			ApplicationLog.AddRecord("Включена опция переучёта по акцизным маркам");
		}

		/// <summary>
		/// Событие, вызываемое при нажатии на пункт меню
		/// </summary>
		private void tsmiChangePrice_Click(object sender, EventArgs e)
		{
			ApplicationLog.AddRecord((tsmiChangePrice.Checked ? "Включено" : "Отключено") + " изменение цен при сохранении переучёта");
		}
		#endregion

		#region Группировка

		/// <summary>
		/// Метод, выполняющий группировку позиций на экране
		/// </summary>
		private void GroupingPositions()
		{
			if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
				return;

			ApplicationLog.AddRecord("Выполнена группировка позиций на экране");
			tsslStatus.Text = "Выполняется группировка позиций";
			// The grid is hidden while the list is rebuilt so it doesn't redraw for every row.
			dgvOperation.Visible = false;

			BindingSource bsNew = new BindingSource();

			foreach (Operation opRow in bsCurrentOperation)
			{
				// Rows without a good, including the blank entry row, are dropped by grouping.
				if (opRow.GoodID != 0)
				{
					//Поиск повторяющихся
					Operation op = bsNew.OfType<Operation>().ToList().Find(f => f.GoodID == opRow.GoodID && f.AttributeID == opRow.AttributeID);
					if (op == null)
					{
						bsNew.Add(opRow.Clone());
					}
					else
					{
						int pos = bsNew.IndexOf(op);
						// Moving Position makes Current the matched row before its quantity is
						// increased.
						bsNew.Position = pos;
						((Operation)bsNew.Current).Quantity += opRow.Quantity;
						CalcTotalRow(bsNew, op);
					}
				}
			}

			//Перезапись
			bsCurrentOperation.Clear();
			foreach (Operation bnOp in bsNew)
			{
				// The document is refilled with fresh clones, so it shares no objects with the
				// temporary list.
				bsCurrentOperation.Add(bnOp.Clone());
			}

			tsslStatus.Text = String.Empty;
			dgvOperation.Visible = true;
		}

		/// <summary>
		/// Выбор и заполнение товарами из других групп.
		/// </summary>
		private void FillGoodsFromGroups()
		{
			using (FDictionaryGroups f = new FDictionaryGroups(ECodeDataType.Goods, String.Empty))
			{
				if (f.ShowDialog() != DialogResult.OK)
					return;

				// Confirming with no group selected adds nothing.
				if (String.IsNullOrWhiteSpace(f.GroupsID))
					return;

				ApplicationLog.AddRecord("Выбрано заполнение товарами из групп с ID: [" + f.GroupsID + "]");
				string[] groups = f.GroupsID.Split(',');
				foreach (Good_v3 g in TeltaRexData.Goods.Where(w => groups.Contains(w.GroupID.ToString())))
				{
					// The existing empty row is reused before a new one is appended, so each good
					// fills exactly one row.
					if (!methodsOperations.FindEmptyRow(bsCurrentOperation))
						bsCurrentOperation.AddNew();

					SelectGood_v2(bsCurrentOperation, new Item(g), String.Empty, false, false);
					CalcTotalRow(null, null);
				}

				// Блокировка таблицы документа
				bsCurrentOperation.EndEdit();
			}
		}

		/// <summary>
		/// Событие, вызываемое при нажатии на пункт меню
		/// </summary>
		private void tsmiGroupingPositions_Click(object sender, EventArgs e)
		{
			GroupingPositions();
		}

		/// <summary>
		/// Метод, вызываемый при выпадении текстового поля после редактирования для расчёта итоговой стоимости с дополнительными затратами
		/// </summary>
		private void dgvSubOperation_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			CalcTotalRow(bsSubOperation, null);
		}

		#endregion

		/// <summary>
		/// Метод, вызываемый при нажатии по элементу [Включить/Выключить быстрое создание товаров в переучёте]
		/// </summary>
		private void tsmiFastCreateGood_Click(object sender, EventArgs e)
		{
			ApplicationLog.AddRecord((tsmiFastCreateGood.Checked ? "Включено" : "Отключено") + " быстрое создание товаров в переучёте.");
		}

		/// <summary>
		/// Метод, вызываемый при нажатии правой кнопки мыши на таблицу
		/// </summary>
		private void dgvOperation_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				cmsMain.Show(MousePosition);
			}
		}

		/// <summary>
		/// Метод, вызываемый при нажатии по элементу [Добавить товары из выбранной группы]
		/// </summary>
		private void tsmiFillGoodsFromGroups_Click(object sender, EventArgs e)
		{
			FillGoodsFromGroups();
		}

		/// <summary>
		/// Метод, вызываемый при нажатии по кнопке создания характеристик
		/// </summary>
		void btnCreateAttribute_Click(object sender, EventArgs e)
		{
			if (!dgvOperation.Enabled || dgvOperation.ReadOnly)
				return;

			Operation op = (Operation)bsCurrentOperation.Current;
			// Without a selected good there is nothing to attach an attribute to.
			if (op == null || op.Good == null || op.Good.ID == 0)
				return;

			ApplicationLog.AddRecord("Открыто окно создания характеристики");
			Item itGood = new Item(op.Good);

			using (FAttributes fa = new FAttributes(itGood, opData.Object.ID))
			{
				if (fa.ShowDialog(this) != DialogResult.OK)
					return;
				// Only a newly entered attribute is placed on the row and then written. An
				// existing one returned from the dialog is not added.
				if (fa.isNewAttribute)
				{
					// Заполнение товара с выбранной характеристикой
					itGood.Attribute = fa.goodAttribute;
					SelectGood_v2(bsCurrentOperation, itGood, String.Empty, false, false);
					dgvOperation.Columns["AttributeValue"].Visible = true;

					// Создание характеристики
					AddAttribute(fa.goodAttribute);
				}
			}
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
