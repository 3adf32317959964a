/*
 * Implements the front-office goods search that runs as the user types, plus several smaller
 * handlers of the same shop form. Both search methods share one overlay panel, fastPanelSearch,
 * placed under the search box; it is built on first use and reused on later calls. In button mode
 * the panel holds one button per match; in list mode it holds a grid of matches. While the panel
 * is shown, tbSearch is 54 px narrower to make room for the clear button, and every path that
 * hides the panel gives those 54 px back. Double-clicking a grid row passes the chosen Item
 * through EnterQuantity and then SelectGood_v2. The other handlers refresh delivery orders on a
 * timer, build the beer tap buttons once, and switch the orders view between a plain list and a
 * view with positions.
 */
using LormeVan.BusinesLogic;
using LormeVan.Modules.FrontOffice;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
  public partial class FShopStatic : TeltaRexFormFront
  {
    #region  Items

    #region Быстрый поиск товара - с кнопками

    /// <summary>
    ///   Создать панель поиска товара с кнопками
    /// </summary>
    /// <remarks>
    ///   При инициализации заполнять только родительскую панель, а дочерние создавать во время выполнения поиска - поэтому она скрыта
    /// </remarks>
    private void CreateFastSearchWithButtons()
    {
      // Any exception from the whole build is only logged, so a failed search leaves the panel in
      // whatever state it had reached.
      try
      {
        // Only setting value 3 uses button mode; for any other value this method does nothing and
        // the list method handles the search.
        if (CurrentSettings_v2.FastSearchGoodFront != 3)
        {
          return;
        }

        // Панель с результатами поиска, создается и заполняется только первый раз
        FlowLayoutPanel flpSearchData;
        if (fastPanelSearch != null)
        {
          // The text box is narrowed only when the panel goes from hidden to shown, so typing more
          // characters while it is open does not shrink the box again.
          if (!fastPanelSearch.Visible)
          {
            tbSearch.Width -= 54;
            btnClearTextSearch.Visible = true;
          }
          fastPanelSearch.Width = pSearch.Width;
          fastPanelSearch.Visible = true;
          // This relies on the panel holding the FlowLayoutPanel that this method itself created
          // under that name.
          flpSearchData = (FlowLayoutPanel) fastPanelSearch.Controls["flpSearchData"];
        }
        else
        {
          // On first creation the panel starts visible, so the 54 px are taken here without the
          // visibility check.
          tbSearch.Width -= 54;
          btnClearTextSearch.Visible = true;
          // The height fits two rows of good buttons, which matches the closeColumn * 2 match
          // limit used below.
          fastPanelSearch = new Panel()
          {
            BackColor = Color.Transparent,
            Width = pSearch.Width,
            BorderStyle = BorderStyle.FixedSingle,
            Height = CurrentSettings_v2.GoodButtonHeight * 2,
            Location = new Point(pSearch.Left, pTopInfo.Height + pSearch.Height + 5),
            Visible = true
          };
          flpSearchData = new FlowLayoutPanel()
          {
            Name = "flpSearchData",
            BackColor = Color.Transparent,
            Dock = DockStyle.Fill,
            Margin = new Padding(0),
            Visible = true
          };
          fastPanelSearch.Controls.Add(flpSearchData);
          Controls.Add(fastPanelSearch);
          // BringToFront keeps the overlay above the form's other controls, which were added
          // earlier.
          fastPanelSearch.BringToFront();
        }

        // Генерируем кнопки с найденными товрами        
        int
          closeColumn = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(flpSearchData.Width / ButtonGoodWidth))),
          newWidth = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(flpSearchData.Width / closeColumn)));

        string textSearch = tbSearch.Text.ToLower();

        // Layout is suspended while the old buttons are removed and the new ones added, and every
        // return path below resumes it.
        flpSearchData.SuspendLayout();

        // Очищаем предыдущие кнопки для поиска
        for (int i = flpSearchData.Controls.Count - 1; i >= 0; i--)
        {
          // The cast assumes every child of the results panel is a TeltaRexButton created by this
          // method.
          TeltaRexButton mBtn = (TeltaRexButton)flpSearchData.Controls[i];
          // The handler is detached before Dispose so the form's delegate does not stay attached
          // to the discarded button.
          mBtn.ClickSpecial -= btnGoodFound_Click;
          mBtn.Dispose();
        }

        // Загоняем в пустоту - убираем крестик и панель со скрипом
        if (string.IsNullOrWhiteSpace(textSearch))
        {
          // Hiding reverses the earlier narrowing: the clear button goes away and the text box
          // gets its 54 px back.
          btnClearTextSearch.Visible = false;
          tbSearch.Width += 54;
          fastPanelSearch.Visible = false;
          flpSearchData.ResumeLayout();
          return;
        }

        // Формируем список найденных товаров
        List<Good_v3> ltResult = TeltaRexData.Goods.
                                 Where(g => g.Status != (int)EDictionaryStatus.Deleted && g.DisplayName.ToLower().Contains(textSearch)).
                                 Take(closeColumn * 2).
                                 OrderBy(g => g.DisplayName).
                                 ToList();

        // Ничего не нашли - убираем крестик и панель со скрипом
        if (ltResult.Count == 0)
        {
          btnClearTextSearch.Visible = false;
          tbSearch.Width += 54;
          fastPanelSearch.Visible = false;
          flpSearchData.ResumeLayout();
          return;
        }

        // Выводим найденные товары
        foreach(Good_v3 good in ltResult)
        {
          // Проверяем, товар есть на остатках, нужно ли выводить не имеющиеся?
          if (CurrentSettings_v2.HideGoodsZeroInObject)
          {
            // A good is hidden only when it has a store record with quantity zero or less; a good
            // with no store record is still shown.
            GoodStore goodInStore = opData.store.FirstOrDefault(s => s.GoodID == good.ID);
            if (goodInStore != null && goodInStore.Quantity <= 0)
            {
              continue;
            }
          }

          // Every button gets the same width, newWidth, so that closeColumn buttons fill one row
          // of the panel. Tag carries the Good_v3 for the click handler.
          TeltaRexButton mdbGood = new TeltaRexButton()
          {
            ButtonStyle = (TeltaRexButton.EStyleButton)CurrentSettings_v2.GoodButtonStyle,
            Cursor = Cursors.Hand,
            Width = newWidth,
            Height = CurrentSettings_v2.GoodButtonHeight,
            Name = string.Format("GoodID{0}", good.ID),
            Tag = good,
            Visible = true
          };
          // The price is always formatted with two decimals; IsPriceVisible decides whether it is
          // drawn.
          mdbGood.TextInfo = good.PriceOut.ToString("F2");
          mdbGood.IsPriceVisible = CurrentSettings_v2.GoodButtonPrice;
          mdbGood.ClickSpecial += btnGoodFound_Click;
          ttMain.SetToolTip(mdbGood, good.DisplayName);
          // For values 1 and 2 the button text is set here. For value 3 text is set only when no
          // image is used. For value 1 an image may be added as well, alongside the text.
          if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 2)
          {
            mdbGood.TextMain = good.ButtonText;
          }
          if (CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 1 || CurrentSettings_v2.ShowImageButtonGoodsAndGroups == 3)
          {
            // An image is loaded from the good only when the PathDirectoryImages setting is empty
            // or whitespace; otherwise the button falls back to text.
            if (good.IsImage && string.IsNullOrWhiteSpace(CurrentSettings_v2.ToSetting("PathDirectoryImages")))
            {
              image = good.GetImage(0);
              if (image != null)
              {
                mdbGood.BackColorMain = Color.Transparent;
                mdbGood.ImageButton = image;
                // The shared image field is cleared after use so the next button does not pick up
                // this good's image.
                image = null;
              }
              else
              {
                mdbGood.TextMain = good.ButtonText;
              }
            }
            else
            {
              mdbGood.TextMain = good.ButtonText;
            }
          }
          flpSearchData.Controls.Add(mdbGood);
        }

        flpSearchData.ResumeLayout();
      }
      catch (Exception ex)
      {
        AppLogs.MessageLog(ex, "Method [FShopStatic.CreateFastSearchWithButtons]");
      }
    }
    #endregion

    #region Быстрый поиск товара - с прокруткой/без и со списком
    /// <summary>
    ///   Выполнить поиск в товарах и создать панель списком или целенаправленным выводом (как два проекта)
    /// </summary>
    /// <remarks>
    ///   При инициализации заполнять только родительскую панель, а дочерние создавать во время выполнения поиска - поэтому она скрыта
    /// </remarks>
    private void CreateFastSearchWithList()
    {
      try
      {
        // Both list modes run the same code; the only difference between them is the match rule
        // chosen below.
        switch ((EFastSearchFront)CurrentSettings_v2.FastSearchGoodFront)
        {
          case EFastSearchFront.WithList:
          case EFastSearchFront.WithListLimit:

            // Высчитываем размер списка во избежание вылезания за границу
            int newHeight = mdkMain.Visible ? tlpLeftPanel.Height - pSearch.Height - mdkMain.Height - 5 : tlpLeftPanel.Height - pSearch.Height - 5;

            // Список с результатами поиска, создается и заполняется только первый раз
            DataGridView dgv;
            if (fastPanelSearch != null)
            {
              if (!fastPanelSearch.Visible)
              {
                tbSearch.Width -= 54;
                btnClearTextSearch.Visible = true;
              }
              fastPanelSearch.Width = pSearch.Width;
              fastPanelSearch.Visible = true;
              // This relies on the panel holding the grid that this method itself created under
              // this name.
              dgv = (DataGridView)fastPanelSearch.Controls["dgvSearchData"];
            }
            else
            {
              tbSearch.Width -= 54;
              btnClearTextSearch.Visible = true;
              fastPanelSearch = new Panel()
              {
                BackColor = Color.Transparent,
                Width = pSearch.Width,
                BorderStyle = BorderStyle.FixedSingle,
                Location = new Point(pSearch.Left, pTopInfo.Height + pSearch.Height + 5),
                Visible = true
              };
              dgv = new DataGridView()
              {
                Name = "dgvSearchData",
                AutoGenerateColumns = false,
                AllowUserToOrderColumns = false,
                AllowUserToResizeColumns = false,
                AllowUserToResizeRows = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                RowHeadersVisible = false,
                ColumnHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.FromArgb(64, 64, 64),
                ReadOnly = true
              };
              // Removing the handler before adding it keeps a single subscription for the
              // double-click.
              dgv.CellMouseDoubleClick -= DgvSearchData_CellMouseDoubleClick;
              dgv.CellMouseDoubleClick += DgvSearchData_CellMouseDoubleClick;
              // настраиваем внутрянку
              int stringPadding = 12;
              // Row height is the pixel height of the orders grid header font plus 12 px padding,
              // so a 18 px font gives 30 px rows.
              int heightFont = GlobalCommon.GetSizeFontPixel(dgv, dgvOperation.ColumnHeadersDefaultCellStyle.Font);
              dgv.RowTemplate.Height = (heightFont + stringPadding);
              dgv.RowTemplate.DefaultCellStyle.Font = dgvOperation.ColumnHeadersDefaultCellStyle.Font;
              dgv.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(64, 64, 64);
              DataGridViewTextBoxColumn dgvtbcArticle = new DataGridViewTextBoxColumn();
              dgvtbcArticle.Name = "colSearchItemArticle";
              // Columns bind by DataPropertyName to Item properties, because AutoGenerateColumns
              // is off.
              dgvtbcArticle.DataPropertyName = "Article";
              dgvtbcArticle.DisplayIndex = 0;
              dgvtbcArticle.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
              dgv.Columns.Add(dgvtbcArticle);
              DataGridViewTextBoxColumn dgvtbcItemName = new DataGridViewTextBoxColumn();
              dgvtbcItemName.Name = "colSearchItemName";
              dgvtbcItemName.DataPropertyName = "SpecialName";
              dgvtbcItemName.DisplayIndex = 1;
              dgvtbcItemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
              dgv.Columns.Add(dgvtbcItemName);
              DataGridViewTextBoxColumn dgvtbcItemPrice = new DataGridViewTextBoxColumn();
              dgvtbcItemPrice.Name = "colSearchItemPrice";
              dgvtbcItemPrice.DataPropertyName = "PriceOut";
              dgvtbcItemPrice.DisplayIndex = 2;
              dgvtbcItemPrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
              dgvtbcItemPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
              // Price is shown as currency with two decimals and quantity with three decimals,
              // both right-aligned and at least 90 px wide.
              dgvtbcItemPrice.DefaultCellStyle.Format = "C2";
              dgvtbcItemPrice.MinimumWidth = 90;
              dgv.Columns.Add(dgvtbcItemPrice);
              DataGridViewTextBoxColumn dgvtbcItemQuantity = new DataGridViewTextBoxColumn();
              dgvtbcItemQuantity.Name = "colSearchItemQuantity";
              dgvtbcItemQuantity.DataPropertyName = "Quantity";
              dgvtbcItemQuantity.DisplayIndex = 3;
              dgvtbcItemQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
              dgvtbcItemQuantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
              dgvtbcItemQuantity.DefaultCellStyle.Format = "F3";
              dgvtbcItemQuantity.MinimumWidth = 90;
              dgv.Columns.Add(dgvtbcItemQuantity);
              // добавляем элементы на окно
              fastPanelSearch.Controls.Add(dgv);
              Controls.Add(fastPanelSearch);
              fastPanelSearch.BringToFront();
            }

            // Выполняем поиск товаров, введенных пользователем
            string textSearch = tbSearch.Text.ToLower();

            // Введен был только пробел - убираем крестик и панель со скрипом           
            if (string.IsNullOrWhiteSpace(textSearch))
            {
              btnClearTextSearch.Visible = false;
              tbSearch.Width += 54;
              fastPanelSearch.Visible = false;
              return;
            }

            int maximumFoundGoods = CurrentSettings_v2.MaximumNumberMatchesFound;

            // Формируем список найденных товаров в зависимости от настроек (с начала строки, как в кассе, или любым совпадением, как в ОС)
            // алфавитная (!) сортировка только по первым Take(quatity) элементам полного списка (то есть, если поиск по "а", то будут 25 самых верхних товаров по алфавиту
            List<Good_v3> ltResult = CurrentSettings_v2.FastSearchGoodFront == 2 ?
                                     TeltaRexData.Goods.Where(g => g.Status != (int)EDictionaryStatus.Deleted && g.DisplayName.ToLower().Contains(textSearch)).
                                     Take(maximumFoundGoods).
                                     OrderBy(g => g.DisplayName).
                                     ToList()
                                     :
                                     TeltaRexData.Goods.Where(g => g.Status != (int)EDictionaryStatus.Deleted && g.DisplayName.ToLower().StartsWith(textSearch)).
                                     Take(maximumFoundGoods).
                                     OrderBy(g => g.DisplayName).
                                     ToList();

            // Ничего не нашли - убираем крестик и панель со скрипом
            if (ltResult.Count == 0)
            {
              btnClearTextSearch.Visible = false;
              tbSearch.Width += 54;
              fastPanelSearch.Visible = false;
              return;
            }

            // This count starts at the number of matches and drops by one for each good hidden for
            // zero stock, so it ends equal to the number of rows in the grid.
            int quantityFoundGoods = ltResult.Count;

            // Выводим список товаров в DataGridView
            BindingSource bs = new BindingSource();
            bs.DataSource = new BindingList<Item>();
            dgv.DataSource = bs;

            // When HideRealQuantity is true the store is never consulted: no good is hidden, and
            // every row shows quantity 0.
            bool boolHideRealQuantity = Configuration_v2.GetBool("HideRealQuantity");

            // Нужно ли скрывать отсутствующие товары?
            foreach (Good_v3 good in ltResult)
            {
              GoodStore goods = null;
              if (!boolHideRealQuantity)
              {
                if (CurrentSettings_v2.HideGoodsZeroInObject)
                {
                  goods = opData.store.FirstOrDefault(s => s.GoodID == good.ID);
                  if (goods != null && goods.Quantity <= 0)
                  {
                    quantityFoundGoods--;
                    continue;
                  }
                }
                else
                {
                  goods = opData.store.FirstOrDefault(s => s.GoodID == good.ID);
                }
              }
              // Выводим найденные товары (если он есть, то узнаем его количество, иначе 0)
              decimal quantityItem = goods == null ? 0 : goods.Quantity;

              // SpecialName, PriceOut and Quantity are filled only so the grid columns can show
              // them; LbSearchData_Click resets them before the item is sold.
              Item newItem = new Item(good);
              newItem.PriceOut = good.PriceOut;
              newItem.Quantity = quantityItem;
              newItem.SpecialName = good.DisplayName;
              bs.Add(newItem);
            }

            // Подгоняем размер списка под задачи
            if (quantityFoundGoods > 0)
            {
              // Списком
              if ((quantityFoundGoods * dgv.RowTemplate.Height) >= newHeight)
              {
                fastPanelSearch.Height = newHeight;
              }
              else
              {
                fastPanelSearch.Height = (quantityFoundGoods * dgv.RowTemplate.Height) + 5;
              }
            }
            else
            {
              // Никаких, загоняем их в пустоту - убираем крестик и панель со скрипом
              btnClearTextSearch.Visible = false;
              tbSearch.Width += 54;
              fastPanelSearch.Visible = false;
              return;
            }

            // Убираем предыдущее выделение
            if (CurrentSettings_v2.FastSearchGoodActiveRow)
            {
              dgv.ClearSelection();
            }
            break;
        }
      }
      catch (Exception ex)
      {
        AppLogs.MessageLog(ex, "Method [FShopStatic.CreateFastSearchWithList]");
      }
    }

    /// <summary>
    /// Чек DoubleClick миши по строке
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DgvSearchData_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      // The mouse arguments are not needed; the grid itself is passed on as sender.
      LbSearchData_Click(sender, null);
    }

    /// <summary>
    /// Чек DoubleClick миши по строке
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LbSearchData_Click(object sender, EventArgs e)
    {
      DataGridView dgvDataSource = (DataGridView)sender;
      if (dgvDataSource == null || dgvDataSource.DataSource == null)
      {
        return;
      }
      // The current row of the grid's BindingSource is taken as the chosen item.
      Item selectedItem = (Item)((BindingSource)dgvDataSource.DataSource).Current;
      // The display-only values copied in for the grid are reset, so they do not travel into
      // EnterQuantity and SelectGood_v2.
      selectedItem.SpecialName = string.Empty;
      selectedItem.PriceOut = 0;
      selectedItem.Quantity = 0;
      // The search text is cleared before asking for a quantity. A cancelled quantity entry
      // therefore still leaves an empty search box.
      btnClearTextSearch_Click(null, null);
      if (!EnterQuantity(selectedItem, ""))
      {
        return;
      }

      SelectGood_v2(selectedItem, "", true);
      // Focus goes back to the search box so the next good can be typed right away.
      tbSearch.Focus();
    }

    /// <summary>
    /// Кнопка очистки поля для поиска товара
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnClearTextSearch_Click(object sender, EventArgs e)
    {
      // Only the text is cleared here; hiding the panel and restoring the box width are done by
      // the search methods when they see empty text.
      tbSearch.Clear();
      tbSearch.Focus();
    }
    #endregion

    #endregion

    #region Создание нового заказа - формируется следующая цифра для нового заказа
    /// <summary>
    /// Кнопка - новый заказ (на доставку)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnNewOrderDelivery_Click(object sender, EventArgs e)
    {
      NewOrder(1);
    }
    #endregion

    #region Автообновление заказов на доставку
    /// <summary>
    /// Таймер обновления таблицы - TimerAutUpdateOrdersDelivery
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tRefreshOrders_Tick(object sender, EventArgs e)
    {
      // если в работе, то пропускаем
      if (isRefreshOrdersActive)
      {
        return;
      }
      // если форма еще не готова, то выходим
      if (!IsHandleCreated)
      {
        return;
      }
      // проверка видимости формы с ордерами
      if (!dgvOrders.Visible)
      {
        return;
      }
      // проверка, есть ли активные окна
      if (Application.OpenForms.Cast<Form>().Any(form => form.Visible && !(form is FShopStatic) && !(form is FDisplayClient)))
      {
        return;
      }
      // The flag is set only around the synchronous call to the orders status filter, which
      // performs the actual reload.
      isRefreshOrdersActive = true;
      btnOrdersStatusFilter_Click(null, null);
      isRefreshOrdersActive = false;
    }
    #endregion

    #region Обработка пива
    /// <summary>
    /// Нажатие кнопки открытия информации
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnOpenInformation_Click(object sender, EventArgs e)
    {
      OpenInformation();
    }

    /// <summary>
    /// Обработка нажатия на кнопку пивных кранов
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnBeerTap_Click(object sender, EventArgs e)
    {
      HomeAction();
      // The tap query is lazy and is enumerated only on the first build below.
      opData.SetActiveGroup(-99, false);
      // Список кегельных кранов из Манагера
      IEnumerable<BeerTap> ltTaps = TeltaRexData.BeerTaps.Where(b => b.EStatus == EDictionaryStatus.Available && b.ObjectID == opData.Object.ID);
      // Признак, что кран подготовлен - выводим
      if (isPreparedBeerTaps)
      {
        foreach (var item in flpGoods.Controls.OfType<TeltaRexBeerTap>().Where(b => !b.Visible))
        {
          item.ChangeVisibleButtons();
        }
        return;
      }
      foreach (BeerTap beerTap in ltTaps)
      {
        // Перезаполняем кран для новой операции продажи
        beerTap.IsActive = false;
        TeltaRexBeerTap mdBeerTap = new TeltaRexBeerTap(beerTap, true);
        mdBeerTap.Height = (CurrentSettings_v2.BeerTapButtonHeight - 2);
        // Style 0 stretches each tap across the goods panel, one per row; any other style uses
        // fixed 110 px tiles.
        if (CurrentSettings_v2.BeerTapButtonStyle == 0)
        {
          mdBeerTap.Width = pGoods.Width;
          mdBeerTap.Margin = new Padding(1, 1, 0, 1);
        }
        else
        {
          mdBeerTap.Width = 110;
          mdBeerTap.Margin = new Padding(1);
        }
        // Removing before adding keeps exactly one ClickSpecial subscription per tap control.
        mdBeerTap.ClickSpecial -= MdBeerTap_ClickSpecial;
        mdBeerTap.ClickSpecial += MdBeerTap_ClickSpecial;
        flpGoods.Controls.Add(mdBeerTap);
      }
      // Set only after all taps are added, so the next click takes the show-hidden path.
      isPreparedBeerTaps = true;
    }
    #endregion

    /// <summary>
    /// Обработка правого клика при редактированию на форме оплаты
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnPayCash_MouseDown(object sender, MouseEventArgs e)
    {
      // The design menu opens at the cursor, and only on a right click while the interface is in
      // edit mode.
      if (e.Button == MouseButtons.Right && Front.IsEditInterface)
      {
        cmsDesign.Show(Control.MousePosition);
      }
    }

    /// <summary>
    /// Обработка изменения вида таблицы
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void chbOrdersView_Click(object sender, EventArgs e)
    {
      // In front mode 1 the view toggle does nothing.
      if (CurrentSettings_v2.FrontMode == 1)
      {
        return;
      }
      // The checkbox state is flipped by hand in both branches, so each click switches between the
      // two views.
      if (!chbOrdersView.Checked)
      {
        chbOrdersView.Text = $@"Вид{Environment.NewLine}С позициями";
        chbOrdersView.Checked = true;
        pOrders.Visible = true;
        // The positions view collapses the first column of tlpOrders and gives the second all the
        // width. It also hides the buttons that act on a single order.
        tlpOrders.ColumnStyles[0].Width = 0;
        tlpOrders.ColumnStyles[1].Width = 100;
        btnChangeStatus.Visible = false;
        btnEditOrder.Visible = false;
        btnSelectPartner.Visible = false;
        btnKitchenPrint.Visible = false;
        btnOrdersStatusFilter_Click(null, null);
      }
      else
      {
        chbOrdersView.Text = $@"Вид{Environment.NewLine}Списком";
        chbOrdersView.Checked = false;
        pOrders.Visible = false;
        tlpOrders.ColumnStyles[0].Width = 100;
        tlpOrders.ColumnStyles[1].Width = 0;
        btnChangeStatus.Visible = true;
        // The edit button comes back only when the DeliveryWork setting is true (true by default)
        // and the front mode is not 4.
        btnEditOrder.Visible = Configuration_v2.GetBool("DeliveryWork", true) && CurrentSettings_v2.FrontMode != 4;
        btnSelectPartner.Visible = true;
        btnKitchenPrint.Visible = true;
        // Both branches reload the orders so the newly shown view is filled at once.
        btnOrdersStatusFilter_Click(null, null);
      }
    }
  }
}
