using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.TelraTix;
using LormeVan.DeviceManager.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Простое окно кассы: заголовок, содержимое и кнопки внизу (OK - если задан onOK)
    /// </summary>
    internal static class FrontDialog
    {
        public static void Build(Form form, string title, Control body, Func<bool> onOK = null)
        {
            form.Text = title;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.ClientSize = new Size(480, 360);

            var flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = onOK == null ? "Закрыть" : "Отмена", DialogResult = DialogResult.Cancel, AutoSize = true };
            flpButtons.Controls.Add(btnCancel);
            form.CancelButton = btnCancel;
            if (onOK != null)
            {
                var btnOK = new Button { Text = "OK", AutoSize = true };
                btnOK.Click += (s, e) => { if (onOK()) form.DialogResult = DialogResult.OK; };
                flpButtons.Controls.Add(btnOK);
                form.AcceptButton = btnOK;
            }

            if (body != null)
            {
                body.Dock = DockStyle.Fill;
                form.Controls.Add(body);
            }
            form.Controls.Add(flpButtons);
        }

        /// <summary>Список для выбора: строки показываются через DisplayName/ToString</summary>
        public static ListBox List(IEnumerable items, string displayMember = "DisplayName")
        {
            var lb = new ListBox { DisplayMember = displayMember, IntegralHeight = false };
            foreach (var item in items) lb.Items.Add(item);
            if (lb.Items.Count > 0) lb.SelectedIndex = 0;
            return lb;
        }
    }

    /// <summary>
    /// Примечание: ввод текста, OK возвращает его в Note
    /// </summary>
    public class FNote : Form
    {
        public string Note { get; private set; }
        public ENoteType NoteType { get; }

        public FNote(string note, ENoteType noteType)
        {
            NoteType = noteType;
            var tbNote = new TextBox { Multiline = true, Text = note ?? string.Empty, ScrollBars = ScrollBars.Vertical };
            FrontDialog.Build(this, "Примечание", tbNote, () => { Note = tbNote.Text; return true; });
        }
    }

    /// <summary>
    /// Сведения фискального регистратора, проверка которого не прошла
    /// </summary>
    public class FCheckFP : Form
    {
        public FCheckFP(FiscalPrintInfo fpInfo)
        {
            var tbInfo = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                Text = string.Join(Environment.NewLine, fpInfo.Message, fpInfo.ModelName, fpInfo.SerialNumber, fpInfo.VersionFirmware, fpInfo.VersionFfd)
            };
            FrontDialog.Build(this, "Проверка ФР", tbInfo);
        }
    }

    /// <summary>
    /// Справочник для выбора (партнёры); OK возвращает выбранный элемент в selectedItem
    /// </summary>
    public class FDictionaryBig : Form
    {
        public object selectedItem;

        public FDictionaryBig(ECodeDataType codeDataType)
        {
            var lbItems = FrontDialog.List(codeDataType == ECodeDataType.Partners ? (IEnumerable)TeltaRexData.Partners : new object[0]);
            FrontDialog.Build(this, "Справочник", lbItems, () => (selectedItem = lbItems.SelectedItem) != null);
        }
    }

    /// <summary>
    /// План столов; OK возвращает выбранный стол в selectedTable
    /// </summary>
    public class FPlanTables : Form
    {
        public Table selectedTable;

        public FPlanTables(List<Table> tables, bool isFront)
        {
            var lbTables = FrontDialog.List(tables ?? new List<Table>());
            FrontDialog.Build(this, "Столы", lbTables, () => (selectedTable = lbTables.SelectedItem as Table) != null);
        }
    }

    /// <summary>
    /// Стоп-лист товаров объекта (opData.stopList)
    /// </summary>
    public class FGoodsStopList : Form
    {
        public FGoodsStopList(OperationData opData)
        {
            FrontDialog.Build(this, "Стоп-лист", FrontDialog.List(opData.stopList, ""));
        }
    }

    /// <summary>
    /// Сведения о программе
    /// </summary>
    public class FInformation : Form
    {
        public FInformation()
        {
            var lblInfo = new Label { Text = Application.ProductName + " " + Application.ProductVersion, TextAlign = ContentAlignment.MiddleCenter };
            FrontDialog.Build(this, "Информация", lblInfo);
        }
    }

    /// <summary>
    /// Вскрытие бутылки (окно кассы)
    /// </summary>
    public class FOpenBottle : Form
    {
        public FOpenBottle(OperationData opData) => FrontDialog.Build(this, "Вскрытие бутылки", null);
    }

    /// <summary>
    /// Банкет (окно кассы)
    /// </summary>
    public class FBanquet : Form
    {
        public FBanquet(OperationData opData) => FrontDialog.Build(this, "Банкет", null);
    }

    /// <summary>
    /// Бронирования (окно кассы)
    /// </summary>
    public class FBookings : Form
    {
        public FBookings(OperationData opData) => FrontDialog.Build(this, "Бронирование", null);
    }

    /// <summary>
    /// Отчёты кассы по партнёру
    /// </summary>
    public partial class FReports : Form
    {
        public FReports(int partner = 0) => FrontDialog.Build(this, "Отчёты", null);
    }

    /// <summary>
    /// Создание комплекта из товара
    /// </summary>
    public class FCreateSet : Form
    {
        public FCreateSet(OperationData opData, List<DictionaryGroups> goodsGroups, Item item) => FrontDialog.Build(this, "Комплект", null);
    }

    /// <summary>
    /// Оформление абонемента
    /// </summary>
    public class FAddEditSubscription : Form
    {
        public FAddEditSubscription(OperationData opData, Item item) => FrontDialog.Build(this, "Абонемент", null);
    }

    /// <summary>
    /// Разделение заказа
    /// </summary>
    public class FSplittingOrder : Form
    {
        public FSplittingOrder(OperationData opData, BindingSource bsCurrentOperation) => FrontDialog.Build(this, "Разделение заказа", null);
    }

    /// <summary>
    /// Регистрация карты TelraTix; OK возвращает клиента в customer
    /// </summary>
    public class FPartnerTelraTix : Form
    {
        public Customer customer;

        public FPartnerTelraTix(string cardNumber) => FrontDialog.Build(this, "Карта " + cardNumber, null);
    }
}

namespace LormeVan.TeltaRex.FormsInformation
{
    public partial class FSelectObject
    {
        /// <summary>
        /// Выбор объекта кассы из справочника объектов
        /// </summary>
        public FSelectObject() : this(new BindingSource { DataSource = Object_v2.GetObjects() })
        {
        }
    }
}
