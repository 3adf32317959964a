namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Передает через аргументы события на какой состояние(статус) был изменен
	/// </summary>
	public class OrderEventArgs
	{
		/// <summary>
		/// Состояние(Статус) заказа Перед изменением
		/// </summary>
		public EOrderStatus BeforeOrderStatus { get; }

		/// <summary>
		/// Состояние(Статус) заказа После изменения
		/// </summary>
		public EOrderStatus AfterOrderStatus { get; }

		/// <summary>
		/// Клин по умолчанию
		/// </summary>
		public OrderEventArgs(EOrderStatus beforeOrderStatus, EOrderStatus afterOrderStatus)
		{
			// Carries the order status before and after the change to the event handlers.
			BeforeOrderStatus = beforeOrderStatus;
			AfterOrderStatus = afterOrderStatus;
		}

		/// <summary>
		/// Клин по умолчанию
		/// </summary>
		public OrderEventArgs()
		{
		}
	}
}
