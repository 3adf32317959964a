/*
 * Lets the user view and rebuild a list of QueryFormBXML rows for one operation, bound to the grid
 * through BsGoods. The constructor takes the list from the given FileQueryFormB and the stock rows
 * from FEgais.bsQuantityR1Good. The auto-fill menu items call AutoFillCreated, which clears the
 * list and adds one row per FormsAB entry of each eligible QuantityR1, filtered by the chosen
 * mode. Moving to a row parses its Ticket1_Message and shows the mark items below the grid. The
 * window size and position are restored from a JSON file on load and written back on close.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
	public partial class fQueryFormB : ThemeForm
	{
		#region private variables

		private BindingSource BsGoods = new BindingSource();
		/// <summary>
		/// AutoFillCreated clears and refills this list in place rather than replacing it, so
		/// BsGoods stays bound to the same object.
		/// </summary>
		private TeltaRexBindingList<QueryFormBXML> ListQueryFormB = new TeltaRexBindingList<QueryFormBXML>();
		private TeltaRexBindingList<QuantityR1> BsQuantityR1_List = new TeltaRexBindingList<QuantityR1>();
		private int OperNumber;
		private FileQueryFormB fileQueryFormB;

		#endregion

		public fQueryFormB(ref FileQueryFormB FileQueryFormB, TeltaRexBindingList<Good_v3> GoodList, int OperNumber)
        {
			fileQueryFormB = FileQueryFormB;
			this.OperNumber = OperNumber;
			ListQueryFormB = FileQueryFormB.QueryFormBXML;
			BsGoods.DataSource = ListQueryFormB;
			// Takes the stock list from FEgais.bsQuantityR1Good, whose DataSource must already be
			// a TeltaRexBindingList<QuantityR1> or this cast throws.
			BsQuantityR1_List = (TeltaRexBindingList<QuantityR1>)FEgais.bsQuantityR1Good.DataSource;

			// The fields are set before InitializeComponent, but the grid binding has to come
			// after it, because dgvGoods is only created there.
			InitializeComponent();

            // Without this, the grid would add columns for every public property instead of only
            // the designer columns matched by DataPropertyName.
            dgvGoods.AutoGenerateColumns = false;
			dgvGoods.DataSource = BsGoods;
			BsGoods.CurrentItemChanged += BsGoods_CurrentItemChanged;
            #region
            // The estimate allows 30 per row, and sec / 60 is integer division done before the
            // decimal conversion. For example, 10 rows give 300, then 5, then Math.Round(5/24, 2)
            // = 0.21; 3 rows give 90, then 1.
            var sec = ListQueryFormB.Count * 30;
			var min = Convert.ToDecimal(sec / 60);
			var days = Math.Round(min / 24, 2);
			kgbTicket.Values.Heading = $"Всего товаров: { ListQueryFormB.Count}";
			kgbTicket.Values.Description = $"Время отправки: {sec} минут или {min} часов или {days} дней";
			if (ListQueryFormB.Count > 0)
            {
				dgvGoods.AllowUserToAddRows = false;

				foreach (var item in ListQueryFormB)
				{
					// Rows with StatusInt 5 get no handler, so their later status changes do not
					// repaint the grid.
					if (item.StatusInt != 5)
						item.ChangeStatus += qGood_ChangeStatus;
				}
				tbTicket.Text = string.Empty;
				// This repeats BsGoods_CurrentItemChanged for the starting row, because that
				// handler is attached only after the grid is bound.
				var _item = (QueryFormBXML)this.BsGoods.Current;
				if (_item == null)
                {
					return;
                }
				if (string.IsNullOrWhiteSpace(_item.Ticket1_Message))
                {
					return;
                }
				var records = GetDataInTTN.GetReplyRestBCodeFile(_item.Ticket1_Message);
				if (records == null) { return; }
				if (records.MarkInfo == null || records.MarkInfo.Length == 0) { return; }
				tbTicket.Text = string.Join("\r", records.MarkInfo.SelectMany(amc => amc.Items));
			}
			#endregion
		}

		/// <summary>
		/// The box is cleared first, so a row with no ticket or no mark info shows empty text
		/// instead of the previous row's marks. The Items of every MarkInfo entry are joined with
		/// "\r".
		/// </summary>
		private void BsGoods_CurrentItemChanged(object sender, EventArgs e)
        {
			tbTicket.Text = string.Empty;
			var item = (QueryFormBXML)this.BsGoods.Current;
			if (item == null)
			{
				return;
			}

			if (string.IsNullOrWhiteSpace(item.Ticket1_Message))
			{
				return;
			}
			var records = GetDataInTTN.GetReplyRestBCodeFile(item.Ticket1_Message);

			if (records == null)
			{
				return;
			}
			if (records.MarkInfo == null || records.MarkInfo.Length == 0)
			{
				return;
			}

			tbTicket.Text = string.Join("\r", records.MarkInfo.SelectMany(amc => amc.Items));
		}

		/// <summary>
		/// Invoke runs the repaint on the grid's UI thread, and the handle check avoids calling
		/// Invoke when the form has no window handle.
		/// </summary>
		private void qGood_ChangeStatus(object sender, EgEventArgs e)
		{
			if (!this.IsHandleCreated)
			{
				return;
			}
			dgvGoods.Invoke((MethodInvoker)delegate
			{
				dgvGoods.Invalidate();
			});
		}

		#region Serializing
        private void Serializing()
        {
			try
			{
				SerializationData serializationData = new SerializationData()
				{
					FormDetailsTTN = new FormDetailsTTN()
                    {
						Width = this.Width,
						Height = this.Height
					}
				};

				// The location is stored only when both coordinates are non-negative; otherwise
				// LocationX and LocationY keep their default values.
				if (this.Location.X >= 0)
				{
					if (this.Location.Y >= 0)
					{
						serializationData.FormDetailsTTN.LocationX = this.Location.X;
						serializationData.FormDetailsTTN.LocationY = this.Location.Y;
					}
				}

				serializationData.FormDetailsTTN.windowState = this.WindowState;

				string json = Serializing_v2.ToSerializeJson(serializationData, Newtonsoft.Json.Formatting.Indented);

				System.IO.File.WriteAllText(Paths.GetPathSerialization + this.Name + ".json", json);
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Ошибка сериализации просмотра ТТН.");
			}
		}

		private void Deserializing()
		{
			try
			{
				var path = Paths.GetPathSerialization + this.Name + ".json";

				var fileInfo = new System.IO.FileInfo(path);
				if (!fileInfo.Exists)
				{
					return;
				}

				var itemsJS = System.IO.File.ReadAllText(path);
				var serializationData = Serializing_v2.ToDeSerializeJson<SerializationData>(itemsJS);

				// The size is clamped to at least 700 by 400, so a saved width of 500 is restored
				// as 700.
				this.Width = serializationData.FormDetailsTTN.Width < 700 ? 700 : serializationData.FormDetailsTTN.Width;
				this.Height = serializationData.FormDetailsTTN.Height < 400 ? 400 : serializationData.FormDetailsTTN.Height;
				this.Location = new Point(serializationData.FormDetailsTTN.LocationX, serializationData.FormDetailsTTN.LocationY);
				this.WindowState = serializationData.FormDetailsTTN.windowState;
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Ошибка десериализации справочника.");
			}
		}

		#endregion

		private void fQueryFormB_Load(object sender, EventArgs e)
        {
			Deserializing();
		}

        private void FTransferRegister_FormClosing(object sender, FormClosingEventArgs e)
		{
			Serializing();
		}

		private void btnAutoFill_Click(object sender, EventArgs e)
        {
			cmsAutoFill.Show(MousePosition);
		}

		/// <summary>
		/// RowNum is the list count before the add, so rows are numbered 0, 1, 2 in the order they
		/// are added. Each new row starts at StatusInt 0 with the NewAct description and the
		/// current time.
		/// </summary>
		private void GetPositions(QuantityR1 qr, FormsAB fab, int qttyList, out QueryFormBXML qfb)
		{
			qfb = new QueryFormBXML()
			{
				OperNumber = OperNumber,
				RowNum = qttyList,
				Data = DateTime.Now,
				GoodID = qr.ID,
				GoodCode = qr.Code,
				GoodName = qr.FullName,
				FormA = fab.FormaA,
				FormB = fab.FormaB,
				StatusInt = 0,
				Status = EnumerationStatusQueryFormB.GetDescription(EnumerationStatusQueryFormB.StatusQueryFormB.NewAct)
			};
		}

		private void AutoFillCreated(string Filter = "", bool ALL = true, bool QttyR1BD = false, bool NoBD = false)
        {
			this.ListQueryFormB.Clear();
			foreach (QuantityR1 item in BsQuantityR1_List)
			{
				// Stock rows with no linked Good, or with a Good whose ID is 0, are skipped, as
				// are beer rows.
				if (item.Good == null || item.Good.ID == 0)
					continue;
				if (item.IsBeer)
				{
					continue;
				}
				var data = new QueryFormBXML();
				foreach (var egaisGood in item.EgaisGood)
				{
					foreach (var formAB in egaisGood.FormsAB)
					{
						if (QttyR1BD)
						{
							// Keeps an entry only when QuantityRegBase is at least the number of
							// excises with StatusInt 2. For example, 5 against 3 is kept, and 2
							// against 3 is skipped.
							if (formAB.QuantityRegBase < formAB.Excises.Where(x => x.StatusInt == 2).Count())
							{
								continue;
							}
						}
						if (NoBD)
						{
							// Keeps only entries that have no excise with StatusInt 2. When both
							// flags are false, every entry is added.
							if (formAB.Excises.Where(x => x.StatusInt == 2).Count() != 0)
							{
								continue;
							}
						}

						GetPositions(item, formAB, this.ListQueryFormB.Count, out data);
						this.ListQueryFormB.Add(data);
					}
				}
			
			}
			#region
			// The heading and estimate are recomputed here because the list count has changed.
			var sec = this.ListQueryFormB.Count * 30;
			var min = Convert.ToDecimal(sec / 60);
			var days = Math.Round(min / 24, 2);
			kgbTicket.Values.Heading = $"Всего товаров: { ListQueryFormB.Count}";
			kgbTicket.Values.Description = $"Время отправки: {sec} минут или {min} часов или {days} дней";
			#endregion
		}

        private void btnSave_Click(object sender, EventArgs e)
        {
			// With an empty list the button does nothing and the form stays open; otherwise
			// setting DialogResult closes the dialog with OK.
			if (fileQueryFormB.QueryFormBXML.Count == 0)
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Having a handler, even an empty one, stops the grid from showing its default error
        /// dialog for bad cell values.
        /// </summary>
        private void dgvGoods_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
 
        }

        private void fQueryFormB_FormClosed(object sender, FormClosedEventArgs e)
        {
			Serializing();
		}

        private void tsmiAllR1_Click(object sender, EventArgs e)
        {
			AutoFillCreated();
		}

        /// <summary>
        /// NoBD mode: rebuilds the list with only entries that have no excises with StatusInt 2.
        /// </summary>
        private void tsmiNoBD_Click(object sender, EventArgs e)
        {
			AutoFillCreated(string.Empty, false, false, true);
		}

        /// <summary>
        /// QttyR1BD mode: rebuilds the list with the quantity comparison applied.
        /// </summary>
        private void tsmiQttyR1BD_Click(object sender, EventArgs e)
        {
			AutoFillCreated(string.Empty, false, true);
		}
    }
}
