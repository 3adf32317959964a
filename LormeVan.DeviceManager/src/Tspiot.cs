/*
 * Static entry point for marking-code checks that finds the configured service device and
 * delegates to its driver. Get takes the given device or the first active one from DevicesRegistry
 * and returns an Esp client only for the ESP driver. Every public method therefore fails when
 * there is no device or the driver is unsupported.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.Models.Devices_v3;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.DeviceManager
{
  public class Tspiot
  {
    #region Properties

    public static bool IsAny => DevicesRegistry.OfTypeActive<TspiotDevice>().Any();

    public static List<DeviceItem> Providers => new List<DeviceItem>()
    { 
      new DeviceItem((int)ETspiotDriver.ESP, "ЕСМ (АО ЕСП)", 0)
    };

    #endregion

    #region Методы

    private static ITspiot Get(TspiotDevice device = null)
    {
      var _device = device ?? DevicesRegistry.OfTypeActive<TspiotDevice>().FirstOrDefault();
      if (_device == null) return null;

      return _device.Driver == (int)ETspiotDriver.ESP ? new Esp(_device) : null;
    }

    public static bool Check(List<string> excises, out TspiotResponse tspiotResponse)
    {
      tspiotResponse = null;

      var tspiot = Get();
      if (tspiot == null)
      {
        AppLogs.Warning("Не найден настроенный сервис ТСПИоТ");
        return false;
      }

      // The copy leaves the caller's list unchanged, and each code is Base64-encoded before
      // sending.
      var list = excises.ToList();
      for (int i = 0; i < list.Count; i++)
      {
        list[i] = list[i].Base64Encode();
      }

      return tspiot.Check(list, out tspiotResponse);
    }

    public static bool GetLocalModuleInfo()
    {
      var tspiot = Get();
      if (tspiot == null)
      {
        AppLogs.Warning("Не найден настроенный сервис ТСПИоТ");
        return false;
      }

      return tspiot.GetLocalModuleInfo();
    }

    public static UniversalResponse CheckConnect(TspiotDevice device, bool isAddLog = true)
    {
      // A null device returns a failure description without logging, while an unsupported driver
      // below logs it when isAddLog is set.
      if (device == null)
      {
        return new UniversalResponse()
        {
          Description = "Не найден настроенный сервис ТСПИоТ"
        };
      }

      var tspiot = Get(device);
      if (tspiot == null)
      {
        var response = new UniversalResponse()
        {
          Description = "Не найден настроенный сервис ТСПИоТ"
        };

        if (isAddLog)
        {
          AppLogs.Warning(response.Description);
        }

        return response;
      }

      return tspiot.CheckConnect(isAddLog);
    }

    #endregion
  }
}
