/*
 * Shared static helpers for the business layer. They cover a single lazily reopened SQL connection
 * guarded by a lock, Hangfire startup and its recurring jobs, money rounding and pricing, barcode
 * weight scaling, image, SVG and QR rendering, and reflection-based setting writes. The helpers
 * read configuration from CurrentSettings_v2 throughout. GetRoundSum and GetFloorSum share the
 * MethodRound switch and are meant to be used as a pair. IsCheckServices updates the ItemService
 * objects held in CheckServices in place, so their status carries over from one check to the next.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Numerics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FastReport;
using Hangfire;
using ZalvaLio;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using LormeVan.BusinesLogic.TelraTix;
using Newtonsoft.Json.Linq;
using NLog;
using NLog.Targets;
using QRCoder;
using RestSharp;
using Svg;

namespace LormeVan.BusinesLogic
{
	public static partial class GlobalCommon
	{
		/// <summary>
		/// The one connection handed out by ConnectDb. It is replaced whenever it is found not
		/// open, and it is set to null by CloseConnectDb.
		/// </summary>
		private static SqlConnection sqlConnection;
		/// <summary>
		/// Created by PreparingHangfire and disposed by HangfireDispose. It stays null when
		/// Hangfire is turned off in settings.
		/// </summary>
		private static BackgroundJobServer hangfireServer;
		/// <summary>
		/// Serialises the check-and-reopen in ConnectDb against CloseConnectDb. The lock covers
		/// only getting the connection, not the commands callers run on it.
		/// </summary>
		private static readonly object lockObj = new object();

		public const string APP_NAME = "TeltaRex UNO";

		/// <summary>
		/// Services polled by IsCheckServices. Their Response and IsStatus are overwritten on each
		/// check, and the previous IsStatus decides whether a change gets logged.
		/// </summary>
		public static List<ItemService> CheckServices { get; set; } = new List<ItemService>();

		#region "SYSTEM"
		[DllImport("User32", EntryPoint = "GetGuiResources")]
		private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

		public static int[] GetGuiUserObjects()
		{
			using (var process = Process.GetCurrentProcess())
			{
				// Both counts come from the same process handle. The flag values are the ones
				// named in the trailing comments.
				int handles = GetGuiResources(process.Handle, 0); // 0 для GDI Objects
				int usedObjects = GetGuiResources(process.Handle, 1); // 1 для User Objects

				return new int[] { handles, usedObjects };
			}
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		#endregion //"SYSTEM"

		/// <summary>
		/// Converts a point size to pixels using the control's horizontal DPI, since one point is
		/// 1/72 inch. For example, 12 pt at 96 DPI gives 12 * 96 / 72 = 16 px, and fractional
		/// results are rounded up.
		/// </summary>
		public static int GetSizeFontPixel(this Control control, Font font)
		{
			using Graphics graphics = control.CreateGraphics();
			return (int)Math.Ceiling(font.SizeInPoints * graphics.DpiX / 72);
		}

		/// <summary>
		/// Every caller gets the same shared instance. A connection in any state other than Open is
		/// closed, disposed and replaced by a new one before it is returned.
		/// </summary>
		public static SqlConnection ConnectDb
		{
			get
			{
				lock (lockObj)
				{
					try
					{
						if (sqlConnection == null || sqlConnection.State != System.Data.ConnectionState.Open)
						{
							sqlConnection?.Close();
							sqlConnection?.Dispose();

							sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString);
							sqlConnection.Open();
						}

						return sqlConnection;
					}
					catch (Exception e)
					{
						// On failure the error is logged and the field is returned as it stands:
						// null, or the new connection that failed to open. Callers must be ready
						// for that.
						AppLogs.MessageLog(e, "Method [GlobalCommon.ConnectDb]", ELogStatus.Information, false, true);
						return sqlConnection;
					}
				}
			}
		}

		public static void CloseConnectDb()
		{
			lock (lockObj)
			{
				sqlConnection?.Close();
				sqlConnection?.Dispose();

				// Setting the field to null makes the next ConnectDb call build a fresh connection
				// instead of reusing the disposed one.
				sqlConnection = null;
			}
		}

		/// <summary>
		/// Auto-scrolls the control while the cursor is within 20 px of its bottom or top edge. It
		/// sends a scroll message with wParam 1 near the bottom and wParam 0 near the top, and does
		/// nothing in between.
		/// </summary>
		public static void Scroll(this Control control)
		{
			//Получаем координаты мыши.
			Point p = control.PointToClient(Cursor.Position);
			//Если указатель мыши находится на самой нижней границе клиентской области, то выполняем прокрутку.
			if (p.Y + 20 > control.Height)
				SendMessage(control.Handle, 0x0115, (IntPtr)1, (IntPtr)0);
			else if (p.Y < 20)
				SendMessage(control.Handle, 0x0115, (IntPtr)0, (IntPtr)0);
		}

		/// <summary>
		/// Returns the part of total that the rounding mode drops, so GetFloorSum(total) +
		/// GetRoundSum(total) equals total in every branch. For 12.73: mode 1 gives 0.73, mode 3
		/// gives 0.03, and any other non-zero mode gives 0.23. Mode 0 returns 0.
		/// </summary>
		public static decimal GetRoundSum(decimal total)
		{
			decimal resSum = 0m;

			if (CurrentSettings_v2.MethodRound == 0)
				return resSum;

			resSum = total - Math.Floor(total);

			if (CurrentSettings_v2.MethodRound == 1)
			{
				// Totals of 1.00 or less are left whole in mode 1. This matches GetFloorSum
				// returning total unchanged here.
				if (total <= 1.00m)
					return 0m;

				return resSum;
			}
			else if (CurrentSettings_v2.MethodRound == 3)
			{
				resSum = total - (Math.Floor(total * 10) / 10);
				return resSum;
			}

			// The default mode floors to the nearest half unit: a fraction of 0.73 leaves 0.23 and
			// a fraction of 0.40 leaves 0.40.
			resSum = resSum < 0.50m ? resSum : resSum - 0.5m;
			return resSum;
		}

		/// <summary>
		/// Adds margin percent to the unit price, multiplies by quantity, then rounds half away
		/// from zero to 2 places. For example, 100 with 15% on 2 units gives 230.00.
		/// </summary>
		public static decimal GetTotalWithMargin(this decimal price, decimal margin, decimal quantity) => Math.Round((price + ((price / 100) * margin)) * quantity, 2, MidpointRounding.AwayFromZero);

		/// <summary>
		/// When isFront is set, the discounted unit price is rounded before it is multiplied. For
		/// 9.99 at 15% on 10 units: front gives 8.49 * 10 = 84.90, and otherwise 8.4915 * 10 =
		/// 84.915 rounds to 84.92.
		/// </summary>
		public static decimal GetTotalWithDiscount(this decimal price, decimal discount, decimal quantity, bool isFront = false) =>
			Math.Round((isFront ? Math.Round(price - ((price / 100) * discount), 2, MidpointRounding.AwayFromZero) : price - ((price / 100) * discount)) * quantity, 2, MidpointRounding.AwayFromZero);

		/// <summary>
		/// Counterpart of GetRoundSum that returns the kept amount. For 12.73: mode 1 gives 12,
		/// mode 3 gives 12.7, other non-zero modes give 12.5, and mode 0 gives 12.73.
		/// </summary>
		public static decimal GetFloorSum(decimal total)
		{
			if (CurrentSettings_v2.MethodRound == 0)
				return total;

			if (CurrentSettings_v2.MethodRound == 1)
			{
				if (total <= 1.0m)
					return total;

				return Math.Floor(total);
			}
			else if (CurrentSettings_v2.MethodRound == 3)
				return Math.Floor(total * 10) / 10;

			var floorSum = total - Math.Floor(total);
			var resSum = floorSum < 0.5m ?
				Math.Floor(total)
				: Math.Floor(total) + 0.5m;

			return resSum;
		}

		/// <summary>
		/// Stretches the image to exactly width by height without keeping its aspect ratio, and
		/// copies the source DPI. A null image returns null, and the caller owns and must dispose
		/// the new bitmap.
		/// </summary>
		public static Bitmap ResizeImage(Image image, int width, int height)
		{
			if (image == null)
				return null;

			var destRect = new Rectangle(0, 0, width, height);
			var destImage = new Bitmap(width, height);

			destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (var graphics = Graphics.FromImage(destImage))
			{
				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

				using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
				{
					// Tile-flip wrapping keeps high-quality interpolation from blending
					// transparent pixels into the edges of the result.
					wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
					graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
				}
			}

			return destImage;
		}

		/// <summary>
		/// Scales a raw scale reading by the decimal layout in the good's weight barcode template.
		/// Barcode is checked first, then BarcodeWeight, and six characters are taken from index 7.
		/// For example, a template whose characters 7 to 12 read "ww.www" divides by 1000. A
		/// template shorter than 13 characters, or one with no 'w', leaves weight unchanged.
		/// </summary>
		public static decimal GetWeightQuantity(Good_v3 good, decimal weight)
		{
			var formatCode = string.Empty;
			if (good.Barcode.Contains("w"))
			{
				formatCode = good.Barcode.Length >= 13 ? good.Barcode.Substring(7, 6) : string.Empty;
			}
			else if (good.BarcodeWeight.Contains("w"))
			{
				formatCode = good.BarcodeWeight.Length >= 13 ? good.BarcodeWeight.Substring(7, 6) : string.Empty;
			}

			switch (formatCode)
			{
				case "w.wwww":
					return weight / 10000;
				case "ww.www":
					return weight / 1000;
				case "www.ww":
					return weight / 100;
				case "wwww.w":
					return weight / 10;
				case "wwwww":
					return weight;

				default:
					return weight;
			}
		}

		/// <summary>
		/// Compares every public property of obj1's runtime type, read from both objects, using
		/// object.Equals. A null obj2 gives false, and reference-type properties match only when
		/// their own Equals says so.
		/// </summary>
		public static bool CompareObjects(object obj1, object obj2)
		{
			if (obj2 == null) return false;

			foreach (PropertyInfo pi in obj1.GetType().GetProperties())
			{
				var value1 = pi.GetValue(obj1);
				var value2 = pi.GetValue(obj2);

				if (!Equals(value1, value2))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Renders the SVG at its own size. With isRotate set, it turns the result 90 degrees
		/// clockwise.
		/// </summary>
		public static Bitmap GetSvgImage(string path, bool isRotate = false)
		{
			var svginfo = SvgDocument.Open(path);
			var result = svginfo.Draw();

			if (isRotate)
			{
				result.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}
			return result;
		}

		public static ImageCodecInfo GetEncoder(ImageFormat format)
		{
			foreach (var codec in ImageCodecInfo.GetImageDecoders())
			{
				if (codec.FormatID == format.Guid)
				{
					return codec;
				}
			}
			return null;
		}

		/// <summary>
		/// Blank input gives null. Otherwise it encodes with error-correction level Q and draws 20
		/// pixels per module.
		/// </summary>
		public static Bitmap GenerateQR(string url)
		{
			if (string.IsNullOrWhiteSpace(url))
				return null;

			var qrGenerator = new QRCodeGenerator();
			var qrCodeData = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q, false, false, QRCodeGenerator.EciMode.Default, -1);
			var result = new QRCode(qrCodeData).GetGraphic(20);

			return result;
		}

		/// <summary>
		/// Shortcut that writes a property on CurrentSettings_v2.
		/// </summary>
		public static void SetStaticVariable(string name, string value) => SetStaticVariable(typeof(CurrentSettings_v2), name, value);

		/// <summary>
		/// Looks up a public property by name and writes the text converted through ConvertString.
		/// Only string, bool and int targets are handled, and any other type is logged and skipped.
		/// An unknown name is ignored without logging.
		/// </summary>
		public static void SetStaticVariable(Type typeCS, string name, string value)
		{
			var property = typeCS.GetProperty(name);
			if (property == null)
				return;

			if (property.PropertyType == typeof(string))
			{
				property.SetValue(typeCS, value);
				return;
			}

			if (property.PropertyType == typeof(bool))
			{
				property.SetValue(typeCS, ConvertString.ToBool(value));
				return;
			}

			if (property.PropertyType == typeof(int))
			{
				property.SetValue(typeCS, ConvertString.ToInt(value, false));
				return;
			}

			AppLogs.MessageLog($"Не удалось определить тип:{name}", ELogStatus.Information, false);
		}

		/// <summary>
		/// Safe to call when Hangfire was never started, because hangfireServer is then null.
		/// </summary>
		public static void HangfireDispose()
		{
			if (hangfireServer == null)
				return;

			hangfireServer.Dispose();
		}

		/// <summary>
		/// Order matters here: SQL Server storage is configured before the server is created, and
		/// the recurring jobs are registered after that. All jobs share local-time scheduling and
		/// ignorable misfires.
		/// </summary>
		public static void PreparingHangfire()
		{
			try
			{
				if (!CurrentSettings_v2.IsHangfire)
					return;

				var jobOptions = new RecurringJobOptions
				{
					TimeZone = TimeZoneInfo.Local,
					MisfireHandling = MisfireHandlingMode.Ignorable
				};

				var configuration = GlobalConfiguration.Configuration
					.UseSimpleAssemblyNameTypeSerializer()
					.UseRecommendedSerializerSettings()
					.UseSqlServerStorage(CurrentSettings_v2.ConnectionString);

				hangfireServer = new BackgroundJobServer();

				// The report job is registered only when at least one of the four chat IDs is
				// non-blank.
				if (!(string.IsNullOrWhiteSpace(CurrentSettings_v2.TelegramChatID)
					&& string.IsNullOrWhiteSpace(CurrentSettings_v2.MaxChatID)
					&& string.IsNullOrWhiteSpace(CurrentSettings_v2.TelegramGroupChatID)
					&& string.IsNullOrWhiteSpace(CurrentSettings_v2.MaxGroupChatID)))
				{
					try
					{
						NCrontab.CrontabSchedule.TryParse(CurrentSettings_v2.TelegramSchedulerForSending);
					}
					catch (NCrontab.CrontabException e)
					{
						AppLogs.MessageLog($"Не корректное расписание Cron: {e.Message}", ELogStatus.Critical, false);
						// This return also skips the bonus-balance and revision jobs registered
						// below.
						return;
					}

					RecurringJob.AddOrUpdate("SendTelegramReport",
						() => QuickReport.SendTelegram(),
						CurrentSettings_v2.TelegramSchedulerForSending,
						jobOptions);
				}

				// Resends the bonus balance every 15 minutes, and only when both settings are on.
				// DeleteRevision is registered every 10 minutes in all cases.
				if (CurrentSettings_v2.IsSecondHand && CurrentSettings_v2.UseBonuses)
				{
					RecurringJob.AddOrUpdate("TelraTixResendBalance",
						() => TelraTix.MethodsTelraTix.ReSendBalance(),
						"*/15 * * * *",
						jobOptions);
				}

				RecurringJob.AddOrUpdate("DeleteRevision",
					() => Operations.DeleteRevision(),
					"*/10 * * * *",
					jobOptions);
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Method [GlobalCommon.PreparingHangfire]", ELogStatus.Critical, false, true);
			}
		}

		/// <summary>
		/// Starts every check in parallel and waits for all of them. It returns true when they
		/// finish, and false when the list is empty or any check throws. Services with ID 2 use the
		/// CDN health check, IDs 3 and 4 are skipped, and every other service gets a GET to its
		/// Host, where only status 200 counts as available.
		/// </summary>
		public static async Task<bool> IsCheckServices()
		{
			try
			{
				if (CheckServices.Count == 0)
					return false;

				var client = new RestClient();
				var cancellationToken = new CancellationTokenSource();
				List<Task> servicesData = new List<Task>();

				foreach (ItemService service in CheckServices)
				{
					if (service.ID == 2)
					{
						var cdnHealthTask = ChZMethods.GetHealthActiveCDN(service);
						servicesData.Add(cdnHealthTask);
						continue;
					}

					if (service.ID == 3 || service.ID == 4)
						continue;

					RestRequest request = new RestRequest(service.Host);

					Task servicesTask = client.ExecuteTaskAsync(request, cancellationToken.Token)
						.ContinueWith(respTask =>
						{
							var resp = respTask.Result;
							if (resp.StatusCode == HttpStatusCode.OK)
							{
								service.Response = "Доступен";

								// Only changes are logged. Because IsStatus starts as true, the
								// first success stays silent and the first failure logs a warning.
								if (!service.IsStatus)
									AppLogs.Info($"{service.Name}({service.Host}): {service.Response}");

								service.IsStatus = true;
							}
							else
							{
								service.Response = string.IsNullOrWhiteSpace(resp.StatusDescription) ? "Не доступен" : string.Format("Не доступен [{0}]({1})", resp.StatusDescription, (int)resp.StatusCode);

								if (service.IsStatus)
									AppLogs.Warning($"{service.Name}({service.Host}): {service.Response}");

								service.IsStatus = false;
							}
						});

					servicesData.Add(servicesTask);
				}
				await Task.WhenAll(servicesData);
				return true;
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Method [GlobalCommon.IsCheckServices]", ELogStatus.Information, false, true);
				return false;
			}
		}
	}
}
