/*
 * Keeps a shared static list of customer displays and sends two lines of text to each one through
 * a driver chosen by its model. A constructor called with true fills the list from the active
 * display entries in the device registry. Each RequestDisplayClient cancels the output still
 * running, swaps in a new token source and starts a background pass over every device. MessageType
 * is static too: it lets each device's own advertising or closing text replace the caller's text.
 * CancelRequestDisplayClient stops output, closes the ports and empties the list, so requests do
 * nothing until a constructor refills it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using LormeVan.DeviceManager.Models.Devices_v3;

using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public class DeviceDisplay
    {
        #region Поля класса и кофигурации
        /// <summary>
        /// Shared by every request. Each sending pass watches the token that was current when it
        /// started, and the next request cancels that token.
        /// </summary>
        private static CancellationTokenSource cancelToken;
        /// <summary>
        /// Static, so each constructor call replaces the list for all instances.
        /// </summary>
        public static List<DevicesCOM> devices;
        #endregion

        #region Конструкторы класса и Настройки дисплея
        public static EMessageType MessageType { get; set; }

        /// <summary>
        /// An instance property, but it reads the shared static list.
        /// </summary>
        public Boolean IsAvailable 
        {
            get 
            {
                if (devices == null || devices?.Count == 0)
                {
                    return false;
                }

                return true;
            } 
        }

        /// <summary>
        /// This is async void, so the constructor returns before it finishes. A device that is
        /// waiting for its fonts to load is added to the list only after that wait, and exceptions
        /// are not passed back to the caller.
        /// </summary>
        private static async void CheckDisplayClient()
        {
            List<DisplayClientDevice> displayClientDevices = DevicesRegistry
                .OfTypeActive<DisplayClientDevice>()
                .ToList();

            if (!displayClientDevices.Any())
            {
                return;
            }

            foreach (var itemDisplayClient in displayClientDevices)
            {
                // The text is split on ';' into two advertising lines and the closing text. For
                // example, "A;B;C" gives A, B and C. "A" gives A with the other two empty, and a
                // null value gives three empty texts.
                string[] advertisings = (itemDisplayClient.Advertising ?? string.Empty).Split(';');

                DevicesCOM itemDevice = new(itemDisplayClient.COM, itemDisplayClient.BaudRate, itemDisplayClient.TimeOut, itemDisplayClient.Driver, false, ConvertString.ToInt(itemDisplayClient.ID ?? "0", false))
                {
                    AdvertisingText1 = advertisings[0],
                    AdvertisingText2 = advertisings.Length > 1 ? advertisings[1] : string.Empty,
                    ClosePosText = advertisings.Length >= 3 ? advertisings[2] : string.Empty
                };

                // Devices with Driver 4 go into the list without OpenPortSpecial being called.
                if (itemDisplayClient.Driver == 4)
                {
                    devices.Add(itemDevice);
                    continue;
                }

                // If the port does not open, the device is left out, so it never receives any
                // text.
                if(itemDevice.OpenPortSpecial())
                {
                    // If the configuration does not ask for fonts, the device counts as already
                    // loaded.
                    itemDevice.IsLoadFont = itemDisplayClient.IsLoadFont ? await LoadFontDisplayClientAsync(itemDevice) : true;
                    devices.Add(itemDevice);
                }
            }
        }

        public DeviceDisplay(bool isCheck)
        {
            devices = new List<DevicesCOM>();

            if (isCheck)
            {
                CheckDisplayClient();
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DeviceDisplay()
        {
            devices = new List<DevicesCOM>();
        }
        #endregion

        #region Вывод рекламы\обыч.текста на дисплей
        /// <summary>
        /// Загрузка шрифтов на дисплей.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> LoadFontDisplayClientAsync(DevicesCOM display)
        {
            try
            {
                // Only the ATOL model loads fonts here. Every other model returns true straight
                // away.
                if (display.TypeDevice == (int)EModelDisplayClient.ATOL_PD2800_EPSON)
                {
                    using (var atol = new ATOL_PD2800_EPSON(display))
                    {
                        return await atol.LoadFontAsync();
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                AppLogs.MessageLog(exception, string.Empty);
                // When loading throws, the device is marked as not loaded, and
                // SendTextDisplayClient then skips it.
                return false;
            }
        }

        /// <summary>
        /// Вывод рекламы\обыч.текста на дисплей.
        /// </summary>
        /// <param name="textLine1"></param>
        /// <param name="textLine2"></param>
        public static void RequestDisplayClient(string textLine1 = "", string textLine2 = "", EMessageType eMessageType = EMessageType.NORMAL_MESSAGE)
        {
            try
            {
                // MessageType is stored even when there are no devices, so the next pass still
                // uses it.
                MessageType = eMessageType;

                if (devices == null || devices?.Count == 0)
                {
                    return;
                }

                // The source is null at first and again after CancelRequestDisplayClient, so it is
                // created on demand.
                cancelToken ??= new();
                // Signals any pass that is still running to stop, so an older message cannot
                // overwrite the new one. If a registered callback throws, the catch below logs it
                // and nothing new is sent.
                cancelToken.Cancel(true);

                if (cancelToken.Token.IsCancellationRequested)
                {
                    cancelToken.Dispose();
                    cancelToken = new CancellationTokenSource();
                    // Fire-and-forget: the method returns before the text reaches any device.
                    SendTextDisplayAsync(textLine1, textLine2);
                }
            }
            catch (Exception)
            {
                AppLogs.MessageLog("Выход из метода при обращению к дисплею покупателя");
            }
        }

        /// <summary>
        /// Вывод сообщения на дисплей клиента в отдельной задачи. 
        /// </summary>
        /// <param name="textLine1">Текст на первой строке.</param>
        /// <param name="textLine2">Текст на второй строке.</param>
        private static async void SendTextDisplayAsync(string textLine1, string textLine2 = "")
        {
            try
            {
                if (cancelToken.IsCancellationRequested || cancelToken.Token.IsCancellationRequested)
                {
                    return;
                }

                // If the token is cancelled before the task starts, the task is cancelled. That
                // exception, like any other, is swallowed here.
                await Task.Run(() => SendTextDisplayClient(textLine1, textLine2, true), cancelToken.Token);
            }
            catch (Exception) {}
        }
        #endregion

        #region Прорисовка текста на дисплеей 
        private static void SendTextDisplayClient(string textLine1, string textLine2, bool IsClear = true)
        {
            try
            {
                // The token is read once, so replacing cancelToken later does not change which
                // token this pass is watching.
                CancellationToken token = cancelToken.Token;
                foreach (var itemDevice in DeviceDisplay.devices)
                {
                    if (token.IsCancellationRequested)
                    {
                        break;
                    }

                    // In these two modes each device shows its own configured text. Because the
                    // parameters are reassigned inside the loop, this happens again for every
                    // device. In normal mode the caller's text is used.
                    if(MessageType == EMessageType.END_OF_THE_CHEQUE)
                    {
                        textLine1 = itemDevice.ClosePosText;
                        textLine2 = string.Empty;
                    }
                    else if (MessageType == EMessageType.ADVERTISING)
                    {
                        textLine1 = itemDevice.AdvertisingText1;
                        textLine2 = itemDevice.AdvertisingText2;
                    }
                    
                    switch (itemDevice.TypeDevice)
                    {
                        case (int)EModelDisplayClient.ATOL_PD2800_EPSON:
                            // This continue moves on to the next device in the foreach, not only
                            // out of the switch.
                            if (!itemDevice.IsLoadFont)
                            {
                                AppLogs.MessageLog("Шрифты ещё не загружены. Передача текста не возможна");
                                continue;
                            }

                            using (var atol = new ATOL_PD2800_EPSON(itemDevice))
                            {
                                atol.SendText(textLine1, textLine2, IsClear, token);
                            }
                            break;

                        case (int)EModelDisplayClient.AURES_ADM_08C:
                            using (var aures = new PosCenterPCP220(itemDevice))
                            {
                                aures.SendText(textLine1, textLine2, IsClear, token);
                            }
                            break;

                        case (int)EModelDisplayClient.SHTRIH_T_D3:
                            // This driver gets only the device number and no token, so a request
                            // for cancellation does not reach it while it is writing.
                            using (var shtrih = new SHTRIH_T_D3(itemDevice.DeviceNumber))
                            {
                                shtrih.SendText(textLine1, textLine2);
                            }
                            break;

                        case (int)EModelDisplayClient.Flytech_FP73_DSP800:
                            using (var flytech = new Flytech_FP73_DSP800(itemDevice))
                            {
                                flytech.SendText(textLine1, textLine2, IsClear, token);
                            }
                            break;

                        case (int)EModelDisplayClient.VIRTUAL_DISPLAY:
                            // ServiceNotification lets the message box appear from this background
                            // thread. The pass waits until the user closes it before going on to
                            // the next device.
                            MessageBox.Show(textLine1 + "\n" + textLine2,
                                "Фиктивный дисплей",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.ServiceNotification);
                            break;

                        case (int)EModelDisplayClient.Posiflex_PD23xx_PDXX00:
                            using (var posiflex = new Posiflex_PDXX00(itemDevice))
                            {
                                posiflex.SendText(textLine1, textLine2, IsClear, token);
                            }
                            break;
                        // Device models not listed in the switch are skipped without any message.
                        case (int)EModelDisplayClient.Nixdorf_BA63:
                        using (var nixdorf = new Nixdorf_BA63(itemDevice))
                            {
                                nixdorf.SendText(textLine1, textLine2, IsClear, token);
                            }
                            break;
                    }
                }
            }
            catch {}
        }
        #endregion

        #region Прочие функции
        /// <summary>
        /// Отмена операции.
        /// </summary>
        public void CancelRequestDisplayClient()
        {
            if (devices == null || devices?.Count == 0)
            {
                return;
            }

            // After this the field is null, and the next RequestDisplayClient creates a new
            // source.
            if (cancelToken != null)
            {
                cancelToken.Cancel(true);
                cancelToken.Dispose();
                cancelToken = null;
            }

            foreach (var itemDevice in devices)
            {
                // The virtual display has no port to close. The Posiflex driver writes through its
                // own USB connection and not through the device's COM port.
                if (itemDevice.TypeDevice == (int)EModelDisplayClient.VIRTUAL_DISPLAY ||
                    itemDevice.TypeDevice == (int)EModelDisplayClient.Posiflex_PD23xx_PDXX00)
                {
                    continue;
                }

                itemDevice.ClosePort();
            }

            // An empty list makes IsAvailable false and makes later requests return early until a
            // constructor rebuilds the list.
            DeviceDisplay.devices.Clear();
        }
        #endregion
    }
}
