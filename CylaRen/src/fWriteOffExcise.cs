/*
 * Builds a document for ГИС МТ in one of two modes chosen by the operation type passed to the
 * constructor: 1000 collects WriteBeer rows in listWrite, and 1001 collects Product rows in
 * dravalTurnover.Products. The constructor picks the grid columns, the visible header buttons and
 * the grid's data source for that mode. The buttons and the mark text box then fill the active
 * list, and the check button queries each mark through methods. Saving serializes the active list
 * to XML, wraps it in a DocumentChZ, stores it with Add and closes with OK. If the caller assigns
 * doc before showing the form, Load fills the list from doc's XML instead, sets isRedact and
 * disables the editing buttons, so saving then only closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylaRen
{
    /// <summary> Окно создания документов для ГИС МТ: подключение кеги к оборудованию для розлива и вывод из оборота </summary>
    public partial class fWriteOffExcise : Form
    {
        /// <summary> Методы API ЧЗ </summary>
        private ChZMethods methods;

        /// <summary> Тип операции. 1000 - подключение оборудования для розлива, 1001 - вывод из оборота</summary>
        public int operType = 0;

        /// <summary> Объект документа </summary>
        public DocumentChZ doc;

        /// <summary> Список марок для подключения к оборудованию для розлива </summary>
        public TeltaRexBindingList<WriteBeer> listWrite = new TeltaRexBindingList<WriteBeer>();

        /// <summary> Объект документа вывода из оборота</summary>
        public WithDravalTurnoverDocument dravalTurnover = new WithDravalTurnoverDocument();

        /// <summary> Тип объекта </summary>
        public int objectID = 1;

        /// <summary> Флаг редактирования документа </summary>
        private bool isRedact = false;

        /// <summary>
        /// Columns for mode 1000, kept as fields and configured in DgvExcisesBeerTap_Designe; mode
        /// 1001 builds its own local column instead.
        /// </summary>
        private DataGridViewTextBoxColumn colCis = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn colConnectDate = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn colExpirationDate = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn colStatusChZ = new DataGridViewTextBoxColumn();

        /// <summary>
        /// The arguments are stored before InitializeComponent and before the switch, because the
        /// switch reads operType. Any operType other than 1000 or 1001 leaves the grid with no
        /// columns and no data source, and saving then does nothing.
        /// </summary>
        public fWriteOffExcise(ChZMethods methods, int objectID, int opertype)
        {
            this.methods = methods;
            this.objectID = objectID;
            this.operType = opertype;
            this.InitializeComponent();
            // The dark row headers with white text match the white brush used in
            // dgvExcises_RowPostPaint. EnableHeadersVisualStyles must be false, or WinForms
            // ignores the custom header colours.
            this.dgvExcises.RowHeadersDefaultCellStyle.BackColor = Color.DimGray;
            this.dgvExcises.RowHeadersDefaultCellStyle.ForeColor = Color.White;
            this.dgvExcises.AdvancedRowHeadersBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
            this.dgvExcises.EnableHeadersVisualStyles = false;
            // With auto-generation off, only the columns added by the mode's Designe method
            // appear, whatever properties the bound items have.
            this.dgvExcises.AutoGenerateColumns = false;
            switch (operType)
            {
                case 1000:
                    {
                        this.khgMain.ValuesPrimary.Heading = "Подключение кеги к оборудованию для розлива";
                        bshgAutoFill.Visible = true;
                        bshgAddMark.Visible = true;
                        bshgDocData.Visible = false;
                        ktbExcise.Visible = false;
                        this.DgvExcisesBeerTap_Designe();
                        this.dgvExcises.DataSource = listWrite;
                    }
                    break;
                case 1001:
                    {
                        this.khgMain.ValuesPrimary.Heading = "Вывод из оборота";
                        bshgAutoFill.Visible = false;
                        bshgAddMark.Visible = false;
                        bshgDocData.Visible = true;
                        ktbExcise.Visible = true;
                        this.DgvExcisesTurnover_Designe();
                        // A fresh list is created so that the grid and ktbExcise_KeyDown work on
                        // the same instance, and rows added by a scan show up in the grid.
                        dravalTurnover.Products = new TeltaRexBindingList<Product>();
                        this.dgvExcises.DataSource = dravalTurnover.Products;
                    }
                    break;
            }

            // This runs in both modes, after the mode setup.
            TeltaRexData.LoadGoods(2);
        }

        #region -=DATA GRID VIEW-

        #region --TAP--
		/// <summary>
		/// The row-number painting is subscribed only in this mode. Only the connect date column is
		/// editable, and dgvExcises_CellValidating checks its format.
		/// </summary>
		private void DgvExcisesBeerTap_Designe()
		{
			this.dgvExcises.RowPostPaint += this.dgvExcises_RowPostPaint;
			colCis.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colCis.DataPropertyName = "cis";
			colCis.HeaderText = "Марка";
			colCis.MinimumWidth = 6;
			colCis.Name = "colCis";
			colCis.ReadOnly = true;

			colConnectDate.DataPropertyName = "connectDate";
			colConnectDate.HeaderText = "Дата постановки на кран";
			colConnectDate.MinimumWidth = 6;
			colConnectDate.Name = "colConnectDate";
			colConnectDate.ToolTipText = "Введите дату в формате ГГГГ-ММ-ДД";
			colConnectDate.Width = 125;

			colExpirationDate.DataPropertyName = "expirationDate";
			colExpirationDate.HeaderText = "Срок годности";
			colExpirationDate.MinimumWidth = 6;
			colExpirationDate.Name = "colExpirationDate";
			colExpirationDate.ReadOnly = true;
			colExpirationDate.Width = 125;

			colStatusChZ.DataPropertyName = "statusChZ";
			colStatusChZ.HeaderText = "Статус";
			colStatusChZ.MinimumWidth = 6;
			colStatusChZ.Name = "colStatusChZ";
			colStatusChZ.ReadOnly = true;
			colStatusChZ.Width = 125;
			this.dgvExcises.Columns.Add(this.colCis);
			this.dgvExcises.Columns.Add(this.colConnectDate);
			this.dgvExcises.Columns.Add(this.colExpirationDate);
			this.dgvExcises.Columns.Add(this.colStatusChZ);
		}
		#endregion

		#region --TURNOVER--

		private void DgvExcisesTurnover_Designe()
		{
			// This local column shadows the colCis field, which stays unused in this mode. The
			// mark is the only column, and it is read-only.
			DataGridViewTextBoxColumn colCis = new DataGridViewTextBoxColumn();
			colCis.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colCis.DataPropertyName = "Cis";
			colCis.HeaderText = "Марка";
			colCis.MinimumWidth = 6;
			colCis.Name = "colCis";
			colCis.ReadOnly = true;
			this.dgvExcises.Columns.Add(colCis);
		}
		#endregion

		/// <summary>
		/// Centres the 1-based row number in the row header. Example: a header width of 51 and a
		/// text width of 11 give x = 20; a row at top 100 with height 24 and text height 16 gives y
		/// = 104. Math.Max keeps x at 0 when the text is wider than the header.
		/// </summary>
		private void dgvExcises_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var dgv = sender as DataGridView;
            var rowText = (e.RowIndex + 1).ToString();

            var textSize = e.Graphics.MeasureString(rowText, this.Font);
            var headerWidth = Convert.ToSingle(Math.Max(0.0f, (dgv.RowHeadersWidth - textSize.Width) / 2.0f));
            var headerHeight = e.RowBounds.Top + ((e.RowBounds.Height - textSize.Height) / 2.0f);
            using (Brush brush = new SolidBrush(Color.White))
            {
                e.Graphics.DrawString(rowText, dgv.Font, brush, headerWidth, headerHeight);
            }
        }
        #endregion

        #region -=CONTROLS STATE=-

        #region ---BUTTON---

        /// <summary> Добавление марки кеги в документ вручную </summary>
        private void btnAddExcise_Click(object sender, EventArgs e)
        {
            // Both objects are passed to the dialog. After OK, tap's Mark, GoodID and
            // ExpirationDate are read.
            var tap = new BeerTap();
            var item = new ItemMark();
            using (var frm = new FBeerTapOpenClose(tap, item))
            {
                if (frm.ShowDialog(this) != DialogResult.OK) return;

                // Group separator characters (0x1D) are removed before comparing, the same way Cis
                // is stored below. A mark entered with or without separators is therefore caught
                // as a duplicate.
                if (listWrite.Any(x => x.Cis == tap.Mark.Replace("\x001D", String.Empty)))
                {
                    AppLogs.MessageLog("Данная марка уже добавлена в документ, повторное добавление не требуется", ELogStatus.Warning, true);
                    return;
                }

                // NotUploadedChZ and RemovedFromTeltaRex are added without a prompt. ConnectedTap
                // needs a Yes and is logged. SendToChZ stops the add. Other status values have no
                // case and fall through to adding.
                var stat = DocsChZ.GetMaxStatusExcise(tap.Mark);

                switch ((EStatusExcise)stat)
                {
                    case EStatusExcise.NotUploadedChZ:
                    case EStatusExcise.RemovedFromTeltaRex:
                        break;
                    case EStatusExcise.ConnectedTap:
                        if (MessageBox.Show("Данная марка еще на кране, вы действительно хотите её добавить в документ?", "Внимание",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }
                        AppLogs.MessageLog($"Пользователь добавил марку [{tap.Mark}] в статусе [На кране] в документ списания", ELogStatus.Warning, false);
                        break;
                    case EStatusExcise.SendToChZ:
                        AppLogs.MessageLog("Данная марка уже была отправлена в ГИС МТ, продолжение невозможно", ELogStatus.Warning, true);
                        return;
                }

                // item.Value is set here only to carry the normalized mark into the new row.
                item.Value = tap.Mark.Replace("\x001D", String.Empty);
                // The connect date defaults to the day before today in yyyy-MM-dd, the format
                // CellValidating expects. The status stays empty until the marks are checked.
                listWrite.Add(new WriteBeer()
                {
                    GoodID = tap.GoodID,
                    Cis = item.Value,
                    ConnectDate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                    ExpirationDate = tap.ExpirationDate.ToString("yyyy-MM-dd"),
                    StatusChZ = string.Empty
                });
            }
        }

        /// <summary> Валидация ячейки </summary>
        private void dgvExcises_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Проверяем, что это нужный столбец
            if (dgvExcises.Columns[e.ColumnIndex].Name != "colConnectDate") return;

            // Проверка формата даты
            if (!string.IsNullOrEmpty(e.FormattedValue?.ToString()))
            {
                // Only the connect date column is checked, and an empty value passes. A non-empty
                // value must match yyyy-MM-dd exactly in the invariant culture, so a single-digit
                // month or day without a leading zero fails. Cancel keeps the user in the cell
                // until the value is fixed or cleared.
                if (!DateTime.TryParseExact(
                        e.FormattedValue.ToString(),
                        "yyyy-MM-dd",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None,
                        out _))
                {
                    MessageBox.Show("Введите дату в формате 'ГГГГ-ММ-ДД'.", "Ошибка", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    dgvExcises.Rows[e.RowIndex].ErrorText = "Некорректный формат даты";
                    e.Cancel = true;
                }
            }
        }

        /// <summary> Автозаполнение списка марок для списания в рамках одного документа </summary>
        private void btnAutoFill_Click(object sender, EventArgs e)
        {
            // Replaces the whole list, dropping rows added by hand. The grid must be rebound
            // because it still holds the old instance.
            listWrite = DocsChZ.SelectExcise(objectID);

            dgvExcises.DataSource = listWrite;
        }

        /// <summary> Проверка состояния марок из списка в ГИС МТ </summary>
        private void btnCheckExcise_Click(object sender, EventArgs e)
        {
            // Each response is expected to be a non-empty JSON array; only its first element is
            // read. An empty or blank response skips the mark. An element with cisInfo.status
            // gives that status; otherwise errorMessage is shown. The raw response is kept on the
            // item.
            foreach (var item in listWrite)
            {
                var response = methods.GetExciseInfo(item.Cis); //получаем информацию о статусе марки ЧЗ
                if (string.IsNullOrWhiteSpace(response)) continue; //если не получили - пропускаем
                var responseObj = JArray.Parse(response);
                dynamic jsonResponses = JsonConvert.DeserializeObject(responseObj[0].ToString());
                if (jsonResponses == null) continue;

                item.StatusChZ = jsonResponses.cisInfo != null && jsonResponses.cisInfo.status != null
                    ? jsonResponses.cisInfo.status
                    : jsonResponses.errorMessage;

                item.jsonResponse = response;
            }

            // Redraws the grid so the new statuses appear.
            dgvExcises.Refresh();
        }

        /// <summary> Формируем документ и закрываем окно </summary>
        private void btnCreateDoc_Click(object sender, EventArgs e)
        {
            // In view mode (isRedact, set by Load) nothing is written and the form closes with
            // Cancel.
            if (isRedact)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                string file = string.Empty;
                switch (operType)
                {
                    case 1000:
                        file = this.BeerTapXML();
                        break;
                    case 1001:
                        file = this.WithDravalXML();
                        break;
                }
                // An empty result leaves the form open. This happens when operType is neither 1000
                // nor 1001.
                if (string.IsNullOrWhiteSpace(file)) return;
                doc = new DocumentChZ()
                {
                    OperType = operType,
                    ObjectID = this.objectID,
                    FileData = Encoding.UTF8.GetBytes(file),
                    DateWithStatus = $"{DateTime.Now}_0_{DateTime.Now}",
                    Response = string.Empty
                };
                // If Add fails, the form stays open so the user can retry. Setting DialogResult on
                // a modal form closes it.
                if (!doc.Add()) return;
                this.DialogResult = DialogResult.OK;
            }
            

        }

        /// <summary>Формируем XML для документа подключения к оборудованию для розлива </summary>
        /// <returns> string </returns>
        private string BeerTapXML()
        {
            // XmlWriter over a StringWriter takes its encoding from the writer, so the declaration
            // says utf-16 whatever the Encoding setting is. The inner writer is disposed before
            // sww is read, which flushes all output into the string.
            var serializer = new XmlSerializer(typeof(TeltaRexBindingList<WriteBeer>));
            using (var sww = new StringWriter())
            {
                using (var writer = XmlWriter.Create(sww, new XmlWriterSettings { Encoding = Encoding.UTF8}))
                {
                    serializer.Serialize(writer, listWrite);
                }

                return sww.ToString();
            }
        }
        /// <summary>Формируем XML для документа вывода из оборота </summary>
        /// <returns> string </returns>
        private string WithDravalXML()
        {
            // Same pattern as BeerTapXML, but it serializes the whole document object, including
            // Products and anything set in the parameters dialog.
            var serializer = new XmlSerializer(typeof(WithDravalTurnoverDocument));
            using (var sww = new StringWriter())
            {
                using (var writer = XmlWriter.Create(sww, new XmlWriterSettings { Encoding = Encoding.UTF8 }))
                {
                    serializer.Serialize(writer, dravalTurnover);
                }

                return sww.ToString();
            }
        }
        #endregion

        #region ---FORM---
        /// <summary> Событие формы после загрузки </summary>
        private void fWriteOffExcise_Load(object sender, EventArgs e)
        {
            // Runs only when the caller assigned doc beforehand; a new document skips all of this.
            if (doc == null) return;
            // FileData is decoded as UTF-8, matching how btnCreateDoc_Click encodes it.
            var file = Encoding.UTF8.GetString(doc.FileData);
            var xmlOutput = new XmlDocument();
            xmlOutput.LoadXml(file);
            switch (operType)
            {
                case 1000:
                    // Deserializes with the same type BeerTapXML serializes, so a saved document
                    // round-trips. The deserialized object replaces the field, so the grid is
                    // rebound to it.
                    using (var reader = XmlReader.Create(new StringReader(xmlOutput.InnerXml)))
                    {
                        listWrite =
                            (TeltaRexBindingList<WriteBeer>)new XmlSerializer(typeof(TeltaRexBindingList<WriteBeer>)).Deserialize(
                                reader);
                    }

                    dgvExcises.DataSource = listWrite;
                    dgvExcises.Refresh();
                    break;
                case 1001:
                    using (var reader = XmlReader.Create(new StringReader(xmlOutput.InnerXml)))
                    {
                        dravalTurnover =
                            (WithDravalTurnoverDocument)new XmlSerializer(typeof(WithDravalTurnoverDocument)).Deserialize(
                                reader);
                    }

                    dgvExcises.DataSource = dravalTurnover.Products;
                    dgvExcises.Refresh();
                    break;
            }

            Text = $"Просмотр документа {doc.DocNumber}";
            // Adding, autofill and checking are disabled, and isRedact turns the save button into
            // a plain close.
            bshgAddMark.Enabled = Krypton.Toolkit.ButtonEnabled.False;
            bshgAutoFill.Enabled = Krypton.Toolkit.ButtonEnabled.False;
            bshgCheckMarks.Enabled = Krypton.Toolkit.ButtonEnabled.False;
            isRedact = true;
        }

        private void ktbExcise_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter submits a mark, which suits a scanner that ends each code with Enter.
            // Products is created if it is null, for example after Load deserialized a document
            // without products.
            if (e.KeyCode != Keys.Return) return;
            if (dravalTurnover.Products == null) dravalTurnover.Products = new TeltaRexBindingList<Product>();

            // Shorter input is rejected and cleared; for example, a 20-character scan gets the
            // message and is not added.
            if (ktbExcise.TextLength < 24)
            {
                MessageBox.Show("Длина марки не должна быть меньше 24 символов!", "Внимание!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                ktbExcise.Clear();
            }
            else
            {
                ItemMark item = new ItemMark(ktbExcise.Text);

                // The duplicate check compares marks with 0x1D removed, the same form stored in
                // Cis.
                if (dravalTurnover.Products.Any(x => x.Cis == item.Value.Replace("\x001D", string.Empty)))
                {
                    MessageBox.Show("Данная марка уже была добавлена в список", "Внимание!",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    ktbExcise.Clear();
                }
                else
                {
                    Product product = new Product();
                    product.Cis = item.Value.Replace("\x001D", string.Empty);
                    product.ExciseShort = item.SafeMarkKI;
                    dravalTurnover.Products.Add(product);

                    // The text box is cleared in every branch, ready for the next scan.
                    ktbExcise.Clear();
                }
            }
        }

        private void bshgDocData_Click(object sender, EventArgs e)
        {
            // The dialog gets the same object that WithDravalXML serializes. Its result is not
            // checked.
            var frm = new FParametrsWithDravalTurnover(dravalTurnover);
            frm.ShowDialog();
        }

        #endregion
        #endregion
    }
}
