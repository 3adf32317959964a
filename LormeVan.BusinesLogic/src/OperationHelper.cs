using System;
using System.Data;

namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Облегчает процесс дальнейшего выполнения операции над БД
	/// </summary>
	public class OperationHelper
	{
		/// <summary>
		/// Конечный объект DataTable, над которым будет происходить работа
		/// </summary>
		public DataTable dtCurrent;

		/// <summary>
		/// Номер документа
		/// </summary>
		public int DocNumber { get; private set; }

		/// <summary>
		/// Главный документ от которого пришла данная операция
		/// </summary>
		private string parentDoc = string.Empty;

		/// <summary>
		/// Префикс документа
		/// </summary>
		private string docPrefix = string.Empty;

		/// <summary>
		/// ID контроагента
		/// </summary>
		private int partnerId;

		/// <summary>
		/// ID организации
		/// </summary>
		private int organizationId;

		/// <summary>
		/// ID объекта
		/// </summary>
		private int objectId;

		/// <summary>
		/// ID сотрудника
		/// </summary>
		private int employeeId;

		/// <summary>
		/// Тип операции
		/// </summary>
		private int operType;

		/// <summary>
		/// Статус документа
		/// </summary>
		private EDocStatusType docStatus = EDocStatusType.NotDefined;

		/// <summary>
		/// Время создания документа
		/// </summary>
		private DateTime created = DateTime.Now;

		/// <summary>
		/// Время подтверждения документа
		/// </summary>
		private DateTime edited = DateTime.Now;

		/// <summary>
		/// Дата транспортной накладной
		/// </summary>
		private DateTime docInDate = DateTime.Now;

		/// <summary>
		/// Номер транспортной накладной
		/// </summary>
		private string docInNote = string.Empty;

		/// <summary>
		/// Имя машины
		/// </summary>
		private string machineName = string.Empty;

		/// <summary>
		/// Уникальный ключ операции
		/// </summary>
		private string guid = string.Empty;

		/// <summary>
		/// Конструктор за пределами данного класса.
		/// Не рекомендуется использовать данный конструктор!!! 
		/// ТОЛЬКО если по специфичным причинам нет возможности инициализировать класс как OperationHelper(dt)
		/// </summary>
		public OperationHelper()
		{
			// This constructor fills dtCurrent through a ref call, so the table's schema comes
			// from that call rather than from the caller.
			var methodsOperations = new MethodsOperations();
			methodsOperations.GetDataTableOperations(ref dtCurrent);
		}

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		/// <param name="dtCurrent">Это DataTable, которую необходимо сохранить в относительную таблицу в БД.</param>
		public OperationHelper(DataTable dtCurrent)
		{
			// The table is kept by reference, so every AddRow call adds to the caller's DataTable
			// and Save writes that same table.
			this.dtCurrent = dtCurrent;
		}

		/// <summary>
		/// Создание документа на основе документа
		/// </summary>
		/// <param name="operType">Тип отправителя</param>
		/// <param name="docPrefix">Префикс отправителя</param>
		/// <param name="parentDocNumber">Номер отправителя</param>
		public OperationHelper WithParentDoc(int operType, string docPrefix, int parentDocNumber)
		{
			// A parent number of zero leaves parentDoc as it was, which is empty unless
			// SetParentDocOrder or an earlier call set it.
			if (parentDocNumber == 0)
			{
				return this;
			}

			// The key is built as type-prefix-number, for example operType 19, prefix "A", number
			// 42 gives "19-A-42".
			parentDoc = $"{operType}-{docPrefix}-{parentDocNumber}";
			return this;
		}

		/// <summary>
		/// Заполнение общей информации этого 'Helper'а
		/// </summary>
		/// <param name="operType">тип операции</param>
		/// <param name="opData">данные операции</param>
		/// <param name="docNumber">номер операции (автоматически, для ручного ввода операции)</param>
		/// <param name="docStatus">статус документа</param>
		public OperationHelper Init(ECodeOperationType operType, OperationData opData, int docNumber = 0, EDocStatusType docStatus = EDocStatusType.NotDefined)
		{
			// Номер документа
			DocNumber = docNumber == 0 ? Operations.MaxDocNumber(opData.Object.ID, (int)operType) : docNumber;

			// Отсекаем кривые номера документа (Отсекаем выше этот метод объявляет номер -1)
			DocNumber = DocNumber == -1 ? 0 : DocNumber;

			// Статус информации
			this.docStatus = docStatus;
			// Тип операции
			this.operType = (int)operType;
			// Префикс объекта
			docPrefix = opData.Object.DocPrefix;
			// ID объекта
			objectId = opData.Object.ID;

			// Дата создания документа
			created = opData.CurrentDocDate;

			// Даты
			edited = opData.CurrentDocDate;
			// The waybill date and note come from opData as they are, and PreparingCommon writes
			// them to every row that follows.
			docInDate = opData.DocInDate;
			docInNote = opData.DocInNote;

			// Различные ID
			organizationId = opData.Organization == null ? 0 : opData.Organization.ID;
			// A missing partner, organization or employee is stored as ID 0 instead of null, which
			// matches the defaults in FillDefaultValues.
			partnerId = opData.Partner == null ? 0 : opData.Partner.ID;
			// ID сотрудника
			employeeId = opData.Employee == null ? 0 : opData.Employee.ID;

			// Имя машины
			machineName = string.IsNullOrWhiteSpace(opData.MachineName) ? Environment.MachineName : opData.MachineName;

			// GUID
			guid = opData.GUID;

			// Init returns this so that it can be chained with WithParentDoc before rows are
			// added.
			return this;
		}


		/// <summary>
		/// Инициализируеть класс маленьким набором данных. (без organization,Partner,EMployee. Только самое необходимое !!! )
		/// </summary>
		/// <param name="operType">тип операции</param>
		/// <param name="objectId">id операции</param>
		public OperationHelper Init(ECodeOperationType operType, int objectId = 0)
		{
			// Берет максимальный номер документа из базы
			DocNumber = Operations.MaxDocNumber(objectId, (int)operType);
			// ID объекта
			this.objectId = objectId;

			// Имя машины
			machineName = Environment.MachineName;

			// This overload leaves the status, dates, partner and GUID at their field defaults, so
			// created and edited keep the construction time and a -1 number from MaxDocNumber is
			// not turned into 0 here.
			return this;
		}

		/// <summary>
		/// Получить информацию о родительском Order документе
		/// </summary>
		/// <param name="opData">Информация о родительской операции</param>
		public void SetParentDocOrder(OperationData opData)
		{
			if (opData.Order == null)
			{
				return;
			}

			// With a table the key carries the table ID before the number, for example
			// "Order-A-5-42"; without one it is "Order-A-42".
			parentDoc = (opData.Order.Table == null
				? "Order" + "-" + opData.Object.DocPrefix + "-" + opData.Order.DocNumber
				: "Order" + "-" + opData.Object.DocPrefix + "-" + opData.Order.Table.ID + "-" + opData.Order.DocNumber);
		}

		/// <summary>
		/// Сохранение операций из dtCurrent в БД
		/// </summary>
		/// <returns>Возвращает истину, если все записей прошли удачно</returns>
		public bool Save()
		{
			// Only the rows added to dtCurrent so far are saved; the helper keeps nothing of its
			// own.
			return Operations.NewOperation(dtCurrent);
		}

		/// <summary>
		/// Заполняет базовые параметры для 1 строки 
		/// </summary>
		/// <param name="rowOp">Строка операции</param>
		private void FillDefaultValues(out DataRow rowOp)
		{
			// Every column is given a non-null default so that a row type which skips some fields
			// still gets a full row.
			rowOp = dtCurrent.NewRow();

			// Базовые значения
			rowOp["OperType"] = 0;
			rowOp["Total"] = 0;
			rowOp["OrganizationID"] = 0;
			rowOp["DocInNote"] = string.Empty;
			rowOp["ParentDoc"] = string.Empty;
			rowOp["PriceIn"] = 0;
			rowOp["PriceInNotEdit"] = 0;
			rowOp["PriceOut"] = 0;
			rowOp["PriceOutNotEdit"] = 0;
			rowOp["DocPrefix"] = string.Empty;
			rowOp["DocNumber"] = 0;
			rowOp["PartnerID"] = 0;
			rowOp["GoodID"] = 0;
			rowOp["ReferenceID"] = 0;
			rowOp["PrintName"] = string.Empty;
			rowOp["AttributeID"] = 0;
			rowOp["AttributeValue"] = string.Empty;
			rowOp["ObjectID"] = 0;
			rowOp["Quantity"] = 0;
			rowOp["Sign"] = 0;
			rowOp["Discount"] = 0;
			rowOp["PriceFirstSupplier"] = 0;
			rowOp["VatInGroupID"] = 0;
			rowOp["VatInRate"] = 0;
			rowOp["VatIn"] = 0;
			rowOp["VatOutGroupID"] = 0;
			rowOp["VatOutRate"] = 0;
			rowOp["VatOut"] = 0;
			rowOp["RoundSum"] = 0;
			// The currency ID and rate default to 1, not 0, so a row with no currency data still
			// has a usable rate.
			rowOp["CurrencyID"] = 1;
			rowOp["CurrencyValue"] = 1;

			// Тут пользователь и время операции (потом перезаписываем)
			rowOp["CreatedUserID"] = CurrentSettings_v2.ActiveUser.ID;
			// These user and time values are placeholders; PreparingCommon overwrites the times
			// with created and edited.
			rowOp["CreatedDateTime"] = DateTime.Now;

			rowOp["EditedUserID"] = CurrentSettings_v2.ActiveUser.ID;
			rowOp["EditedDateTime"] = DateTime.Now;

			rowOp["EmployeeID"] = 0;
			rowOp["DocInDate"] = DateTime.Now.ToShortDateString();
			rowOp["Note"] = string.Empty;
			rowOp["GUID"] = string.Empty;
			rowOp["MachineName"] = string.Empty;
			rowOp["Status"] = EDocStatusType.NotDefined;

			// Shipped defaults to true; PreparingCommon then replaces it with op.IsShipped.
			rowOp["IsShipped"] = true;
		}

		/// <summary>
		/// Общие параметры для заполнения всех типов операций
		/// </summary>
		/// <param name="rowOp">Строка</param>
		/// <param name="op">Операция</param>
		private void PreparingCommon(DataRow rowOp, Operation op)
		{
			// Получить знак операции, для тех случаев когда уже известен docStatus и типа операции и тип товара
			op.Sign = GetSign.SignDoc(operType, 0, op.TypeID);

			// The AddRow variants write over some of these columns after this call, so this call
			// has to come first.
			rowOp["OperType"] = operType;
			rowOp["Total"] = op.GoodTotal;
			rowOp["OrganizationID"] = organizationId;
			rowOp["DocInNote"] = docInNote;
			rowOp["ParentDoc"] = parentDoc;
			rowOp["PriceIn"] = op.PriceIn;
			rowOp["PriceInNotEdit"] = op.PriceInNotEdit;
			rowOp["PriceOut"] = op.PriceOut;
			rowOp["PriceOutNotEdit"] = op.PriceOutNotEdit;

			// Префикс операции
			rowOp["DocPrefix"] = docPrefix;

			// Номер документа
			rowOp["DocNumber"] = DocNumber;

			// ID партнера
			rowOp["PartnerID"] = partnerId;
			// ReferenceID holds the recipe ID of the good.
			rowOp["GoodID"] = op.Good.ID;
			rowOp["ReferenceID"] = op.Good.RecipeID;
			rowOp["AttributeID"] = op.AttributeID;
			rowOp["ObjectID"] = objectId;
			rowOp["Quantity"] = op.Quantity;
			rowOp["Sign"] = op.Sign;
			rowOp["Discount"] = op.Discount;
			rowOp["PriceFirstSupplier"] = op.PriceFirstSupplier;
			// VatInGroup and VatOutGroup are dereferenced with no check, so both must be set on
			// op.
			rowOp["VatInGroupID"] = op.VatInGroup.ID;
			rowOp["VatInRate"] = op.VatInGroup.VatValue;
			rowOp["VatIn"] = op.VatIn;
			rowOp["VatOutGroupID"] = op.VatOutGroup.ID;
			rowOp["VatOutRate"] = op.VatOutGroup.VatValue;
			rowOp["VatOut"] = op.VatOut;
			rowOp["RoundSum"] = 0;
			rowOp["CurrencyID"] = op.CurrencyID;
			rowOp["CurrencyValue"] = op.CurrencyValue;

			// Тут время операции
			rowOp["CreatedDateTime"] = created;
			rowOp["EditedDateTime"] = edited;

			// ID сотрудника
			rowOp["EmployeeID"] = employeeId;
			// Only the short date is stored, so the waybill time is lost and the format follows
			// the current culture.
			rowOp["DocInDate"] = docInDate.ToShortDateString();
			rowOp["GUID"] = guid;

			// Имя машины
			rowOp["MachineName"] = machineName;
			//СТАСУС ДОКУМЕНТА
			rowOp["Status"] = docStatus;

			//Статус (Товар при заказе "Отгружен" или "Не отгружен")
			rowOp["IsShipped"] = op.IsShipped;
		}

		/// <summary>
		/// Добавить строку в DataTableHelper
		/// </summary>
		/// <param name="op">Операция для добавления</param>
		public void AddRow(Operation op, string note = "")
		{
			FillDefaultValues(out DataRow rowOp);
			PreparingCommon(rowOp, op);
			// A non-blank note argument takes priority over op.Note.
			rowOp["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;
			dtCurrent.Rows.Add(rowOp);
		}

		/// <summary>
		/// Закупка
		/// </summary>
		/// <param name="op">Операция для добавления</param>
		/// <param name="note">Заметка для операции</param>
		public void AddRowPurchase(Operation op, string note = "")
		{
			FillDefaultValues(out DataRow dataRow);
			PreparingCommon(dataRow, op);
			// For purchases the order is reversed: op.Note takes priority and the argument is used
			// only when op.Note is blank.
			dataRow["Note"] = string.IsNullOrWhiteSpace(op.Note) ? note : op.Note;
			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		///Изменение цены
		/// </summary>
		/// <param name="op">Операция</param>
		/// <param name="priceGroupId">Группа цены (1 - закупка, иначе продажа)</param>
		/// <param name="priceNotEdit">Цена без пересчета регионального налога</param>
		/// <param name="price">Цена</param>
		/// <param name="quantity">Если нужно выставить количество для документа</param>
		/// <param name="note">Примечание</param>
		public void AddRowPriceChange(Operation op, int priceGroupId, decimal? priceNotEdit = null, decimal? price = null, decimal? quantity = null, string note = "")
		{
			FillDefaultValues(out DataRow dataRow);
			PreparingCommon(dataRow, op);

			// A price change is always stored as type 101 with a zero total and sign, so it never
			// changes stock or money totals.
			dataRow["OperType"] = 101;
			dataRow["Total"] = 0;
			dataRow["Quantity"] = quantity ?? op.Quantity;
			dataRow["Sign"] = 0;
			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;

			// Закупка || Продажа
			if (priceGroupId == 1)
			{
				// Group 1 keeps only the purchase prices and any other group keeps only the sale
				// prices; the other pair is set to zero.
				dataRow["PriceIn"] = price ?? op.PriceIn;
				dataRow["PriceInNotEdit"] = priceNotEdit ?? op.PriceInNotEdit;
				dataRow["PriceOut"] = 0;
				dataRow["PriceOutNotEdit"] = 0;
				// Only output VAT is cleared in this branch; input VAT keeps the value
				// PreparingCommon wrote.
				dataRow["VatOut"] = 0;

			}
			else
			{
				dataRow["PriceIn"] = 0;
				dataRow["PriceInNotEdit"] = 0;
				// Only input VAT is cleared in this branch; output VAT keeps its value.
				dataRow["VatIn"] = 0;
				dataRow["PriceOut"] = price ?? op.PriceOut;
				dataRow["PriceOutNotEdit"] = priceNotEdit ?? op.PriceOutNotEdit;
			}

			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		/// Продажа 
		/// </summary>
		/// <param name="op"></param>
		/// <param name="roundSum"></param>
		/// <param name="note"></param>
		public void AddRowSale(Operation op, ref decimal roundSum, string note = "")
		{
			FillDefaultValues(out DataRow dataRow);
			PreparingCommon(dataRow, op);

			// Официант
			if (op.Employee != null)
			{
				// When set, the operation's own employee (the waiter) replaces the document-level
				// employee.
				dataRow["EmployeeID"] = op.Employee.ID;
			}


			// Sales store TotalPriceOut, not the GoodTotal that PreparingCommon wrote.
			dataRow["Total"] = op.TotalPriceOut;
			// The rounding amount is written to this row only and then reset to zero, so in a loop
			// it ends up on the first row that gets it.
			dataRow["RoundSum"] = roundSum;
			// A good's own organization takes priority; 0 means it falls back to the document's
			// organization.
			dataRow["OrganizationID"] = op.Good.Property.Organization == 0 ? organizationId : op.Good.Property.Organization;

			if (op.Set != null)
			{
				// A set item points to its set with a key such as "224-A-17-3", meaning prefix A,
				// set document 17, set ID 3.
				dataRow["ParentDoc"] = $"{224}-{docPrefix}-{op.Set.DocNumber}-{op.Set.ID}";
				dataRow["DocInNote"] = op.DisplayName;
			}

			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;

			roundSum = 0m;

			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		/// Возврат от клиента
		/// </summary>
		/// <param name="op"></param>
		/// <param name="roundSum"></param>
		/// <param name="note"></param>
		public void AddRowRefundClient(Operation op, ref decimal roundSum, string note = "")
		{
			FillDefaultValues(out DataRow dataRow);
			PreparingCommon(dataRow, op);
			// Официант
			if (op.Employee != null)
			{
				dataRow["EmployeeID"] = op.Employee.ID;
			}

			// Refunds fill Total, RoundSum, organization and the set link the same way as
			// AddRowSale.
			dataRow["Total"] = op.TotalPriceOut;
			dataRow["RoundSum"] = roundSum;
			dataRow["OrganizationID"] = op.Good.Property.Organization == 0 ? organizationId : op.Good.Property.Organization;
			if (op.Set != null)
			{
				dataRow["ParentDoc"] = $"{224}-{docPrefix}-{op.Set.DocNumber}-{op.Set.ID}";
				dataRow["DocInNote"] = op.DisplayName;
			}

			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;

			// Resetting through ref leaves the rounding on only one refund row.
			roundSum = 0m;

			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		/// Инвентаризация
		/// </summary>
		/// <param name="op">Операция инвентаризации</param>
		/// <param name="quantity">Если нужно выставить количество для документа</param>
		/// <param name="note">Примечание</param>
		/// <param name="isFirstRow">Расход || Приход товара </param>
		public void AddRowInventory(Operation op, decimal quantity, string note = "", bool isFirstRow = true)
		{
			FillDefaultValues(out DataRow dataRow);

			// Заполнить не заполненные поля тут
			PreparingCommon(dataRow, op);

			// Получить знак операции. Расход || Приход
			op.Sign = isFirstRow ? GetSign.SignDoc(operType, 0, op.TypeID) : GetSign.SignDoc(operType, 2, op.TypeID);

			// The quantity argument always replaces op.Quantity for inventory rows.
			dataRow["Quantity"] = quantity;
			dataRow["Sign"] = op.Sign;
			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;
			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		/// Writes one side of a transfer: the first row is type 7 at the source and the other is
		/// type 8 at objectId. Because this changes the helper's operType field, later rows of any
		/// kind from this helper get the new type.
		/// </summary>
		public void AddRowTransfer(Operation op, int objectId, string note = "", bool isFirstRow = true)
		{
			FillDefaultValues(out DataRow dataRow);

			// Заполнить не заполненные поля тут
			PreparingCommon(dataRow, op);

			// Расход || Приход
			operType = isFirstRow ? 7 : 8;

			// Получить знак операции. Расход || Приход
			op.Sign = isFirstRow ? GetSign.SignDoc(operType, 0, op.TypeID) : GetSign.SignDoc(operType, 2, op.TypeID);

			dataRow["OperType"] = operType;
			// The object ID comes from the parameter, not from the objectId field, so each side of
			// the transfer can point to a different object.
			dataRow["ObjectID"] = objectId;
			dataRow["Sign"] = op.Sign;
			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;
			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		/// Разруб товара
		/// </summary>
		/// <param name="op">Операция разруба</param>
		/// <param name="note">Примечание</param>
		public void AddRowCutting(Operation op, string note = "", bool isSubOperation = false)
		{
			FillDefaultValues(out DataRow dataRow);
			PreparingCommon(dataRow, op);

			// Получить знак операции. Расход || Приход
			op.Sign = !isSubOperation ? GetSign.SignDoc(operType, 0, 1) : GetSign.SignDoc(operType, 2, 1);

			dataRow["Sign"] = op.Sign;
			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;
			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		/// Модификаторы для операций
		/// </summary>
		/// <param name="op">Операция (уже выбранная)</param>
		/// <param name="roundSum">Округление (для последней строки)</param>
		/// <param name="item">Товар (у него стоит модификатор!)</param>
		/// <param name="note">Примечание</param>
		public void AddRowModifier(Operation op, ref decimal roundSum, Item item, string note = "")
		{
			FillDefaultValues(out DataRow dataRow);

			// Заполнить не заполненные поля тут
			PreparingCommon(dataRow, op);

			// The total is rounded to 2 places half away from zero, for example 3.335 × 1 gives
			// 3.34.
			dataRow["Total"] = Math.Round(item.PriceOut * item.Quantity, 2, MidpointRounding.AwayFromZero);
			dataRow["OrganizationID"] = item.Good.Property.Organization == 0 ? organizationId : item.Good.Property.Organization;
			dataRow["PriceIn"] = item.Good.PriceIn;
			dataRow["PriceInNotEdit"] = item.Good.PriceIn;
			dataRow["PriceOut"] = Math.Round(item.PriceOut, 2, MidpointRounding.AwayFromZero);
			dataRow["PriceOutNotEdit"] = Math.Round(item.PriceOut, 2, MidpointRounding.AwayFromZero);
			dataRow["GoodID"] = item.Good.ID;
			dataRow["ReferenceID"] = item.Good.RecipeID;
			dataRow["AttributeID"] = 0;
			dataRow["Quantity"] = item.Quantity;

			// The sign depends on the modifier item's good type, not on the parent operation's
			// good type.
			dataRow["Sign"] = GetSign.SignDoc(operType, 0, item.Good.TypeID);
			dataRow["RoundSum"] = roundSum;
			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;
			roundSum = 0m;

			dtCurrent.Rows.Add(dataRow);
		}

		/// <summary>
		////Производство
		/// </summary>
		/// <param name="op"></param>
		/// <param name="eTypeID"></param>
		/// <param name="note"></param>
		public void AddRowProduction(Operation op, EGoodType eTypeID = EGoodType.GoodBase, string note = "")
		{
			FillDefaultValues(out DataRow dataRow);
			PreparingCommon(dataRow, op);

			// Оприходование
			operType = 5;
			dataRow["OperType"] = operType;

			// The sign comes from the eTypeID argument instead of op.TypeID.
			op.Sign = GetSign.SignDoc(operType, 0, (int)eTypeID);
			dataRow["Sign"] = op.Sign;

			dataRow["Note"] = string.IsNullOrWhiteSpace(note) ? ConvertString.ToStringNull(op.Note) : note;

			dtCurrent.Rows.Add(dataRow);
		}
	}
}
