/*
 * A dialog lets the user set up and run an export of goods, operations, payments and partners to
 * an output folder, and an import from an input folder. Both runs are handed to one
 * Methods_1CRenridex instance. Settings are saved and restored: Deserializing refills the controls
 * on Load, blank paths then get defaults, and Serializing saves everything before each run and
 * when the form closes. Each dictionary selection is kept twice: display names in a read-only
 * textbox and comma-joined IDs in a private field. The two are saved together as one ListValue.
 * Progress text raised during a run appears in the status strip.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using System.Linq;
using System.Text;
using DataGridViewAutoFilter;

namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
	public partial class fExport1CRenridex : Form
	{
		private DataSet dsGlobalData;

		/// <summary>
		/// One instance serves both export and import for the whole life of the form.
		/// </summary>
		private Methods_1CRenridex methods = new Methods_1CRenridex();

		/// <summary>
		/// These hold the IDs behind the read-only textboxes. They start empty and are filled only
		/// by a dictionary dialog or by restored settings.
		/// </summary>
		private string ObjectsID = string.Empty;
		private string PartnersID = string.Empty;
		private string OperType = string.Empty;

		public fExport1CRenridex(DataSet dsGlobalData)
		{
			this.dsGlobalData = dsGlobalData;
			this.InitializeComponent();
		}

		/// <summary>
		/// Copies every control and ID field into a SerializationData and saves it under the form's
		/// Name. A ListValue keeps the display text in Value and the IDs in ValueAdv, which
		/// Deserializing splits back apart. Any exception is logged instead of rethrown, so a
		/// failed save never stops the run or close that called it.
		/// </summary>
		private void Serializing()
		{
			try
			{
				SerializationData SD = new SerializationData();

				SD.FormExport1CRenridex = new BusinesLogic.FormExport1CRenridex();

				SD.FormExport1CRenridex.DateStart = dtpStart.Value;
				SD.FormExport1CRenridex.DateEnd = dtpEnd.Value;
				SD.FormExport1CRenridex.isGoods = chbGoods.Checked;
				SD.FormExport1CRenridex.isNotFiscal = chbNotFiscal.Checked;
				SD.FormExport1CRenridex.isOperations = chbOperations.Checked;
				SD.FormExport1CRenridex.isPartners = chbPartners.Checked;
				SD.FormExport1CRenridex.isPayments = chbPayments.Checked;
				SD.FormExport1CRenridex.DocNumbers = tbDocNumbers.Text;
				SD.FormExport1CRenridex.PathIn = tbPathIn.Text;
				SD.FormExport1CRenridex.PathOut = tbPathOut.Text;
				SD.FormExport1CRenridex.ImportSett = cbSettImport.SelectedIndex;
				SD.FormExport1CRenridex.PathNotFscal = tbPathNotFiscal.Text;
				SD.FormExport1CRenridex.ListObjects = new ListValue
				{
					Name = "Objects",
					Value = tbObjects.Text,
					ValueAdv = ObjectsID
				};
				SD.FormExport1CRenridex.ListOpertype = new ListValue
				{
					Name = "Opertype",
					Value = tbOperType.Text,
					ValueAdv = OperType
				};
				SD.FormExport1CRenridex.ListPartners = new ListValue
				{
					Name = "Partners",
					Value = tbPartnersGroups.Text,
					ValueAdv = PartnersID
				};
				SD.FormExport1CRenridex.isUpdateGoods = chbIsUpdateGood.Checked;

				Serializing_v2.Save(this.Name, SD);
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Ошибка сериализации просмотра ТТН.", ELogStatus.Information);
			}
		}

		/// <summary>
		/// Returns without touching the controls when Load finds no saved data, so the designer
		/// defaults stay. If an assignment throws, the exception is logged. Controls set before
		/// that point keep their restored values and the later ones keep their defaults.
		/// </summary>
		private void Deserializing()
		{
			try
			{
				SerializationData SD;

				if (!Serializing_v2.Load(this.Name, out SD))
					return;

				dtpStart.Value = SD.FormExport1CRenridex.DateStart;
				dtpEnd.Value = SD.FormExport1CRenridex.DateEnd;
				chbGoods.Checked = SD.FormExport1CRenridex.isGoods;
				chbNotFiscal.Checked = SD.FormExport1CRenridex.isNotFiscal;
				chbOperations.Checked = SD.FormExport1CRenridex.isOperations;
				chbPartners.Checked = SD.FormExport1CRenridex.isPartners;
				chbPayments.Checked = SD.FormExport1CRenridex.isPayments;

				tbObjects.Text = SD.FormExport1CRenridex.ListObjects.Value;
				ObjectsID = SD.FormExport1CRenridex.ListObjects.ValueAdv;
				tbPartnersGroups.Text = SD.FormExport1CRenridex.ListPartners.Value;
				PartnersID = SD.FormExport1CRenridex.ListPartners.ValueAdv;
				tbOperType.Text = SD.FormExport1CRenridex.ListOpertype.Value;
				OperType = SD.FormExport1CRenridex.ListOpertype.ValueAdv;

				tbDocNumbers.Text = SD.FormExport1CRenridex.DocNumbers;
				tbPathIn.Text = SD.FormExport1CRenridex.PathIn;
				tbPathOut.Text = SD.FormExport1CRenridex.PathOut;
				tbPathNotFiscal.Text = SD.FormExport1CRenridex.PathNotFscal;
				// Only -1 through 2 are valid for the three items. Any other saved value throws
				// here, and chbIsUpdateGood is then left unrestored.
				cbSettImport.SelectedIndex = SD.FormExport1CRenridex.ImportSett;
				chbIsUpdateGood.Checked = SD.FormExport1CRenridex.isUpdateGoods;
			}
			catch (Exception ex)
			{
				AppLogs.MessageLog(ex, "Ошибка десериализации справочника.", ELogStatus.Information);
			}
		}

		/// <summary>
		/// Settings are saved before validation, so the chosen options persist even when the export
		/// is refused because all four data checkboxes are clear.
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e)
		{
			Serializing();

			DateTime dtStart = dtpStart.Value;
			DateTime dtEnd = dtpEnd.Value;

			if (!chbGoods.Checked && !chbOperations.Checked && !chbPayments.Checked && !chbPartners.Checked)
			{
				AppLogs.MessageLog("Не выбраны данные для загрузки. Продолжение невозможно", ELogStatus.Information, true);
				return;
			}

			ApplicationLog.AddRecord("Запуск экспорта данных", ELogStatus.Information, "Экспорт Импорт 1С");

			// Subscribed here, so progress text from ExportData reaches the status strip during
			// the run.
			methods.ChangeRestSum += OpData_ChangeRestSum;

			int exportedGoods;
			int exportedOperations;
			int exportedGroups;
			int exportedPayments;

			// Selections go in as the hidden ID strings, not the textbox display text. The four
			// counts come back through out parameters.
			methods.ExportData(out exportedGoods, out exportedOperations, out exportedGroups, out exportedPayments,
								tbPathOut.Text, tbPathNotFiscal.Text, dtStart, dtEnd, chbGoods.Checked,
								chbOperations.Checked, chbPayments.Checked, chbPartners.Checked, chbNotFiscal.Checked,
								ObjectsID, PartnersID, OperType, tbDocNumbers.Text);

			// The log entry puts each display text next to its IDs, so a run can be traced back to
			// the exact selection.
			AppLogs.MessageLog("Выгрузка данных успешно завершена. Выбранные параметры:\n" +
								$"Дата от: {dtStart}, \n" +
								$"Дата до: {dtEnd},\n" +
								$"Товары: {chbGoods.Checked},\n" +
								$"Операции: {chbOperations.Checked},\n" +
								$"Оплаты: {chbPayments.Checked},\n" +
								$"Партнеры: {chbPartners.Checked},\n" +
								$"Нефискальные: {chbNotFiscal.Checked},\n" +
								"Объект: " + tbObjects.Text + ", ID: " + ObjectsID + ",\n" +
								"Партнер(ы): " + tbPartnersGroups.Text + ", ID: " + PartnersID + ",\n" +
								"Операция(и): " + tbOperType.Text + ", ID: " + OperType + ",\n" +
								"Номера документов: " + tbDocNumbers.Text, ELogStatus.Information, false);

			// Only counts above zero add a line. When every count is zero, the final message is an
			// empty string. The exportedGroups count is reported with the partners wording.
			StringBuilder stringBuilder = new StringBuilder();
			if (exportedGoods > 0)
			{
				stringBuilder.AppendLine($"Экспортировано {exportedGoods} товаров");
			}
			if (exportedGroups > 0)
			{
				stringBuilder.AppendLine($"Экспортировано {exportedGroups} партнеров");
			}
			if (exportedPayments > 0)
			{
				stringBuilder.AppendLine($"Экспортировано {exportedPayments} оплат");
			}
			if (exportedOperations > 0)
			{
				stringBuilder.AppendLine($"Экспортировано {exportedOperations} операций");
			}
			AppLogs.MessageLog(stringBuilder.ToString(), ELogStatus.Information, true);

			ApplicationLog.AddRecord("Экспорт данных завершен.", ELogStatus.Information, "Экспорт Импорт 1С");
		}

		/// <summary>
		/// Cancel, or OK with nothing selected, leaves the previous PartnersID and text unchanged.
		/// IDs and names are joined from the same sequence, so the n-th ID belongs to the n-th
		/// name. For example, items 7 and 12 give "7,12".
		/// </summary>
		private void btnPartnersGroups_Click(object sender, EventArgs e)
		{
			Partner_v3.GetAll();
			using (FDictionary f = new FDictionary())
			{
				f.TypeData = 3;//Только группы
				f.TypeChange = 5;
				if(f.ShowDialog() == DialogResult.OK)
				{
					if (f.selectedItems == null || f.selectedItems.Count == 0)
						return;

					PartnersID = string.Join(",",f.selectedItems.Select(o => o.ID));
					tbPartnersGroups.Text = string.Join(",", f.selectedItems.Select(o => o.DisplayName));
				}
			}
		}

		/// <summary>
		/// Works the same way as the partner picker, but for objects, and the dialog is shown with
		/// this form as its owner.
		/// </summary>
		private void btnObjects_Click(object sender, EventArgs e)
		{
			Object_v3.GetObjects();
			using (FDictionary f = new FDictionary())
			{
				f.TypeData = 4;//Только объекты
				f.TypeChange = 5;
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					if (f.selectedItems == null || f.selectedItems.Count == 0)
						return;
					ObjectsID = string.Join(",", f.selectedItems.Select(o => o.ID));
					tbObjects.Text = string.Join(",", f.selectedItems.Select(o => o.DisplayName));
				}
			}
		}

		/// <summary>
		/// Only OK replaces the text and OperType, and it always replaces both together. Cancel
		/// keeps the earlier choice.
		/// </summary>
		private void btnOperType_Click(object sender, EventArgs e)
		{
			using (FSelectOperType f = new FSelectOperType(EFormMethod.Edit))
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
					tbOperType.Text = f.OperTypeName;
					OperType = f.CurrentSelect;
					return;
				}
			}
		}

		/// <summary>
		/// Saved settings load first, so stored paths win. Defaults under Paths.GetPath1CRenridex
		/// fill only blank fields. For example, an empty saved output path becomes that base
		/// followed by "Out\".
		/// </summary>
		private void fExport1CRenridex_Load(object sender, EventArgs e)
		{
			Deserializing();

			if (string.IsNullOrWhiteSpace(tbPathIn.Text))
			{
				tbPathIn.Text = Paths.GetPath1CRenridex + @"In\";
			}

			if (string.IsNullOrWhiteSpace(tbPathOut.Text))
			{
				tbPathOut.Text = Paths.GetPath1CRenridex + @"Out\";
			}

			if (string.IsNullOrWhiteSpace(tbPathNotFiscal.Text))
			{
				tbPathNotFiscal.Text = Paths.GetPath1CRenridex + @"NotFiscal\";
			}
		}

		private void fExport1CRenridex_FormClosed(object sender, FormClosedEventArgs e)
		{
			Serializing();
		}

		/// <summary>
		/// All three folder buttons share fbdOpenDirectory. Its SelectedPath stays on the instance,
		/// so each dialog opens at the last folder picked by any of the buttons.
		/// </summary>
		private void btnPathIn_Click(object sender, EventArgs e)
		{
			if (fbdOpenDirectory.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			tbPathIn.Text = fbdOpenDirectory.SelectedPath;
		}

		private void btnPathOut_Click(object sender, EventArgs e)
		{
			if (fbdOpenDirectory.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			tbPathOut.Text = fbdOpenDirectory.SelectedPath;
		}

		private void btnPathNotFiscal_Click(object sender, EventArgs e)
		{
			if (fbdOpenDirectory.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			tbPathNotFiscal.Text = fbdOpenDirectory.SelectedPath;
		}

		/// <summary>
		/// Settings are saved first. Import cannot run without a matching mode, since -1 means
		/// nothing is selected in the drop-down list.
		/// </summary>
		private void btnStartImport_Click(object sender, EventArgs e)
		{
			Serializing();

			if(cbSettImport.SelectedIndex == -1)
			{
				AppLogs.MessageLog("Не выбраны поля для сравнения товара. Продолжение невозможно", ELogStatus.Information, true);
				return;
			}

			ApplicationLog.AddRecord("Запуск импорта данных", ELogStatus.Information, "Экспорт Импорт 1С");

			bool isCode = false, isBarcode = false, isCodeBarcode = false;
			#region Проверка
			// Each index sets exactly one flag, in the order of the combo items: 0 matches by
			// code, 1 by barcode, 2 by code plus barcode.
			if (cbSettImport.SelectedIndex == 0)
				isCode = true;
			if (cbSettImport.SelectedIndex == 1)
				isBarcode = true;
			if (cbSettImport.SelectedIndex == 2)
				isCodeBarcode = true;
			#endregion

			methods.ChangeRestSum += OpData_ChangeRestSum;

			// The checkbox state is passed unchanged. Its label only describes that state and
			// changes nothing itself.
			methods.ImportData(this, tbPathIn.Text, out int countGoodsAdd, out int countGoodsUpdate, out int countOperations, 
				out int countRests, out int countCalcPayment, isCode, isBarcode, isCodeBarcode, chbIsUpdateGood.Checked);

			StringBuilder stringBuilder = new StringBuilder();
			if (countGoodsAdd > 0)
			{
				stringBuilder.AppendLine($"Импортировано {countGoodsAdd} товаров");
			}
			if(countGoodsUpdate > 0)
			{
				stringBuilder.AppendLine($"Обновление {countGoodsUpdate} товаров");
			}
			// The countRests total is reported with the partners wording.
			if (countRests > 0)
			{
				stringBuilder.AppendLine($"Импортировано {countRests} партнеров");
			}
			if (countCalcPayment > 0)
			{
				stringBuilder.AppendLine($"Импортировано {countCalcPayment} оплат");
			}
			if (countOperations > 0)
			{
				stringBuilder.AppendLine($"Импортировано {countOperations} операций");
			}
			AppLogs.MessageLog(stringBuilder.ToString(), ELogStatus.Information, true);

			ApplicationLog.AddRecord("Импорт данных завершен", ELogStatus.Information, "Экспорт Импорт 1С");
		}

		/// <summary>
		/// Refresh repaints at once, so the new text can show while a run started from a click
		/// handler is keeping the message loop busy.
		/// </summary>
		private void OpData_ChangeRestSum(object sender, С1EventArgs e)
		{
			tsslInfo.Text = e.Text;
			Refresh();
		}

		/// <summary>
		/// The label always describes the current state. Its designer text matches the unchecked
		/// state the form starts in.
		/// </summary>
		private void chbIsUpdateGood_CheckedChanged(object sender, EventArgs e)
		{
			chbIsUpdateGood.Text = chbIsUpdateGood.Checked ? "Обновлять данные по товарам" : "Не обновлять данные по товарам";
		}
	}
}
