/*
 * Handles order work for the front-office shop form: switching an order's partner, creating table
 * or delivery orders, editing delivery details, stepping through the order list, printing kitchen
 * receipts, pre-receipts and queued fast prints, and opening side dialogs. Order creation runs
 * NewOrder, then OpenSelectedTable, then AddOrderCommon, which calls the restaurant builder and
 * then the delivery builder on the same ref variable. Whichever builder runs last decides the
 * result. The print methods share form-level buffers (dtOperations, opData.PrintItems, printData,
 * data) and clear them before collecting operation data into a new DataTemplate for
 * PrinterService. Most dialogs dim the form with a screenshot overlay from GetDarkPanel that
 * HideDarkPanel removes.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.BarcodeInput_v2;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Modules.FrontOffice;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace LormeVan.TeltaRex.FrontOffice
{
  public partial class FShopStatic : TeltaRexFormFront
  {
    #region Смена партнёра
    /// <summary>
    /// Does nothing when there is no open order, when the partner ID is unchanged, when
    /// CheckOrderStatus(true) refuses, or when the user cancels the confirmation. The old display
    /// name is captured before the assignment so the log can record both the old and the new name.
    /// </summary>
    private void ChangePartner(Partner_v3 partner)
    {
      if (opData.Order == null) return;
      if (partner.ID == opData.Order.Partner.ID) return;
      if (!CheckOrderStatus(true)) return;

      if (!MessageFront.ShowProof(Lang.ИзменитьКлиентаУВыбранногоЗаказа, "", "Изменить", "", "Отмена")) return;

      string PartnerName = opData.Order.Partner.DisplayName;
      opData.Order.Partner = partner;
      // Called after the property is set, so it works with the new partner before LoadPartner
      // refreshes the display.
      opData.Order.UpdatePartnerOrder();
      LoadPartner(partner);
      ApplicationLog.Add(Lang.ИзменёнПартнёрСНаВЗаказе, PartnerName, partner.DisplayName, opData.Order.DocNumber);
    }

    #endregion

    #region Заказ
    /// <summary>
    /// Writes a delivery or pickup order into the ref variable and replaces anything
    /// AddOrderInRestaurant put there. In restaurant-filling mode with deliveryType 0 it returns
    /// and leaves the table order untouched. In other modes it runs even for type 0. Type 2 is
    /// pickup with the default partner and no dialog. Any other type opens FNewOrder, and
    /// cancelling sets order to null, which stops AddOrderCommon.
    /// </summary>
    private void AddOrderOnDelivery(ref Order order, int deliveryType)
    {
      if (CurrentSettings_v2.FrontMode == (int)EFrontMode.RestaurantFilling && deliveryType == 0)
        return;

      order = new Order
      {
        Object = opData.Object,
        User = CurrentSettings_v2.ActiveUser,
        Partner = new Partner_v3(),
        Table = new Table()
      };
      if (deliveryType == 2)
      {
        order.Address = Lang.Самовывоз;
        order.Partner = opData.defaultPartner;
      }
      else
      {
        // EnterDeliveryScope routes barcode input to the dialog for as long as it is open. Both
        // usings are disposed when the dialog closes.
        using (var frm = new FNewOrder(order, false))
        using (BarcodeInput_v2.EnterDeliveryScope(frm))
        {
          if (frm.ShowDialog(this) != DialogResult.OK)
            order = null;
        }
      }
    }
    /// <summary>
    /// Edits the selected order in FNewOrder edit mode. In restaurant-filling mode only orders with
    /// Table ID 0 pass. A null Table is rejected as well, because null compared with 0 is unequal.
    /// Modes other than the three listed exit silently.
    /// </summary>
    private void EditOrderOnDelivery()
    {
      var order = (Order)bsOrders.Current;
      if (order == null)
        return;

      switch ((EFrontMode)CurrentSettings_v2.FrontMode)
      {
        case EFrontMode.Shop:
        case EFrontMode.WithoutFillingRestaurant:
          break;
        case EFrontMode.RestaurantFilling:
          {
            if (order.Table?.ID != 0)
            {
              MessageFront.Show("Изменение информации доступно только для заказов на доставку!");
              return;
            }
            break;
          }
        default:
          return;
      }
      // An order in any of these five statuses gets a message naming its status and is left
      // unchanged. Every other status reaches the edit dialog.
      switch ((EOrderStatus)order.Status)
      {
        case EOrderStatus.Авторизация:
        case EOrderStatus.Pending:
        case EOrderStatus.Полученоиссборке:
        case EOrderStatus.OnTheWay:
        case EOrderStatus.Доставлен:
          MessageFront.Show(string.Format(Lang.ЗаказНаходитсяВСтатусеИНеМожетБытьИзменён, order.StatusName));
          return;
      }

      using (FNewOrder frm = new FNewOrder(order, true))
      {
        using (BarcodeInput_v2.EnterDeliveryScope(frm))
        {
          if (frm.ShowDialog(this) != DialogResult.OK) return;
        }

        // Saving happens only after an OK, once the barcode scope is disposed. ResetCurrentItem
        // then redraws the bound row from the edited object before CheckRow runs.
        order.Update();
        bsOrders.ResetCurrentItem();
        CheckRow(null, true);
        ApplicationLog.AddRecord(Lang.ПодтвержденоИзменениеДанныхПоЗаказу + order.DocNumber.ToString(), ELogStatus.Information, "TeltaRex Commerce");
      }
    }
    /// <summary>
    /// A null result or a failed AddOrder returns false, and nothing is added to bsOrders. For
    /// example, in Shop mode with type 0 the restaurant builder creates an order, and the delivery
    /// builder then replaces it with the dialog result.
    /// </summary>
    private bool AddOrderCommon(Table table = null, int deliveryType = 0)
    {
      Order order = null;
      AddOrderInRestaurant(ref order, table);
      AddOrderOnDelivery(ref order, deliveryType);

      if (order == null)
        return false;

      if (!order.AddOrder())
        return false;

      // Removing the handler before adding it keeps Order_ChangeStatus attached only once, even if
      // it was already attached to this order.
      order.ChangeStatus -= Order_ChangeStatus;
      order.ChangeStatus += Order_ChangeStatus;

      // Add returns the new item's index, so setting Position selects the order just created.
      int index = bsOrders.Add(order);
      bsOrders.Position = index;

      opData.Order = order;

      LoadPartner(order.Partner);
      return true;
    }
    /// <summary>
    /// In restaurant-filling mode this returns without building anything when no table was chosen.
    /// In other modes it always builds an order, with a possibly null table, which
    /// AddOrderOnDelivery then replaces.
    /// </summary>
    private void AddOrderInRestaurant(ref Order order, Table table)
    {
      if (CurrentSettings_v2.FrontMode == (int)EFrontMode.RestaurantFilling)
        if (table == null)
          return;

      order = new Order();
      order.Partner = opData.defaultPartner;
      order.Object = opData.Object;
      order.User = CurrentSettings_v2.ActiveUser;
      order.Table = table;
    }

    private void btnNewOrder_Click(object sender, EventArgs e)
    => NewOrder();
    
    /// <summary>
    /// An open game order takes priority: if OpenGameOrder returns true, no new order is made. For
    /// type 0 the table picker runs in return mode and hands back the table without creating the
    /// order itself. Its bool result is ignored, so a cancelled picker leaves table null and the
    /// builders decide. OpenOrder gets newMode true only in Shop mode.
    /// </summary>
    private void NewOrder(int deliveryType = 0)
    {
      #region Поиск игрового заказа

      if (OpenGameOrder()) return;
      #endregion-------------------------------------------------------

      Table table = null;

      // Outside restaurant-filling mode OpenSelectedTable returns at once with a null table.
      if (deliveryType == 0)
        OpenSelectedTable(out table, true);

      if (!AddOrderCommon(table, deliveryType))
        return;
      if (CurrentSettings_v2.RequeryEnterGuests)
        ChangeGuests();

      bool newMode = opData.Order != null && CurrentSettings_v2.FrontMode == (int)EFrontMode.Shop;
      OpenOrder(newMode);
    }

    /// <summary>
    /// When the orders area is active, card view (chbOrdersView checked) scrolls flpOrders down by
    /// 200 pixels. Grid view instead moves bsOrders forward and selects the matching row. Otherwise
    /// the current operation list advances.
    /// </summary>
    private void btnNextOrder_Click(object sender, EventArgs e)
    {
      if (isCurrentActiveGrid)
      {
        if (chbOrdersView.Checked)
        {
          int Position = flpOrders.VerticalScroll.Value + 200;
          // AutoScrollPosition is set with positive coordinates, while reading it gives negative
          // ones, so the target is built from VerticalScroll.Value.
          flpOrders.AutoScrollPosition = new Point(0, Position);
          flpOrders.Invalidate();
        }
        else
        {
          bsOrders.MoveNext();
          if (bsOrders.Current != null)
            dgvOrders.Rows[bsOrders.Position].Selected = true;
        }
      }

      else
        bsCurrentOperation.MoveNext();
    }

    /// <summary>
    /// Mirrors btnNextOrder_Click in the opposite direction: it scrolls up 200 pixels or moves to
    /// the previous order or operation.
    /// </summary>
    private void btnPreviousOrder_Click(object sender, EventArgs e)
    {
      if (isCurrentActiveGrid)
      {
        if (chbOrdersView.Checked)
        {
          var Position = flpOrders.VerticalScroll.Value - 200;
          flpOrders.AutoScrollPosition = new Point(0, Position);
          flpOrders.Invalidate();
        }
        else
        {
          bsOrders.MovePrevious();
          if (bsOrders.Current != null)
            dgvOrders.Rows[bsOrders.Position].Selected = true;
        }
      }
      else
        bsCurrentOperation.MovePrevious();
    }
    #endregion

    #region Печать
    #region Grid
    private void dgvOrders_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }
    #endregion--------------------------------------------------------

    #region Печать кухонного чека
    /// <summary>
    /// Needs a selected order. Price rules are applied with false and the shared buffers cleared
    /// before kitchen data is collected, which also gives the group count. Bonuses are applied
    /// after collection and before the template is filled with opData.TotalSum. The template is
    /// then requested as a kitchen receipt, the price rules are cancelled, and any info message for
    /// opData is closed.
    /// </summary>
    private void KitchenPrint()
    {
      if (bsOrders.Current == null)
        return;

      ApplyPricesRules(false);
      dtOperations.Rows.Clear();
      opData.PrintItems.Clear();
      printData.Clear();
      OperationDataCollectionForKitchen(out int qualityGroups);

      data = new DataTemplate();

      ApplyBonusesToPrice();

      Devices_v2.ReceiptDataCollection(data, opData, qualityGroups, opData.TotalSum);

      PrinterService.RequestPrinter(data, EReceiptTemplateType.KitchenReceipt);
      CancelPricesRules();

      MessageFront.CloseInfo(opData);
    }
    #endregion---------------------------------------------------

    #region Быстрая фискализация

    /// <summary>
    /// Кеширование товара в очередь печати.
    /// </summary>
    async Task CheckFastPrint(ReceiptDetail detail = null, EPrintingReason reason = default(EPrintingReason))
    {
      // CheckFastPrint acts only in restaurant-filling mode, depending on PrintAfterSelectGood.
      // Value 1 prints each selected detail at once. Value 2 collects details in cacheGoodPrint
      // and prints the whole cache when it is called without a detail. Other values do nothing.
      // Any exception is logged and resets isStartFastPrint.
      try
      {
        #region Проверки
        if (CurrentSettings_v2.FrontMode != (int)EFrontMode.RestaurantFilling) return;

        #endregion========================================================================

        switch (CurrentSettings_v2.PrintAfterSelectGood)
        {
          case 1:
            // In mode 1 a call without a detail has nothing to print.
            if (detail == null) return;

            // The order is moved to Cooking before printing, and the cache is cleared once the
            // print finishes.
            opData.Order.UpdateStatusOrder((int)EOrderStatus.Cooking);
            cacheGoodPrint.Add(detail);
            await FastPrintAsync(reason, EReceiptTemplateType.RestaurantPrintReceipt);
            cacheGoodPrint.Clear();
            break;

          case 2:
            if (detail != null)
            {
              // Details are merged by quantity. With PositionID 0, any cached line with the same
              // GoodID takes the quantity; otherwise both GoodID and PositionID must match. For
              // example, if good 5 with quantity 1 is cached and good 5 with position 0 and
              // quantity 2 arrives, the result is one line with quantity 3. The first cached
              // object is changed in place.
              if (detail.PositionID == 0)
              {
                var pd = cacheGoodPrint.Find(g => g.GoodID == detail.GoodID);
                if (pd != null)
                {
                  pd.Quantity += detail.Quantity;
                  break;
                }
              }
              else
              {
                var pd = cacheGoodPrint.Find(g => g.GoodID == detail.GoodID && g.PositionID == detail.PositionID);
                if (pd != null)
                {
                  pd.Quantity += detail.Quantity;
                  break;
                }
              }
              // No cached line matched, so the detail object itself is cached.
              cacheGoodPrint.Add(detail);
              break;
            }

            // A flush with an empty cache, or one started while an earlier flush is still awaiting
            // FastPrintAsync, returns at once. This stops overlapping prints when the method is
            // re-entered during the await.
            if (cacheGoodPrint.Count == 0 || isStartFastPrint)
              return;

            // If FastPrintAsync throws, the catch below logs the error and clears this flag, so
            // later flushes can run.
            isStartFastPrint = true;

            opData.Order.UpdateStatusOrder((int)EOrderStatus.Cooking);
            await FastPrintAsync(reason, EReceiptTemplateType.RestaurantPrintReceipt);
            cacheGoodPrint.Clear();

            isStartFastPrint = false;
            ApplicationLog.AddRecord(Lang.ВыполненаФиксацияЧека, ELogStatus.Information, "TeltaRex Commerce");
            break;
        }
      }
      catch (Exception exeption)
      {
        isStartFastPrint = false;
        AppLogs.MessageLog(exeption, "Метод [CheckFastPrint]");
      }
    }

    /// <summary>
    /// Печать документов.
    /// </summary>
    async Task FastPrintAsync(EPrintingReason reason, EReceiptTemplateType templateType)
    {
      // The mode check is repeated so direct callers are also limited to restaurant-filling mode.
      // Price rules are applied with true and the shared buffers cleared before
      // OperationDataCollectionSimple fills them for the given reason. If no goods result, nothing
      // is printed. The template total here is TotalSaleSum.
      if (CurrentSettings_v2.FrontMode != (int)EFrontMode.RestaurantFilling) return;

      if (bsOrders.Current == null)
        return;

      ApplyPricesRules(true);
      dtOperations.Rows.Clear();
      opData.PrintItems.Clear();
      printData.Clear();
      OperationDataCollectionSimple(out int qualityGroups, reason);

      if (printData.Goods.Count == 0) return;

      data = new DataTemplate();

      Devices_v2.ReceiptDataCollection(data, opData, qualityGroups, TotalSaleSum);

      await PrinterService.ServicePrintAsync(data, templateType);
    }
    #endregion

    #region Печать Пречека
    /// <summary>
    /// Builds a receipt before payment for the selected order and sends it through FiscalPrint.
    /// Payments are reset first. The finally closes the info message, including on the early
    /// return.
    /// </summary>
    private void PrintPreReceipt()
    {
      try
      {
        if (bsOrders.Current == null)
        {
          return;
        }

        ApplyPricesRules(false);
        dtOperations.Rows.Clear();
        opData.PrintItems.Clear();
        printData.Clear();
        opData.Payments = new List<Payment_v2>();
        OperationDataCollection(out int qualityGroups, false);

        // Saved so the flag can be restored after this print changes it. It is put back on both
        // success and failure.
        bool notFiscal = opData.IsNotFiscalPrint;

        // When ReceiptBeforePay is 1, the whole total becomes a single Payment_v2 built with 8,
        // and the rounding remainder is stored. Otherwise the document is forced non-fiscal.
        if (CurrentSettings_v2.ReceiptBeforePay == 1)
        {
          opData.RemainRoundSum = GlobalCommon.GetRoundSum(opData.TotalSum);
          var payment = new Payment_v2(8)
          {
            PaySum = opData.TotalSum,
            SumDefault = opData.TotalSum,
            Note = "Чек до оплаты"
          };
          opData.Payments.Add(payment);
        }
        else
          opData.IsNotFiscalPrint = true;

        data = new DataTemplate();
        ApplyBonusesToPrice();
        Devices_v2.ReceiptDataCollection(data, opData, qualityGroups, TotalSaleSum);

        // TemplateType is Receipt only for the FiscalPrint call and is set back to Sale afterwards
        // on either outcome.
        opData.TemplateType = EReceiptTemplateType.Receipt;
        // On failure, price rules are cancelled, an error sound plays, and the device response is
        // logged and shown before the saved state is restored.
        if (!PrinterService.FiscalPrint(data, (IDeviceResponse)devices))
        {
          CancelPricesRules();
          PlaySound.GetErrorSound();
          ApplicationLog.AddRecord(Lang.ВозниклаПроблемаПриПечатиЧека + data.Response, ELogStatus.Error, "TeltaRex Commerce");
          MessageFront.CloseInfo(opData);
          MessageFront.Show(AppLogs.MessageLog(data.Response, ELogStatus.Error, false));
          opData.IsNotFiscalPrint = notFiscal;
          opData.TemplateType = EReceiptTemplateType.Sale;
          return;
        }
        opData.IsNotFiscalPrint = notFiscal;
        opData.TemplateType = EReceiptTemplateType.Sale;
        CancelPricesRules();
      }
      finally
      {
        MessageFront.CloseInfo(opData);
      }
    }

    /// <summary>
    /// Sends the selected order to the device through SendDocAsync. Having no selected order counts
    /// as success. Data is collected the same way as for the pre-receipt, but without the payment
    /// or fiscal-flag changes. The order itself is attached to the template, and an info message
    /// shows while sending. Price rules are cancelled on both outcomes, and false means the send
    /// failed.
    /// </summary>
    private async Task<bool> SendReceipt()
    {
      try
      {
        if (bsOrders.Current == null)
          return true;

        ApplyPricesRules(false);
        dtOperations.Rows.Clear();
        opData.PrintItems.Clear();
        printData.Clear();
        opData.Payments = new List<Payment_v2>();
        OperationDataCollection(out int qualityGroups, false);

        data = new DataTemplate();
        data.Response = "Передача документа на устройство.";
        ApplyBonusesToPrice();
        Devices_v2.ReceiptDataCollection(data, opData, qualityGroups, TotalSaleSum);
        data.Order = opData.Order;
        MessageFront.ShowInfo(data.Response, opData);

        if (!await PrinterService.SendDocAsync(data, devices))
        {
          CancelPricesRules();
          PlaySound.GetErrorSound();
          return false;
        }

        CancelPricesRules();
        return true;
      }
      finally
      {
        MessageFront.CloseInfo(opData);
      }
    }
    #endregion

    /// <summary>
    /// The kitchen print runs only if the access check for ServicePrintRestaurant passes, and the
    /// button press is logged before printing.
    /// </summary>
    private void btnKitchenPrint_Click(object sender, EventArgs e)
    {
      if (!LormeVan.Modules.FrontOffice.Front.CheckAccessClient(this, "ServicePrintRestaurant"))
        return;
      ApplicationLog.AddRecord(Lang.НажатаКнопкаКухонныйЧек, ELogStatus.Information, "TeltaRex Commerce");
      KitchenPrint();
    }
    #endregion

    #region Разделение счёта
    /// <summary>
    /// Needs a selected order with at least one position. If opData.Order is unset, GetCurrentOrder
    /// loads it. The dialog covers tlpMain between its first and third rows. After an OK, bsOrders
    /// is reloaded with orders in the active statuses, passed as a comma-separated list. The
    /// position-changed handler is then called directly to refresh dependent views.
    /// </summary>
    private void OpenSplittingOrder()
    {
      if (bsOrders.Current == null || ((Order)bsOrders.Current).Positions == null || ((Order)bsOrders.Current).Positions.Count == 0)
      {
        MessageFront.Show(Lang.НеВыбранЗаказИлиВЗаказеОтстуствуютПозиции);
        return;
      }

      if (opData.Order == null)
        GetCurrentOrder();

      var location = PointToScreen(tlpMain.Location);
      using (var frm = new FSplittingOrder(opData, bsCurrentOperation)
      {
        Location = new Point(location.X, location.Y + Convert.ToInt32(tlpMain.RowStyles[0].Height)),
        Width = tlpMain.Width,
        Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height) - Convert.ToInt32(tlpMain.RowStyles[2].Height)
      })
      {
        if (frm.ShowDialog(this) != DialogResult.OK) return;
        GetActiveStatuses(out List<int> orderStatus);
        bsOrders.DataSource = Order.GetOrders(opData, string.Join(",", orderStatus), true);
        BsOrders_PositionChanged(null, null);
      }

    }
    #endregion----------------------------------------------------------

    #region Смена статуса
    private void btnChangeStatus_Click(object sender, EventArgs e)
    {
      OpenChangeStatus();
    }
    #endregion

    #region Окна повех биллинга
    /// <summary>
    /// Captures the form's client area from the screen and darkens it with black at alpha 153 (255
    /// × 0.6). It returns null only when both client width and height are zero. The caller owns the
    /// bitmap.
    /// </summary>
    private Bitmap GetDarkImage()
    {
      if (ClientRectangle.Width == 0)
        if (ClientRectangle.Height == 0)
          return null;

      var fullscrbmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
      using (Graphics g = Graphics.FromImage(fullscrbmp))
      {
        g.CompositingMode = CompositingMode.SourceOver;
        // CopyFromScreen takes what is visible on screen, so any window covering the form also
        // appears in the image.
        g.CopyFromScreen(PointToScreen(new Point(0, 0)), new Point(0, 0), ClientRectangle.Size);

        double _opacity = 0.6;

        using (SolidBrush B = new SolidBrush(Color.FromArgb((int)(255d * _opacity), Color.Black)))
        {
          g.FillRectangle(B, ClientRectangle);
        }
      }
      return fullscrbmp;
    }

    /// <summary>
    /// Shows the dimmed screenshot on pbDark above the other controls. HideDarkPanel hides it and
    /// disposes the bitmap, so each call here is meant to be paired with HideDarkPanel.
    /// </summary>
    private void GetDarkPanel()
    {
      pbDark.BackgroundImage = GetDarkImage();
      pbDark.Visible = true;
      pbDark.BringToFront();
    }

    private void HideDarkPanel()
    {
      pbDark.Visible = false;
      if (pbDark.BackgroundImage != null)
      {
        pbDark.BackgroundImage.Dispose();
        pbDark.BackgroundImage = null;
      }
    }

    /// <summary>
    /// Computes where a side form sits to the right of tlpMain. With at most one group column or a
    /// non-zero visual style, it sits left of tlpRightPanel by DefaultWidthVerticalPanel and keeps
    /// width 334. Otherwise it covers tlpCenterPanel and is one pixel narrower. Both branches set
    /// the height to tlpMain minus its first and third rows, replacing the 517 default.
    /// </summary>
    private void FormPosition(out Point Location, out int Width, out int Height)
    {
      Width = 334;
      Height = 517;

      var location = PointToScreen(tlpMain.Location);

      int X = location.X;
      int Y = location.Y;

      if (CurrentSettings_v2.GroupColumnsCount <= 1 || CurrentSettings_v2.VisualStyleFront != 0)
      {
        Location = new Point(X + tlpMain.Width - tlpRightPanel.Width - DefaultWidthVerticalPanel, Y + Convert.ToInt32(tlpMain.RowStyles[0].Height));
        Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height) - Convert.ToInt32(tlpMain.RowStyles[2].Height);
      }
      else
      {
        Location = new Point(X + tlpMain.Width - tlpRightPanel.Width - tlpCenterPanel.Width, Y + Convert.ToInt32(tlpMain.RowStyles[0].Height));
        Width = tlpCenterPanel.Width - 1;
        Height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height) - Convert.ToInt32(tlpMain.RowStyles[2].Height);
      }
    }

    /// <summary>
    /// Returns true without a dialog when the note type is switched off in settings, when no poll
    /// is needed for this client, or, after a message, when a position note has no selected
    /// operation or order. Otherwise FNote opens over the dark panel, prefilled with the position
    /// note or the order note. Cancel returns false. OK saves position and general notes, while
    /// delete, price-change and poll types just return true.
    /// </summary>
    private bool OpenNote(ENoteType eNoteType = ENoteType.Common)
    {
      string note = string.Empty;

      switch (eNoteType)
      {
        case ENoteType.DeletePosition:
          if (!CurrentSettings_v2.NoteAtDeletePosition) return true;
          break;
        case ENoteType.ChangedPositionPrice:
          if (!CurrentSettings_v2.NoteAtChangePrice) return true;
          break;
        case ENoteType.PollClient:
          if (!CurrentSettings_v2.PollClient) return true;
          if (!opData.IsPoolClient) return true;
          break;
        case ENoteType.PositionNote:
          if (bsCurrentOperation.Current == null || bsOrders.Current == null)
          {
            MessageFront.Show(Lang.НевозможноНазначитьПримечаниеДляНевыбранногоТовара);
            return true;
          }
          note = ((Operation)bsCurrentOperation.Current).Note;
          break;
        case ENoteType.Common:
          note = opData.Note;
          break;
      }

      GetDarkPanel();

      using (FNote fNote = new FNote(note, eNoteType))
      {
        if (fNote.ShowDialog(this) != DialogResult.OK)
        {
          HideDarkPanel();
          return false;
        }

        switch (eNoteType)
        {
          case ENoteType.DeletePosition:
          case ENoteType.ChangedPositionPrice:
          case ENoteType.PollClient:
            break;
          case ENoteType.PositionNote:
            // The selected operation is checked again after the dialog, and false is returned if
            // it is gone.
            if (bsCurrentOperation.Current == null) return false;
            ((Operation)bsCurrentOperation.Current).Note = fNote.Note;
            Order.AddUpdatePosition((Order)bsOrders.Current, (Operation)bsCurrentOperation.Current, false);
            break;
          default:
            opData.Note = fNote.Note;
            // Any type not listed above, including Common, is stored as the order's general note
            // in both opData and the order.
            Order.UpdateNote((Order)bsOrders.Current, fNote.Note);
            break;
        }
      }
      HideDarkPanel();
      return true;
    }
    #endregion

    #region Выбор бронированных столов
    /// <summary>
    /// Outside restaurant-filling mode this returns true with no table. Otherwise it reloads the
    /// object's tables into opData.BsTables and shows the floor plan (PlanTables setting) or the
    /// table button picker. False means the picker was cancelled. With isReturn false, the chosen
    /// table gets a new order at once through AddOrderCommon; with isReturn true the table is only
    /// handed back.
    /// </summary>
    private bool OpenSelectedTable(out Table table, bool isReturn = false)
    {
      table = null;
      if (CurrentSettings_v2.FrontMode != (int)EFrontMode.RestaurantFilling)
        return true;

      #region Столы с киоск панели

      opData.BsTables = new BindingSource { DataSource = Table.GetTables(opData.Object.ID) };

      if (CurrentSettings_v2.ToSetting("PlanTables"))
      {
        GetDarkPanel();
        using (FPlanTables fPlanTables = new FPlanTables((List<Table>)opData.BsTables.DataSource, true))
        {
          if (fPlanTables.ShowDialog(this) != DialogResult.OK)
          {
            HideDarkPanel();
            return false;
          }

          table = fPlanTables.selectedTable;
          if (isReturn == false)
            AddOrderCommon(fPlanTables.selectedTable);
        }
        HideDarkPanel();
        return true;
      }

      using (FSelectButton fSelectButton = new FSelectButton(opData,
        null,
        EBlockingTable.OffByCloseScheduler, ""))
      {
        if (fSelectButton.ShowDialog(this) != DialogResult.OK)
          return false;
        table = fSelectButton.selectedTable;
        if (isReturn == false)
          AddOrderCommon(fSelectButton.selectedTable);
      }
      return true;
      #endregion
    }
    #endregion

    #region Открытие "Управление устройствами"
    /// <summary>
    /// Opens the device manager with its right edge 2 pixels past tlpMain's right edge, starting
    /// below the first row and reaching tlpMain's bottom. The dark panel is removed once the dialog
    /// closes.
    /// </summary>
    private void OpenDeviceManager_v2()
    {
      System.Drawing.Point location = PointToScreen(tlpMain.Location);

      int X = location.X;
      int Y = location.Y;
      int height = tlpMain.Height - Convert.ToInt32(tlpMain.RowStyles[0].Height);

      GetDarkPanel();
      using (FDeviceManager fDevice = new FDeviceManager(opData, false))
      {
        fDevice.Location = new System.Drawing.Point(X + tlpMain.Width - fDevice.Width + 2, Y + Convert.ToInt32(tlpMain.RowStyles[0].Height));
        fDevice.Height = height;
        fDevice.ShowDialog(this);
        HideDarkPanel();
      }
    }

    #endregion
  }
}
