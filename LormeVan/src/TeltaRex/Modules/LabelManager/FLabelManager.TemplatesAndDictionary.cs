/*
 * Builds label print data from the ticked rows of the dictionary grid and opens the FastReport
 * designer on either an embedded template or a stored template file. Rows reach the grid through
 * OpenDictionary, which shows a selection form and passes each chosen goods item, partner or user
 * to an AddDictionary overload. Goods rows merge quantities with an existing row, while an
 * existing partner or user row only becomes current. EditTemplate reads bsDictionary under a
 * temporary IsCheck filter and then removes it. The methods share bsDictionary, the labels
 * counters, priceGroupId, isGoodsAttributes and SelectedMethod, which the button handlers set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using FastReport;
using FastReport.Design;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.Resources;
using LormeVan.UI;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
  public partial class FLabelManager : Form
  {
    #region Private drawing method

    /// <summary>
    /// With IsNewTemplate the designer opens the embedded resource named by templateName; otherwise
    /// it opens the file in the FilePath column of the current bsTemplates row. In both cases the
    /// same print data is registered as sample data under the names Goods_v2, Organizations_v2,
    /// Users_v2 and Partners_v2.
    /// </summary>
    private void EditTemplate(bool IsNewTemplate = false, string templateName = "")
    {
      var ids = string.Empty;

      // Фильтруем таблицу с включенным флажком IsEnabled.
      bsDictionary.Filter = $"IsCheck = {true}";

      foreach (DataRowView rowView in bsDictionary)
      {
        ids = string.IsNullOrWhiteSpace(ids) ? rowView["ID"].ToString() : $"{ids},{rowView["ID"].ToString()}";
      }

      // Обнуляем значения переменных класса
      labels.StartDocNumber = 0;
      labels.EndDocNumber = 0;
      labels.TypeOperation = 0;
      labels.ObjectOperation = 0;

      // Организация
      var org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == (int)cbOrganization.SelectedValue);

      // Лейбл из списка товаров
      var printData = new PrintData();

      printData.Organizations.Add(org);

      // In goods-in-operations mode the labels come from a document number range and an operation
      // type and object stored in labels, so the designer only gets the first five goods as sample
      // data.
      if (SelectedMethod == "tpGoodsInOperations")
      {
        // int.TryParse stores 0 when the text is not a number, so an empty range box leaves
        // StartDocNumber or EndDocNumber at 0.
        int.TryParse(tbRangeMin.Text, out labels.StartDocNumber);
        int.TryParse(tbRangeMax.Text, out labels.EndDocNumber);
        labels.TypeOperation = (int)cbTypeOperation.SelectedValue;
        labels.ObjectOperation = (int)cbObjects.SelectedValue;

        printData.Goods = TeltaRexData.Goods.Take(5).ToList();
      }
      else
      {
        // An empty goods cache is filled with price group 2 before the ticked rows are matched
        // against it.
        if(TeltaRexData.Goods.Count == 0)
          TeltaRexData.LoadGoods(2);

        // The IsCheck filter is still active here, so Count counts only ticked rows; with none
        // ticked, the designer gets five sample goods with their barcodes instead.
        if (bsDictionary.Count > 0)
        {


          foreach (DataRowView rowView in bsDictionary)
          {
            // A DBNull or unreadable IsCheck value parses as false, so such a row is skipped even
            // though the filter let it through.
            bool.TryParse(rowView["IsCheck"].ToString(), out var isChecked);

            if (isChecked && int.TryParse(rowView["ID"].ToString(), out var goodId))
            {
              // Each good is deep-cloned, so the properties, alcohols, capacity and attributes set
              // below change the copy and not the entry cached in TeltaRexData.Goods.
              var good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId)
                    .GetDeepClone();

              // 1. Свойствами нельзя делать лейблы без параметров, иначе мы не поймем откуда пришли
              // Свойства нужны для печати лейбла с параметрами
              // Свойства - это свойства номенклатуры, в этом проблема.
              if (good != null)
              {
                // Properties are filled from GoodProperties only when the clone has none, and that
                // list is cloned as well.
                if (good.Properties == null || !good.Properties.Any())
                  good.Properties =
                  TeltaRexData.GoodProperties.Where(g => g.GoodID == good.ID).ToList().GetDeepClone();

              good.Alcohols =
                TeltaRexData.Alcohols.Where(a => a.GoodID == good.ID).ToList();

              // Alcohols was just assigned from ToList, so it is not null; with two alcohol
              // records, for example, Capacity becomes the first record's Capacity as a string.
              good.Property.Capacity = good.Alcohols?.Count == 0 ? good.Property.Capacity : $"{good.Alcohols.First().Capacity}";

              // The selected index of the combo box is cast straight to ETypeQuantityPrint, so the
              // combo items must stay in the enum's order.
              var typePrintLabel = (ETypeQuantityPrint)cbQuantityLabels.SelectedIndex;

              if (typePrintLabel == ETypeQuantityPrint.Quantity || typePrintLabel == ETypeQuantityPrint.Pack)
              {
                // Index 1 takes the count from the ForPrint column and any other index takes it
                // from Quantity. Convert.ToInt32 rounds a decimal to the nearest integer, with
                // halves going to the even value, so 2.5 gives 2 labels.
                int quantity = cbQuantityLabels.SelectedIndex == 1
                    ? Convert.ToInt32(rowView["ForPrint"])
                    : Convert.ToInt32(rowView["Quantity"]);

                
                // A count of zero adds nothing for this row, so it prints no label.
                if (quantity != 0)
                {
                  // In attribute mode the clone keeps only the single attribute whose ID is in the
                  // row's AttributeID column, and that attribute's Quantity is set to the label
                  // count.
                  if(isGoodsAttributes)
                  {
                    good.Attributes?.Clear();

                    good.Attributes = good.Attributes == null ? new List<GoodAttribute_v3>() : good.Attributes;

                    int attributeId = Convert.ToInt32(rowView["AttributeID"]);
                    good.Attributes.Add(TeltaRexData.Attributes.Where(a => a.GoodID == good.ID && a.ID == attributeId).FirstOrDefault().GetDeepClone());

                    foreach (GoodAttribute_v3 a in good.Attributes)
                    {
                      a.Quantity = quantity;
                    }
                  }

                  // The same good instance is added once per label, so a count of 3 puts three
                  // references to one object into Goods.
                  for (var i = 0; i < quantity; i++)
                    printData.Goods.Add(good);
                }
              }
              else
              {
                // In the other print modes each ticked row gives exactly one label; in attribute
                // mode its single attribute gets Quantity 1.
                if(isGoodsAttributes)
                {
                  if(good.Attributes != null)
                  {
                    good.Attributes.Clear();
                  }

                  good.Attributes = good.Attributes == null ? new List<GoodAttribute_v3>() : good.Attributes;

                  int attributeId = Convert.ToInt32(rowView["AttributeID"]);
                  good.Attributes.Add(TeltaRexData.Attributes.Where(a => a.GoodID == good.ID && a.ID == attributeId).FirstOrDefault().GetDeepClone());

                  foreach (GoodAttribute_v3 a in good.Attributes)
                  {
                    a.Quantity = 1;
                  }

                  printData.Goods.Add(good);
                }
                else
                {
                  printData.Goods.Add(good);
                }
              }
            }
            }
          }
        }
        else
        {
          printData.Goods = TeltaRexData.Goods.Take(5).ToList();

          // Каждый должен получть информацию о штрихкодах
          GoodBarcode.GetAll();

          // Each of the five sample goods takes its barcodes from TeltaRexData.Barcodes by
          // matching GoodID.
          foreach (var good in printData.Goods)
          {
            good.Barcodes = TeltaRexData.Barcodes.Where(x => x.GoodID == good.ID).ToList();
          }
        }

        // Users and partners are passed only as sample data, with at most five of each.
        printData.Users = TeltaRexData.Users.Take(5).ToList();

        // Partners are loaded only when the cache is empty, before the first five are taken.
        if (TeltaRexData.Partners.Count == 0)
          Partner_v3.GetAll();

        printData.Partners = TeltaRexData.Partners.Take(5).ToList();

        // Properties and contacts are loaded for each sample partner, so templates can show those
        // fields in the designer.
        foreach (var partner in printData.Partners)
        {
          PartnerProperty.GetAll(partner);
          PartnerContact.GetAll(partner);
        }
      }

      // The ticked rows are read: the list shows every row again, unticked ones included, as after printing.
      bsDictionary.RemoveFilter();

        if (IsNewTemplate)
      {
        var assembly = Assembly.GetExecutingAssembly();

        // Through the CustomSaveDialog handler, saving in the designer goes through
        // Es_CustomSaveDialog; the handler is unsubscribed only after the designer and
        // LoadTemplate have run.
        var es = new EnvironmentSettings();
        es.CustomSaveDialog += Es_CustomSaveDialog;

        // The resource name is built as LormeVan.LabelsTemplates.<templateName>.frx, so
        // templateName must match an embedded .frx file exactly.
        using (var s = assembly.GetManifestResourceStream($"LormeVan.LabelsTemplates.{templateName}.frx"))
        using (var report = new Report())
        {
          report.Load(s);

          // PrintData
          report.RegisterData(printData.Goods, "Goods_v2");
          report.RegisterData(printData.Organizations, "Organizations_v2");
          report.RegisterData(printData.Users, "Users_v2");
          report.RegisterData(printData.Partners, "Partners_v2");

          // PreparingFastReport is called after all four data sources are registered and before
          // the designer opens.
          PrintData.PreparingFastReport(report);

          report.Design();
        }

        LoadTemplate();

        es.CustomSaveDialog -= Es_CustomSaveDialog;
      }
      else
      {
        using (var report = new Report())
        {
          // This branch needs a current row in bsTemplates, since its FilePath column is cast and
          // read without a check.
          report.Load(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());

          // PrintData
          report.RegisterData(printData.Goods, "Goods_v2");
          report.RegisterData(printData.Organizations, "Organizations_v2");
          report.RegisterData(printData.Users, "Users_v2");
          report.RegisterData(printData.Partners, "Partners_v2");

          PrintData.PreparingFastReport(report);
          report.Design();
        }
      }
    }

    /// <summary>
    ///     In the event CustomSaveDialog
    /// </summary>
    private void Es_CustomSaveDialog(object sender, OpenSaveDialogEventArgs e)
    {
      // The save dialog opens in the label template folder, shows only .frx files and starts with
      // the name the designer proposed. Cancelling sets e.Cancel, and the chosen name is written
      // back to e.FileName.
      using (var fileDialog = new SaveFileDialog())
      {
        fileDialog.InitialDirectory = Paths.GetPathTemplateLabel;
        fileDialog.Filter = "Report files (*.frx)|*.frx";
        fileDialog.FileName = e.FileName;

        e.Cancel = fileDialog.ShowDialog() != DialogResult.OK;
        e.FileName = fileDialog.FileName;
      }
    }

    private void dgvTemplates_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void btnSelectedGoods_Click(object sender, EventArgs e)
    {
      // The button's Tag holds a tab name, which becomes SelectedMethod and is also the tab to
      // move to.
      SelectedMethod = ((Button)sender).Tag.ToString();

      MoveNextTab(SelectedMethod);
    }

    private void OpenDictionary(ECodeDataType eCodeDataType = ECodeDataType.Articles, string textSearch = "")
    {
      // The dictionary form opens in multiple-selection mode for the requested data type and uses
      // the current priceGroupId.
      using (var dic = new FDictionary(textSearch, "", false)
      {
        TypeData = (int)eCodeDataType,
        TypeChange = (int)ETypeChangeDataDictionary.MultipleUpDown,
        PriceGroupID = priceGroupId
      }) // Лейблы. Два раза кликнул и получил список	выбранных элементов
      {
        if (dic.ShowDialog(this) != DialogResult.OK)
          return;

        // Nothing changes when the dialog is cancelled or returns no selection.
        if (dic.selectedItems == null || dic.selectedItems.Count == 0)
          return;

        // Each selected item is cast to the type that matches eCodeDataType, so the requested type
        // and the returned items must agree.
        if (eCodeDataType == ECodeDataType.Users)
          foreach (var item in dic.selectedItems)
          {
            var user = (User_v3)item;

            AddDictionary(user);
          }
        else if (eCodeDataType == ECodeDataType.Partners)
          foreach (var item in dic.selectedItems)
          {
            var partner = (Partner_v3)item;

            AddDictionary(partner);
          }
        else if (eCodeDataType == ECodeDataType.Articles)
          foreach (var item in dic.selectedItems)
          {
            var good = (Good_v3) item ;

            // The good's own Quantity is passed, and its PriceOut is rounded to two decimals away
            // from zero, so 12.345 becomes 12.35.
            AddDictionary(good, good.Quantity, Math.Round(good.PriceOut, 2, MidpointRounding.AwayFromZero));
          }

        // EndEdit commits the last row started with AddNew.
        bsDictionary.EndEdit();
      }
    }

    private void AddDictionary(Good_v3 good, decimal? quantity = null, decimal? price = null)
    {
      // Если установлен режим с товарами с характеристиками, выводим только товары с характеристиками.
      if (isGoodsAttributes)
      {
        // In attribute mode a good without attributes is rejected with an error message and adds
        // no row.
        if (good.TypeID != (int)EGoodType.WithAttributes)
        {
          AppLogs.MessageLog(Lang.ВыбранныйРежимПозволяетДобавитьТолькоТоварыСХарактеристиками,
            ELogStatus.Error, true);
          return;
        }

        Item item = new Item(good);

        OperationData opData = new OperationData();
        // The stock object is the active user's object when one is set, otherwise the first object
        // with the current price group; that object's store rows are passed to the attributes
        // form.
        opData.Object = CurrentSettings_v2.ActiveUser.ObjectID != 0 ? TeltaRexData.Objects.FirstOrDefault(s => s.ID == CurrentSettings_v2.ActiveUser.ObjectID) : TeltaRexData.Objects.FirstOrDefault(s => s.PriceGroupID == priceGroupId);
        opData.store = TeltaRexData.Store.Where(s => s.ObjectID == opData.Object.ID).ToList();

        FAttributes f = new FAttributes(item, opData);
        
        // The scope created for the attributes form is disposed as soon as its dialog closes, on
        // OK or on cancel.
        using(DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(f))
        {
          if (f.ShowDialog(this) != DialogResult.OK)
            return;
        }

        // Each chosen attribute is merged on the pair of ID and AttributeID, so one good can have
        // several rows; an existing row with quantity 2 plus a selection of 3 gives 5.
        foreach (var attr in f.selectedAttributes)
        {
          quantity = attr.Quantity;

          bsDictionary.Filter = $"[ID] = {attr.GoodID} AND [AttributeID] = {attr.ID}";

          if (bsDictionary.Count > 0)
          {
            // Устанавливаем указатель на первый элемент списка
            bsDictionary.Position = 0;
            DataRowView dr = (DataRowView)bsDictionary.Current;
            dr["Quantity"] = (decimal)dr["Quantity"] + quantity;
          }
          else
          {
            var drv = (DataRowView)bsDictionary.AddNew();
            drv["IsCheck"] = true;
            drv["ID"] = attr.GoodID;
            drv["AttributeID"] = attr.ID;
            drv["PrintName"] = $"[{attr.Value}] " + good.PrintName;
            drv["Barcode"] = attr.Barcode;
            drv["MeasureMain"] = attr.Measure;
            drv["PriceOut"] = attr.PriceOut;
            drv["Quantity"] = quantity;
            drv["ForPrint"] = 1;
            bsDictionary.EndEdit();
          }
        }

        // The filter is removed so the grid shows all rows again, and the return skips the path
        // for goods without attributes.
        bsDictionary.RemoveFilter();
        return;
      }

      // With an object set, the quantity comes from that object's stock and the price from the
      // object's price group; without one, from the first stock row of the good and from
      // priceGroupId. A missing price becomes 0.
      int objectID = CurrentSettings_v2.ActiveUser.ObjectID;

      if (objectID != 0)
      {
        quantity = quantity.HasValue
            ? quantity
            : TeltaRexData.Store.FirstOrDefault(s => s.GoodID == good.ID && s.ObjectID == objectID).Quantity;

        var curObject = TeltaRexData.Objects.FirstOrDefault(s => s.ID == objectID);

        price = price.HasValue ? price : TeltaRexData.Prices.FirstOrDefault(s => s.GoodID == good.ID && s.PriceGroupID == curObject.PriceGroupID)?.Price ?? 0;
      }
      else
      {
        quantity = quantity.HasValue ? quantity : TeltaRexData.Store.FirstOrDefault(s => s.GoodID == good.ID).Quantity;

        price = price.HasValue ? price : TeltaRexData.Prices.FirstOrDefault(s => s.GoodID == good.ID && s.PriceGroupID == priceGroupId)?.Price ?? 0;
      }

      // Если с данным id есть данные в текущей таблице то добавляем количество.
      var index = bsDictionary.Find("ID", good.ID);
      // A good already in the list only gets its quantity increased and becomes the current row,
      // so adding the same good twice keeps a single row.
      if (index != -1)
      {
        bsDictionary.Position = index;
        DataRowView dr = (DataRowView)bsDictionary.Current;
        dr["Quantity"] = (decimal)dr["Quantity"] + quantity;
      }
      else
      {
        var drv = (DataRowView)bsDictionary.AddNew();
        drv["IsCheck"] = true;
        drv["ID"] = good.ID;
        drv["PrintName"] = good.PrintName;
        drv["Barcode"] = good.Barcode;
        drv["MeasureMain"] = good.MeasureMain;
        drv["PriceOut"] = price;
        drv["Quantity"] = quantity;
        // Each new row starts with one label to print in ForPrint.
        drv["ForPrint"] = 1;
      }
    }

    private void AddDictionary(Partner_v3 partner)
    {
      // Если с данным id есть данные в текущей таблице то пропускаем его добавить ещё раз
      var index = bsDictionary.Find("ID", partner.ID);
      // A partner already in the list is only made the current row; no second row is added.
      if (index != -1)
      {
        bsDictionary.Position = index;
        return;
      }

      var drv = (DataRowView)bsDictionary.AddNew();
      drv["IsCheck"] = true;
      drv["ID"] = partner.ID;
      drv["PrintName"] = partner.PrintName;
      drv["CardNumber"] = partner.CardNumber;
      drv["ForPrint"] = 1;
    }

    private void AddDictionary(User_v3 user)
    {
      // Если с данным id есть данные в текущей таблице то пропускаем его добавить ещё раз
      var index = bsDictionary.Find("ID", user.ID);
      if (index != -1)
      {
        bsDictionary.Position = index;
        return;
      }

      var drv = (DataRowView)bsDictionary.AddNew();
      drv["IsCheck"] = true;
      drv["ID"] = user.ID;
      drv["PrintName"] = user.PrintName;
      // The card number column gets the user's CardNumberDecrypt value.
      drv["CardNumber"] = user.CardNumberDecrypt;
      drv["ForPrint"] = 1;
    }

    private void btnRightAction_Click(object sender, EventArgs e)
    {
      var selectedTabName = tcMain.SelectedTab.Name;

      // On the methods tab, edit mode is switched on and the templates tab opens; on the selected
      // goods tab the next step is templates; on the templates or all goods tab the labels are
      // printed.
      if (selectedTabName == nameof(tpMethods))
      {
        SelectedMethod = nameof(tpMethods);
        IsEditTemplate = true;

        MoveNextTab(nameof(tpTemplates));
      }
      else if (selectedTabName == nameof(tpSelectedGoods))
      {
        MoveNextTab(nameof(tpTemplates));
      }
      else if (selectedTabName == nameof(tpTemplates) || selectedTabName == "tpAllGoods")
      {
        PrintLabel();
      }
    }

    private void LoadGoods()
    {
      // Проверяем текущия ценовую группу, есоли она отличается от до
      var curiPriceGroupId = CurrentSettings_v2.PriceGroupID;
      // priceGroupId takes the value from the settings only while it is still 0, and becomes 2
      // when both are 0.
      if (curiPriceGroupId != 0 && priceGroupId == 0)
      {
        priceGroupId = curiPriceGroupId;
      }

      // The price group can be changed only when the active user has no object.
      cbPriceGroup.Enabled = CurrentSettings_v2.ActiveUser.Object == null;
      priceGroupId = priceGroupId == 0 ? 2 : priceGroupId;
      cbPriceGroup.SelectedValue = priceGroupId;

      // Stock quantities for the active user's object are loaded before the goods with their
      // prices.
      GoodStore.GetQuantities_v2(CurrentSettings_v2.ActiveUser.ObjectID);

      // Грузим с указанной ценой
      TeltaRexData.LoadGoods(priceGroupId);

      // Загружаем подсказки в поиск
      LoadAutoCompleteSource();
    }

    /// <summary>
    ///     Загрузить подсказку в поиск по клиентам
    /// </summary>
    private void LoadPartners()
    {
      // Загружаем всех клиентов
      Partner_v3.GetAll();

      // Добавить в источник данных массив клиентов для подсказки
      var customDataSource = new AutoCompleteStringCollection();
      // OfType<string> drops partners whose DisplayName is null, so AddRange gets no null entries.
      customDataSource.AddRange(TeltaRexData.Partners.Select(u => u.DisplayName).OfType<string>().ToArray());
      tbSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      tbSearch.AutoCompleteCustomSource = customDataSource;
      tbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
    }

    /// <summary>
    ///     Загрузить подсказку в поиск по пользователям
    /// </summary>
    private void LoadUsers()
    {
      // Загрузить всех пользователей
      User_v3.GetUsers();

      // Добавить в источник данных массив пользователей для подсказки
      var customDataSource = new AutoCompleteStringCollection();
      customDataSource.AddRange(TeltaRexData.Users.Select(u => u.DisplayName).OfType<string>().ToArray());
      tbSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      tbSearch.AutoCompleteCustomSource = customDataSource;
      tbSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
    }

    #endregion Private drawing method
  }
}
