/*
 * Handles the front-office actions for beer taps and order modes, and runs three background
 * activities: a 30-second service-status timer and two 10-second polling loops, one for
 * notifications and one for print data. The polling loops deserialize JSON responses and pass each
 * item on. Every UI change they make goes through SafeInvoke. Incoming notifications go into the
 * shared CurrentSettings_v2.NewMessages list. The notifications button shows that list's count as
 * a badge, and its dialog opens over the same list.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.DialogForms;
using LormeVan.Modules.FrontOffice;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Components;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
	public partial class FShopStatic : TeltaRexFormFront
	{

		/// <summary>
		/// The BeerTap comes from the clicked control's Tag. A tap with no Mark is rejected with a
		/// message. An expired keg needs the user's confirmation, and an accepted override is
		/// written to ApplicationLog before the mode checks run.
		/// </summary>
		private void MdBeerTap_ClickSpecial(object sender, EventArgs e)
		{

			var beerTap = (BeerTap)((Control)sender).Tag;
			if (string.IsNullOrWhiteSpace(beerTap.Mark))
			{
				MessageFront.Show("Не подключена кега к [" + beerTap.DisplayName + "].", "", "", "Понятно", "");
				return;
			}
			// An ExpirationDateCount of zero or below counts as expired.
			if (beerTap.ExpirationDateCount <= 0)
			{
				// flag is true when ShowBool returns false, so declining the prompt exits without
				// adding anything.
				bool flag = !MessageFront.ShowBool((string.Format("Закончился срок годности [{0:dd.MM.yy}] у кеги на [{1}]. Желаете всё равно добавить?", beerTap.ExpirationDate, beerTap.DisplayName)), "", Lang.Добавить, "", "Отмена");
				if (flag)
				{
					return;
				}
				ApplicationLog.Add("Подтверждено добавление [{0}] с истёкшим [{1:dd.MM.yy}] сроком годности.", new object[]
				{
					beerTap.GoodName,
					beerTap.ExpirationDate
				});
			}
			// In Продажа an order is optional, but if one exists it must pass
			// CheckOrderStatus(true). Регистрация and Покупка need an existing order that passes
			// the check. Списание always runs CheckOrderStatus(false). Any mode not listed skips
			// all checks.
			switch ((EFrontMode)CurrentSettings_v2.FrontMode)
			{
				case EFrontMode.Продажа:
					{
						if (opData.Order != null)
						{
							if (!CheckOrderStatus(true))
							{
								return;
							}
						}
						break;
					}
				case EFrontMode.Регистрация:
				case EFrontMode.Покупка:
					{
						if (opData.Order == null)
						{
							return;
						}
						if (!CheckOrderStatus(true))
						{
							return;
						}
						break;
					}
				case EFrontMode.Списание:
					{
						if (!CheckOrderStatus(false))
						{
							return;
						}
						break;
					}
			}
			// The item is built from a clone of the tap's good. The search box text goes to
			// EnterQuantity, and cancelling there adds nothing.
			Item item = new Item((Good_v3)beerTap.Good.Clone());
			if (!EnterQuantity(item, tbSearch.Text))
			{
				return;
			}
			// The tap is attached only after the quantity is confirmed, just before the item is
			// passed to SelectGood_v2.
			item.BeerTap = beerTap;
			SelectGood_v2(item, "", true);
		}

		private void btnNewOrderWithoutDelivery_Click(object sender, EventArgs e)
		{
			NewOrder(EOrder.БезДоставки);
		}

		private void StartTimerStatus()
		{
			// With service checks off, column 7 of the top info panel collapses to zero width and
			// no timer is created.
			if (!CurrentSettings_v2.IsCheckServices)
			{
				tlpTopInfo.ColumnStyles[7].Width = 0;
				return;
			}
			lblCheckService.Visible = true;
			// Due time zero runs CheckServices at once, then every 30 seconds on a thread-pool
			// thread.
			tCheckServices = new System.Threading.Timer(state =>
			{
				CheckServices();
			}, null, TimeSpan.Zero, TimeSpan.FromSeconds(30));
		}

		/// <summary>
		/// Runs the action on the control's UI thread, or inline if the caller is already on it.
		/// Invoke blocks the caller until the action finishes. Nothing runs when the control is
		/// null, has no handle, or is disposed or disposing. The catches cover the form closing
		/// between the check and the Invoke call.
		/// </summary>
		private void SafeInvoke(Control control, Action action)
		{
			try
			{
				if (control != null && control.IsHandleCreated && !control.IsDisposed && !control.Disposing)
				{
					if (control.InvokeRequired)
					{
						control.Invoke(action);
					}
					else
					{
						action();
					}
				}
			}
			catch (ObjectDisposedException)
			{
				// Контрол был уничтожен — ничего не делаем
			}
			catch (InvalidOperationException)
			{
				// Поток уже завершён — тоже безопасно игнорировать
			}
		}

		private void lblCheckService_Click(object sender, EventArgs e)
		{
			using (var form = new FCheckServices())
			{
				form.ShowDialog(this);
			}
		}

		private void SearchNewMessage()
		{
			// The task is not awaited, so the loop reports errors only through its own logging.
			Task.Run(GetNewMessage);
		}

		/// <summary>
		/// Loops until the form is disposed: fetch, process a non-empty response, then wait 10000
		/// ms. Failures are logged and the loop carries on, so a failing service is retried every
		/// ten seconds. IsDisposed is checked only at the top of each pass.
		/// </summary>
		private async Task GetNewMessage()
		{
			while (!this.IsDisposed)
			{
				try
				{
					var response = await NotificationsService.GetNotifications().ConfigureAwait(false);

					if (!string.IsNullOrWhiteSpace(response))
					{
						await ProcessRequestNewNotifications(response).ConfigureAwait(false);
					}
				}
				catch (Exception ex)
				{
					AppLogs.MessageLog(ex, "", ELogStatus.Error);
				}

				try
				{
					await Task.Delay(10000).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					AppLogs.MessageLog(ex, "", ELogStatus.Error);
				}
			}
		}

		private void SearchNewOrderPrint()
		{
			Task.Run(GetNewOrderPrint);
		}

		/// <summary>
		/// Same loop as GetNewMessage, but it fetches print data and hands it to
		/// ProcessRequestNewPrint.
		/// </summary>
		private async Task GetNewOrderPrint()
		{
			while (!this.IsDisposed)
			{
				try
				{
					var response = await NotificationsService.GetDataPrint().ConfigureAwait(false);

					if (!string.IsNullOrWhiteSpace(response))
					{
						await ProcessRequestNewPrint(response).ConfigureAwait(false);
					}
				}
				catch (Exception ex)
				{
					AppLogs.MessageLog(ex, "", ELogStatus.Error);
				}

				try
				{
					await Task.Delay(10000).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					AppLogs.MessageLog(ex, "", ELogStatus.Error);
				}
			}
		}

		private async Task ProcessRequestNewNotifications(string context)
		{
			// Expects a JSON array. A malformed body throws here, and the polling loop logs the
			// exception.
			var messages = JsonConvert.DeserializeObject<List<NotificationModel>>(context);

			// The raw response is logged before the empty check, so a response of "[]" is still
			// logged.
			SafeInvoke(this, () => AppLogs.MessageLog(string.Format("{0} - {1}\r\n", DateTime.Now, context), ELogStatus.Error, false));
			
			if (messages == null || !messages.Any())
			{
				return;
			}

			foreach (var message in messages)
			{
				if (message != null)
				{
					await AppendToMessage(message);
				}
			}
		}

		private async Task ProcessRequestNewPrint(string context)
		{
			// Same handling as ProcessRequestNewNotifications, applied to a list of PrintModel
			// items.
			var prints = JsonConvert.DeserializeObject<List<PrintModel>>(context);

			SafeInvoke(this, () => AppLogs.MessageLog(string.Format("{0} - {1}\r\n", DateTime.Now, context), ELogStatus.Error, false));
			
			if (prints == null || !prints.Any())
			{
				return;
			}

			foreach (var message in prints)
			{
				if (message != null)
				{
					await AppendToPrint(message);
				}
			}
		}

		private void ShowNotification(object msg)
		{
			var notify = new TeltaRexNotification();
			// The dynamic cast lets the runtime pick the ShowNotification overload that matches
			// the message's runtime type.
			notify.ShowNotification((dynamic)msg);
		}

		/// <summary>
		/// Does its work synchronously and returns a completed task.
		/// </summary>
		private Task AppendToMessage(NotificationModel message)
		{
			if (message == null)
			{
				return Task.CompletedTask;
			}

			// This runs on the polling task. Only the button update and the popup are marshalled
			// to the UI thread.
			CurrentSettings_v2.NewMessages.Add(message);

			SafeInvoke(this, () =>
			{
				btnNotifications.Text = string.Format("{0}", CurrentSettings_v2.NewMessages.Count);
				btnNotifications.ImageAlign = ContentAlignment.TopCenter;
				btnNotifications.TextAlign = ContentAlignment.BottomCenter;
				btnNotifications.BackColor = Color.DarkOrange;
			});

			if (CurrentSettings_v2.IsShowNewMessage)
			{
				SafeInvoke(this, () =>
				{
					ShowNotification(message);
				});

				SafeInvoke(this, () =>
				{
					Focus();
				});
			}

			return Task.CompletedTask;
		}

		private void btnNotifications_Click(object sender, EventArgs e)
		{
			Point point;
			FormPosition(out point, out int _, out int _);
			GetDarkPanel();
			// The FormPosition outputs are discarded. A dark overlay covers the form while the
			// dialog is open.
			using (var form = new FSelectButton(CurrentSettings_v2.NewMessages, 99, EBlockingTable.КнопкаПоДействию, ""))
			{
				form.ShowDialog(this);

				// The count is read again after the dialog closes, so the badge shows the list as
				// it is then: gray with no text when empty, orange with the count otherwise.
				if (CurrentSettings_v2.NewMessages.Count == 0)
				{
					btnNotifications.Text = string.Empty;
					btnNotifications.ImageAlign = ContentAlignment.MiddleCenter;
					btnNotifications.BackColor = Color.FromArgb(64, 64, 64);
				}
                else
                {
					btnNotifications.Text = string.Format("{0}", CurrentSettings_v2.NewMessages.Count);
					btnNotifications.ImageAlign = ContentAlignment.TopCenter;
					btnNotifications.TextAlign = ContentAlignment.BottomCenter;
					btnNotifications.BackColor = Color.DarkOrange;
				}

				HideDarkPanel();
			}
		}

		/// <summary>
		/// When the grid gains focus, focus moves to the search box if it is visible. Any exception
		/// is ignored.
		/// </summary>
		private void dgvOperation_Enter(object sender, EventArgs e)
		{
			try
			{
				if (tbSearch.Visible)
				{
					tbSearch.Select();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Once the form is disposed, IsDisposed becomes true, and both polling loops stop after
		/// their current pass.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
