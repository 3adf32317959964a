using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using TemplateReceipt = LormeVan.DeviceManager.TemplateReceipt;
using TemplateRow = LormeVan.DeviceManager.TemplateRow;
using Newtonsoft.Json;
using LormeVan.Resources;

namespace LormeVan.UI
{
    public partial class FDevicesEdit_v3 : Form
    {
        private void btnSave_Click(object sender, EventArgs e)
        {

            // This reads the model the device already had. cbTypeDevice is only copied into
            // device.Model further down.
            if (device.Model == (int)EModelDevice.Standart_57 || device.Model == (int)EModelDevice.Standart_80)
            {
                if (string.IsNullOrWhiteSpace(cbPrinterName.Text) || cbPrinterName.Text == Lang.ПринтерНеВыбран)
                {
                    AppLogs.MessageLog(Lang.ВыберитеПринтер, ELogStatus.Error, true);
                    cbPrinterName.Focus();

                    return;
                }
            }

            // The unique code is optional. It is validated only when something was entered.
            if (!string.IsNullOrWhiteSpace(tbUniqueCode.Text))
            {
                if (!Validations.IsValidINN(tbUniqueCode.Text, out string text, true))
                {
                    AppLogs.MessageLog(text, ELogStatus.Error, true);

                    // Switches to the tab holding the field so that focus lands on a visible
                    // control.
                    tcMain.SelectedTab = tpOther;
                    tbUniqueCode.Focus();

                    return;
                }
            }

            // An empty display name falls back to the selected device type's text.
            device.Name = string.IsNullOrWhiteSpace(tbDisplayName.Text) ? cbTypeDevice.Text : tbDisplayName.Text;
            device.PrintType = cbPrintType.SelectedIndex;

            device.IsUnloadDriver = bshgIsUnloadDriver.Checked == Krypton.Toolkit.ButtonCheckState.Checked;
            device.Model = (int)cbTypeDevice.SelectedValue;
            device.SerialNumber = tbSerialNumber.Text;
            device.IsNotFiscalPrint = chbNotFiscalPrint.Checked;
            device.TaxSystem = (int)cbTaxSystem.SelectedValue;
            device.Priority = Convert.ToInt32(nudPriority.Value);
            device.DepartmentPOS = Convert.ToInt32(nudDepartmentPOS.Value);
            device.UserName = tbUserName.Text;
            device.UserUniqueCode = tbUniqueCode.Text;
            device.IsElectronicReceipt = chbElectronicReceipt.Checked;
            device.AskPrint = (int)cbAskPrint.SelectedValue;
            device.PosTerminalID = tbPosTerminalID.Text;
            device.VersionFFD = cbVersionFFD.Text;

            device.WidthPaper = ConvertString.ToInt(cbWidthPaper.Text, false);
            device.LeftMargin = ConvertString.ToInt(nudLeftMargin.Value);
            device.RightMargin = ConvertString.ToInt(nudRightMargin.Value);

            device.LinkedGUID = (string)cbLinkedDevice.SelectedValue;
            device.CodePage = (int)cbCodePage.SelectedValue;
            // Only PayType accepts an empty selection, which is stored as 0.
            device.PayType = cbPayType.SelectedValue == null ? 0 : (int)cbPayType.SelectedValue;
            device.IsPrintReport = chbIsPrintReports.Checked;
            device.IsCut = chbIsCut.Checked;

            device.OrganizationID = ConvertString.ToInt(ktbOrganization.Tag);

            // Connection settings are copied from device.Connection into the device's flat fields
            // before saving.
            device.BaudRate = device.Connection.BaudRate;
            device.COM = device.Connection.COM;
            device.ConnectType = device.Connection.ConnectType;
            device.IPPort = device.Connection.IPPort;
            device.Login = device.Connection.Login;
            device.Password = device.Connection.Password;
            device.TimeOut = device.Connection.TimeOut;
            device.ID = deviceId;

            // "0" stands for all goods groups. Otherwise the checked tree nodes are collected.
            if (chbAllPrintGroups.Checked)
            {
                printGroups = "0";
            }
            else
            {
                CallRecursive(tvGoodsGroups);
            }

            device.PrintGroups = printGroups;

            // If several templates share a type, the last one in the list wins. Types not listed
            // here are not recorded.
            foreach (TemplateReceipt t in device.Templates)
            {
                switch (t.Type)
                {
                    case EReceiptTemplateType.Sale:
                        device.Template = t.Guid;
                        break;
                    case EReceiptTemplateType.NotFiscal:
                        device.TemplateNotFiscal = t.Guid;
                        break;
                    case EReceiptTemplateType.Precheque:
                        device.TemplatePrecheque = t.Guid;
                        break;
                    case EReceiptTemplateType.ServiceApplicationPOS:
                        device.TemplateService = t.Guid;
                        break;
                    case EReceiptTemplateType.FixationSlip:
                        device.TemplateFixation = t.Guid;
                        break;
                    case EReceiptTemplateType.GoodReceipt:
                        device.TemplateGoodReceipt = t.Guid;
                        break;
                    default:
                        break;
                }
            }

            // Only these two models save driver-specific settings. The others just close the
            // dialog with OK.
            switch ((EModelDevice)cbTypeDevice.SelectedValue)
            {
                case EModelDevice.ATOL_DTO_10:
                {
                    ATOLDTO10.SaveSettings(device);
                    break;
                }
                case EModelDevice.NEVA_03F:
                {
                    NEVA.SaveSettings(device);
                    break;
                }
            }

            DialogResult = DialogResult.OK;
        }

