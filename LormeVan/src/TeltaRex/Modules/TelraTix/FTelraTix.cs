/*
 * Works as a goods-receiving screen: it builds a group tree from the goods groups table, creates
 * one button per available good of a group the first time that group is selected, and turns a
 * button click into an operation through FAttributeAdd, then prints a label with FastReport. The
 * constructor's order matters: the tree is filled before Deserializing restores expansion and
 * selection from JSON, partner and object are resolved before the goods table is loaded with the
 * resulting price group, and only then are buttons created. The shared op field carries the last
 * good and attribute from btnGood_Click to btnPrintLastLabel_Click. Serializing runs on every
 * FormClosing, so the next opening restores the state.
 */
using FastReport;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.LabelManager;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Properties;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LormeVan.TeltaRex.Modules.TelraTix
{
    /// <summary>
    /// Экранная форма МегаХенд
    /// </summary>
    public partial class FTelraTix : Form
    {
        /// <summary>
        /// Passed to FAttributeAdd with every operation created from a goods button.
        /// </summary>
        private const string Note = "Операция создана из модуля МегаХенд";
        /// <summary>
        /// Button size is shared by AddButton, by the grid math in AreaGoods and by the scroll
        /// buttons, which move one button height per click.
        /// </summary>
        private const int ButtonGoodHeight = 56;
        private const int ButtonGoodWidth = 110;

        /// <summary>
        /// Идентификатор выбранного объекта. Объект для какой операции происходит сбор данных?
        /// </summary>
        private int ObjectID { get; set; }
        
        /// <summary>
        /// Код выбранного объекта
        /// </summary>
        private string ObjectCode { get; set; }
        
        /// <summary>
        /// Префикс документа воронка
        /// </summary>
        private string ObjectDocPrefix { get; set; }
        
        /// <summary>
        /// Ценовая группа применяемая к выбранному объекту. Вводится при создании или редактировании объекта
        /// </summary>
        private int ObjectPriceGroupID { get; set; }
        
        /// <summary>
        /// Отображаемое выбранного объекта
        /// </summary>
        private string ObjectDisplayName { get; set; }
        
        /// <summary>
        /// Ранее выбранная ценовая группа
        /// </summary>
        private int PriceGroupID { get; set; }

        /// <summary>
        /// Количество невидимых товаров для скролинга
        /// </summary>
        private int CountNotVisibleGood { get; set; }
        private BindingSource bsConfiguration = new BindingSource();
        private BindingSource bsGoods = new BindingSource();
        private int CountButtonVisibleArea { get; set; }
        private int CurrentDocNumber { get; set; }
        private DataSet dsGlobalData;
        private DataTable dtGoodsGroups;
        private DataTable dtProperties;
        private BindingSource bsPartners;
        private BindingSource bsObjects = new BindingSource();
        /// <summary>
        /// Starts as the default partner with ID 1, set in the constructor; SelectPartner changes
        /// its ID, name and price group in place.
        /// </summary>
        private Partner_v2 partner;
        /// <summary>
        /// One Operation object reused for every good click; its fields are overwritten each time,
        /// so after a click it describes only the latest good.
        /// </summary>
        private Operation op = new Operation();
        /// <summary>
        /// Passed by ref to the FAttributeAdd constructor, which can therefore write a value back
        /// into this field.
        /// </summary>
        private int WasteDocNumber;
        /// <summary>
        /// Stays true until the first good is confirmed in FAttributeAdd; then btnGood_Click locks
        /// the header controls once and sets it to false.
        /// </summary>
        private bool IsFirstGood = true;
        private Labels labels = new Labels();
        /// <summary>
        /// Group IDs whose buttons already exist in flpGoods; ShowHideGoodsButtons checks it so
        /// each group's buttons are created only once per form.
        /// </summary>
        private List<int> loadGoods = new List<int>();

        /// <summary>
        /// Ещё окно загрузки. Делать всё предварительно, так если что-то пойдёт не так, то будет вывед MessageBox о проблеме
        /// </summary>
        /// <param name="mainForm">Главныое окно программы</param>
        /// <param name="dsGlobalData">Данные из глобального хранилища программы</param>
        public FTelraTix(Form mainForm, DataSet dsGlobalData = null)
        {
            // dsGlobalData must not be null despite the default: its tables are read a few lines
            // below. The labels helper gets the same DataSet so printed labels use the same data.
            this.dsGlobalData = dsGlobalData;
            labels.dsGlobalData = dsGlobalData;

            bsPartners = new BindingSource();
            bsConfiguration.DataSource = dsGlobalData.Tables[nameof(Configuration)];
            bsConfiguration.Sort = "KeyName";
            bsObjects.DataSource = dsGlobalData.Tables[nameof(Objects)];
            bsObjects.Sort = $"{nameof(Objects.ID)}";
            bsPartners.DataSource = dsGlobalData.Tables[nameof(ECodeDataType.Partners)];
            bsPartners.Sort = $"{nameof(Partners.ID)}";
            // Loaded once and handed to every Good_v2.GetGood call in CreateButtonsGood_v2.
            dtProperties = Good_v2.GetAllProperties();

            //Инициализация всех контролов
            InitializeComponent();
            // Lets the form receive key events before the focused control does.
            KeyPreview = true;

            //Получение групп товаров
            dtGoodsGroups = DictionaryGroups.GetGroups(ECodeDataType.Goods);
            // The tree must exist before Deserializing runs, because that method restores expanded
            // and selected nodes by walking tvDictionary.
            FillTreeView(tvDictionary, dtGoodsGroups);
            //Передача фокуса первому элемента в дереве
            tvDictionary.Select();
            // Needs at least one root group; with an empty groups table Nodes[0] throws.
            tvDictionary.SelectedNode = tvDictionary.Nodes[0];

            //По умолчанию. Для всех чеков
            int position = -1;
            // Default partner used when there is no cached state; Deserializing may replace the
            // ID.
            partner = new Partner_v2{ID = 1 };           

            //Обратится список в кеше, если есть запись в кеше, заполняем форму этой информацией. см класс SerializationData
            Deserializing();

            //Смена клиента
            bsPartners.RemoveFilter();
            // Filter is removed first so Find searches all partners; on -1 the label keeps its
            // designer text and the partner price group stays at zero.
            position = bsPartners.Find(nameof(Partners.ID), partner.ID);
            if (position != -1)
            {
                bsPartners.Position = position;
                partner.DisplayName = ((DataRowView)bsPartners.Current)[nameof(Partners.DisplayName)].ToString();
                lblClient.Text = $"Партнёр:{partner.DisplayName}";
                partner.PriceGroupID = (int)((DataRowView)bsPartners.Current)[nameof(Partners.PriceGroupID)];
                // ObjectPriceGroupID is still zero at this point unless set earlier, so the price
                // group is computed again once the object is known.
                PriceGroupID = GetPriceGroup.PriceGroupID2(1, partner.PriceGroupID, ObjectPriceGroupID);
            }

            //Если ранее был указан объект или задан по умолчанию, то его заполним
            int objID = CurrentSettings_v2.ObjectID;
            // A non-zero object from the current settings overrides the ObjectID read from the
            // cache, and lblObject is disabled so the object cannot be changed by clicking it.
            if (objID != 0)
            {
                ObjectID = objID;
                ObjectDocPrefix = CurrentSettings_v2.ObjectDocPrefix;         
                ObjectPriceGroupID = CurrentSettings_v2.PriceGroupID;
                ObjectDisplayName = CurrentSettings_v2.ObjectDisplayName;
                lblObject.Text = $"Объект: {ObjectDisplayName}";
                lblObject.Enabled = false;
                PriceGroupID = GetPriceGroup.PriceGroupID2(1, partner.PriceGroupID, ObjectPriceGroupID);
                //получим код объекта для создания штриход этикетки товара
                position = bsObjects.Find(nameof(Objects.ID), ObjectID);
                if (position != -1)
                {
                    ObjectCode = ((DataRowView)bsObjects.Current)[nameof(Objects.Code)].ToString();
                }
            }
            //Указываем объект в который происходит заказ
            if (ObjectID == 0)
            {
                SelectObject();
            }
            else
            {
                // The object row is re-read so prefix, price group, name and code come from the
                // Objects table rather than from the stored settings.
                position = bsObjects.Find(nameof(Objects.ID), ObjectID);
                if (position != -1)
                {
                    bsObjects.Position = position;
                    ObjectDocPrefix = ((DataRowView)bsObjects.Current)[nameof(Objects.DocPrefix)].ToString();
                    ObjectPriceGroupID = (int)((DataRowView)bsObjects.Current)[nameof(Objects.PriceGroupID)];
                    ObjectDisplayName = ((DataRowView)bsObjects.Current)[nameof(Objects.DisplayName)].ToString();
                    lblObject.Text = $"Объект: {ObjectDisplayName}";
                    PriceGroupID = GetPriceGroup.PriceGroupID2(1, partner.PriceGroupID, ObjectPriceGroupID);
                    ObjectCode = ((DataRowView)bsObjects.Current)[nameof(Objects.Code)].ToString();
                }
            }

            //Заполняем глобальную статическую таблицу всех товаров
            Good_v2.GetGoods(dsGlobalData, ObjectID, PriceGroupID);
            bsGoods.DataSource = dsGlobalData.Tables[ECodeDataType.Goods.ToString()];
            // Sorting by DisplayName gives alphabetical button order within a group.
            bsGoods.Sort = $"{nameof(Goods.DisplayName)}";

            // The selected node's Tag holds a group ID, put there by FillTreeView; it may be a
            // node restored by Deserializing.
            CreateButtonsGood_v2((int)tvDictionary.SelectedNode.Tag);

            //дата последней запуска цикла скидок по группе МегаХенд. Если прошло больше 14 дней с последнего запуска, то появится возможность запустить цикл
            if (CurrentSettings_v2.TelraTixDiscount == "-1") //разрешить первый запуск цикла скидок без ограничений
            {
                btnTelraTixDiscount.Text = $"Старт скидок";
                btnTelraTixDiscount.Enabled = true;
            }
            else
            {
                // The date is read back with the current culture. It was written by
                // ToShortDateString in btnTelraTixDiscount_Click, so both steps must run under the
                // same culture.
                if (!DateTime.TryParse(CurrentSettings_v2.TelraTixDiscount, out var dbDateDiscount))
                {
                    AppLogs.MessageLog("Не удается получить дату цикла скидок", ELogStatus.Error);
                }
                else
                {
                    btnTelraTixDiscount.Text = $"Скидки запущены [{CurrentSettings_v2.TelraTixDiscount}]";
                    DateTime dateNow = DateTime.Now;
                    // Whole days between now and the stored date, taken as an absolute value so a
                    // stored date in the future counts too; for example a date exactly 14 days
                    // before today gives 14 and the button is enabled again.
                    if (Math.Abs((dateNow - dbDateDiscount).Days) >= 14)
                    {
                        btnTelraTixDiscount.Text = $"Старт скидок";
                        btnTelraTixDiscount.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the form and all its child controls
        /// double-buffered, which reduces flicker when many goods buttons are shown or hidden at
        /// once.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return createParams;
            }
        }

        /// <summary>
        /// Clears the tree and adds the root groups (ParentID = 0) ordered by Sort and then Name;
        /// each node's Tag holds the group ID, and FillNode adds its children recursively.
        /// </summary>
        private void FillTreeView(TreeView treeView, DataTable dt)
        {
            treeView.Nodes.Clear();

            DataView dvLevel = new DataView(dt);
            dvLevel.Sort = "[Sort], [Name]";
            dvLevel.RowFilter = $"{nameof(Groups.ParentID)} = 0";

            foreach (DataRowView dataRowViewLevel in dvLevel)
            {
                TreeNode currentNode = new TreeNode(dataRowViewLevel[nameof(Groups.Name)].ToString());
                currentNode.Tag = dataRowViewLevel[nameof(Groups.ID)];
                treeView.Nodes.Add(currentNode);
                FillNode(currentNode, dt);
            }
        }

        /// <summary>
        /// Builds a new filtered view of the whole table for each node and recurses, so recursion
        /// depth equals the depth of the group hierarchy; it relies on the ParentID links forming a
        /// tree.
        /// </summary>
        private void FillNode(TreeNode parentNode, DataTable dt)
        {
            DataView dvLevel = new DataView(dt);
            dvLevel.Sort = "[Sort], [Name]";
            dvLevel.RowFilter = $"{nameof(Groups.ParentID)} = {parentNode.Tag}";

            foreach (DataRowView dataRowViewLevel in dvLevel)
            {
                TreeNode currentNode = new TreeNode(dataRowViewLevel[nameof(Groups.Name)].ToString());
                currentNode.Tag = dataRowViewLevel[nameof(Groups.ID)];
                parentNode.Nodes.Add(currentNode);
                FillNode(currentNode, dt);
            }
        }

        /// <summary>
        /// Nodes without a Tag are ignored; every node built by this form has its group ID as Tag.
        /// </summary>
        private void TvDictionary_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
                return;
            ShowHideGoodsButtons((int)e.Node.Tag);
        }

        /// <summary>
        /// Setting the filter replaces the previous one, so after this call bsGoods holds only the
        /// available goods of this group, and bsGoods.Count in AreaGoods reflects it.
        /// </summary>
        private void CreateButtonsGood_v2(int groupID)
        {
            bsGoods.Filter = $"{nameof(Goods.Status)} = {(int)EDictionaryStatus.Available} AND {nameof(Goods.GroupID)} = {groupID}";

            // Recorded before any buttons exist, so a group with no available goods is still
            // marked as loaded and is not queried again.
            loadGoods.Add(groupID);
            //Создаем кнопки исходя из полученных данных
            int iGood = 0;
            foreach (DataRowView dataRowViewGood in bsGoods)
            {
                // Each Good_v2 shares bsGoods; Position is moved to the index of the row being
                // enumerated before GetGood is called.
                Good_v2 good = new Good_v2 { ID = Convert.ToInt32(dataRowViewGood[nameof(Goods.ID)]), bsDictionary = bsGoods };

                good.bsDictionary.Position = iGood;
                good.GetGood(dtProperties, false, false);
                iGood++;
                AddButton(good, groupID);
            }
        }

        /// <summary>
        /// Добавим кнопку товара в панель
        /// </summary>
        /// <param name="good">Ссылка на товар</param>
        private void AddButton(Good_v2 good, int groupID)
        {
            // Creates one fixed-size button for the good; its Tag holds the Good_v2, which
            // btnGood_Click and ShowHideGoodsButtons read back, and it starts visible only when
            // the good belongs to the given group.
            ButtonNotFocus newButton = new ButtonNotFocus();
            newButton.FlatStyle = FlatStyle.Flat;
            newButton.BackColor = Color.AntiqueWhite;
            newButton.Margin = new Padding(0);
            newButton.Width = ButtonGoodWidth;
            newButton.Height = ButtonGoodHeight;
            newButton.Name = $"GoodID{good.ID}";
            newButton.Tag = good;
            newButton.Text = good.DisplayName;
            newButton.Visible = good.GroupID == groupID;
            newButton.Cursor = Cursors.Hand;
            ttMain.SetToolTip(newButton, good.DisplayName);
            newButton.Click += btnGood_Click;
            newButton.FlatAppearance.BorderSize = 1;
            newButton.FlatAppearance.BorderColor = Color.White;
            // Appended after existing buttons, so buttons of groups loaded later follow earlier
            // ones in the panel; visibility decides which group is seen.
            flpGoods.Controls.Add(newButton);
        }

        /// <summary>
        /// В процессе выбора товара кнопки будут подменяться. Скролинг панели кнопок будет изменяться
        /// </summary>
        /// <param name="groupID">Скрыть или показать кнопки из группы</param>
        private void ShowHideGoodsButtons(int groupID)
        {
            // Lazy creation: the group's buttons are built on its first selection only.
            if (loadGoods.IndexOf(groupID) == -1)
            {
                CreateButtonsGood_v2(groupID);
            }
            // Layout is suspended so that changing many Visible flags causes a single relayout at
            // the end.
            flpGoods.SuspendLayout();
            // Every control in flpGoods is a ButtonNotFocus added by AddButton, so the cast in
            // foreach holds.
            foreach (ButtonNotFocus button in flpGoods.Controls)
            {
                if (button.Tag == null)
                    continue;
                button.SuspendLayout();
                Good_v2 good = (Good_v2)button.Tag;
                // Buttons of deleted or interim goods keep whatever visibility they had;
                // ResumeLayout is still called so each SuspendLayout is balanced.
                switch ((EDictionaryStatus)good.Status)
                {
                    case EDictionaryStatus.Deleted:
                    case EDictionaryStatus.Interim:
                        button.ResumeLayout();
                        continue;
                }

                button.Visible = ((Good_v2)button.Tag).GroupID == groupID ;
                button.ResumeLayout();
            }
            flpGoods.ResumeLayout();
            flpGoods.Invalidate();
        }

        /// <summary>
        /// Requires a non-blank cycle name, fills op from the clicked good with quantity 1, and
        /// opens FAttributeAdd with the current document number; only on OK is the document number
        /// taken back and a label printed.
        /// </summary>
        private void btnGood_Click(object sender, EventArgs eventArgs)
        {
            if (string.IsNullOrWhiteSpace(tbAttributeGroup.Text))
            {
                AppLogs.MessageLog("Имя цикла не может быть пустым", ELogStatus.Error, true);
                tbAttributeGroup.Focus();
                return;
            }

            Good_v2 good = (Good_v2)((Button)sender).Tag;
            op.Good = good;
            op.GoodID = good.ID;
            op.Quantity = 1;
            op.DisplayName = good.DisplayName;
            
            // CurrentDocNumber starts at zero; the dialog returns the number it used, so later
            // goods are added to the same document.
            FAttributeAdd fAttributeAdd = new FAttributeAdd(op, tbAttributeGroup.Text, ObjectCode, ObjectDocPrefix, partner.ID, ObjectID, CurrentDocNumber, Note, ref WasteDocNumber);
            if (fAttributeAdd.ShowDialog() != DialogResult.OK)
                return;

            CurrentDocNumber = fAttributeAdd.CurrentDocNumber;

            // On the first confirmed good the document number is appended to the title, and
            // object, partner, cycle name, attribute delete and edit are disabled so the document
            // header stays fixed for the rest of the session.
            if (IsFirstGood)
            {
                lblDocument.Text = $"{lblDocument.Text} | № {CurrentDocNumber}";
                lblObject.Enabled = false;
                lblClient.Enabled = false;
                tbAttributeGroup.Enabled = false;
                btnDeleteAttribute.Enabled = false;
                btnAttributeEdit.Enabled = false;
                IsFirstGood = false;
                ApplicationLog.AddRecord(string.Format("Начато создание документа-черновика {0}", CurrentDocNumber), ELogStatus.Information, this.Text);
            }

            //Печать Этикетки
            string labelTelraTix = Paths.GetPathTemplateLabel + "TelraTixLabelDefault.frx";
            var fileLabelTelraTix = new System.IO.FileInfo(labelTelraTix);
            if (!fileLabelTelraTix.Exists)
            {
                AppLogs.MessageLog("Не найден файл этикетки для печати. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, true);
            }
            else
            {
                using (FastReport.Report report = new FastReport.Report())
                {
                    report.Load(Paths.GetPathTemplateLabel + "TelraTixLabelDefault.frx");
                    // This method does not set op.AttributeID; the value is whatever op holds
                    // after FAttributeAdd has worked with it.
                    report.RegisterData(labels.GetData(op.GoodID, op.AttributeID), "dsGlobalData", true);
                    // Printing goes straight to the printer without a print dialog.
                    report.PrintSettings.ShowDialog = false;
                    report.Print();
                }
            }
        }

        /// <summary>
        /// Computes how many whole buttons fit in the goods area; for a 557 by 402 panel at Y = 0
        /// that is floor(557/110) = 5 columns and floor(402/56) = 7 rows, 35 buttons, and the panel
        /// is capped at 550 by 392. Both scroll buttons are disabled when the filtered goods fit
        /// and nothing is hidden; otherwise only the down button depends on whether they fit.
        /// </summary>
        private void AreaGoods()
        {
            decimal areaGoodsHeight = pGoodsButtons.Size.Height + Math.Abs(flpGoods.Location.Y);
            decimal areaMainGoodsWidth = pGoodsButtons.Size.Width;
            int countWidthButton = (int)Math.Floor(areaMainGoodsWidth / Convert.ToDecimal(ButtonGoodWidth));
            int countHeightButton = (int)Math.Floor(areaGoodsHeight / Convert.ToDecimal(ButtonGoodHeight));
            CountButtonVisibleArea = countHeightButton * countWidthButton;
            flpGoods.MaximumSize = new Size(ButtonGoodWidth * countWidthButton, ButtonGoodHeight * countHeightButton);
            //Установка состояния кнопок скролинга. При отсутствии кнопок во всех категориях
            if (bsGoods.Count - CountButtonVisibleArea <= 0 && CountNotVisibleGood == 0)
            {
            btnGoodUp.Enabled = false;
            btnGoodDown.Enabled = false;
            }
            else if (bsGoods.Count - CountButtonVisibleArea <= 0 && btnGoodDown.Enabled)
            {
                btnGoodDown.Enabled = false;
            }
            else btnGoodDown.Enabled = true;
        }

        /// <summary>
        /// Scrolls one button height down; VerticalScroll.Value is positive, and assigning a
        /// positive point to AutoScrollPosition scrolls to that offset, which WinForms keeps inside
        /// the scroll range.
        /// </summary>
        private void BtnGoodDown_Click(object sender, EventArgs e)
        {
            int yValuePangeDown = flpGoods.VerticalScroll.Value + ButtonGoodHeight;
            flpGoods.AutoScrollPosition = new Point(0, yValuePangeDown);
        }

        /// <summary>
        /// Same as scrolling down, one button height up; a negative result is kept at the top by
        /// the scroll range.
        /// </summary>
        private void BtnGoodUp_Click(object sender, EventArgs e)
        {
            int yValuePangeUp = flpGoods.VerticalScroll.Value - ButtonGoodHeight;
            flpGoods.AutoScrollPosition = new Point(0, yValuePangeUp);
        }

        private void FTelraTix_Load(object sender, EventArgs e)
        {
            AppLogs.MessageLog($"Запущен модуль: {Text}");
            ApplicationLog.AddRecord("Запущен модуль приемки", ELogStatus.Information, this.Text);
           
        }

        /// <summary>
        /// Метод вызова окна выбора объекта
        /// </summary>
        private void SelectObject()
        {
            ApplicationLog.AddRecord("Открыто окно выбора объекта", ELogStatus.Information, this.Text);    
            using (FSelectObject form = new FSelectObject(bsObjects, 0))
            {
                form.ObjectID = ObjectID;
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                ObjectID = form.ObjectID;
                ObjectDocPrefix = form.ObjectDocPrefix;
                ObjectDisplayName = form.ObjectDisplayName;
                lblObject.Text = $"Объект: {ObjectDisplayName}";
                ObjectPriceGroupID = form.ObjectPriceGroupID;
                PriceGroupID = GetPriceGroup.PriceGroupID2(1, partner.PriceGroupID, ObjectPriceGroupID);
           
                //получим код объекта для создания штриход этикетки товара
                int position = bsObjects.Find(nameof(Objects.ID), ObjectID);
                if (position != -1)
                {
                    ObjectCode = ((DataRowView)bsObjects.Current)[nameof(Objects.Code)].ToString();
                }
                ApplicationLog.AddRecord("Подтверждена смена объекта", ELogStatus.Information, this.Text);
            }
        }
        /// <summary>
        /// Метод вызова окна выбора клиента
        /// </summary>
        private void SelectPartner()
        {
            // Opens the partners dictionary in selection mode; on OK the partner object is updated
            // in place and the price group recomputed with the current object's price group.
            using (FDictionary fDictionary = new FDictionary(null, dsGlobalData, null) { TypeData = (int)ECodeDataType.Partners, TypeChange = (int)EOperationwithPartners.Selection, Text = "Партнёры", TypeOperation = (int)EOperation.New })
            {
                if (fDictionary.ShowDialog() != DialogResult.OK)
                    return;

                partner.ID = fDictionary.RecordID;
                partner.DisplayName = fDictionary.RecordDisplayName;
                lblClient.Text = $"Партнёр: {partner.DisplayName}";
                partner.PriceGroupID = fDictionary.PriceGroupID;
                PriceGroupID = GetPriceGroup.PriceGroupID2(1, partner.PriceGroupID, ObjectPriceGroupID);
            }
        }
        private void LblObject_Click(object sender, EventArgs e)
        {
            SelectObject();
        }
        private void LblClient_Click(object sender, EventArgs e)
        {
            SelectPartner();
        }

        /// <summary>
        /// Depth-first walk that adds the ID of every expanded descendant node, feeding
        /// Serializing.
        /// </summary>
        private void GetChildTreeView(TreeNode parentNode, List<int> dictTreeView)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if (childNode.IsExpanded) dictTreeView.Add(Convert.ToInt32(childNode.Tag));
                GetChildTreeView(childNode, dictTreeView);
            }
        }

        /// <summary>
        /// Walks descendants, expanding the node whose Tag equals i (never when i is -1) and
        /// selecting the node whose Tag equals LastSelected; Tags must be ints or the cast throws.
        /// </summary>
        private void GetChildTreeView(TreeNode parentNode, int i = -1, int LastSelected = 0)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                if ((int)childNode.Tag == i && i != -1) childNode.Expand();
                if ((int)childNode.Tag == LastSelected) tvDictionary.SelectedNode = childNode;
                GetChildTreeView(childNode, i);
            }
        }

        /// <summary>
        /// Сериализация данных
        /// </summary>
        private void Serializing()
        {
            SerializationData DataOfCashAndGoods = new SerializationData();
            DataOfCashAndGoods.FormTelraTix = new LormeVan.BusinesLogic.FormTelraTix();
            List<int> dictTreeView = new List<int>();

            DataOfCashAndGoods.FormTelraTix.ObjectID = ObjectID;
            DataOfCashAndGoods.FormTelraTix.PartnerID = partner.ID;
            DataOfCashAndGoods.FormTelraTix.AttributeGroup = tbAttributeGroup.Text;

            DataOfCashAndGoods.FormTelraTix.Height = Height;
            DataOfCashAndGoods.FormTelraTix.Width = Width;
            DataOfCashAndGoods.FormTelraTix.WindowMode = (int)WindowState;

            foreach (TreeNode parentNode in tvDictionary.Nodes)
            {
                if (parentNode.IsExpanded) dictTreeView.Add(Convert.ToInt32(parentNode.Tag));
                GetChildTreeView(parentNode, dictTreeView);
            }
            // Needs a selected node; the constructor always selects one.
            DataOfCashAndGoods.FormTelraTix.LastSelectedTreeView = (int)tvDictionary.SelectedNode.Tag;
            DataOfCashAndGoods.FormTelraTix.DictTreeView = dictTreeView;

            string json = JsonConvert.SerializeObject(DataOfCashAndGoods, Newtonsoft.Json.Formatting.Indented);
            System.IO.File.WriteAllText(@Paths.GetPathSerialization + Name + ".json", json);
        }

        /// <summary>
        /// Десериализация данных
        /// </summary>
        private void Deserializing()
        {
            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(Paths.GetPathSerialization + Name + ".json");
                if (!file.Exists) return;

                SerializationData dataOfFormCash = new SerializationData();
                string jsonString = System.IO.File.ReadAllText(Paths.GetPathSerialization + Name + ".json");

                dataOfFormCash = JsonConvert.DeserializeObject<SerializationData>(jsonString);

                this.Height = dataOfFormCash.FormTelraTix.Height;
                this.Width = dataOfFormCash.FormTelraTix.Width;
                this.WindowState = (FormWindowState)dataOfFormCash.FormTelraTix.WindowMode;
                this.tbAttributeGroup.Text = dataOfFormCash.FormTelraTix.AttributeGroup;
                // These IDs are only a starting point: the constructor may still replace ObjectID
                // from the settings and resolves the partner's name and price group afterwards.
                this.ObjectID = dataOfFormCash.FormTelraTix.ObjectID;
                partner.ID = dataOfFormCash.FormTelraTix.PartnerID;

                // For each saved expanded ID the whole tree is walked, expanding the matching node
                // and selecting the last selected group wherever it is found.
                foreach (int i in dataOfFormCash.FormTelraTix.DictTreeView)
                {
                    foreach (TreeNode parentNode in tvDictionary.Nodes)
                    {
                        if ((int)parentNode.Tag == i) parentNode.Expand();
                        if ((int)parentNode.Tag == dataOfFormCash.FormTelraTix.LastSelectedTreeView) tvDictionary.SelectedNode = parentNode;
                        GetChildTreeView(parentNode, i, dataOfFormCash.FormTelraTix.LastSelectedTreeView);
                    }
                }
                // With no expanded groups saved the loop above never runs, so the selection is
                // restored by this separate walk.
                if (dataOfFormCash.FormTelraTix.DictTreeView.Count == 0)
                {
                    foreach (TreeNode parentNode in tvDictionary.Nodes)
                    {
                        if ((int)parentNode.Tag == dataOfFormCash.FormTelraTix.LastSelectedTreeView) tvDictionary.SelectedNode = parentNode;
                        GetChildTreeView(parentNode, dataOfFormCash.FormTelraTix.LastSelectedTreeView);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Nothing here cancels closing, so the state is saved every time the form closes, whether
        /// by Continue or the window's close button.
        /// </summary>
        private void FTelraTix_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serializing();
        }

        /// <summary>
        /// Only closes; the save happens in FormClosing.
        /// </summary>
        private void BtnContinue_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FTelraTix_FormClosed(object sender, FormClosedEventArgs e)
        {
            ApplicationLog.AddRecord("Закрыт модуль приемки", ELogStatus.Information, this.Text);
        }

        /// <summary>
        /// After confirmation the date is stored both in the Configuration table and in the
        /// in-memory settings, and the button stays disabled until a later opening finds 14 or more
        /// days since that date.
        /// </summary>
        private void btnTelraTixDiscount_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show($"Данное действие не обратимо. Вы действительно хотите запустить цикл скидок?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            ApplicationLog.AddRecord(AppLogs.MessageLog($"Пользователь подтвердил запуск цикла скидок"), ELogStatus.Information, this.Text);

            Configuration.AddUpdateRecord("TelraTixDiscount", DateTime.Now.ToShortDateString());
            CurrentSettings_v2.TelraTixDiscount = DateTime.Now.ToShortDateString();
            btnTelraTixDiscount.Text = $"Скидки запущены [{CurrentSettings_v2.TelraTixDiscount}]";
            btnTelraTixDiscount.Enabled = false;
        }

        /// <summary>
        /// Reprints using the op left by the last confirmed good; the guard stops only when both
        /// IDs are zero, i.e. before any good was confirmed in this session.
        /// </summary>
        private void btnPrintLastLabel_Click(object sender, EventArgs e)
        {
            if (op.GoodID == 0 && op.AttributeID == 0)
            {
                AppLogs.MessageLog($"Нет данных о последнем созданном товаре для повторной печати этикетки", ELogStatus.Information, true);
                return;
            }

            using (FastReport.Report report = new FastReport.Report())
            {
                report.Load(Paths.GetPathTemplateLabel + "TelraTixLabelDefault.frx");
                report.RegisterData(labels.GetData(op.GoodID, op.AttributeID), "dsGlobalData", true);
                report.PrintSettings.ShowDialog = false;
                report.Print();
            }
        }

        /// <summary>
        /// The dialog does the deletion itself; this form does not react to the result.
        /// </summary>
        private void BtnDeleteAttribute_Click(object sender, EventArgs e)
        {
            using (var fAttributeDelete = new FDeleteAttribute(dsGlobalData))
            {
                if (fAttributeDelete.ShowDialog() != DialogResult.OK)
                    return;
            }
        }

        /// <summary>
        /// A new empty Good_v2 is passed to the dialog; the label printed on OK uses the ID and
        /// AttributeID the dialog puts into it.
        /// </summary>
        private void btnAttributeEdit_Click(object sender, EventArgs e)
        {
            Good_v2 good = new Good_v2();
            using (FAttributeEdit fAttributeEdit = new FAttributeEdit(good))
            {
                if (fAttributeEdit.ShowDialog() != DialogResult.OK)
                    return;

                //Печать Этикетки
                using (FastReport.Report report = new FastReport.Report())
                {
                    report.Load(Paths.GetPathTemplateLabel + "TelraTixLabelDefault.frx");
                    report.RegisterData(labels.GetData(good.ID, good.AttributeID), "dsGlobalData", true);
                    report.PrintSettings.ShowDialog = false;
                    report.Print();
                }
            }
        }

        /// <summary>
        /// The new group is added as a root node with its new ID as Tag; selecting it fires
        /// AfterSelect, which loads that group's buttons and hides the others.
        /// </summary>
        private void btnCreateGroup_Click(object sender, EventArgs e)
        {
            using (var fGoodAndGroupCreate = new FCreateGoodAndGroup(dtGoodsGroups))
            {
                if (fGoodAndGroupCreate.ShowDialog(this) != DialogResult.OK)
                    return;

                ApplicationLog.AddRecord($"Создана группа [{fGoodAndGroupCreate.RecordName}]", ELogStatus.Information, this.Text);

                TreeNode newNode = new TreeNode(fGoodAndGroupCreate.RecordName) { Tag = fGoodAndGroupCreate.RecordID };
                tvDictionary.Nodes.Add(newNode);
                tvDictionary.SelectedNode = newNode;
            }
        }

        /// <summary>
        /// The group is taken from the selected node's Tag; a zero or non-numeric Tag stops here.
        /// The new good's button goes through AddButton, so it is visible only if the good's
        /// GroupID equals the selected group.
        /// </summary>
        private void btnCreateGood_Click(object sender, EventArgs e)
        {
            int groupID;
            int.TryParse(tvDictionary.SelectedNode.Tag.ToString(), out groupID);
            if (groupID == 0)
                return;
            using (var fGoodAndGroupCreate = new FCreateGoodAndGroup
            (bsGoods, groupID))
            {
                if (fGoodAndGroupCreate.ShowDialog(this) != DialogResult.OK)
                    return;

                AddButton(fGoodAndGroupCreate.good, groupID);
            }
        }
    }

}
