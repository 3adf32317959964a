/*
 * Sets up the sales front form and loads the data it starts from. Its fields hold the current
 * operation, the binding sources for menu positions, operation rows, orders and currencies, and
 * the discount, bonus and lazy-load bookkeeping. The constructor runs a fixed sequence. It checks
 * the configured menu, loads partners (stopping early if that fails), configuration, currencies,
 * groups and menu positions, and wires the operation events. It then builds the controls, loads
 * user settings, deferred receipts, orders and goods buttons, and finally starts the status timer
 * and loyalty handler. LoadOrders fills the orders grid by front mode and ticked status boxes, and
 * the game-mode helpers switch the layout and check whether the current game order may be viewed
 * or changed.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using LormeVan.BusinesLogic;
using System.Windows.Forms;

using Krypton.Workspace;
using Krypton.Toolkit;

using Regex = System.Text.RegularExpressions.Regex;
using LormeVan.DeviceManager;
using LormeVan.UI;
using System.Runtime.InteropServices;
using LormeVan.BusinesLogic.Components;
using LormeVan.Resources;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System.Windows.Forms.DataVisualization.Charting;
using LormeVan.Modules.TelraTix;
using static LormeVan.BusinesLogic.LoyaltySystem;
using DisountItem = LormeVan.Modules.TelraTix.TelraTixDiscount;

using System.Windows.Forms.VisualStyles;
using System.Runtime.CompilerServices;
using ClosedXML.Excel;

using Krypton.Ribbon;
using LormeVan.Modules.FrontOffice.Models;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using Newtonsoft.Json.Linq;
using Krypton.Navigator;


#endregion


namespace LormeVan.TeltaRex.FrontOffice
{
	public partial class FShopStatic : UI.Components.TeltaRexFormFront
	{
		protected object safeObject = new object();

		private bool isFirstStartDisplay = true;
		/// <summary>
		/// Created with an initial and maximum count of 1, so it works as a mutual-exclusion gate
		/// that lets only one service check hold it at a time.
		/// </summary>
		private SemaphoreSlim checkServicesLock = new SemaphoreSlim(1, 1);


		DisountItem discountItem = new DisountItem();

		BindingSource bsMenuPostions = new BindingSource();
		BindingSource bsCurrentOperation = new BindingSource();
		SafeBindingSource bsOrders = new SafeBindingSource();
		BindingSource bsCurrencies = new BindingSource();

		DeferReceipt catchReceipt = new DeferReceipt();
		PrintData printData = new PrintData();
		private OperationData opData = new OperationData();



		/// <summary>
		/// Суммарная скидка для документа
		/// </summary>
		private decimal TotalSaleSum { get; set; }

		/// <summary>
		/// Суммарная скидка для документа из внутреннего кэша
		/// </summary>
		private decimal TotalSaleSumCache { get; set; }

		/// <summary>
		/// Вложенность группы в которой нужно выводить товары
		/// </summary>
		private int NestedGoodGroup { get; set; }
		/// <summary>
		/// Был удален один из товаров позиции рецепта;
		/// </summary>        
		private bool IsRemoveGood { get; set; }
		private int AccessUserID { get; set; }

		private decimal BonusesSum { get; set; }

		private decimal PercentBonusGood { get; set; }

		private bool IsVisiblePriceRules { get; set; }

		/// <summary>
		/// Использовать быстрые кнопки
		/// </summary>
		private bool IsUseHotkey { get; set; }

		/// <summary>
		/// Список устройств интегрированных в ОС (COMM, USB)
		/// </summary>
		private List<DevicesCOM> devicesCOM = new List<DevicesCOM>();



		private List<(Operation, decimal)> _maxBenefitRestore = new List<(Operation, decimal)>();

		/// <summary>
		/// Всего сумма скидки
		/// </summary>
		private decimal TotalAvailableDiscount { get; set; }
		/// <summary>
		/// Всего сумма скидки - устаревшее. Вычитать и так и так. В зависимости от режима
		/// </summary>
		private decimal TotalAvailableDiscountWith { get; set; }

		/// <summary>
		/// заказы открыты, далее они будут закептурены
		/// </summary>
		private bool isOpenOrders = true;

		/// <summary>Ширина списка товаров.</summary>
		private int goodsColumnsWidth = CurrentSettings_v2.GroupColumnsCount * ButtonGoodWidth;
		/// <summary>Ширина списка групп (см.<see cref="goodsColumnsWidth"/>)</summary> 
		private int goodsGroupsColumnWidth = ButtonGoodWidth;


		/// <summary>
		/// Для ускорения начальной загрузки приложения применяем ленивую загрузку - что грузить сразу а что позднее
		/// это список списка идентификаторов вложенностей (из плана действия) - которые уже загружены и не нужно клепать новые кнопки (проверка в <see cref="CreateButtonsGoodsGroups"/>)
		/// </summary>
		private List<int> loadGoods = new List<int>();

		private List<ReceiptDetail> cacheGoodPrint = new List<ReceiptDetail>();

		public bool IsCheckStart = true;

		BindingSource bsSortGroups = new BindingSource();

		/// <summary>
		/// Статус ввода товара
		/// </summary>
		private bool isCurrentActiveGrid = true;

		private bool isIdleStart = true;
		/// <summary>
		/// Queue of tasks
		/// </summary>
		private TaskManager _taskManager = new TaskManager();



		/// <summary>
		/// Mirrors the native structure passed to GetLastInputInfo, so the field order and the
		/// 32-bit unsigned types must stay as they are or the native call reads the wrong layout.
		/// </summary>
		private struct LASTINPUTINFO
		{
			public uint cbSize;
			public uint dwTime;
		}

		/// <summary>
		/// Idle time since the last keyboard or mouse input. The boot time is rebuilt from
		/// Environment.TickCount and the last input time is placed on that clock, so the result
		/// works out to TickCount minus dwTime. For example, TickCount 600000 and dwTime 590000
		/// give 10000 ms idle.
		/// </summary>
		private double IdleMilliseconds
		{
			get
			{
				// cbSize must be filled in with the structure's own size before the call, because
				// the native function checks it.
				LASTINPUTINFO lastInputInfo = new LASTINPUTINFO
				{
					cbSize = (uint)Marshal.SizeOf(typeof(LASTINPUTINFO))
				};

				GetLastInputInfo(ref lastInputInfo);

				// dwTime counts milliseconds since system start, so it is turned into wall time by
				// first finding the moment of start from the current tick count.
				DateTime bootTime = DateTime.UtcNow.AddMilliseconds(-Environment.TickCount);
				DateTime lastInput = bootTime.AddMilliseconds(lastInputInfo.dwTime);

				return DateTime.UtcNow.Subtract(lastInput).TotalMilliseconds;
			}
		}













		#region Подготовка формы
		/// <summary>
		/// The order of steps matters. The menu is checked before groups and positions are read
		/// from it, and data-only loading comes before InitializeComponent. Everything that touches
		/// controls (translation, grid binding, design, buttons) comes after it. Any exception is
		/// logged and swallowed, so the form can be left partly initialised.
		/// </summary>
		public FShopStatic()
		{
			bool isExistsForm = false;

			try
			{
				ShowWaitForm(string.Empty);

				#region Check Menu in setting

				// Runs first so that the group and menu-position loads below see a valid template
				// number, or 0 if the stored one no longer exists.
				CheckMenu();

				#endregion

				// If partners fail to load, the constructor returns before InitializeComponent, so
				// no controls are created and nothing else is loaded.
				if (!Partner_v3.GetAll())
				{
					return;
				}

				TeltaRexData.LoadConfiguration();

				TelraTix.StopDiscount(TelraTix.TelraTixDiscount);

				// The operation starts as a sale; the rest of the constructor builds on this
				// operation data.
				opData.TypeOperation = (int)ECodeOperationType.Sale;

				methodsOperations = new MethodsOperations();

				LormeVan.BusinesLogic.BeerTap.GetAll();

				methodsShopStatic = new MethodsShopStatic();

				BusinesLogic.Currency.GetCurrencies();
				// Currencies are loaded into TeltaRexData first so that the binding source gets
				// the filled list.
				bsCurrencies.DataSource = TeltaRexData.Currencies;

				DictionaryGroups.GetAll(ref goodsGroups, CurrentSettings_v2.MenuTemplate, true);
				bsMenuPostions.DataSource = BusinesLogic.MenuTemplate.GetPositions(CurrentSettings_v2.MenuTemplate);

				// Operation rows start as an empty observable collection. Moving the current row
				// raises bsCurrentOperation_PositionChanged.
				bsCurrentOperation.DataSource = new System.Collections.ObjectModel.ObservableCollection<Operation>();
				bsCurrentOperation.PositionChanged += new System.EventHandler(bsCurrentOperation_PositionChanged);

				opData.ApplyAddUsedMarkAccess = true;

				// These handlers are attached to opData before any rows exist, so every later
				// change of rest, total or response reaches the form.
				opData.ChangeRestSum += OpData_ChangeRestSum;
				opData.ChangeTotalSum += OpData_ChangeTotalSum;
				opData.ChangeResponse += OpData_ChangeResponse;
				devices = new DeviceResponseHost();

				// Creates the designer controls; every later line that uses a control depends on
				// this call coming first.
				InitializeComponent();

				AddSettlementButtons();

				TranslateUI();
				// Set before binding so the grid shows only its predefined columns and does not
				// add one per Operation property.
				dgvOperation.AutoGenerateColumns = false;
				dgvOperation.DataSource = bsCurrentOperation;

				LoadDataSerializing();

				LoadDesign();

				// Обработка нажатия на кнопки экшенов в таблице
				PreparingTables();

				LoadConfigurationUser();

				LoadParameters();

				DeferReceipt.LoadDeferReceipts();

				// Called without arguments, so in Delivery mode it returns without loading; other
				// modes load according to the status boxes.
				LoadOrders();
				LoadGameOrders();

				PreparingAuthKeysForChZ();

				// Чтение списка товаров по быстрым клавишам
				LoadFastGoods();

				Deserializing();

				// Style 0 builds group buttons starting from nesting level 0; any other style
				// builds the common goods buttons instead.
				if (CurrentSettings_v2.VisualStyleFront == 0)
				{
					CreateButtonsGoodsGroups(0);
				}
				else
				{
					CreateButtonsGoodCommon(0, true);
				}

				// Запуск таймера для авторизации документов
				StartTimerStatus();

				//очищаем уведомления после открытия фронтов чтобы не было вовод повторяющ.сообщ при входе на фронт
				CurrentSettings_v2.NewMessages = new List<object>();

				//Регистрация обработчика события добавления товара в операцию
				GlobalCommon.RegisterHandler(new GlobalCommon.AddProductHandler(AddProductInLoyality));

				//предзагрузка система лояльности для расчетов
				LoyaltySystem.GetAll();

			}
			catch (System.ComponentModel.Win32Exception ex)
			{

				// A Win32Exception in button style 0 also shows a warning that there are too many
				// goods buttons; in both styles the exception is then logged as an error.
				if (CurrentSettings_v2.VisualStyleFront == 0)
				{
					AppLogs.MessageLog(Lang.СообщениеСлишкомМногоКнопокТоваровДляЗапускаФронта, ELogStatus.Warning, true);
				}

				AppLogs.MessageLog(ex, "Метод [ShopOpen]", ELogStatus.Error);
			}
			catch (Exception ex)
			{
				// Any other startup failure is logged at Critical level; the form object still
				// exists afterwards.
				AppLogs.MessageLog(ex, "Метод [ShopOpen]", ELogStatus.Critical, false, true);
			}
		}

		#region Графический интерфейс

		/// <summary>
		/// Перевод интерфейса на выбранный язык
		/// </summary>
		private void TranslateUI()
		{
			// панель информации
			lblEmployee.Text = Lang.КонсультантНеВыбран; ttMain.SetToolTip(lblEmployee, Lang.ТекущийКонсультант);
			// Each label gets its translated text, and its tooltip is set on the same line.
			lblClient.Text = Lang.КлиентПокупатель; ttMain.SetToolTip(lblClient, Lang.ТекущийКлиент);
			lblActiveUser.Text = Lang.КассирИванВасильевичБунша; ttMain.SetToolTip(lblActiveUser, Lang.ТекущийПользователь);
			lblObject.Text = Lang.СлужебныйОбъект; ttMain.SetToolTip(lblObject, Lang.ТекущийОбъект);
			btnSearch.Text = Lang.Поиск; ttMain.SetToolTip(btnSearch, Lang.ПоискТовараПартнераКонсультанта);
			lblInfoPriceRules.Text = Lang.ЧекСПримененнымиПравилами;

			// панель заказов
			// панель описания состояния заказов
			chbOrdersNew.Text = Lang.Новые;
			chbOrdersUsed.Text = Lang.Заняты; ttMain.SetToolTip(chbOrdersUsed, Lang.ЗанятыеСтолы);
			chbOrdersUsedPlay.Text = Lang.AtGame; ttMain.SetToolTip(chbOrdersUsedPlay, Lang.СтолыНаКоторыхИграют);
			chbOrdersCleaning.Text = Lang.Уборка; ttMain.SetToolTip(chbOrdersCleaning, Lang.СтолыНаУборке);
			chbOrdersPreparing.Text = Lang.Готовятся; ttMain.SetToolTip(chbOrdersPreparing, Lang.ГотовящиесяЗаказы);
			chbOrdersDelivery.Text = Lang.ВПути; ttMain.SetToolTip(chbOrdersDelivery, Lang.ЗаказыНаДоставке);
			chbOrdersCancel.Text = Lang.Отменены; ttMain.SetToolTip(chbOrdersCancel, Lang.АнулированныеЗаказы);
			chbOrdersFinish.Text = Lang.Завершены; ttMain.SetToolTip(chbOrdersFinish, Lang.ЗавершённыеЗаказы);

			// кнопки панели заказов
			ttMain.SetToolTip(btnBackToOrders, Lang.НазадКСпискуЗаказов);
			btnOrdersGoods.Text = Lang.Сводка; ttMain.SetToolTip(btnOrdersGoods, Lang.СводкаПоЗаказаннымТоварам);
			btnNewOrder.Text = Lang.НовыйЗаказ; ttMain.SetToolTip(btnNewOrder, Lang.НовыйЗаказ);
			btnEditOrder.Text = Lang.Изменить; ttMain.SetToolTip(btnEditOrder, Lang.ИзменитьЗаказ);
			btnSelectPartner.Text = Lang.ВыборКлиента; ttMain.SetToolTip(btnSelectPartner, Lang.ВыборКлиента);
			btnChangeStatus.Text = Lang.Status; ttMain.SetToolTip(btnChangeStatus, Lang.ИзменитьСостояниеЗаказа);
			btnKitchenPrint.Text = Lang.СлужЧек; ttMain.SetToolTip(btnKitchenPrint, Lang.ПечатьЧекаНаКухонныйПринтер);
			btnFixedPrint.Text = Lang.Фиксация; ttMain.SetToolTip(btnFixedPrint, Lang.ФиксацияИПечатьНаКухонныйПринтер);
			ttMain.SetToolTip(btnRefreshOrders, Lang.ОбновитьЗаказы);
			ttMain.SetToolTip(btnPreviousOrder, Lang.ПредыдущийЗаказ);
			ttMain.SetToolTip(btnNextOrder, Lang.СледующийЗаказ);

			// панель для работы с документом
			// панель фильтра
			ttMain.SetToolTip(btnReturnGroup, Lang.ВернутьсяКПрошлойГруппе);
			ttMain.SetToolTip(btnHome, Lang.ВернутьсяКОсновнымГруппам);

			// панель расчетов
			// значения по умолчанию в дизайнере - Оплатить
			btnPayCard.Text = Lang.Картой; ttMain.SetToolTip(btnPayCard, Lang.PayCard);
			btnPayCash.Text = Lang.Наличными;
			ttMain.SetToolTip(btnChangeUser, Lang.ChangeUser);

			// панель операций
			ttMain.SetToolTip(btnOpenAdvPanel, Lang.ПанельСДополнительнымиКнопками);
			ttMain.SetToolTip(btnKeyboard, Lang.ВиртуальнаяКлавиатура);
			ttMain.SetToolTip(btnDeleteRow, Lang.DeleteRow);
			ttMain.SetToolTip(btnClearOperation, Lang.ОчисткаОперации);
			ttMain.SetToolTip(btnRefundClient, Lang.Возврат);
			ttMain.SetToolTip(btnOpenOrders, Lang.Заказы);
			ttMain.SetToolTip(btnOrderNote, Lang.ПримечаниеКПозиции);
			ttMain.SetToolTip(btnNote, Lang.ПримечаниеКОперации);
			ttMain.SetToolTip(btnDocuments, Lang.МенеджерДокументов);
			ttMain.SetToolTip(btnGoodReceipt, Lang.ПечатьТоварногоЧека);
			ttMain.SetToolTip(btnFavourites, Lang.ИзбранныеТовары);
			ttMain.SetToolTip(btnDeferReceipts, Lang.ОтложенныеЧеки);
			// The same button serves two purposes: in tables mode its tooltip asks for the guest
			// count, in other modes for choosing a consultant.
			ttMain.SetToolTip(btnEmployee, CurrentSettings_v2.FrontMode == (int)EFrontMode.Столы ? Lang.ВводКоличестваГостей : Lang.ВыборКонсультанта);
			ttMain.SetToolTip(btnOrderDone, Lang.ГотовыеЗаказы);
			ttMain.SetToolTip(btnReports, Lang.Отчёты);
			ttMain.SetToolTip(btnOpenDrawer, Lang.OpenDrawer);
			ttMain.SetToolTip(btnApplyLoyalitySystem, Lang.ПрименитьПравилаСистемыЛояльности);
			ttMain.SetToolTip(btnOpenSets, Lang.ГотовыеНаборы);
			lblTotaQuantity.Text = Lang.ВсегоКолВоБезСкидкиСкидкаПустое;
			// Total and change captions are shown in upper case whatever case the language
			// resource uses.
			lblTotalInfo.Text = Lang.Итого.ToUpper();
			label3.Text = Lang.Сдача.ToUpper();

			tsmiGroupUp.Text = Lang.Выше;
			tsmiGroupDown.Text = Lang.Ниже;
		}

		#endregion Графический интерфейс

		/// <summary>
		/// Проверка меню в настройках (в том числе перенос под другое, если такого выбранного/назначенного меню нет или таковой нету)
		/// </summary>
		private void CheckMenu()
		{
			// 0 means no menu template is selected and is left as is.
			if (CurrentSettings_v2.MenuTemplate == 0)
			{
				return;
			}

			// A template that no longer exists is replaced with 0 in the shared settings, so every
			// later reader of MenuTemplate sees the fallback too.
			if (!BusinesLogic.MenuTemplate.IsExistMenu(CurrentSettings_v2.MenuTemplate))
			{
				CurrentSettings_v2.MenuTemplate = 0;
			}
		}

		/// <summary>
		/// Загружает список заказов
		/// </summary>
		private void LoadOrders(bool isDeliveryOpen = false)
		{
			// Tables mode and unlisted modes load orders; AtGame mode returns here; Delivery mode
			// continues only when isDeliveryOpen is true.
			switch ((EFrontMode)CurrentSettings_v2.FrontMode)
			{
				case EFrontMode.Столы:
					break;
				case EFrontMode.AtGame:
					return;
				case EFrontMode.Delivery:
					{
						if (!isDeliveryOpen)
						{
							return;
						}
						break;
					}
				default:
					break;
			}

			ChangeDateOrders();

			// обновляем список стоп-товаров для дальнейшей проверки при проведении в операции
			GoodStopList.GetStopList(out opData.stopList, opData.Object.ID);

			// Removing before adding keeps exactly one subscription, however many times LoadOrders
			// is called.
			bsOrders.CurrentItemChanged -= BsOrders_PositionChanged;
			bsOrders.CurrentItemChanged += BsOrders_PositionChanged;

			var statusList = new List<int>();
			// Read with a default of true, so delivery statuses count unless the setting turns
			// them off.
			var isStatusGroupDelivery = Configuration_v2.GetBool("DeliveryWork", true, -1);

			// Only checkboxes with a Tag take part; the Tag holds the numeric status code that is
			// sent to the query.
			foreach (var c in flpStatus.Controls)
			{
				if (c is CheckBox
					&& ((Control)c).Tag != null)
				{
					var chb = (CheckBox)c;

					switch (chb.Name)
					{
						// The occupied, at-game and cleaning boxes are always skipped here,
						// whether ticked or not.
						case nameof(chbOrdersUsed):
						case nameof(chbOrdersUsedPlay):
						case nameof(chbOrdersCleaning):
							continue;

						// Delivery, preparing, finished and cancelled boxes are used only when
						// delivery work is enabled.
						case nameof(chbOrdersDelivery):
						case nameof(chbOrdersPreparing):
						case nameof(chbOrdersFinish):
						case nameof(chbOrdersCancel):
							if (!isStatusGroupDelivery)
							{
								continue;
							}
							break;

						default:
							break;
					}

					if (chb.Checked)
					{
						statusList.Add(ConvertString.ToInt(chb.Tag.ToString()));
					}
				}
			}

			// This status is always added, whatever the checkboxes say, so such orders always
			// appear in the list.
			statusList.Add((int)EOrderStatus.ОтменаОперации);

			// Statuses are passed as a comma-separated string. For example, boxes tagged 1 and 4
			// give "1,4," followed by the code of ОтменаОперации.
			var orders = Order.GetOrders(opData, string.Join(",", statusList), true);
			bsOrders.DataSource = orders;
			dgvOrders.DataSource = bsOrders;

			// Проверяем статус в другом потоке
			if (CurrentSettings_v2.TimeQueryOrderDone != 0)
			{
				//Запускаем проверку статуса заказов
				Action_ChangeStatusOrder += AsyncVoidChangeStatusOrderDetails;
				// The status check is run once right away as well as being attached to
				// Action_ChangeStatusOrder.
				AsyncVoidChangeStatusOrderDetails();
			}

			PreparingOrderPanel();
		}
		#endregion

		/// <summary>
		/// Подготовка столбцов к таблице заказов
		/// </summary>
		private void PreparingDataGridGameOrders()
		{
			// Columns are cleared and auto-generation is off, so the grid shows exactly the five
			// game columns below.
			dgvOrders.AutoGenerateColumns = false;
			dgvOrders.Columns.Clear();

			DataGridViewTextBoxColumn colOrderTableInfo = new DataGridViewTextBoxColumn();
			colOrderTableInfo.Name = "colOrderTableInfo";
			colOrderTableInfo.HeaderText = Lang.Стол;
			// DataPropertyName must match a property name of the bound order objects, or the
			// column stays empty.
			colOrderTableInfo.DataPropertyName = "OrderTableInfo";
			colOrderTableInfo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colOrderTableInfo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colOrderTableInfo.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			colOrderTableInfo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			dgvOrders.Columns.Add(colOrderTableInfo);

			DataGridViewTextBoxColumn colOrderStart = new DataGridViewTextBoxColumn();
			colOrderStart.Name = "colOrderStart";
			colOrderStart.HeaderText = Lang.НачалоИгры;
			colOrderStart.DataPropertyName = "FromDateTime";
			// Shows the game start as, for example, 05.03.24 18:30.
			colOrderStart.DefaultCellStyle.Format = "dd.MM.yy HH:mm";
			colOrderStart.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colOrderStart.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colOrderStart.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			dgvOrders.Columns.Add(colOrderStart);

			DataGridViewTextBoxColumn colOrderMinutes = new DataGridViewTextBoxColumn();
			colOrderMinutes.Name = "colOrderGameMinutes";
			colOrderMinutes.HeaderText = Lang.ВремяИгры;
			colOrderMinutes.DataPropertyName = "GameTime";
			colOrderMinutes.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colOrderMinutes.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colOrderMinutes.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			dgvOrders.Columns.Add(colOrderMinutes);

			DataGridViewTextBoxColumn colOrderPartner = new DataGridViewTextBoxColumn();
			colOrderPartner.Name = "colOrderPartnerName";
			colOrderPartner.HeaderText = Lang.Клиент;
			colOrderPartner.DataPropertyName = "Partner";
			colOrderPartner.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			colOrderPartner.Visible = true;
			dgvOrders.Columns.Add(colOrderPartner);

			DataGridViewTextBoxColumn colOrderNote = new DataGridViewTextBoxColumn();
			colOrderNote.Name = "colOrderNote";
			colOrderNote.HeaderText = Lang.Note;
			colOrderNote.DataPropertyName = "Note";
			colOrderNote.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			// The note column takes whatever width the other, content-sized columns leave.
			colOrderNote.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvOrders.Columns.Add(colOrderNote);
		}

		/// <summary>
		/// Открыть заказы
		/// </summary>
		/// <returns></returns>
		private bool OpenGameOrder()
		{
			// Outside AtGame mode nothing is changed and false tells the caller the game layout
			// was not opened.
			if (CurrentSettings_v2.FrontMode != (int)EFrontMode.AtGame)
			{
				return false;
			}

			btnKitchenPrint.Visible = true;

			// Without a current order the info label is cleared; otherwise it shows the table name
			// and the partner name on two lines.
			lblDocInfo.Text = (opData.Order == null ? string.Empty : $"Игра: {opData.Order.Table.DisplayName}\n{opData.Order.Partner.DisplayName}");

			// Switches from the order list to the operation grid; isCurrentActiveGrid and
			// isOpenOrders record that switch for other code on this form.
			isCurrentActiveGrid = false;
			dgvOrders.Visible = false;
			isOpenOrders = false;
			dgvOperation.Visible = true;
			btnBackToOrders.Visible = true;
			pDate.Visible = false;
			btnNewOrder.Visible = false;
			btnEditOrder.Visible = false;
			btnOrdersGoods.Visible = false;

			tlpCenterPanel.Visible = true;
			tlpMain.ColumnStyles[1].SizeType = SizeType.AutoSize;


			ShowHideRightPanel(false);

			// The first grid row is collapsed to 0 percent and the second given 100 percent, so
			// only the operation area is visible.
			tlpGrid.RowStyles[0].SizeType = SizeType.Percent;
			tlpGrid.RowStyles[0].Height = 0;
			tlpGrid.RowStyles[1].SizeType = SizeType.Percent;
			tlpGrid.RowStyles[1].Height = 100;
			tlpInfo.Visible = true;
			tlpLeftPanel.RowStyles[1].Height = 56;
			flpStatus.Visible = false;
			// Zero width hides the first grid column.
			tlpGrid.ColumnStyles[0].Width = 0;
			// Row, operation, favourites, loyalty, set and note buttons are enabled for editing
			// the opened game order.
			btnDeleteRow.Enabled = true;
			btnClearOperation.Enabled = true;
			btnFavourites2.Enabled = true;
			btnApplyLoyalitySystem.Enabled = true;
			btnOpenSets.Enabled = true;
			btnOrderNote.Enabled = true;

			ShowHideSearchPanel(false);
			
			return true;
		}

		/// <summary>
		/// Меняет статус игрового заказа при открытии игры
		/// </summary>
		private void ChangeStatusOrderAtGame()
		{
			// Only acts in AtGame mode and with a current order; otherwise it returns without
			// changes.
			if (CurrentSettings_v2.FrontMode != (int)EFrontMode.AtGame)
			{
				return;
			}

			if (opData.Order == null)
			{
				return;
			}

			// IsPaid is set before the status update and reset to false if the update fails, so
			// the order in memory does not stay marked as paid.
			opData.Order.IsPaid = true;

			// The status update is called with 5 and -1 as given; only its boolean result is used
			// here.
			if (!opData.Order.UpdateStatusOrder(5, -1))
			{
				opData.Order.IsPaid = false;

				return;
			}

			// The label is rewritten without the partner line that OpenGameOrder shows.
			lblDocInfo.Text = (opData.Order == null ? string.Empty : Lang.Игра + ": " + opData.Order.Table.DisplayName);
		}

		/// <summary>
		/// Проверка статусов заказов
		/// </summary>
		/// <param name="isChangeOrder">true - есть необходимость изменения документа<br/> false - нет необходимости в изменении документа (печать, просмотр доп. информации)</param>
		/// <returns>true - можно работать с указанным документом; false - нельзя работать с указанным документом, отображается сообщение что именно необходимо сделать</returns>
		private bool CheckAtGameOrderStatus(bool isChangeOrder = false)
		{
			// Without a current order the user is told the status could not be read, and work is
			// refused.
			if (opData.Order == null)
			{
				MessageFront.Show(Lang.НеУдалосьПолучитьСтатусТекущегоЗаказа, string.Empty, string.Empty, "Понятно", string.Empty);

				return false;
			}

			// Decision by status. ВРаботе and ИграНаКруге always allow work. Готовится and
			// ВДоставке allow changes only. ЗакрытПречекВыдан allows viewing only. Отменен and
			// ОтменаОперации refuse changes with their own message. Закрыт allows viewing only
			// while unpaid. Открыт is refused in every case. Any case that reaches the end shows
			// the generic state message and returns false.
			switch ((EOrderStatus)opData.Order.Status)
			{
				case EOrderStatus.ВРаботе:
				case EOrderStatus.ИграНаКруге:
					{
						return true;
					}

				case EOrderStatus.Готовится:
				case EOrderStatus.ВДоставке:
					{
						// When only viewing, these statuses fall through to the generic message
						// and are refused.
						if (isChangeOrder)
						{
							return true;
						}
						break;
					}

				case EOrderStatus.ЗакрытПречекВыдан:
					{
						if (isChangeOrder)
						{
							MessageFront.Show(Lang.ДляЗаказаВыданПречекИзменениеЗаказаЗапрещено, string.Empty, string.Empty, "Понятно", string.Empty);

							return false;
						}
						else
						{
							return true;
						}
					}

				case EOrderStatus.Отменен:
				case EOrderStatus.ОтменаОперации:
					{
						if (isChangeOrder)
						{
							MessageFront.Show(string.Format(Lang.ИзменениеЗаказаЗапрещеноСостоянияЗаказа, opData.Order.StatusName), string.Empty, string.Empty, "Понятно", string.Empty);

							return false;
						}
						// Viewing a cancelled order also falls through to the generic refusal.
						break;
					}
				case EOrderStatus.Закрыт:
					{
						// Example: Закрыт with isChangeOrder false and IsPaid false returns true.
						// With IsPaid true it shows the already-paid message. Changing a closed
						// order falls through to the generic message.
						if (!isChangeOrder)
						{
							if (opData.Order.IsPaid)
							{
								MessageFront.Show(string.Format(Lang.ЗаказУжеОплаченНеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), string.Empty, string.Empty, "Понятно", string.Empty);

								return false;
							}
							else
							{
								return true;
							}
						}
						break;
					}

				case EOrderStatus.Открыт:
					{
						// A paid open order gets its own message; an unpaid one breaks out to the
						// generic message, so Открыт never returns true.
						if (opData.Order.IsPaid)
						{
							MessageFront.Show(Lang.ЗаказЗакрытИОплачен, string.Empty, string.Empty, "Понятно", string.Empty);

							return false;
						}
						else
						{
							break;
						}
					}
			}

			MessageFront.Show(string.Format(Lang.НеВозможноПриТекущемСостоянииЗаказа, opData.Order.StatusName), string.Empty, string.Empty, "Понятно", string.Empty);

			return false;
		}
	}
}