        private void FDevicesEdit_Load(object sender, EventArgs e)
        {
            CreateMenuTemplateScripts();

            dgvTemplates.DataSource = bsTemplates;
            cbTypeDevice.SelectedValue = device.Model;
            tbDisplayName.Text = device.Name;

            tbSerialNumber.Text = device.SerialNumber;
            chbNotFiscalPrint.Checked = device.IsNotFiscalPrint;
            cbTaxSystem.SelectedValue = device.TaxSystem;

            cbPrinterName.Text = device.IPPort;

            nudPriority.Value = device.Priority;
            nudDepartmentPOS.Value = device.DepartmentPOS;

            tbUserName.Text = device.UserName;
            tbUniqueCode.Text = device.UserUniqueCode;

            bshgIsUnloadDriver.Checked = device.IsUnloadDriver ? Krypton.Toolkit.ButtonCheckState.Checked : Krypton.Toolkit.ButtonCheckState.Unchecked;

            chbElectronicReceipt.Checked = device.IsElectronicReceipt;
            cbAskPrint.SelectedValue = device.AskPrint;
            tbPosTerminalID.Text = device.PosTerminalID;

            cbVersionFFD.Text = device.VersionFFD;
            cbWidthPaper.Text = device.WidthPaper.ToString();
            nudLeftMargin.Value = device.LeftMargin;
            nudRightMargin.Value = device.RightMargin;

            cbLinkedDevice.SelectedValue = device.LinkedGUID;
            cbCodePage.SelectedValue = device.CodePage;
            cbPayType.SelectedValue = device.PayType;
            chbIsPrintReports.Checked = device.IsPrintReport;
            chbIsCut.Checked = device.IsCut;

            // Defaults to 0 so that saving stores no organization when none is set or it is not
            // found.
            ktbOrganization.Tag = 0;
            if (device.OrganizationID != 0)
            {
                Organization_v3 org = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == device.OrganizationID);
                if (org != null)
                {
                    ktbOrganization.Text = org.DisplayName;
                    ktbOrganization.Tag = org.ID;
                }
            }

            // printGroups must already hold the stored value here, because FillTreeView below
            // reads it to set node check marks.
            if (printGroups == "0")
            {
                tvGoodsGroups.Enabled = false;
                chbAllPrintGroups.Checked = true;
            }
            else
            {
                tvGoodsGroups.Enabled = true;
                chbAllPrintGroups.Checked = false;
            }

            DictionaryGroups.GetAll(out List<DictionaryGroups> goodsGroups);
            FillTreeView(tvGoodsGroups, goodsGroups);

            LoadDeviceOptions_v2();

