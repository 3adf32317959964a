/*
 * A window that moves goods between stores through an Excel workbook with a sheet named "Main". On
 * the sending tab, btnStart_Click turns the typed write-off document numbers into a list. GetGoods
 * then loads the goods those documents wrote off, and the list is saved to the desktop as a
 * workbook. On the receiving tab, btnTransferIn_Click reads such a workbook back. It resolves each
 * row's group path through GetGroupID, finds or creates the good and adds an attribute and a sale
 * price. It then collects one operation row per item into a DataTable, which is written as a
 * single incoming document. Both handlers catch exceptions and report them through AppLogs instead
 * of letting them reach the form.
 */
using ClosedXML.Excel;
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.Modules.TelraTix
{
    public partial class FMHTransfer : Form
    {
        public FMHTransfer(bool isTransferIn)
        {
            // Goods are loaded before the form opens because the receiving side searches
            // TeltaRexData.Goods for existing items.
            TeltaRexData.LoadGoods(2, null);
            InitializeComponent();
            // The same flag picks both the title and the visible tab.
            Text = isTransferIn ? @"МегаХенд Перемещение. Прием товара" : @"МегаХенд Перемещение. Отправка товара";
            tcMain.SelectedTab = isTransferIn ? tpTransferIn : tpTransferOut;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tbDokList.Text))
                {
                    AppLogs.MessageLog("Не введены номера документов списания. Продолжение невозможно", ELogStatus.Information, true);
                    return;
                }

                // Blank entries are dropped, but the kept ones keep their spaces: "12, ,15"
                // becomes "12" and "15", while "12, 15" is rejoined as "12, 15". GetGoods trims
                // each number later.
                var docs = tbDokList.Text.Split(',');
                docs = docs.Where(x => !string.IsNullOrWhiteSpace(x )).ToArray();
                var docnumbers = string.Join(",", docs);

                var goods = GetGoods(docnumbers);

                // A null result means GetGoods hit a SqlException, which it has already logged. An
                // empty list means no matching operations were found.
                if (goods == null || goods.Count == 0)
                {
                    AppLogs.MessageLog(
                        "Ошибка в написании списка документов или документов не найдено, проверьте еще раз и повторите попытку выгрузки",
                        ELogStatus.Information, true);
                    return;
                }

                var fileName = string.Empty;
                using (var wb = new XLWorkbook())
                {
                    var ws = wb.Worksheets.Add("Main");
                    ws.Cell(1, 1).InsertData(goods);
                    // The name is the desktop folder plus "Перемещение_", the current time as
                    // day-month-two-digit-year then hour-minute-second, and ".xlsx".
                    fileName =
                        $"{Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)}\\Перемещение_{DateTime.Now:ddMMyy_hhmmss}.xlsx";
                    wb.SaveAs(fileName);
                }

                AppLogs.MessageLog($"Документ успешно создан по пути: {fileName}", ELogStatus.Information, true);
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog("Произошла непредвиденная ошибка, рекомендуется обратиться к специалисту.",
                    ELogStatus.Critical, true);
                AppLogs.MessageLog(exception, "Метод [FMHTransfer.btnStart_Click]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Looks up a group by name under the given parent and returns its ID. If the lookup
        /// returns no ID above zero, it inserts the group and returns SCOPE_IDENTITY, so missing
        /// groups are created on demand. Zero means the root level as a parent. Zero is also the
        /// result after a SqlException, and a caller would then use it as the parent for the next
        /// level.
        /// </summary>
        private int GetGroupID(string name, int parentID = 0)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandText = @"IF (SELECT [ID] FROM [GoodsGroups] WHERE [Name] = @Name AND [ParentID] = @ParentID) >0 SELECT [ID] FROM [GoodsGroups] WHERE [Name] = @Name AND [ParentID] = @ParentID; ELSE BEGIN INSERT INTO [GoodsGroups] ([Name], [ParentID]) VALUES(@Name, @ParentID) SELECT SCOPE_IDENTITY() END";
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@ParentID", parentID);
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (SqlException exception)
            {
                AppLogs.MessageLog(exception, "MethodName: FMHTransfer.GetGroupID", ELogStatus.Critical, false, true);
                return 0;
            }
        }


        /// <summary>
        /// Returns the goods written off by operations of type 11 whose document number is in the
        /// list, with sale prices from price group 2. Returns null on a SqlException.
        /// </summary>
        private TeltaRexBindingList<TelraTixGoods> GetGoods(string DocNumbers)
        {
            try
            {
                var goods = new TeltaRexBindingList<TelraTixGoods>();
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Example: "12, 15," gives the numbers "12" and "15" and the names @doc0 and
                    // @doc1. The query then contains "in (@doc0,@doc1)" and each value goes in as
                    // a parameter. If no numbers remain, the list inside "in ()" is empty. SQL
                    // Server rejects that and this method returns null.
                    var numbers = (DocNumbers ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
                    var names = numbers.Select((x, i) => "@doc" + i).ToArray();
                    // The left joins keep attributes that have no good, group or price. A missing
                    // text value reads as an empty string through ToString, and isnull turns a
                    // missing price into 0 so Convert.ToDecimal does not fail.
                    SqlCommand command = new SqlCommand($@"select g.displayname as Displayname, ga.value as Weight, ga.barcode as Barcode, isnull(gp.price, 0) as Price, ga.grouping as Grouping, gg.name as GroupName
 from goodsattributes ga left join goods g on g.id = ga.goodid left join goodsgroups gg on gg.id = g.groupid left join goodsprices gp on gp.attributeid = ga.id and gp.pricegroupid = 2
 where ga.id in (select attributeid from operations where opertype = 11 and docnumber in ({string.Join(",", names)}))", connection);
                    for (int i = 0; i < numbers.Length; i++)
                        command.Parameters.AddWithValue(names[i], numbers[i]);
                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        var good = new TelraTixGoods
                        {
                            Displayname = reader["Displayname"].ToString(),
                            Weight = reader["Weight"].ToString(),
                            Barcode = reader["Barcode"].ToString(),
                            Price = Convert.ToDecimal( reader["Price"]),
                            Grouping = reader["Grouping"].ToString(),
                            GroupName = reader["GroupName"].ToString()
                        };
                        goods.Add(good);
                    }

                    return goods;
                }
            }
            catch (SqlException exception)
            {
                AppLogs.MessageLog(exception, "MethodName: FMHTransfer.GetGoods", ELogStatus.Information, false, true);
                return null;
            }
        }

        /// <summary>
        /// The source store must be filled in before the file dialog opens, because its text goes
        /// into every operation note and into the log records.
        /// </summary>
        private void btnTransferIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tbTransferCity.Text))
                {
                    MessageBox.Show("Укажите магазин, из которого перемещаете", "Внимание", MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    return;
                }
                if (ofdOpenFile.ShowDialog() != DialogResult.OK) return;
                ApplicationLog.AddRecord($"Начато перемещение товаров из [{tbTransferCity.Text}]", ELogStatus.Information,
                    "TeltaRex Commerce");
                FileStream fs = new FileStream(ofdOpenFile.FileName, FileMode.OpenOrCreate, FileAccess.Read);
                TeltaRexBindingList<TelraTixGoods> lst = new TeltaRexBindingList<TelraTixGoods>();

                // These loading calls come before the docdata initializer, which reads
                // TeltaRexData.Objects, Organizations and Partners. GetDataTableOperations gives
                // NewTable the shape that AddRowTableOperations fills below.
                Object_v3.GetObjects();
                Organization_v3.GetOrganizations();
                DataTable NewTable = new DataTable();
                MethodsOperations methodsOperations = new MethodsOperations();
                methodsOperations.GetDataTableOperations(ref NewTable);
                Operation operation = new Operation();
                Partner_v3.GetAll();

                // Header for the whole incoming document: object 1, the organization of the first
                // object in the list, partner 1 and operation type 1. One BaseDocNumber from
                // MaxDocNumber is shared by every row.
                OperationData docdata = new OperationData
                {
                    DocInDate = DateTime.Now,
                    DocInNote = string.Empty,
                    Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == 1),
                    Organization =
                        TeltaRexData.Organizations.FirstOrDefault(o => o.ID == TeltaRexData.Objects[0].OrganizationID),
                    TypeOperation = 1,
                    CurrentDocDate = DateTime.Now,
                    MachineName = Environment.MachineName,
                    Partner = TeltaRexData.Partners.FirstOrDefault(x => x.ID == 1),
                    BaseDocNumber = Operations.MaxDocNumber(1, 1)
                };

                using (XLWorkbook wb = new XLWorkbook(fs))
                {
                    IXLWorksheet ws = wb.Worksheet("Main");
                    // Reads rows 1 through the used-row count, taking columns A to D, F and G;
                    // column E is not read. Non-empty Grouping and group fields on the form
                    // replace the file's values for every row. The picker's date is kept without
                    // its time. The whole sheet is read before anything is written, so a Price
                    // cell that Convert.ToDecimal rejects ends the import in the catch block
                    // before any database change.
                    for (int i = 1; i <= ws.RowsUsed().Count(); i++)
                    {
                        var good = new TelraTixGoods
                        {
                            Displayname = ws.Cell($"A{i}").Value.ToString(),
                            Weight = ws.Cell($"B{i}").Value.ToString(),
                            Barcode = ws.Cell($"C{i}").Value.ToString(),
                            Price = Convert.ToDecimal(ws.Cell($"D{i}").Value),
                            Grouping = string.IsNullOrWhiteSpace(tbGrouping.Text) ? ws.Cell($"F{i}").Value.ToString() : tbGrouping.Text,
                            GroupName = string.IsNullOrWhiteSpace(tbGoodsGroups.Text) ? ws.Cell($"G{i}").Value.ToString() : tbGoodsGroups.Text,
                            ExpirationDate = new DateTime(dtpExpDate.Value.Year, dtpExpDate.Value.Month, dtpExpDate.Value.Day)
                        };
                        lst.Add(good);
                    }
                }

                // Goods without a group go to group 1. Otherwise the path is walked level by
                // level. Example: "Food/Dairy" becomes "Food\Dairy". "Food" is resolved under
                // parent 0, say to ID 5, and then "Dairy" is resolved under 5.
                foreach (var c in lst)
                {
                    int ParentID = 0;
                    if (string.IsNullOrWhiteSpace(c.GroupName))
                    { ParentID = 1; }
                    else
                    {
                        c.GroupName = c.GroupName.ToString().Replace(@"/", @"\");
                        string[] groups = c.GroupName.ToString().Split('\\');
                        for (int i = 0; i < groups.Length; i++) { ParentID = GetGroupID(groups[i], ParentID); }
                    }
                    // A good counts as existing only when both its group and its display name
                    // match an entry in the goods list loaded by the constructor. Otherwise a new
                    // good of type 2 is created, and the row is skipped if that fails.
                    Good_v3 good1 = TeltaRexData.Goods.FirstOrDefault(g => g.GroupID == ParentID && g.DisplayName == c.Displayname);
                    if (good1 == null)
                    {
                        good1 = new Good_v3
                        {
                            DisplayName = c.Displayname,
                            PrintName = c.Displayname,
                            TypeID = 2,
                            GroupID = ParentID
                        };
                        if (!good1.Add($"[МегаХенд] {Text}")) continue;

                    }

                    var attribute = new GoodAttribute_v3
                    {
                        GoodID = good1.ID,
                        Value = c.Weight,
                        Barcode = c.Barcode,
                        Grouping = c.Grouping,
                        PriceOut = c.Price,
                        TypeID = c.TypeID,
                        ExpirationDate = c.ExpirationDate
                    };
                    // If an attribute can't be added, only this row is skipped.
                    if (!attribute.Add("Мега Хенд - Перемещение")) continue;

                    // The sale price is stored in price group 2, the same group GetGoods reads on
                    // the sending side.
                    Price_v3.ChangePrice(attribute.GoodID, attribute.PriceOut, 2, -1, "Продажная цена", attribute.ID);

                    // One Operation object is reused for every row, and each field read by
                    // AddRowTableOperations is set again here on each pass. Each item is booked as
                    // quantity 1 with purchase price 0.
                    operation.Partner = TeltaRexData.Partners.FirstOrDefault(x => x.ID == 1);
                    operation.Good = good1;
                    operation.Attribute = attribute;
                    operation.AttributeID = attribute.ID;
                    operation.Quantity = 1;
                    operation.Sign = GetSign.SignDoc(1, 0, 1);
                    operation.PriceIn = 0;
                    operation.PriceOut = attribute.PriceOut;
                    operation.Note = $"Перемещение из [{tbTransferCity.Text}]";
                    operation.Status = 1;

                    // A fresh zero counter is passed by reference on each call.
                    decimal GoodCount = 0;
                    methodsOperations.AddRowTableOperations(NewTable, ref GoodCount, docdata,
                        operation, docdata.BaseDocNumber, operation.Quantity);
                }

                // If every row was skipped, nothing is written to the operations.
                if (NewTable.Rows.Count > 0)
                {
                    Operations.NewOperation(NewTable);
                }

                var completeText =
                    $"Выполнено перемещение товаров из [{tbTransferCity.Text}]. Приход № [{docdata.BaseDocNumber}] создан.";
                ApplicationLog.AddRecord(completeText, ELogStatus.Information, "TeltaRex Commerce");
                AppLogs.MessageLog(completeText, ELogStatus.Information, true);
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog("Произошла непредвиденная ошибка, рекомендуется обратиться к специалисту.",
                    ELogStatus.Information, true);
                AppLogs.MessageLog(exception, "Метод [FMHTransfer.btnTransferIn_Click]", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the test reads as: (not a digit, comma, period
        /// or backspace) or a period. As a result the period is always blocked, and only digits,
        /// commas and backspace reach the box.
        /// </summary>
        private void tbDokList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar)) && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\b' || e.KeyChar == '.')
            {
                e.Handled = true;
            }
        }
    }
}
