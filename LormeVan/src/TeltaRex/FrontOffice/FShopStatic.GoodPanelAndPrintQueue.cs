/*
 * Chooses how the goods panel is redrawn, and turns a print message into a kitchen-order receipt.
 * AppendToPrint looks up the message's object, organization, user, partner, table and goods in the
 * shared TeltaRexData lists. It builds an Operation and a ReceiptPrintItem for each usable line,
 * fills a DataTemplate and sends it to the printer service. A missing object or organization, or
 * an order with no usable lines, is logged as a warning and nothing is printed.
 */
using AutoUpdaterDotNET;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Modules.FrontOffice.Models;
using LormeVan.Properties;
using LormeVan.UI.Components;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic  : TeltaRexFormFront
    {
        private void RefreshGoodPanel()
		{
			// A positive MenuTemplate selects the menu-based buttons; zero or a negative value
			// falls back to the plain goods buttons.
			if (CurrentSettings_v2.MenuTemplate > 0)
			{
				this.RefreshGoodMenuButtons();
				return;
			}
			this.RefreshGoodButtons();
		}

        private async Task AppendToPrint(PrintModel message)
		{
			try
			{
				if (message == null)
				{
					return;
				}
				if (message.PrintItems == null || !message.PrintItems.Any())
				{
					AppLogs.MessageLog(string.Format("[AppendToPrint] Пустой список позиций для заказа {0}", message.OrderID), ELogStatus.Warning, false);
					return;
				}
				Object_v3 opObject = TeltaRexData.Objects.FirstOrDefault(x => x.ID == message.ObjectID);
				if (opObject == null)
				{
					AppLogs.MessageLog(string.Format("[AppendToPrint] Не найден объект ID={0} для заказа {1}", message.ObjectID, message.OrderID), ELogStatus.Warning, false);
					return;
				}
				Organization_v3 organization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == opObject.OrganizationID);
				if (organization == null)
				{
					AppLogs.MessageLog(string.Format("[AppendToPrint] Не найдена организация ID={0} для заказа {1}", opObject.OrganizationID, message.OrderID), ELogStatus.Warning, false);
					return;
				}
				DataTemplate template = new DataTemplate();
				OperationData data = new OperationData();
				data.Order = new Order();
				data.Order.ID = message.OrderID;
				// ID has to be set before GetOrder runs, and the fields assigned after it replace
				// whatever it sets for them.
				data.Order.GetOrder();
				data.Order.User = TeltaRexData.Users.FirstOrDefault(x => x.ID == message.CreatedUserID);
				data.Order.DocNumber = message.DocNumber;
				data.Order.SecondNumber = message.SecondDocNumber;
				data.Order.Partner = TeltaRexData.Partners.FirstOrDefault(x => x.ID == message.PartnerID);
				data.Object = opObject;
				data.TypeOperation = (int)ECodeOperationType.Sale;
				data.Organization = organization;
				// Tables are loaded only when the cached list is empty; an unknown TableID still
				// leaves Table null.
				if (!TeltaRexData.Tables.Any())
				{
					Table.GetTables_v2();
				}
				data.Order.Table = TeltaRexData.Tables.FirstOrDefault(x => x.ID == message.TableID);
				foreach (PrintItem ord in message.PrintItems)
				{
					// Null lines and lines whose good is not found are skipped, so one bad line
					// does not stop the rest of the order.
					if (ord == null)
					{
						continue;
					}
					Good_v3 good = TeltaRexData.Goods.FirstOrDefault(x => x.ID == ord.GoodID);
					if (good == null)
					{
						AppLogs.MessageLog(string.Format("[AppendToPrint] Не найден товар ID={0} в заказе {1}", ord.GoodID, message.OrderID), ELogStatus.Warning, false);
						continue;
					}
					Operation op = new Operation
					{
						Good = good,
						Quantity = ord.Quantity,
						PriceOut = ord.PriceOut,
						PriceOutNotEdit = good.PriceOut,
						Discount = 0m,
						Note = ord.Note
					};
					op.PrintName = op.Good.PrintName;
					// With Discount fixed at zero, the total depends only on PriceOut and
					// Quantity.
					op.GoodTotal = GlobalCommon.GetTotalWithDiscount(op.PriceOut, op.Discount, op.Quantity, true);
					ReceiptPrintItem printItem = new ReceiptPrintItem(op);
					printItem.PrintName = good.PrintName ?? "";
					printItem.Quantity = ord.Quantity;
					// A negative quantity marks a refused item, so a line with quantity -1 is
					// printed with the prefix in front of its name.
					if (printItem.Quantity < 0m)
					{
						printItem.PrintName = "[ОТКАЗ] " + printItem.PrintName;
					}
					// A non-zero organization tax system wins; otherwise the good's property value
					// is used, or 0 if the good has no property.
					printItem.TaxSystem = organization.TaxSystemID != 0 ? organization.TaxSystemID : (good.Property?.TaxSystem ?? 0);
					// A non-zero SelectedTaxSystem on data overrides both of those choices.
					printItem.TaxSystem = data.SelectedTaxSystem == 0 ? printItem.TaxSystem : data.SelectedTaxSystem;
					data.PrintItems.Add(printItem);
				}
				if (!data.PrintItems.Any())
				{
					AppLogs.MessageLog(string.Format("[AppendToPrint] Нет валидных позиций для печати заказа {0}", message.OrderID), ELogStatus.Warning, false);
					return;
				}
				Devices_v2.ReceiptDataCollection(template, data, 0, this.TotalSaleSum);
				// Set after ReceiptDataCollection, so it replaces any user value written there; it
				// is an empty string when no user matched.
				template.User = data.Order.User?.PrintName ?? string.Empty;
				await PrinterService.ServicePrintAsync(template, EReceiptTemplateType.KitchenOrder);
			}
			catch (Exception ex)
			{
				// Exceptions are logged here and not rethrown, so a caller that awaits this method
				// never sees a failure.
				AppLogs.MessageLog(ex, "", ELogStatus.Error, false, true);
			}
		}
    }
}
