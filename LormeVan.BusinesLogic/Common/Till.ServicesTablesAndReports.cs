using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
	public partial class ItemService
	{
		/// <summary>
		/// Состояние, записанное в журнал последним (новый сервис считается доступным)
		/// </summary>
		private bool loggedStatus = true;

		/// <summary>
		/// Записать в журнал состояние сервиса, если оно изменилось с прошлой записи
		/// </summary>
		public void LogIfChanged()
		{
			if (IsStatus == loggedStatus) return;
			loggedStatus = IsStatus;
			AppLogs.Info($"{Name} ({Host}): {Response}");
		}
	}

	public partial class OperationData
	{
		/// <summary>
		/// Дата, за которую фронт показывает заказы
		/// </summary>
		public DateTime CurrentDateOrders { get; set; } = DateTime.Now.Date;
	}

	public partial class Order
	{
		/// <summary>
		/// Заказы-игры торговой точки с указанными статусами (через запятую)
		/// </summary>
		public static List<Order> GetGameOrders(OperationData opData, string statuses)
		{
			var statusList = statuses.Split(',');
			return GetGameOrders(opData).Where(o => statusList.Contains(o.Status.ToString())).ToList();
		}
	}

	public partial class Order
	{
		/// <summary>
		/// Имя стола заказа (колонка "Стол" списка заказов фронта)
		/// </summary>
		public string TableSpecialName => Table?.DisplayName ?? string.Empty;

		/// <summary>
		/// Изменить количество гостей за столом заказа. В базе колонки для гостей нет: число
		/// хранится в столе заказа, пока заказ открыт на кассе.
		/// </summary>
		public static bool UpdateGuests(Order order, byte guests)
		{
			if (order.Table == null) return false;
			order.Table.Guests = guests;
			return true;
		}
	}

	public partial class Table
	{
		/// <summary>
		/// Количество гостей за столом
		/// </summary>
		public byte Guests { get; set; }
	}

	public partial class Partner_v2
	{
		/// <summary>
		/// Записать партнёра (changeFrom - откуда изменён, для журнала)
		/// </summary>
		public bool Update(string changeFrom)
		{
			if (UpdatePartner() == null) return false;
			ApplicationLog.AddRecord(string.Concat("[", changeFrom, "] ", string.Format(LormeVan.Resources.Lang.РедакцияПартнёра, DisplayName)), ELogStatus.Information, "TeltaRex Commerce");
			return true;
		}
	}

	public static partial class Reporting
	{
		/// <summary>
		/// Этикетки товара, выбранного на кассе, - по одной на добавленное количество (шаблон
		/// LabelDefault). Печатаются, только если включён ключ конфигурации PrintLabelAfterSelectGood
		/// (по умолчанию выключен).
		/// </summary>
		public static void TryPrintLabelAfterSelectGood(Good_v3 good, decimal quantity, decimal price)
		{
			if (good == null || !Configuration_v2.GetBool("PrintLabelAfterSelectGood", false)) return;
			var printData = new PrintData();
			for (int i = 0; i < Math.Max(1, (int)Math.Ceiling(quantity)); i++)
				printData.Goods.Add(good);
			PrintCurrentLabel(printData, "LabelDefault", true, 0);
		}
	}

	public partial class MethodsOperations
	{
		/// <summary>
		///     Перемещение в позицию товара (с характеристикой) item, если он уже есть в списке позиций
		/// </summary>
		public void GroupRowDisplay_v2(BindingSource bsOperation, Item item, out bool isHaveGood, string searchText = "")
		{
			isHaveGood = false;
			if (CurrentSettings_v2.RowGroupByDisplay == 0) return;
			if (searchText.Length > 0 && searchText.Substring(0, 1).Contains("=")) return;
			if ((item.Good.Barcode ?? string.Empty).Contains("w") && CurrentSettings_v2.RowGroupByDisplay == 2) return;

			int attributeID = item.Attribute?.ID ?? 0;
			var finded = bsOperation.List.OfType<Operation>().FirstOrDefault(f => f.GoodID == item.Good.ID && f.AttributeID == attributeID);
			if (finded == null) return;

			bsOperation.Position = bsOperation.IndexOf(finded);
			isHaveGood = true;
		}

		/// <summary>
		///     Строка чека с тем же товаром и характеристикой, что item, если позиции объединяются; иначе null
		/// </summary>
		public static Operation FindGroupedOperation(BindingSource bsOperation, Item item)
		{
			if (CurrentSettings_v2.RowGroupByDisplay == 0) return null;
			if ((item.Good.Barcode ?? string.Empty).Contains("w") && CurrentSettings_v2.RowGroupByDisplay == 2) return null;
			int attributeID = item.Attribute?.ID ?? 0;
			return bsOperation.List.OfType<Operation>().FirstOrDefault(f => f.GoodID == item.Good.ID && f.AttributeID == attributeID);
		}
	}
}
