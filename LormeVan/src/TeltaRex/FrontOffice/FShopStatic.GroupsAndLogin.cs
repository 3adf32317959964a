/*
 * Works out the quantity of an item being added to the receipt, builds and navigates the panel of
 * goods-group buttons, and runs user login and the start-up checks of the cash desk form.
 * EnterQuantity tries its sources in a fixed order: a quantity already on the item, rules for
 * goods types 7 and 8, a number typed in the search box, the scale, and then the settings-driven
 * default or a quantity dialog. IsRejectedFractional checks most of these results. The group
 * handlers share goodsGroups, opData.ActiveGoodGroup, NestedGoodGroup and btnReturnGroup.Tag, and
 * all of them rebuild flpGoodsGroups through CreateButtonsGoodsGroups. On start, the Load handler
 * queues CompleteFrontStart, which does nothing more if CheckLastStart closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Message = LormeVan.UI.MessageFront;

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Статическая форма "Касса"
    /// </summary>
    public partial class FShopStatic : TeltaRexFormFront
    {
		#region БЛОК : Количество товара

		/// <summary>
		/// Определяет количество товара при добавлении в чек
		/// </summary>
		/// <param name="item">Позиция чека</param>
		/// <param name="textSearch">Текст из строки поиска</param>
		/// <returns>true, если количество определено</returns>
		private bool EnterQuantity(Item item, string textSearch = "")
		{
			// A quantity already on the item is kept. If it is rejected as fractional, it is reset
			// to 0 and false is returned.
			if (item.Quantity > 0)
			{
				// Quantities the user set by hand skip the fractional check.
				if (!item.IsManualQuantity && IsRejectedFractional(item.Good, item.Quantity))
				{
					item.Quantity = 0;
					return false;
				}

				return true;
			}

			// For type 7 goods without RatePrepayment the quantity is 1. Otherwise the cashier
			// enters a sum, and the quantity is derived from it.
			if (item.Good.TypeID == 7)
			{
				if (!item.Good.Property.RatePrepayment)
				{
					item.Quantity = 1;
					return true;
				}

				using (var formCheckPrice = new FCheckPrice(ETypeEnterValue.Sum, true, "", item.Good, 0, 0))
				{
					if (formCheckPrice.ShowDialog(this) != DialogResult.OK)
						return false;

					// The price is looked up for the current price group with attribute 0. A
					// missing or zero price becomes 1, so the division below always has a non-zero
					// divisor.
					var price = TeltaRexData.Prices.FirstOrDefault(p => p.PriceGroupID == opData.PriceGroupID && p.GoodID == item.Good.ID && p.AttributeID == 0);
					var priceOut = price == null || price.Price == 0 ? 1m : price.Price;

					item.PriceOut = priceOut;
					// The quantity is rounded up. For example, a sum of 250 at a price of 100
					// gives 2.5, which becomes 3. With the fallback price of 1, the quantity is
					// the sum rounded up.
					item.Quantity = Math.Ceiling(formCheckPrice.NewValue / priceOut);
					return true;
				}
			}

			// Type 8 goods always get a quantity of 1, with no prompt.
			if (item.Good.TypeID == 8)
			{
				item.Quantity = 1;
				return true;
			}

			//количество введено в строке поиска
			if (!string.IsNullOrWhiteSpace(textSearch) && item.Good.Property.GoodSubType == EGoodSubType.None &&
				decimal.TryParse(ConvertString.ChangeSeparator(textSearch), out var searchQuantity))
			{
				// The search text is used as a quantity only for goods with no sub type, and only
				// if it parses as a decimal after the separator is changed. A value at or above
				// MaximumAllowedQuantity needs the cashier to confirm it, and the confirmation is
				// logged as a warning.
				if (searchQuantity >= (decimal)CurrentSettings_v2.MaximumAllowedQuantity)
				{
					if (!MessageFront.ShowProof(string.Format(Lang.ВведеноКоличествоБольшеИлиРавноМаксимальноДопустимомуКоличествуОноПравильное, searchQuantity, CurrentSettings_v2.MaximumAllowedQuantity), "", "Правильное", "", "Отмена"))
					{
						item.Quantity = 0;
						return false;
					}

					ApplicationLog.AddWarning(Lang.ПользовательПодтвердилВводВКоличествоЗнаничения, searchQuantity);
				}

				if (IsRejectedFractional(item.Good, searchQuantity))
					return false;

				item.Quantity = searchQuantity;
				return true;
			}

			//весовой товар - берём вес с весов
			var isWeight = false;
			// A weight prefix on either barcode reads the scale. A positive weight ends the
			// search. A zero or negative reading falls through with isWeight set, which keeps
			// weight goods out of the silent default branch below.
			if (Validations.IsWeightPrefix(item.Good.Barcode) || Validations.IsWeightPrefix(item.Good.BarcodeWeight))
			{
				isWeight = true;
				item.Quantity = ScaleService.GetWeight(item.Good.PriceOut);
				if (item.Quantity > 0)
					return true;
			}

			var defaultQuantity = (decimal)CurrentSettings_v2.DefaultQuantity;

			// In EnterQuantity mode 0, a quantity of zero becomes DefaultQuantity, and any other
			// value already on the item is kept.
			if (CurrentSettings_v2.EnterQuantity == 0 && !isWeight)
			{
				item.Quantity = item.Quantity == 0 ? defaultQuantity : item.Quantity;
				return true;
			}

			// In mode 1, goods with a sub type other than None, DraftBeer or Dairy take the
			// default without a dialog when Country is between 0 and 2. All other goods go to the
			// quantity dialog.
			if (CurrentSettings_v2.EnterQuantity == 1)
			{
				var subType = item.Good.Property.GoodSubType;
				if (subType != EGoodSubType.None && subType != EGoodSubType.DraftBeer && subType != EGoodSubType.Dairy)
				{
					var country = CurrentSettings_v2.Country;
					if (country >= 0 && country <= 2)
					{
						item.Quantity = item.Quantity == 0 ? defaultQuantity : item.Quantity;
						return true;
					}
				}

				// If the dialog is cancelled, false is returned and the item's quantity is left
				// unchanged.
				if (!CheckQuantity(out var enteredQuantity, item.Good.DisplayName, item.Good, 0, 0))
					return false;

				if (IsRejectedFractional(item.Good, enteredQuantity))
					return false;

				item.Quantity = enteredQuantity;
				return true;
			}

			// In any other mode, goods that are not weighed and whose main measure is none of the
			// three exact, case-sensitive litre strings get the default. Litre goods and weight
			// goods with no scale reading fall through to the dialog.
			if (!isWeight && !item.Good.MeasureMain.Equals("л") && !item.Good.MeasureMain.Equals("литр") && !item.Good.MeasureMain.Equals("л."))
			{
				item.Quantity = defaultQuantity;
				return true;
			}

			if (!CheckQuantity(out var quantity, item.Good.DisplayName, item.Good, 0, 0))
				return false;

			if (IsRejectedFractional(item.Good, quantity))
				return false;

			item.Quantity = quantity;
			return true;
		}

		/// <summary>
		/// Проверяет, что для товара не указано недопустимое дробное количество
		/// </summary>
		/// <param name="good">Товар</param>
		/// <param name="quantity">Количество</param>
		/// <returns>true, если дробное количество недопустимо</returns>
		private bool IsRejectedFractional(Good_v3 good, decimal quantity)
		{
			// Null goods, weight goods and whole numbers pass. Otherwise quantity % 1 is non-zero:
			// for example, 2.5 % 1 = 0.5, so a message is shown and true is returned.
			if (good == null || good.IsWeight || quantity % 1 == 0)
				return false;

			MessageFront.Show(Lang.ДляДанногоТовараНевозможноУказатьДробноеКоличество, "", "", "Понятно", "");
			return true;
		}
		#endregion

		#region БЛОК : Сборка формы

		/// <summary>
		/// Формирует кнопки товарных групп
		/// </summary>
		/// <param name="groupId">id родительской группы</param>
		private void CreateButtonsGoodsGroups(int groupId = 0) {

			// Errors are logged, not rethrown, so a failure can leave the panel only partly
			// rebuilt.
			try {
				//чистим старые кнопки
				for (int i = flpGoodsGroups.Controls.Count - 1; i >= 0; i--) {
					// The loop runs backwards because disposing a control removes it from the
					// panel's collection. The click handler is detached before each button is
					// disposed.
					var button = (Button)flpGoodsGroups.Controls[i];

					button.Click -= btnGoodGroup_Click;
					button.Dispose();
				}
				var isFirst = true;

				// At the root, only groups with ParentID 0 are shown. Below the root, the opened
				// group itself is shown together with its direct children.
				var itemGoodsGroups =  groupId == 0 ?
					goodsGroups.Where(g => g.ParentID == 0).OrderBy(g => g.Sort).ThenBy(g => g.Name).ToList() :
					goodsGroups.Where(g => g.ID == groupId || g.ParentID == groupId).OrderBy(g  => g.Sort).ThenBy(g => g.Name).ToList();
				foreach (var dr in itemGoodsGroups) {
					// The opened group gets Parent 0 and its children get 1. Because Sort is the
					// first key, this puts the parent first only among groups with an equal Sort.
					// Parent is set on the shared goodsGroups objects.
					dr.Parent = dr.ID == groupId ? 0 : 1;
				}

				itemGoodsGroups = itemGoodsGroups.OrderBy(g => g.Sort).ThenBy(g => g.Parent).ThenBy(g => g.Position).ThenBy(g => g.Name).ToList();
				flpGoodsGroups.SuspendLayout();
				foreach (var dictionaryGroups in itemGoodsGroups) {					
					var button = new ButtonNotFocus();
					button.Click += btnGoodGroup_Click;
					button.ContextMenuStrip = cmsMain;
					button.FlatStyle = FlatStyle.Flat;
					button.FlatAppearance.BorderSize = 1;

					// The first button in sorted order is highlighted in AntiqueWhite and its
					// goods are shown. Custom colours and fonts are applied only to the other
					// buttons.
					if (isFirst) {
						ShowHideGoodsButtons(dictionaryGroups.ID, false);
						button.BackColor = Color.AntiqueWhite;
						isFirst = false;
					} else {
						// A stored colour of 0 means the default colour, Silver. Any other value
						// is read as an ARGB integer.
						button.BackColor = dictionaryGroups.Color == 0 ? Color.Silver : Color.FromArgb(dictionaryGroups.Color);

						button.ForeColor = dictionaryGroups.FontColor == 0 ? Color.Black : Color.FromArgb(dictionaryGroups.FontColor);
						button.Font = dictionaryGroups.IsFontDefault
							? ConvertString.ToFont(CurrentSettings_v2.GroupGoodButtonFont)
							: ConvertString.ToFont(dictionaryGroups.Font, ConvertString.ToFont(CurrentSettings_v2.GroupGoodButtonFont));
					}
					button.FlatAppearance.BorderColor = Color.White;
					button.Margin = new Padding(0);
					button.Width = ButtonGoodWidth;
					button.Height = CurrentSettings_v2.GroupGoodButtonHeight;
					button.Name = $"GroupID{dictionaryGroups.ID}";
					button.Tag = dictionaryGroups.ID.ToString();
					// The name is shown as text in display modes 1 and 2, and the image is used in
					// modes 1 and 3. In mode 3 the name appears only when there is no image. In
					// any other mode the button shows neither and has only its tooltip.
					if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 ||
						CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 2)
					{
						button.Text = dictionaryGroups.Name;
					}
					button.Cursor = Cursors.Hand;
					ttMain.SetToolTip(button, dictionaryGroups.Name);
					
                    if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 ||
                        CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 3)
                    {
                        object newImage = dictionaryGroups.ImageData;
                        // A DBNull image value is treated the same as no image.
                        var group         = (byte[]) (DBNull.Value.Equals(newImage) ? null : newImage);
						if (group != null)
						{
							var stream = new MemoryStream(group);
							image = new Bitmap(stream);
							button.BackgroundImageLayout = ImageLayout.Stretch;
							button.BackgroundImage = image;
						}
						else
						{
							button.Text = dictionaryGroups.Name;
						}
					}
					flpGoodsGroups.Controls.Add(button);
				}
				flpGoodsGroups.ResumeLayout();
			}
			catch (Exception e) {
				AppLogs.MessageLog(e, "Метод [CreateButtonsGoodsGroups]", ELogStatus.Error, false);
			}
		}

		/// <summary>
		/// Обновляет цвета кнопок товарных групп и перезагружает кнопки
		/// </summary>
		private void ReSelectGroup()
		{
			// The search text is cleared before the colours are reset and the buttons rebuilt.
			tbSearch.Text = string.Empty;

			foreach (Control control in flpGoodsGroups.Controls) {
				var groups = goodsGroups.FirstOrDefault(g => g.ID == control.Tag.ToInt());
				if (groups != null) {
					control.BackColor = groups.Color == 0 ? Color.Silver : Color.FromArgb(groups.Color);
				}
				else {
					control.BackColor = Color.Silver;
					// A button whose tag matches no group is given the highlight only if its tag
					// equals the active group.
					if (Convert.ToInt32((control as Button).Tag) == opData.ActiveGoodGroup) {
						(control as Button).BackColor = Color.AntiqueWhite;
					}
				}
			}

			//перезагружаем группы, если они есть
			if (goodsGroups.Count != 0) {
				// An ActiveGoodGroup of 1 rebuilds the buttons from the root (0). Any other value
				// rebuilds from that group.
				CreateButtonsGoodsGroups(opData.ActiveGoodGroup == 1 ? 0 : opData.ActiveGoodGroup);
            }
        }

		/// <summary>
		/// Возвращает кнопки предыдущей группы
		/// </summary>
		private void ReturnGroup() {
			// Goes one level up by rebuilding the buttons around the parent of the active group.
			var groupId = goodsGroups.FirstOrDefault(g => g.ID == opData.ActiveGoodGroup).ParentID;

			NestedGoodGroup = 0;
			CreateButtonsGoodsGroups(groupId);

			// The return button stays visible only below the root. When the root is reached, the
			// tag is cleared and the active group's goods are shown.
			btnReturnGroup.Visible = groupId != 0;
			DesignHomeGroupPanel(btnReturnGroup.Visible);
			btnReturnGroup.Tag = groupId != 0 ? btnReturnGroup.Tag : null;
			groupId = groupId == 0 ? opData.ActiveGoodGroup : groupId;
			ShowHideGoodsButtons(groupId, false);
		}
        /// <summary>
        /// Возврат группы на один уровень
        /// </summary>
        private void btnReturnGroup_Click(object sender, EventArgs e)
        {
			DisableFocusGoodButton();
			ReturnGroup();
        }

		/// <summary>
		/// Сбрасывает фокус с кнопки активного товара
		/// </summary>
        private void DisableFocusGoodButton() {
			//убираем фокус с активной кнопки товара
			if (focusButtonGood == null) {
				return;
			}
			// focusButtonGood holds a point. The visible goods button at that point has its focus
			// removed, and the point is then cleared so the removal runs once.
			var btnGood = flpGoods.GetChildAtPoint(focusButtonGood.Value, GetChildAtPointSkip.Invisible);
			if (btnGood != null) {
				((TeltaRexButton)btnGood).NotFocus();
			}
			focusButtonGood = null;
        }
		/// <summary>
		/// Нажатие на кнопку группы товаров
		/// </summary>
		private void btnGoodGroup_Click(object sender, EventArgs eventArgs) {
			DisableFocusGoodButton();
			tbSearch.Clear();
			flpGoodsGroups.SuspendLayout();
			// Resets every group button to its stored colour before the clicked button is
			// highlighted.
			foreach (Control button in flpGoodsGroups.Controls) {
				var group = goodsGroups.FirstOrDefault(g => g.ID == button.Tag.ToInt());
				button.BackColor = group != null ? group.Color == 0 ? Color.Silver : Color.FromArgb(@group.Color) : Color.Silver;
			}
			flpGoodsGroups.ResumeLayout();
			var goodsGroupsChild =
					goodsGroups.Where(g => g.ParentID == (sender as Button).Tag.ToInt()).ToList();
			NestedGoodGroup = 0;
			// Before any rebuild, the return button's visibility follows whether a return target
			// is stored in its Tag.
			btnReturnGroup.Visible = btnReturnGroup.Tag != null;
			// A group with children is opened one level down. Its id becomes both the return
			// target and NestedGoodGroup.
			if (goodsGroupsChild.Count > 0) {
				btnReturnGroup.Visible = true;
				DesignHomeGroupPanel(btnReturnGroup.Visible);
				btnReturnGroup.Tag = Convert.ToInt32((sender as Button).Tag);
				NestedGoodGroup = Convert.ToInt32((sender as Button).Tag);
				CreateButtonsGoodsGroups(Convert.ToInt32((sender as Button).Tag));
			}
			(sender as Button).BackColor = Color.AntiqueWhite;
			// The clicked group's goods are shown whether or not it has children.
			ShowHideGoodsButtons(Convert.ToInt32((sender as Button).Tag), false);
		}
		#endregion

		#region БЛОК : Обработчики событий



		private void btnHome_Click(object sender, EventArgs e)
		{
			HomeAction();
		}

		/// <summary>
		/// Очистить все фильтры кнопок + на начало списка кнопок групп
		/// </summary>
		private void HomeAction()
		{
			DisableFocusGoodButton();
			NestedGoodGroup = 0;
			btnReturnGroup.Visible = false;
			// Hides the return column and gives the home column the width of one goods button.
			tlpHome.ColumnStyles[0].Width = ButtonGoodWidth;
			tlpHome.ColumnStyles[1].Width = 0;
			btnReturnGroup.Tag = null;
			CreateButtonsGoodsGroups(0);
			ShowHideGoodsButtons(opData.ActiveGoodGroup, false);
		}

		/// <summary>
		/// Кнопка прокрутки списка кнопок групп вниз
		/// </summary>
		private void btnGroupDown_Click(object sender, EventArgs e)
		{
			// Scrolls by the number of whole group buttons that fit in the panel. For example, a
			// 300-pixel panel with 60-pixel buttons scrolls by 5 × 60 = 300 pixels.
			var groupButtonSliderHeight = flpGoodsGroups.Height / CurrentSettings_v2.GroupGoodButtonHeight;
			var offset = Convert.ToInt32(Math.Floor(Convert.ToDecimal(groupButtonSliderHeight)) * CurrentSettings_v2.GroupGoodButtonHeight);
			var doubleScroll = flpGoodsGroups.VerticalScroll.Value + offset;
			flpGoodsGroups.AutoScrollPosition = new Point(0, doubleScroll);
			flpGoodsGroups.Invalidate();
		}

		/// <summary>
		/// Изменение размера формы - меняем размер кнопок
		/// </summary>
		private void FShopStatic_SizeChanged(object sender, EventArgs e)
		{
			AreaTopButtons();
		}

		/// <summary>
		/// Подключение нового пользователя.
		/// </summary>
		private bool UserLogin(bool isExtendAccess = false)
		{
			// Extended access uses FAuthorization and stores the AccessUserID it returns. A normal
			// login uses FAuthorizationBig. The barcode delivery scope covers each dialog while it
			// is open, and a cancelled dialog returns false.
			if (isExtendAccess)
			{
				using var formAuthorization = new FAuthorization(isExtendAccess);
				using var token = BarcodeInput_v2.EnterDeliveryScope(formAuthorization);

				if (formAuthorization.ShowDialog(this) != DialogResult.OK)
					return (false);

				AccessUserID = formAuthorization.AccessUserID;
			}
			else
			{
				using (var formAuthorization = new FAuthorizationBig())
				using (BarcodeInput_v2.EnterDeliveryScope(formAuthorization))
				{
					if (formAuthorization.ShowDialog(this) != DialogResult.OK)
						return (false);
				}
			}

			return (true);
		}

		/// <summary>
		/// Загружает конфигурацию из настроек программы
		/// </summary>
		private void LoadConfigurationUser()
		{
			lblActiveUser.Text = CurrentSettings_v2.ActiveUser.RoleName + ": " + CurrentSettings_v2.ActiveUser.DisplayName;

			if (Configuration_v2.GetBool("PayCard", false))
				btnPayCard.Visible = true;
			else
				btnPayCard.Visible = false;

			// The RealQuantity column is hidden when the HideRealQuantity configuration flag is
			// set.
			dgvOperation.Columns["RealQuantity"].Visible = !Configuration_v2.GetBool("HideRealQuantity", false);

			AreaTopButtons();

			ShowHideSearchPanel(isOpenOrders);
		}

		/// <summary>
		/// Обработчик кнопки "Смена пользователя"
		/// </summary>
		private async void ChangeUser()
		{
			// This handler is async void. If the database connection test fails, it returns with
			// no message, and a failed login ends the process.
			await CheckFastPrint();
			ApplicationLog.Add(Lang.ВыбранаСменаПользователяВФронте);
			if (!DatabaseManager.TestConnection()) return;

			CloseMessageDisplayClient();

			AppLogs.Info(Lang.СоединениеСБазойДанныхУспешноУстановлено);

			if (UserLogin())
			{
				LoadConfigurationUser();

				LoadOrders();

				//загружаем давнее состояние формы
				if (!CurrentSettings_v2.IsCommonDesignFront)
					LoadDataSerializing();

				Deserializing();

				//реагируем на стиль фронта
				if (CurrentSettings_v2.VisualStyleFront == 0)
				{
					//формируем кнопки товарных групп
					HomeAction();
				}

				AdvertisingDisplayClient();

				// AutoRefreshPrices runs here only when its setting equals 3.
				if (CurrentSettings_v2.AutoRefreshPrices == 3) AutoRefreshPrices();

				isIdleStart = true;
				if (tbSearch.Visible)
					tbSearch.Select();
			}
			else
			{
				Environment.Exit(0);
			}
		}
		private void FShopStatic_Load(object sender, EventArgs e)
		{
			GetLastReceipt();
			tlpRightPanel.RowStyles[1].Height = mdNumPad.HeightPanel;

			// BeginInvoke defers the start-up checks until the Load handler has returned, so the
			// Close queued by CloseFrontByWrongDate runs on a form that has finished loading.
			BeginInvoke(new Action(CompleteFrontStart));
		}

		/// <summary>
		/// Завершение запуска фронта
		/// </summary>
		private void CompleteFrontStart()
		{
			if (!CheckLastStart())
				return;

			if (CurrentSettings_v2.IsListenNewMessage)
			{
				// RegistrationPC is called once for each listening option that is on, so twice
				// when both are on.
				NotificationsService.RegistrationPC();
				SearchNewMessage();
				btnNotifications.Visible = true;
			}

			if (CurrentSettings_v2.IsListenNewPrint)
			{
				NotificationsService.RegistrationPC();
				SearchNewOrderPrint();
			}

			if (CurrentSettings_v2.FrontMode != 1 && serData.FormShopStatic.IsOrdersView)
				chbOrdersView_Click(null, null);
		}

		private bool CheckLastStart()
		{
			ApplicationLog.Add(Lang.ВыполненоОткрытиеФронта01, CurrentSettings_v2.SoftwareVersion, LicenseInfo.Type);

			AppLogs.Info(Lang.ВыполненоОткрытиеФронта01, CurrentSettings_v2.SoftwareVersion, LicenseInfo.Type);
			AppLogs.Info($"{Environment.MachineName};{CurrentSettings_v2.SoftwareVersion};{LicenseInfo.Type};{((COUNTRY)CurrentSettings_v2.Country).ToString()}");

			// The last-start value is stored per machine under this configuration key.
			var key = $"LastStart:{Environment.MachineName}";

			var dateNow = DateTime.Now;

			// Будет ли проверятся дата последнего запуска фронта
			if (!CurrentSettings_v2.CheckLastStart)
			{
				SaveLastStart(key, dateNow);

				isLastStartAccepted = true;

				return true;
			}

			var valueLastStart = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == key)?.KeyValue;

			// Проверка даты последнего запуска фронта
			var isFirstStart = !DateTime.TryParse(valueLastStart, out var lastStart);

			// A value that is missing, does not parse as a date, or has the year 1900 counts as a
			// first start and is accepted.
			if (string.IsNullOrEmpty(valueLastStart) || isFirstStart || lastStart.Year == 1900)
			{
				SaveLastStart(key, dateNow);
				isLastStartAccepted = true;
				return true;
			}

			// A colon in the stored value is taken to mean it holds a time of day as well as a
			// date.
			var isLastStartWithTime = valueLastStart.IndexOf(':') >= 0;

			// A system date earlier than the saved date needs confirmation. If the user declines,
			// the form closes.
			if (dateNow.Date < lastStart.Date)
			{
				// Если запуск фронта происходил позже текущей даты - то в системе может быть установлена неправильная дата.
				if (!ConfirmLastStartDate(Lang.ДатаПоследнегоЗапускаПрограммыСтаршеТекущейДатыВСистеме, lastStart, dateNow, isLastStartWithTime))
				{
					CloseFrontByWrongDate();

					return false;
				}

				SaveLastStart(key, dateNow);

				isLastStartAccepted = true;

				return true;
			}

			// With a stored time, more than 72 hours need confirmation. For example, from 10:00 on
			// day 1 to 11:00 on day 4 is 73 hours. Without a stored time, whole days are compared,
			// so a gap of exactly 3 days passes.
			if ((isLastStartWithTime ? (dateNow - lastStart) > TimeSpan.FromHours(72) : (dateNow.Date - lastStart.Date).TotalDays > 3) &&
				!ConfirmLastStartDate(Lang.ДатаПоследнегоЗапускаПрограммыМеньшеТекущейДатыВСистемеНа72Часа, lastStart, dateNow, isLastStartWithTime))
			{
				CloseFrontByWrongDate();

				return false;
			}

			SaveLastStart(key, dateNow);

			isLastStartAccepted = true;

			return true;
		}

		private void CloseFrontByWrongDate()
		{
			// These flags mark the close as caused by a wrong date. Close is queued rather than
			// called directly, so the current handler finishes first.
			isCloseByWrongDate = true;

			IsDialogResultCloseForm = true;

			isStopTask = true;

			BeginInvoke(new Action(Close));
		}

		private static void SaveLastStart(string key, DateTime dateNow)
		{
			// The time is saved with the general "G" format of the current culture.
			Configuration_v2.AddUpdate(key, dateNow.ToString("G"), 0);
		}
		#endregion
	}
}
