/*
 * Switches table relays through controller devices. OnOff is the runtime path: it walks the active
 * controllers from DevicesRegistry, uses each device's TableGroups to decide whether the given
 * table code belongs to it, and hands matching pairs to OnOffDevice, which builds a MiController
 * or FakeController from the device's Driver value. Test instead takes one device, reloads
 * TeltaRexData.Tables and switches every table in that device's groups, logging each result. OnOff
 * reads TeltaRexData.Tables without reloading it, so it depends on that list already being loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.Models.Devices_v3;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Фасад управления контроллерами: список драйверов, ручной тест и
    /// включение/выключение реле мест. Используются только активные устройства
    /// (реестр <see cref="DevicesRegistry"/>).
    /// </summary>
    public static class ControllerService
    {
        /// <summary>Справочник драйверов контроллеров для комбобокса формы.</summary>
        public static List<DeviceItem> Controllers => new List<DeviceItem>
        {
            new DeviceItem((int)EModelController.Microinvest, "Microinvest", 0),
            new DeviceItem((int)EModelController.Fictitious, "Фиктивный", 1)
        };

        /// <summary>
        /// Тестовое включение/выключение всех столов для выбранного устройства.
        /// </summary>
        public static void Test(ControllerDevice device, bool isEnabled, IDeviceResponse responseHost = null)
        {
            // A null device ends the test silently, with nothing logged.
            if (device == null)
            {
                return;
            }

            // Reloads TeltaRexData.Tables before iterating, so the test runs against the current
            // list of tables.
            Table.GetTables_v2();
            // With no tables after the reload, an error is logged and no device command is sent.
            if (!TeltaRexData.Tables.Any())
            {
                AppLogs.MessageLog("Нет столов для тестирования.", ELogStatus.Error, true);
                return;
            }

            foreach (Table table in TeltaRexData.Tables)
            {
                bool result = false;

                // A null TableGroups counts as "0", meaning the device serves every table
                // regardless of its group.
                string groupTables = device.TableGroups ?? "0";
                if (groupTables == "0")
                {
                    result = OnOffDevice(device, table.Code, isEnabled, responseHost);
                    AppLogs.MessageLog($"Тестирование режима [{isEnabled}] для места [{table.DisplayName}] завершена. Результат [{result}].", ELogStatus.Success, false);
                }
                else
                {
                    // TableGroups is a comma-separated list of group IDs compared as exact
                    // strings; for "1,3" only tables whose GroupID prints as "1" or "3" are
                    // switched.
                    var listGroupTable = groupTables.Split(',');
                    if (listGroupTable.Any(g => g.Equals(table.GroupID.ToString())))
                    {
                        result = OnOffDevice(device, table.Code, isEnabled, responseHost);
                        AppLogs.MessageLog($"Тестирование режима [{isEnabled}] для места [{table.DisplayName}] завершена. Результат [{result}].", ELogStatus.Success, false);
                    }
                }
            }

            // Reached even when some tables failed; the individual results are only in the log.
            AppLogs.MessageLog("Тестирование завершено. Результат тестирование можно увидеть визуально и прочитать в логе.", ELogStatus.Success, true);
        }

        /// <summary>
        /// Включить/выключить реле для места (по коду) на всех подходящих устройствах.
        /// </summary>
        public static bool OnOff(string code, bool isEnabled, IDeviceResponse responseHost = null)
        {
            try
            {
                // The query is turned into a list once, so the loop below works on a fixed set of
                // active controllers.
                var devices = DevicesRegistry.OfTypeActive<ControllerDevice>().ToList();
                if (!devices.Any())
                {
                    // No active controller means there is nothing to switch, and that counts as
                    // success.
                    return true;
                }

                foreach (var device in devices)
                {
                    string groupTables = device.TableGroups ?? "0";
                    if (groupTables == "0")
                    {
                        // The first device that fails ends the call with false, so devices later
                        // in the list are not switched.
                        if (!OnOffDevice(device, code, isEnabled, responseHost))
                        {
                            return false;
                        }
                        continue;
                    }

                    // The table is looked up in the already loaded TeltaRexData.Tables; an unknown
                    // code fails the whole call even if other devices could have handled it.
                    Table table = TeltaRexData.Tables.FirstOrDefault(t => t.Code.Equals(code));
                    if (table == null)
                    {
                        return false;
                    }

                    var listGroupTable = groupTables.Split(',');
                    // A device whose groups do not include the table is skipped and does not
                    // change the result.
                    if (listGroupTable.Any(g => g.Equals(table.GroupID.ToString())))
                    {
                        if (!OnOffDevice(device, code, isEnabled, responseHost))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one thrown inside a driver, is logged and reported as
                // failure.
                AppLogs.MessageLog(e, "Method [ControllerService.OnOff]", ELogStatus.Success, false, true);
                return false;
            }
        }

        /// <summary>
        /// A new driver object is created on every call, so no connection state survives between
        /// calls; a Driver value that matches neither case returns false.
        /// </summary>
        private static bool OnOffDevice(ControllerDevice device, string code, bool isEnabled, IDeviceResponse responseHost)
        {
            var driver = (EModelController)device.Driver;
            switch (driver)
            {
                case EModelController.Microinvest:
                    return new MiController(device, responseHost).OnOff(code, isEnabled);
                case EModelController.Fictitious:
                    return new FakeController(device, responseHost).OnOff(code, isEnabled);
                default:
                    return false;
            }
        }
    }
}
