/*
 * Runs the print-template settings dialog. Each tree leaf is one category: an operation type, a
 * document or menu row, or a fixed goods or recipe entry. The grid lists the template files
 * assigned to the selected leaf. The constructor fills the tree and binds the grid to
 * md.ListDocuments, taken from PrintManager.GetListPrintDocuments. The handlers work on two lists
 * together: the full md.ListDocuments, which Save hands back, and the filtered copy that bsDocs
 * shows for the current leaf. GetDocDefault maps a category to a bundled .frx path, and the two
 * context-menu items use it to reset one category or all of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.TeltaRex
{
    public partial class FPrintManager : UI.Components.ThemeForm
    {
        public FPrintManager()
        {
            // The users must be loaded before TeltaRexData.Users is read into the combo column's
            // source. The extra entry with ID 0 gives the user column a choice for rows that are
            // not tied to one user.
            User_v3.GetUsers();
            bsUsers.DataSource = TeltaRexData.Users.ToList();
            bsUsers.Add(new User_v3 { ID = 0, DisplayName = Lang.Все });

            // These are the choices for the action column, whose cell value is the ID. A row's
            // ActionType of 1, 2 or 3 shows the matching name; any other value has no match in
            // this table.
            dtActionsTypes.Columns.Add("ID", typeof(Int32));
            dtActionsTypes.Columns.Add("DisplayName");
            dtActionsTypes.Rows.Add(new Object[] { 1, Lang.ПоУмолчанию });
            dtActionsTypes.Rows.Add(new Object[] { 2, Lang.ПоВыбору });
            dtActionsTypes.Rows.Add(new Object[] { 3, Lang.Печать });
            
                        
            // The binding sources and the table are field initializers and exist already. The
            // columns they are attached to below are only created here, so this call must come
            // before those assignments.
            InitializeComponent();

            this.colDocUser.DataSource = bsUsers;
            this.colDocUser.DisplayMember = "DisplayName";
            this.colDocUser.ValueMember = "ID";
            this.colDocUser.DataPropertyName = "ID";

            this.colDocActionType.DataSource = dtActionsTypes;
            this.colDocActionType.DisplayMember = "DisplayName";
            this.colDocActionType.ValueMember = "ID";
            this.colDocActionType.DataPropertyName = "ActionType";


            // Operation IDs 77 and 88 get no node. IDs 102–104 go under the KUDIR root and all
            // others under Operations. The key "tnKUDIR" still finds the designer's "tnKudir" node
            // because TreeNodeCollection matches keys without regard to case.
            foreach (var item in OperationType.All.OrderBy(t => t.ID))
            {
                TreeNode aNode;
                switch (item.ID)
                {
                    case 77:
                    case 88: break;
                    case 102:
                    case 103:
                    case 104:
                    {
                        // Operation 104 is listed only when Country is 0. The same test appears in
                        // kcmiByAll_Click and in GetDocDefault.
                        if (CurrentSettings_v2.Country != 0 && item.ID == 104)
                        {
                            break;
                        }
                        aNode = new TreeNode();
                        aNode.Text = item.Name;
                        // The tag holds the operation ID. The handlers cast it back with (Int32)
                        // to fill OperType.
                        aNode.Tag = item.ID;
                        this.tvPrintManger.Nodes["tnKUDIR"].Nodes.Add(aNode);
                        break;
                    }
                    default:
                    {
                        aNode = new TreeNode();
                        aNode.Text = item.Name;
                        aNode.Tag = item.ID;
                        this.tvPrintManger.Nodes["tnOperations"].Nodes.Add(aNode);
                        break;
                    }
                }
            }

            // If the query fails, an empty table with the same three columns is built here. The
            // positional Rows.Add calls below depend on the column order Type, ID, Name, which the
            // SELECT also returns.
            DataTable dt = GetDocTypes();
            if (dt == null)
            {
                dt = new DataTable("DocumentsTypes");
                dt.Columns.Add("Type");
                dt.Columns.Add("ID", typeof(Int32));
                dt.Columns.Add("Name");
            }
            dt.Rows.Add("Goods", 1, "Карточка товара");
            dt.Rows.Add("Goods", 2, "Прайс Лист");
            dt.Rows.Add("Recipes", 1, "Акт проработки");
            dt.Rows.Add("Recipes", 2, "Калькуляционная карточка");
            dt.Rows.Add("Recipes", 3, "Технико - технологическая карта");
            dt.Rows.Add("Recipes", 4, "Технологическая карта");
            this.bsDocTypes.DataSource = dt;
            // Each row becomes a leaf under the root named by its Type value. Rows whose Type is
            // none of the four cases get no node, although kcmiByAll_Click still iterates them
            // from bsDocTypes.
            foreach (DataRowView item in bsDocTypes)
            {
                var sendMenu = item["Type"].ToString();
                TreeNode aNode = new TreeNode();
                aNode.Text = item["Name"].ToString();
                aNode.Tag = item["ID"];
                switch (sendMenu)
                {
                    case "Doc":
                    {
                        this.tvPrintManger.Nodes["tnDocuments"].Nodes.Add(aNode);
                        break;
                    }
                    case "Menu":
                    {
                        this.tvPrintManger.Nodes["tnMenu"].Nodes.Add(aNode);
                        break;
                    }
                    case "Goods":
                    {
                        this.tvPrintManger.Nodes["tnGoods"].Nodes.Add(aNode);
                        break;
                    }
                    case "Recipes":
                    {
                        this.tvPrintManger.Nodes["tnRecipes"].Nodes.Add(aNode);
                        break;
                    }
                }
            }

            // This assumes at least one operation node was added. Nodes[0] throws
            // ArgumentOutOfRangeException on an empty collection.
            tvPrintManger.SelectedNode = tvPrintManger.Nodes["tnOperations"].Nodes[0];

            // From here on, md is the object shared through PrintManager. Adds and removals on
            // md.ListDocuments change that list in place, and Close only calls CancelEdit on
            // bsDocs.
            md = PrintManager.GetListPrintDocuments;
            //объект bindingsource для отображения документов для операции
            this.dgvDocuments.AutoGenerateColumns = false;
            // AutoGenerateColumns is off, so only the three designer columns appear even though
            // PrintManager_v2 has more properties.
            bsDocs.DataSource = md.ListDocuments ;
            dgvDocuments.DataSource =  bsDocs;
            bsDocs.CurrentChanged += BsDocs_CurrentChanged;
            
            ofdDocument.InitialDirectory = Paths.GetPathDocuments;
            tvPrintManger.ExpandAll();
        }


        /// <summary>
        /// It returns one row per row of DocumentsTypes and Menu, tagged 'Doc' or 'Menu' in the
        /// first column. DatabaseType 2 gets unquoted lowercase identifiers, and every other value
        /// gets bracketed ones. Any exception is logged and turns into null, which the constructor
        /// replaces with an empty table.
        /// </summary>
        public static DataTable GetDocTypes()
        {
            //список всех типов документов -шаблонов
            DataTable dt = new DataTable("DocumentsTypes");
            String msg = String.Empty;
            try
            {
                switch (CurrentSettings_v2.DatabaseType)
                {
                    case 2:
                        msg = "SELECT 'Doc' AS type, id, name FROM documentstypes " +
                              "UNION ALL SELECT 'Menu' AS type, id, name FROM menu";
                        break;
                    default:
                        msg = "SELECT 'Doc' as [Type], [ID], [Name] FROM [DocumentsTypes] " +
                              "UNION All SELECT 'Menu' as [Type], [ID], [Name] FROM [Menu]";
                        break;
                }
                using (var provider = new QueryProvider())
                using (var ms = provider.CreateCommand(msg, CommandType.Text))
                {
                    ms.Fill(ref dt);
                    return dt;
                }  
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FPrintManager.GetDocTypes]");
                return null;
            }                     
        }

        /// <summary>
        /// ReadInfoDocument fills s by reference. Across this form, s[0] is used as the document
        /// name, s[1] as the description and s[2] as the author. If there is no path or the read
        /// fails, the description area keeps its earlier text.
        /// </summary>
        private void BsDocs_CurrentChanged(Object sender, EventArgs e)
        {
            String[] s = new String[3];
            if (bsDocs.Current == null)
            {
                return;
            }

            Object c = bsDocs.Current;
            if (c is PrintManager_v2 pm)
            {
                if (String.IsNullOrWhiteSpace(pm.DocFilePath))
                {
                    return;
                }
                if (Reporting.ReadInfoDocument(pm.DocFilePath, ref s))
                {
                    this.kgbDescription.Text = $"Описание (Автор: {s[2]})";
                    this.lblDescription.Text = s[1];
                }
            }            
        }


        /// <summary>
        /// RemoveFilter runs first so the binding source is not left filtered. The object handed
        /// back wraps the same md.ListDocuments list, so every add and remove made in the dialog is
        /// what gets saved.
        /// </summary>
        void btnSave_Click(Object sender, EventArgs e)
        {
            bsDocs.RemoveFilter();
            PrintManager.GetListPrintDocuments = new TeltaRexPrint
            {
                ListDocuments = this.md.ListDocuments
            };            
            this.DialogResult = DialogResult.OK;
        }

        private void dgvDocuments_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
                       
            String[] s = new String[3];
            // Only a double-click on the document-name column opens the picker. A row-header click
            // has ColumnIndex −1 and is ignored as well.
            if (this.dgvDocuments.Columns["colDocName"].Index != e.ColumnIndex)
            {
                return;
            }

            using (var f = new FPrintDocument())
            {
                f.isRedactCurrentDoc = true;
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                
                // With no current row, a fresh PrintManager_v2 is edited, and it is added to
                // neither list.
                if (!(bsDocs.Current is PrintManager_v2 sr))
                {
                    sr = new PrintManager_v2();
                }
                TreeNode n = this.tvPrintManger.SelectedNode.Parent;
                if (n == null)
                {
                    return;
                }

                // Every returned document overwrites the same sr, so with several picks only the
                // last one stays, with a new GUID each pass. The category fields are worked out as
                // in btnAddDock_Click.
                foreach (var d in f.outDocslist)
                {
                    sr.GUID = System.Guid.NewGuid().ToString();
                    sr.OperType = n == this.tvPrintManger.Nodes["tnOperations"] || n == this.tvPrintManger.Nodes["tnKudir"]? (Int32)this.tvPrintManger.SelectedNode.Tag: 0;
                    sr.DocType = n == this.tvPrintManger.Nodes["tnDocuments"] ? (Int32)this.tvPrintManger.SelectedNode.Tag : 0;
                    sr.OtherTypeInt = 0;
                    sr.OtherType = String.Empty;
                    if (sr.OperType == 0 && sr.DocType == 0)
                    {
                        // For a leaf under Goods, "tnGoods" becomes "Goods". For example, Прайс
                        // Лист (ID 2) gives OtherType "Goods" and OtherTypeInt 2, which are the
                        // strings GetDocDefault switches on.
                        sr.OtherType = this.tvPrintManger.SelectedNode.Parent.Name.Replace("tn", "");
                        sr.OtherTypeInt = (Int32)this.tvPrintManger.SelectedNode.Tag;
                    }
                    sr.DocFilePath = d.DocFilePath;
                    sr.DocName = d.DocName;
                    
                    this.kgbDescription.Text = $"Описание (Автор: {d.Author})";
                    this.lblDescription.Text = d.Description;
                    bsDocs.EndEdit();
                }
            }
          
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            // CancelEdit only drops a pending row edit. Entries already added to or removed from
            // md.ListDocuments stay changed.
            bsDocs.CancelEdit();            
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnEditTemplate_Click(Object sender, EventArgs e)
        {
            if(bsDocs.Current == null)
            {
                AppLogs.ShowInfo("Нет документа для редакции");
                return;
            }
            // The `as` cast yields the current row's PrintManager_v2, and its file path is opened
            // through Reporting.EditDoc.
            Reporting.EditDoc((bsDocs.Current as PrintManager_v2).DocFilePath);
        }

        private void dgvDocuments_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // bsDocs usually holds a ToList copy filtered by AfterSelect, not md.ListDocuments
                // itself. So the entry is removed from both, or it would reappear on the next
                // selection or be saved.
                md.ListDocuments.Remove((PrintManager_v2)bsDocs.Current);
                bsDocs.Remove((PrintManager_v2)bsDocs.Current);
            }

        }

        private void tvPrintManger_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            String[] s = new String[3];
            // A root node is only a group heading. The grid is hidden and the add, edit and
            // default buttons are disabled until a leaf is picked.
            if (this.tvPrintManger.SelectedNode.Parent == null)
            {
                this.kgbDescription.Text = Lang.Description;
                this.lblDescription.Text = String.Empty;

                bsDocs.DataSource = null;
                this.dgvDocuments.Visible = false;
                this.kbAdd.Enabled = false;
                this.kbEdit.Enabled = false;
                this.kdbOptions.Enabled = false;
                return;
            }
            
            TreeNode n = this.tvPrintManger.SelectedNode == null ? null : this.tvPrintManger.SelectedNode.Parent;
            if (n == null)
            {
                return;
            }
            this.dgvDocuments.Visible = true;
            this.kbAdd.Enabled = true;
            this.kbEdit.Enabled = true;
            this.kdbOptions.Enabled = true;
            // Operations and KUDIR leaves set OperType from the tag, and Documents leaves set
            // DocType. Menu, Goods and Recipes leaves leave both at 0 and use the parent name
            // without "tn" plus the tag. For example, operation ID 2 under Operations gives
            // OperType 2 and DocType 0.
            var OperType = n == this.tvPrintManger.Nodes["tnOperations"] || n == this.tvPrintManger.Nodes["tnKudir"] ? (Int32)this.tvPrintManger.SelectedNode.Tag : 0;
            var DocType = n == this.tvPrintManger.Nodes["tnDocuments"] ? (Int32)this.tvPrintManger.SelectedNode.Tag : 0;
            var OtherTypeInt = 0;
            var OtherType = String.Empty;
            if (OperType == 0 && DocType == 0)
            {
                OtherType = this.tvPrintManger.SelectedNode.Parent.Name.Replace("tn", "");
                OtherTypeInt = (Int32)this.tvPrintManger.SelectedNode.Tag;
            }

            // OtherTypeInt is still 0 for operation and document leaves, so those filter on
            // OperType and DocType. Other leaves filter on OtherType and OtherTypeInt. ToList
            // makes a separate list, which is why the add and delete handlers change both lists.
            this.bsDocs.DataSource = OtherTypeInt == 0 ? 
                md.ListDocuments.Where(x=> x.OperType == OperType && x.DocType == DocType).ToList(): 
                md.ListDocuments.Where(x => x.OtherTypeInt == OtherTypeInt && x.OtherType == OtherType).ToList();

            // If the filtered list is empty, the description area is cleared instead of showing a
            // previous leaf's text.
            if (bsDocs.Current == null)
            {
                this.kgbDescription.Text = String.Empty;
                this.lblDescription.Text = String.Empty;
                return;
            }

            Object c = bsDocs.Current;
            if (c is PrintManager_v2 pm)
            {
                if (String.IsNullOrWhiteSpace(pm.DocFilePath))
                {
                    return;
                }
                if (Reporting.ReadInfoDocument(pm.DocFilePath, ref s))
                {
                    this.kgbDescription.Text = $"Описание (Автор: {s[2]})";
                    this.lblDescription.Text = s[1];
                }
            }
            this.dgvDocuments.Refresh();
        }

        /// <summary>
        /// добавление печатного документа в список возможных вариантов
        /// </summary>
        private void btnAddDock_Click(Object sender, EventArgs e)
        {
            // On a root node nothing is added. The extra message only appears for the Menu root
            // when no menu rows were loaded.
            TreeNode n = this.tvPrintManger.SelectedNode.Parent;
            if (n == null)
            {
                if (this.tvPrintManger.SelectedNode.Text == "Меню" && this.tvPrintManger.SelectedNode.Nodes.Count == 0)
                {
                    AppLogs.MessageLog("Похоже что нет ни одного созданного шаблона меню. " + "\n" + "Создайте шаблон и после этого назначьте ему печатный документ.");
                }
                return;
            }
            using (var f = new FPrintDocument())
            {
                if(f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Each picked template gets its own entry with a new GUID and the category of the
                // selected leaf. It is added to the visible filtered list and to md.ListDocuments
                // so that it is both shown and saved. The description area ends up showing the
                // last one.
                foreach(Docs item in f.outDocslist)
                {
                    PrintManager_v2 sr = new PrintManager_v2();
                    sr.GUID = System.Guid.NewGuid().ToString();
                    sr.OperType = n == this.tvPrintManger.Nodes["tnOperations"] || n == this.tvPrintManger.Nodes["tnKudir"]? (Int32)this.tvPrintManger.SelectedNode.Tag: 0;
                    sr.DocType = n == this.tvPrintManger.Nodes["tnDocuments"] ? (Int32)this.tvPrintManger.SelectedNode.Tag : 0;
                    sr.OtherTypeInt = 0;
                    sr.OtherType = String.Empty;
                    if (sr.OperType == 0 && sr.DocType == 0)
                    {
                        sr.OtherType = this.tvPrintManger.SelectedNode.Parent.Name.Replace("tn", "");
                        sr.OtherTypeInt = (Int32)this.tvPrintManger.SelectedNode.Tag;
                    }
                    sr.DocFilePath = item.DocFilePath;
                    sr.DocName = item.DocName;
                    bsDocs.Add(sr);
                    md.ListDocuments.Add(sr);

                    this.kgbDescription.Text = $"Описание (Автор: {item.Author})";
                    this.lblDescription.Text = item.Description;
                    bsDocs.EndEdit();
                }
            }
            
        }

        /// <summary>
        /// This replaces every entry for the selected leaf's category with that category's default
        /// template. The entry is only added back if GetDocDefault finds an existing file and
        /// ReadInfoDocument succeeds.
        /// </summary>
        private void kcmiByOperations_Click(Object sender, EventArgs e)
        {
            var n = this.tvPrintManger.SelectedNode.Parent;
            if (n == null)
            {
                return;
            }
            PrintManager_v2 sr = new PrintManager_v2();
            sr.GUID = System.Guid.NewGuid().ToString();
            var OperType = n == this.tvPrintManger.Nodes["tnOperations"] || n == this.tvPrintManger.Nodes["tnKudir"]? (Int32)this.tvPrintManger.SelectedNode.Tag: 0;
            var DocType = n == this.tvPrintManger.Nodes["tnDocuments"] ? (Int32)this.tvPrintManger.SelectedNode.Tag : 0;
            var OtherTypeInt = 0;
            var OtherType = String.Empty;
            if (OperType == 0 && DocType == 0)
            {
                OtherType = n.Name.Replace("tn", "");
                OtherTypeInt = (Int32)this.tvPrintManger.SelectedNode.Tag;
            }

            List<PrintManager_v2> dl;
            if (OperType == 0 && DocType == 0)
            {
                // The removal filter here tests OperType and DocType to choose which pair of
                // fields to match. AfterSelect tests OtherTypeInt instead.
                dl = md.ListDocuments.Where(x => x.OtherType == OtherType && x.OtherTypeInt == OtherTypeInt).ToList();
            }
            else
            {
                dl = md.ListDocuments.Where(x => x.OperType == OperType && x.DocType == DocType).ToList();
            }

            if (dl == null)
            {
                return;
            }

            // dl is a separate ToList copy, so removing from md.ListDocuments and bsDocs inside
            // the loop does not disturb this enumeration.
            foreach(PrintManager_v2 item in dl)
            {                
                md.ListDocuments.Remove(item);
                bsDocs.Remove(item);
            }
            bsDocs.EndEdit();

            // The out parameter replaces the sr created above. A blank DocFilePath means no
            // mapping exists or the file is missing, and the method returns before logging.
            GetDocDefault(OperType, DocType, OtherType, OtherTypeInt, out sr);

            if (String.IsNullOrWhiteSpace(sr.DocFilePath))
            {
                return;
            }

            String[] s = new String[3];
            if (Reporting.ReadInfoDocument(sr.DocFilePath, ref s))
            {
                this.kgbDescription.Text = $"Описание (Автор: {s[2]})";
                this.lblDescription.Text = s[1];
                // GetDocDefault leaves DocName unset, so the name comes from the template's own
                // info (s[0]).
                sr.DocName = s[0];
                bsDocs.Add(sr);
                md.ListDocuments.Add(sr);
            }
            // This log entry is written once a default path was found, whether or not the info
            // read above succeeded.
            ApplicationLog.Add("Назначен печатный документ по умолчанию для операции [{0}]", this.tvPrintManger.SelectedNode.Text);

        }

        /// <summary>
        /// Chooses a bundled template by checking OpType first, then DocType, then OtherType. Only
        /// one branch applies, so an entry with nonzero OpType never looks at the others. The
        /// result is a new PrintManager_v2 whose fields are filled only when the file exists, so
        /// callers test DocFilePath to see whether anything was found.
        /// </summary>
        private void GetDocDefault(Int32 OpType, Int32 DocType, String OtherType, Int32 OtherTypeInt, out PrintManager_v2 pm)
        {
            pm = new PrintManager_v2();
            String file_name = String.Empty;

            //назначение определенного печатного документа "по умолчанию"
            var cdoc = "ru_";
            // The file prefix is "kz_" for Country 2 and "ru_" for every other value. For example,
            // OpType 22 with Country 2 gives "{dirdoc}Sale\kz_Sale.frx".
            switch (CurrentSettings_v2.Country)
            {
                case 2: cdoc = "kz_"; break;
            }

            // The directory is joined by plain concatenation. Each path is GetPathDocuments' value
            // followed directly by the subfolder, so that value serves as the full prefix.
            var dirdoc = Paths.GetPathDocuments;
            if (OpType != 0)
            {
                switch (OpType)
                {
                    case 1: { file_name = $"{dirdoc}Purchase\\{cdoc}Purchase.frx"; break; }

                    case 2:
                    case 22: { file_name = $"{dirdoc}Sale\\{cdoc}Sale.frx"; break; }

                    case 3: { file_name = $"{dirdoc}Deffect\\{cdoc}Defect.frx"; break; }

                    case 4: { file_name = $"{dirdoc}Revision\\{cdoc}Revision.frx"; break; }

                    case 5:
                    case 24: { file_name = $"{dirdoc}Production\\{cdoc}Production.frx"; break; }

                    case 7: { file_name = $"{dirdoc}Transfer\\{cdoc}Transfer.frx"; break; }

                    case 11: { file_name = $"{dirdoc}WriteOff\\{cdoc}WriteOff.frx"; break; }

                    case 12: { file_name = $"{dirdoc}OrderSupplier\\{cdoc}OrderSupplier.frx"; break; }

                    case 13: { file_name = $"{dirdoc}Offer\\{cdoc}Offer.frx"; break; }

                    case 19: { file_name = $"{dirdoc}OrderClient\\{cdoc}OrderClient.frx"; break; }

                    case 34: { file_name = $"{dirdoc}RefundClient\\{cdoc}RefundClient.frx"; break; }

                    case 39: { file_name = $"{dirdoc}RefundSupplier\\{cdoc}RefundSupplier.frx"; break; }

                    case 101: { file_name = $"{dirdoc}PriceChange\\{cdoc}PriceChange.frx"; break; }

                    case 102: { file_name = $"{dirdoc}Other\\{cdoc}PKO.frx"; break; }

                    case 103: { file_name = $"{dirdoc}Other\\{cdoc}RKO.frx"; break; }

                    case 104: 
                    {
                        // The break on this line sits outside the if, so the case always ends
                        // here. When Country is nonzero, file_name stays empty.
                        if (CurrentSettings_v2.Country == 0)
                            file_name = $"{dirdoc}Other\\{cdoc}KUDiR_Patent.frx"; break;
                    }
                }
            }
            else if (DocType != 0)
            {
                switch (DocType)
                {
                    case 1: { file_name = $"{dirdoc}Other\\{cdoc}Dogovor.frx"; break; }

                    case 2: { file_name = $"{dirdoc}Other\\{cdoc}Doverennost.frx"; break; }
                }
            }
            else if (!String.IsNullOrWhiteSpace(OtherType))
            {
                switch (OtherType)
                {
                    // Every menu row maps to the same Menu_v1 template whatever its OtherTypeInt.
                    case "Menu": { file_name = $"{dirdoc}Menu\\{cdoc}Menu_v1.frx"; break; }

                    case "Goods":
                    {
                        switch (OtherTypeInt)
                        {
                            case 1: { file_name = $"{dirdoc}Other\\{cdoc}PrintGoodCard.frx"; break; }

                            case 2: { file_name = $"{dirdoc}Other\\{cdoc}PriceList.frx"; break; }
                        }
                        break;
                    }
                    case "Recipes":
                    {
                        switch (OtherTypeInt)
                        {
                            case 1: 
                            {
                                file_name = $"{dirdoc}RecipesGood\\{cdoc}Production_Act.frx";
                                break;
                            }
                            case 2: 
                            {
                                file_name = $"{dirdoc}RecipesGood\\{cdoc}Production_KKT.frx";
                                break;
                            }
                            case 3: 
                            {
                                file_name = $"{dirdoc}RecipesGood\\{cdoc}Production_TTK.frx";
                                break;
                            }
                            case 4: 
                            {
                                file_name = $"{dirdoc}RecipesGood\\{cdoc}Production_TK.frx";
                                break;
                            }                                
                        }
                        break;
                    }
                }

            }

            // An unmapped category leaves file_name empty. File.Exists is false and no warning is
            // logged, so pm keeps only its constructor defaults. A mapped but absent file logs a
            // warning instead.
            if (File.Exists(file_name))
            {
                pm.DocFilePath = file_name;
                pm.GUID = System.Guid.NewGuid().ToString();
                pm.DocType = DocType;
                pm.OperType = OpType;                
                pm.OtherType = OtherType;
                pm.OtherTypeInt = OtherTypeInt;
            }
            else if (!String.IsNullOrWhiteSpace(file_name))
            {
                AppLogs.Warning("Файл {0} не существует", file_name);
            }
        }

        /// <summary>
        /// This rebuilds the whole assignment list from defaults: every operation type except 77
        /// and 88 (and 104 when Country is nonzero), then every row of bsDocTypes. Afterwards the
        /// grid is rebound to the selected leaf's category. It does nothing when a root node is
        /// selected, because the check comes before the lists are cleared.
        /// </summary>
        private void kcmiByAll_Click(Object sender, EventArgs e)
        {
            PrintManager_v2 sr = new PrintManager_v2();
            sr.GUID = System.Guid.NewGuid().ToString();

            var n = this.tvPrintManger.SelectedNode.Parent;
            if (n == null)
            {
                return;
            }
            md.ListDocuments.Clear();
            // This clears whichever list bsDocs currently wraps. The adds to bsDocs in the loops
            // below go to that cleared list and are replaced by the rebind at the end.
            bsDocs.Clear();
            var OperType = n == this.tvPrintManger.Nodes["tnOperations"] || n == this.tvPrintManger.Nodes["tnKudir"]? (Int32)this.tvPrintManger.SelectedNode.Tag: 0;
            var DocType = n == this.tvPrintManger.Nodes["tnDocuments"] ? (Int32)this.tvPrintManger.SelectedNode.Tag : 0;
            var OtherTypeInt = 0;
            var OtherType = String.Empty;
            if (OperType == 0 && DocType == 0)
            {
                OtherType = n.Name.Replace("tn", "");
                OtherTypeInt = (Int32)this.tvPrintManger.SelectedNode.Tag;
            }

            String[] s = new String[3];
            foreach (var item in OperationType.All.OrderBy(t => t.ID))
            {
                switch (item.ID)
                {
                    case 77:
                    case 88:
                    {
                        break;
                    }
                    default:
                    {
                        if (CurrentSettings_v2.Country != 0 && item.ID == 104)
                        {
                            break;
                        }

                        // Each call returns a new PrintManager_v2 through out. Adding sr to the
                        // lists therefore never shares one object between two entries.
                        GetDocDefault(item.ID, 0, "", 0, out sr);
                        if (!String.IsNullOrWhiteSpace(sr.DocFilePath))
                        {
                            if (Reporting.ReadInfoDocument(sr.DocFilePath, ref s))
                            {
                                sr.DocName = s[0];
                                bsDocs.Add(sr);
                                md.ListDocuments.Add(sr);
                            }
                        }
                        break;
                    }
                }

            }

            foreach (DataRowView item in bsDocTypes)
            {
                var DocTypeInt = Convert.ToInt32(item["ID"]);
                var OtherTypeInt2 = Convert.ToInt32(item["ID"]);
                // 'Doc' rows pass their ID as DocType. Menu, Goods and Recipes rows pass their
                // Type string and ID as OtherType and OtherTypeInt, matching the strings that the
                // leaves' "tn"-stripped names produce.
                if (item["Type"].ToString() == "Doc")
                {
                    GetDocDefault(0, DocTypeInt, "", 0, out sr);
                }
                else
                {
                    GetDocDefault(0, 0, item["Type"].ToString(), OtherTypeInt2, out sr);
                }
                if (!String.IsNullOrWhiteSpace(sr.DocFilePath))
                {

                    if (Reporting.ReadInfoDocument(sr.DocFilePath, ref s))
                    {
                        sr.DocName = s[0];
                        bsDocs.Add(sr);
                        md.ListDocuments.Add(sr);
                    }
                }
            }
            // The filter compares all four fields. For an operation leaf this works because
            // defaults built with GetDocDefault(id, 0, "", 0) carry OtherType "" and OtherTypeInt
            // 0.
            this.bsDocs.DataSource = md.ListDocuments.Where(x => x.OperType == OperType && x.DocType == DocType && x.OtherTypeInt == OtherTypeInt && x.OtherType == OtherType).ToList();

            if (bsDocs.Current == null)
            {
                this.kgbDescription.Text = String.Empty;
                this.lblDescription.Text = String.Empty;                
                return;
            }

            Object c = bsDocs.Current;
            if (c is PrintManager_v2 pm)
            {
                if (String.IsNullOrWhiteSpace(pm.DocFilePath))
                {
                    return;
                }
                s = new String[3];
                // A fresh array is used here so that values from the last template read in the
                // loops do not carry over into the description.
                if (Reporting.ReadInfoDocument(pm.DocFilePath, ref s))
                {
                    this.kgbDescription.Text = $"Описание (Автор: {s[2]})";
                    this.lblDescription.Text = s[1];
                }
            }
            this.dgvDocuments.Refresh();
            ApplicationLog.Add("Назначен печатный документ по умолчанию для всех операций [{0}]", this.tvPrintManger.SelectedNode.Text);
        }
    }
}
