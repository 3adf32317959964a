/*
 * Shows marking-code records, requested through a ChZMethods object, in a read-only sortable grid.
 * The constructor keeps the ChZMethods instance, builds the designer controls and then defines the
 * grid columns. Each column comes from AddColumn and is bound by property name to a ResultExcises
 * member, and only some are visible. Clicking the request button calls GetExciseList and then
 * binds the grid to the methods object's resultList.
 */
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.UI.Components;
using System;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class fCheckExcises : Form
    {
        /// <summary>
        /// Set once in the constructor and read by the click handler, which both calls
        /// GetExciseList on it and takes its resultList for the grid.
        /// </summary>
        ChZMethods methods;

        public fCheckExcises(ChZMethods methods)
        {
            this.methods = methods;
            // InitializeComponent must run before CreateExcisesColumns, because mdgvExcises is
            // created there and would still be null otherwise.
            InitializeComponent();
            CreateExcisesColumns();
        }

        /// <summary>
        /// Задание колонок в таблицу с кодами маркировки
        /// </summary>
        private void CreateExcisesColumns()
        {
            // Clearing first means a repeated call rebuilds the column set instead of appending a
            // second copy of every column.
            mdgvExcises.Columns.Clear();
            // Columns appear in the grid in the order they are added here; passing true as the
            // last argument makes a column visible, and leaving it out hides it.
            AddColumn("Код товара", nameof(ResultExcises.sgtin), typeof(string), true);
            AddColumn("Код идентификации", nameof(ResultExcises.cis), typeof(string), true);
            AddColumn("Код идентификации без скобок", nameof(ResultExcises.cisWithoutBrackets), typeof(string), true);
            AddColumn("Код товара GTIN", nameof(ResultExcises.gtin), typeof(string), true);
            // Example: this call has no visibility argument, so the producerInn column exists and
            // is bound but stays hidden.
            AddColumn("ИНН производителя", nameof(ResultExcises.producerInn), typeof(string));
            AddColumn("Статус КИ", nameof(ResultExcises._status), typeof(string), true);
            AddColumn("Особое состояние КИ", nameof(ResultExcises._statusExt), typeof(string), true);
            AddColumn("Дата эмиссии", nameof(ResultExcises.emissionDate), typeof(string), true);
            AddColumn("Дата нанесения", nameof(ResultExcises.applicationDate), typeof(string));
            AddColumn("Дата производства", nameof(ResultExcises.productionDate), typeof(string));
            AddColumn("Дата истечения срока годности", nameof(ResultExcises.expirationStorageDate), typeof(string), true);
            AddColumn("Идентификатор условия хранения", nameof(ResultExcises.storageConditionId), typeof(string), true);
            AddColumn("Признак последней страницы", nameof(ResultExcises.isLastPage), typeof(bool));
            AddColumn("Тип упаковки", nameof(ResultExcises.generalPackageType), typeof(string));
            AddColumn("ИНН владельца товара", nameof(ResultExcises.ownerInn), typeof(string));
            AddColumn("4-значный код ТН ВЭД", nameof(ResultExcises.tnVed), typeof(string));
            AddColumn("10-значный код ТН ВЭД", nameof(ResultExcises.tnVed10), typeof(string));
            AddColumn("Тип эмиссии", nameof(ResultExcises.emissionType), typeof(string));
            AddColumn("Товарная группа", nameof(ResultExcises.productGroup), typeof(string), true);
            AddColumn("Признак наличия вложенных КИ", nameof(ResultExcises.haveChildren), typeof(bool));
            AddColumn("КИ агрегата", nameof(ResultExcises.parent), typeof(string));
            AddColumn("Причина выбытия", nameof(ResultExcises.eliminationReason), typeof(string), true);
            AddColumn("Дата истечения срока годности", nameof(ResultExcises.expirationDate), typeof(string));
            AddColumn("Идентификатор ВСД", nameof(ResultExcises.prVetDocument), typeof(string));
            // mrp is declared as int, so the grid sorts and formats it as a number rather than as
            // text.
            AddColumn("Максимальная цена розничной продажи", nameof(ResultExcises.mrp), typeof(int), true);
            AddColumn("Дата ввода в оборот", nameof(ResultExcises.introducedDate), typeof(string));
            AddColumn("Дата вывода из оборота", nameof(ResultExcises.receiptDate), typeof(string));
            AddColumn("Тип отгрузки", nameof(ResultExcises.turnoverType), typeof(string));
            AddColumn("Цвет товара", nameof(ResultExcises.color), typeof(string));
            AddColumn("Размер товара", nameof(ResultExcises.productSize), typeof(string));
            AddColumn("Страна производства", nameof(ResultExcises.country), typeof(string), true);
            AddColumn("Фактическая принадлежность кода к серой зоне", nameof(ResultExcises.inGrayZone), typeof(bool));
            AddColumn("Регистрационные данные контрагента – ЦЭМ", nameof(ResultExcises.serviceProviderId), typeof(string));
            AddColumn("Тип сервиспровайдера", nameof(ResultExcises.serviceProviderType), typeof(string));
            AddColumn("Вид возврата", nameof(ResultExcises.returnType), typeof(string));
            AddColumn("Описание другой причины вывода из оборота", nameof(ResultExcises.eliminationReasonOther), typeof(string));
            AddColumn("Идентификатор места осуществления деятельности", nameof(ResultExcises.modId), typeof(string));
            AddColumn("Переменный вес продукта в граммах", nameof(ResultExcises.productWeight), typeof(int));
            AddColumn("Код страны эмитента", nameof(ResultExcises.expirationCountryCode), typeof(int));
            AddColumn("Код страны экспортера", nameof(ResultExcises.exportCountryCode), typeof(int), true);
            AddColumn("Идентификатор заказа на эмиссию КИ в СУЗ", nameof(ResultExcises.orderId), typeof(string));
            AddColumn("Дата фактической операции, осуществившей ввод в оборот", nameof(ResultExcises.operationIntroducedDate), typeof(string));

            // With automatic generation off, binding a ResultExcises list adds no extra column for
            // each public property, so the grid keeps only the columns defined above.
            mdgvExcises.AutoGenerateColumns = false;
        }

        private void btnExcisesInfo_Click(object sender, EventArgs e)
        {
            // The returned JSON string is not used here; the grid reads methods.resultList after
            // this call, so it shows whatever the list holds once GetExciseList returns.
            string json = methods.GetExciseList();
            // A new SortableBindingList is built on every click, so each request replaces the
            // previous binding instead of adding to it.
            SortableBindingList<ResultExcises> sortLog = new SortableBindingList<ResultExcises>(methods.resultList);
            mdgvExcises.DataSource = sortLog;
            mdgvExcises.Refresh();
        }

        /// <summary>
        /// https://stackoverflow.com/questions/9496410/how-do-you-dynamically-add-columns-to-a-datagridview-in-c-sharp-winforms
        /// </summary>
        private void AddColumn(string headerText, string dataPropertyName, Type type, bool isVisible = false)
        {
            // Name and DataPropertyName are both the property name, so a column can be looked up
            // by that name and its cells bind to the ResultExcises member with the same name.
            var s = new DataGridViewTextBoxColumn
            {
                HeaderText = headerText,
                Name = dataPropertyName,
                DataPropertyName = dataPropertyName,
                ValueType = type,
                Visible = isVisible
            };
            // Columns are added one by one, and each new one goes after those already in the grid.
            mdgvExcises.Columns.Add(s);
        }
    }
}