            // Set last so it overrides the index that chbNotFiscalPrint_CheckedChanged forces when
            // IsNotFiscalPrint is loaded above (1 when checked, 0 otherwise).
            cbPrintType.SelectedIndex = device.PrintType;
        }

        void PreparingTemplate(TemplateReceipt template, string templateName = "", bool isPreparing = false)
        {
            if (template == null)
            {
                return;
            }

            int rowNumber = 0;

            template.Header = new List<TemplateRow>();
            foreach (var item in tbHeader.Lines)
            {
                if (item == string.Empty)
                {
                    continue;
                }
                template.Header.Add(new TemplateRow() { Number = rowNumber, Line = item });
                rowNumber += 1;
            }

            rowNumber = 0;
            template.Detail = new List<TemplateRow>();

            foreach (var item in tbDetails.Lines)
            {
                if (item == string.Empty)
                {
                    continue;
                }
                template.Detail.Add(new TemplateRow() { Number = rowNumber, Line = item });
                rowNumber += 1;
            }

            rowNumber = 0;
            template.Footer = new List<TemplateRow>();
            foreach (var item in tbFooter.Lines)
            {
                if (item == string.Empty)
                {
                    continue;
                }
                template.Footer.Add(new TemplateRow() { Number = rowNumber, Line = item });
                rowNumber += 1;
            }

            template.FontName = tmpFontName;
            template.FontSize = tmpFontSize;

            // With isPreparing the template object is filled in memory only, and no file is
            // written.
            if (isPreparing)
            {
                return;
            }

            json = JsonConvert.SerializeObject(template, Formatting.Indented);

            // The file name is the template name, so a second template with the same name
            // overwrites the first file.
            File.WriteAllText(Paths.GetPathTemplateReceipt + templateName + ".json", json);
        }

