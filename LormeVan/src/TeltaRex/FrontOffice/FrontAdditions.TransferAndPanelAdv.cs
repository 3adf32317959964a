using LormeVan.BusinesLogic;
using LormeVan.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Проверка права на изменение количества (настройка ChangeQuantity); 0 - без проверки
    /// </summary>
    public enum EChangeQuantity
    {
        /// <summary>Проверять для каждого товара</summary>
        ForEachGood = 1,
        /// <summary>Проверять только для весового товара</summary>
        ForMeasureWeight = 2,
    }

    /// <summary>
    /// Направление кассового документа (CashBook.GetMaxDocNumber)
    /// </summary>
    public enum EDirectionCash
    {
        /// <summary>Расходный чек</summary>
        OutReceipt = 1,
    }
}

namespace LormeVan.TeltaRex.FrontOffice
{
    /// <summary>
    /// Результат переноса чека на другое устройство
    /// </summary>
    public class TransferResult
    {
        /// <summary>Чек перенесён</summary>
        public bool Complete { get; set; }
        /// <summary>Номер перенесённого документа</summary>
        public int CurrDoc { get; set; }
    }

    /// <summary>
    /// Действия с чеком кассы
    /// </summary>
    public class ActionOperation
    {
        private readonly List<DictionaryGroups> goodsGroups;
        private readonly MethodsOperations methodsOperations;

        public ActionOperation(List<DictionaryGroups> goodsGroups, MethodsOperations methodsOperations)
        {
            this.goodsGroups = goodsGroups;
            this.methodsOperations = methodsOperations;
        }

        /// <summary>
        /// Перенос чека на другое устройство. Устройство-получатель в программе не задаётся
        /// (ни настройкой, ни справочником), поэтому чек не переносится: сообщение и Complete = false.
        /// </summary>
        public Task<TransferResult> TransferToOtherDevice(OperationData opData, BindingSource bsCurrentOperation, BindingSource bsOrders)
        {
            MessageFront.Show("Устройство для переноса чека не задано.");
            return Task.FromResult(new TransferResult { Complete = false, CurrDoc = opData.CurrentDoc });
        }
    }

    /// <summary>
    /// USB-реле кассы. Реле в программе не настраивается, поэтому Reset ничего не переключает.
    /// </summary>
    public class UsbRelayController
    {
        private static readonly UsbRelayController instance = new UsbRelayController();

        public static UsbRelayController GetInstance() => instance;

        public void Reset()
        {
        }
    }

    public partial class FShopStatic
    {
        /// <summary>
        /// Отложенные заказы по номеру документа
        /// </summary>
        private readonly Dictionary<int, DeferReceipt> dictDeferOrders = new Dictionary<int, DeferReceipt>();
    }
}

namespace LormeVan.Plugins
{
    /// <summary>
    /// Выбор сотрудника на кассе (настройка EmployeeFront)
    /// </summary>
    public enum EEmployeeFront
    {
        /// <summary>По ФИО</summary>
        FIO = 2,
    }
}

namespace LormeVan.TeltaRex
{
    /// <summary>
    /// Режим окна FSelectButton, открытого с OperationData
    /// </summary>
    public enum EButton
    {
        /// <summary>Комплекты объекта (после режимов 0-3 окна: столы, консультанты, отложенные чеки, модификаторы)</summary>
        Sets = 4,
    }

    public partial class FSelectButton
    {
        /// <summary>
        /// Выбранный комплект (EButton.Sets)
        /// </summary>
        public Set selectedSet;

        /// <summary>
        /// Комплекты (EButton.Sets): кнопка на каждый комплект объекта из TeltaRexData.Sets;
        /// нажатая возвращает комплект в selectedSet
        /// </summary>
        public FSelectButton(int startType, OperationData opData)
        {
            this.opData = opData;
            this.startType = startType;
            InitializeComponent();
            lblCaption.Text = "Комплекты";
            flpTop.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            foreach (Set set in TeltaRexData.Sets.Where(s => s.Object == null || s.Object.ID == opData.Object.ID))
            {
                AddChoiceButton(set, set.Name, () => selectedSet = set);
            }
        }

        /// <summary>
        /// Выбор стола кассы: столы из bsData, а без него - из opData.BsTables
        /// </summary>
        public FSelectButton(OperationData opData, BindingSource bsData, FrontOffice.EBlockingTable blockingTable, string caption)
            : this(bsData ?? opData.BsTables, 0, true, caption)
        {
            this.opData = opData;
        }
    }

    public partial class FPanelAdv
    {
        /// <summary>
        /// Панель кассы: настройки из таблицы Configuration; режим настройки интерфейса -
        /// Front.IsEditInterface (opData и режим заказов этой панели не нужны)
        /// </summary>
        public FPanelAdv(SerializationData serData, OperationData opData, bool isOrders)
            : this(new MethodsConfiguration(new BindingSource { DataSource = CurrentSettings_v2.dsGlobalData.Tables["Configuration"] }), serData, LormeVan.Modules.FrontOffice.Front.IsEditInterface)
        {
        }

        /// <summary>
        /// Картинка кнопки расчёта: на этой панели кнопки расчёта нет, картинка не ставится
        /// </summary>
        public void UseSettlementImage(Image image)
        {
        }
    }
}
