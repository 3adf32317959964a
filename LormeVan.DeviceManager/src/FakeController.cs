/*
 * Simulates a relay controller for testing: no command reaches hardware, and each outcome depends
 * on the operator's answer to a Yes/No prompt shown through IDeviceResponse. OnOff checks the
 * table code, asks for confirmation and logs the new state; Test only asks whether the connection
 * succeeded. Without a responseHost both return false, since there is nobody to answer the prompt.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Фиктивный контроллер: команды не уходят на железо, оператор
    /// подтверждает срабатывание реле кнопками в диалоге (тест связки).
    /// </summary>
    public class FakeController
    {
        private readonly ControllerDevice device;
        private readonly IDeviceResponse responseHost;

        public FakeController(ControllerDevice device, IDeviceResponse responseHost = null)
        {
            this.device = device;
            this.responseHost = responseHost;
        }

        private bool Connection()
        {
            // A missing host or a "No" answer counts as a failed connection; the failure is logged
            // and, when a host exists, shown with an OK button.
            if (responseHost == null || !responseHost.SetResponse(device.Name + ". Успешно подключиться к устройству?", (int)EResponse.YesNo))
            {
                responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не удалось подключиться к устройству. Отменено пользователем.", ELogStatus.Error, false), (int)EResponse.OK);
                return false;
            }
            return true;
        }

        public bool OnOff(string code, bool isEnabled)
        {
            // Only code 0 is rejected here; unlike MiController, values above 99 are not checked.
            if (code.ToInt() == 0)
            {
                responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не удалось изменить соостояни для места с кодом [" + code + "]. Некорректный код места.", ELogStatus.Error, false), (int)EResponse.OK);
                return false;
            }

            // The operator's answer decides the result; a missing host fails without any prompt.
            if (responseHost == null || !responseHost.SetResponse(device.Name + ". Успешно завершить изменение состояние для места с кодов [" + code + "]?", (int)EResponse.YesNo))
            {
                responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не удалось изменить соостояни для места с кодом [" + code + "]. Отменено пользователем.", ELogStatus.Error, false), (int)EResponse.OK);
                return false;
            }

            // Success is only logged, not shown to the operator.
            AppLogs.MessageLog($"{device.Name}. Изменено соостояни на [{isEnabled}] для места с кодом [{code}].", ELogStatus.Success, false);
            return true;
        }

        public bool Test()
        {
            if (!Connection())
            {
                return false;
            }
            return true;
        }
    }
}