        private void btnNewTemplate_Click(object sender, EventArgs e)
        {
            string templateName = string.Empty;

            using (FChangeText fChange = new FChangeText(templateName) { Text = "Новый шаблон" })
            {
                if (fChange.ShowDialog(this) != DialogResult.OK)
                    return;
                templateName = fChange.CurrentText;
            }

            if (string.IsNullOrWhiteSpace(templateName))
            {
                AppLogs.MessageLog(Lang.ИмяШаблонаЧекаОбязательноДляУказания, ELogStatus.Error, true);
                return;
            }

            // Only one template per type is kept on the device. The old one leaves the list but
            // its file stays on disk.
            TemplateReceipt tempR = device.Templates.FirstOrDefault(t => t.Type == (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue);

            if (tempR != null)
            {
                device.Templates.Remove(tempR);
            }
            TemplateReceipt template = new TemplateReceipt() { Type = (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue };
            template.Name = templateName;
            template.Guid = Guid.NewGuid().ToString();
            device.Templates.Add(template);

            // The new file takes whatever is currently in the three text boxes and the current
            // font.
            PreparingTemplate(template, templateName);

            bsTemplates.AddNew();
            (bsTemplates.Current as DataRowView).Row["Guid"] = template.Guid;
            (bsTemplates.Current as DataRowView).Row["FilePath"] = Paths.GetPathTemplateReceipt + templateName + ".json";
            (bsTemplates.Current as DataRowView).Row["Name"] = template.Name;
            bsTemplates.EndEdit();
            dgvTemplates.Refresh();

            // Reloads from the file just written. This replaces the in-memory template for the
            // selected type with the deserialized copy.
            LoadTemplate();
        }

        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Name != tpTemplate.Name)
            {
                return;
            }

            // The folder is read only the first time the tab is opened. After that the list is
            // kept as is.
            if (bsTemplates.Count > 0)
            {
                return;
            }
            foreach (var path in Directory.GetFiles(Paths.GetPathTemplateReceipt))
            {
                // Every file in the template folder is read as a TemplateReceipt JSON.
                json = File.ReadAllText(path);
                TemplateReceipt template = JsonConvert.DeserializeObject<TemplateReceipt>(json);

                bsTemplates.AddNew();
                (bsTemplates.Current as DataRowView).Row["Guid"] = template.Guid;
                (bsTemplates.Current as DataRowView).Row["FilePath"] = path;
                (bsTemplates.Current as DataRowView).Row["Name"] = template.Name;
                bsTemplates.EndEdit();
            }

            if (!string.IsNullOrWhiteSpace(device.GUID))
            {
                TemplateReceipt template = device.Templates.FirstOrDefault(t => t.Type == (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue);

                int index = bsTemplates.Find("Guid", template?.Guid);
                if (index != -1)
                {
                    bsTemplates.Position = index;

                    dgvTemplates.CurrentCell = dgvTemplates["colName", index];

                    LoadTemplate();
                }
                else
                {
                    dgvTemplates.CurrentCell = null;
                }
            }
            else
            {
                if (bsTemplates.Count > 0)
                {
                    bsTemplates.Position = 0;
                    LoadTemplate();
                }
            }

            dgvTemplates.Columns["colGuid"].Visible = false;
        }

        void LoadTemplate()
        {
            json = System.IO.File.ReadAllText((bsTemplates.Current as DataRowView).Row["FilePath"].ToString());
            TemplateReceipt template = JsonConvert.DeserializeObject<TemplateReceipt>(json);
            // The type comes from the combo box, not from the file, so one file can be loaded as
            // any template type. The device keeps one template per type, replacing whatever it
            // held for that type.
            template.Type = (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue;

            TemplateReceipt tempR = device.Templates.FirstOrDefault(t => t.Type == (EReceiptTemplateType)cbReceiptTemplateType.SelectedValue);

            device.Templates.Remove(tempR);
            device.Templates.Add(template);

            bshgEditTemplate.Tag = template.Name;
            StringBuilder sb = new StringBuilder();

            tbHeader.Clear();
            tbDetails.Clear();
            tbFooter.Clear();

            foreach (var item in template.Header.ToArray())
            {
                sb.AppendLine(item.Line);
            }

            tbHeader.Text = sb.ToString();
            sb.Clear();

            foreach (var item in template.Detail.ToArray())
            {
                sb.AppendLine(item.Line);
            }

            tbDetails.Text = sb.ToString();
            sb.Clear();

            foreach (var item in template.Footer.ToArray())
            {
                sb.AppendLine(item.Line);
            }

            tbFooter.Text = sb.ToString();

            tmpFontSize = template.FontSize;
            tmpFontName = template.FontName;

            btnFont.Text = string.Format("{0} ({1})", template.FontName, template.FontSize);
            btnFont.Font = new Font(template.FontName, template.FontSize);
            ttMain.SetToolTip(btnFont, string.Format("{0} ({1})", tmpFontName, tmpFontSize));
        }

        private void dgvTemplates_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            LoadTemplate();
        }

        private void btnMoneyIn_Click(object sender, EventArgs e)
        {
            Scripts.DataTemplate dataTemplate = new Scripts.DataTemplate()
            {
                opData = new OperationData(),
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text
            };

            dataTemplate.opData.Object = new Object_v3();
            dataTemplate.opData.Organization = new Organization_v3();

            // Unparsable input is ignored without a message. A zero amount is rejected with a
            // warning.
            if (!decimal.TryParse(ktbSumMoneyInOut.Text, out decimal price))
            {
                return;
            }

            dataTemplate.SumMoneyInOut = price;

            if (price == 0)
            {
                AppLogs.MessageLog(Lang.НеВозможноСделатьВнесениеНулевойСуммы, ELogStatus.Warning, true);
                return;
            }

            GetDevice(out Devices_v2 dev);

            if (!dev.MoneyInOut(dataTemplate))
            {
                return;
            }

            new Receipt(price, dev.Name).MoneyIn(0);
        }

        private void btnMoneyOut_Click(object sender, EventArgs e)
        {
            Scripts.DataTemplate dataTemplate = new Scripts.DataTemplate()
            {
                opData = new OperationData(),
                User = string.IsNullOrWhiteSpace(tbUserName.Text) ? CurrentSettings_v2.ActiveUser.PrintName : tbUserName.Text,
                UserUCode = string.IsNullOrWhiteSpace(tbUniqueCode.Text) ? CurrentSettings_v2.ActiveUser.UniqueCode : tbUniqueCode.Text
            };

            dataTemplate.opData.Object = new Object_v3();
            dataTemplate.opData.Organization = new Organization_v3();

            if (!decimal.TryParse(ktbSumMoneyInOut.Text, out decimal price))
            {
                return;
            }

            // The device receives a negative sum for a withdrawal, while Receipt.MoneyOut gets the
            // positive amount.
            dataTemplate.SumMoneyInOut = -price;

            if (price == 0)
            {
                AppLogs.MessageLog(Lang.НеВозможноСделатьВнесениеНулевойСуммы, ELogStatus.Warning, true);
                return;
            }

            GetDevice(out Devices_v2 dev);

            if (!dev.MoneyInOut(dataTemplate))
            {
                return;
            }

            new Receipt(price, dev.Name).MoneyOut(0);
        }

        void PrintRecursive(TreeNode treeNode)
        {
            foreach (TreeNode n in treeNode.Nodes)
            {
                if (n.Checked)
                {
                    printGroups = string.IsNullOrWhiteSpace(printGroups) ? n.Tag.ToString() :
                        string.Format("{0},{1}", printGroups, n.Tag);
                }
                PrintRecursive(n);
            }
        }

        void CallRecursive(TreeView treeView)
        {
            TreeNodeCollection treeNodeCollection = treeView.Nodes;

            // An empty result means nothing was checked. FillTreeView and FillNode treat an empty
            // value as every node checked.
            printGroups = string.Empty;

            // Builds a comma-separated list of the Tag IDs of checked nodes in depth-first order,
            // e.g. "3,7,12". "0" is reserved for all groups.
            foreach (TreeNode n in treeNodeCollection)
            {
                if (n.Checked)
                {
                    printGroups = string.IsNullOrWhiteSpace(printGroups) ? n.Tag.ToString() :
                    string.Format("{0},{1}", printGroups, n.Tag);
                }
                PrintRecursive(n);
            }
        }

        private void FillTreeView(TreeView treeView, List<DictionaryGroups> goodsGroups)
        {
            treeView.Nodes.Clear();
            foreach (DictionaryGroups g in goodsGroups.Where(g => g.ParentID == 0).ToList())
            {
                TreeNode node = new TreeNode(g.Name) { Tag = g.ID };

                if (string.IsNullOrWhiteSpace(printGroups))
                {
                    node.Checked = true;
                }
                else
                {
                    foreach (string Id in printGroups.Split(','))
                    {
                        if (Id == node.Tag.ToString())
                        {
                            node.Checked = true;
                        }
                    }
                }

                treeView.Nodes.Add(node);
                FillNode(node, goodsGroups);
            }
        }

        private void FillNode(TreeNode parentNode, List<DictionaryGroups> goodsGroups)
        {
            // Tag holds the group ID as a boxed int, and the cast relies on that. Children are
            // found by ParentID, and top-level groups have ParentID 0.
            foreach (DictionaryGroups g in goodsGroups.Where(g => g.ParentID == (int)parentNode.Tag).ToList())
            {
                TreeNode node = new TreeNode(g.Name) { Tag = g.ID };

                if (string.IsNullOrWhiteSpace(printGroups))
                {
                    node.Checked = true;
                }
                else
                {
                    foreach (string Id in printGroups.Split(','))
                    {
                        if (Id == node.Tag.ToString())
                        {
                            node.Checked = true;
                        }
                    }
                }
                parentNode.Nodes.Add(node);
                FillNode(node, goodsGroups);
            }
        }

        private void tbSumMoneyInOut_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                ((TextBox)sender).Text = string.Format("{0:0.00}", 0);
                return;
            }
        }

        private void tbSumMoneyInOut_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                e.KeyChar = CurrentSettings_v2.Separator[0];
                // Both '.' and ',' are turned into the configured decimal separator. A second
                // separator is refused.
                e.Handled = ((Krypton.Toolkit.KryptonTextBox)sender).Text.Contains(e.KeyChar);

                return;
            }

            // Only digits and control keys are accepted otherwise.
            e.Handled = !(char.IsControl(e.KeyChar)) && !(char.IsDigit(e.KeyChar));
        }

        private void chbAllPrintGroups_CheckedChanged(object sender, EventArgs e)
        {
            tvGoodsGroups.Enabled = !((CheckBox)sender).Checked;
        }

        private void btnOpenDriwer_Click(object sender, EventArgs e)
        {
            GetDevice(out Devices_v2 dev);

            dev.OpenDrawer();
        }

		void CreateMenuTemplateScripts()
		{
			cmsTemplate.Items.Add(Lang.Специальные);
			cmsTemplate.Items.Add(Lang.Partner);
			cmsTemplate.Items.Add(Lang.User);
			cmsTemplate.Items.Add(Lang.Organization);
			cmsTemplate.Items.Add(Lang.Goods);
			cmsTemplate.Items.Add(Lang.ИтогиОплаты);
			cmsTemplate.Items.Add(Lang.Дизайн);
			cmsTemplate.Items.Add(Lang.Разное);
            cmsTemplate.Items.Add(Lang.Стол);

            foreach ((int numberGroup, string tag, string text) in Scripts.GetMacros())
            {
                if (numberGroup == 9)
                {
                    continue;
                }
                var tsmi = new ToolStripMenuItem();
                tsmi.Click += Tsmi_Click;
                tsmi.Tag = tag;
                tsmi.Text = string.IsNullOrWhiteSpace(text) ? tag : text;

                ((ToolStripMenuItem)cmsTemplate.Items[numberGroup]).DropDownItems.Add(tsmi);
            }           
		}

		private void Tsmi_Click(object sender, EventArgs e)
		{
            TextBox box = (TextBox)cmsTemplate.SourceControl;
            // Inserts the macro tag at the caret of the text box the menu was opened on. The cast
            // assumes the menu is attached only to TextBox controls.
            box.Text = box.Text.Insert(box.SelectionStart, ((ToolStripMenuItem)sender).Tag.ToString());
        }

        private void tvGoodsGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck again for that child, so the whole
            // subtree follows the parent.
            foreach (TreeNode n in e.Node.Nodes)
            {
                n.Checked = e.Node.Checked;
            }
        }

        private void tsmiChecked_Click(object sender, EventArgs e)
        {
            foreach (TreeNode n in tvGoodsGroups.Nodes)
            {
                // Only top-level nodes are set here. The AfterCheck handler carries the state down
                // to every descendant.
                n.Checked = ((ToolStripMenuItem)sender).Name == "tsmiCheckedAllGroups" ? true : false;
            }
        }

        private void tbTemplateLine_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            int lineIndex = textBox.GetLineFromCharIndex(textBox.SelectionStart);
            // An empty box has no lines, so indexing Lines would throw.
            int countChar = textBox.Lines.Length == 0 ? 0 : textBox.Lines[lineIndex].Length;
            int countLines = textBox.Lines.Length;

            switch (textBox.Name)
            {
                case "tbHeader":
                    {
                        // Shows the 1-based current line, its length and the line count.
                        khgTemplateHeader.ValuesSecondary.Heading = string.Format("ТС:{0}|ДС:{1}|С:{2}", lineIndex + 1, countChar, countLines);
                        break;
                    }
                case "tbDetails":
                    {
                        khgTemplateDetails.ValuesSecondary.Heading = string.Format("ТС:{0}|ДС:{1}|С:{2}", lineIndex + 1, countChar, countLines);
                        break;
                    }
                case "tbFooter":
                    {
                        khgTemplateFooter.ValuesSecondary.Heading = string.Format("ТС:{0}|ДС:{1}|С:{2}", lineIndex + 1, countChar, countLines);
                        break;
                    }
            }
        }

        private void tbUniqueCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24)
            {
                e.Handled = false;
                return;
            }

            if ((e.KeyChar > 47 && e.KeyChar < 58) || e.KeyChar == 8)
            {

            }
            else
            {
                // Any key outside the accepted codes is swallowed.
                e.Handled = true;
            }
        }

        private void chbNotFiscalPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                // Non-fiscal printing forces print type 1 and locks the choice. Unchecking
                // restores 0 and unlocks it.
                cbPrintType.SelectedIndex = 1;
                cbPrintType.Enabled = false;
                return;
            }

            cbPrintType.SelectedIndex = 0;
            cbPrintType.Enabled = true;
        }
    }
}
