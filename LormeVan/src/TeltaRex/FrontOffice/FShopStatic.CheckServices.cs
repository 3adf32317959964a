/*
 * Builds, only while it is empty, the shared list GlobalCommon.CheckServices of services to probe,
 * runs the common check over it, and shows a warning label on the form when that check fails. A
 * semaphore taken with a zero timeout lets only one run proceed, so overlapping calls return at
 * once. When running off the UI thread, entries with ID 3 and 4 are re-read from their devices
 * before SafeInvoke updates the label. Exceptions are logged and the lock is released in finally.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.FrontOffice
{
    public partial class FShopStatic : TeltaRexFormFront
    {
        private async void CheckServices()
        {
            // WaitAsync(0) does not wait; if another run holds the lock, this call returns without
            // doing anything and skips the finally release.
            if (!await checkServicesLock.WaitAsync(0)) return;
            try
            {
                // The list is filled only when empty, so later runs reuse the same entries and do
                // not pick up devices activated afterwards.
                if (GlobalCommon.CheckServices.Count == 0)
                {
                    GlobalCommon.CheckServices.Add(new ItemService(0, "https://ya.ru", "Интернет"));
                    var utm = DevicesRegistry.OfTypeActive<UtmDevice>().FirstOrDefault(d => d.UseUTMSale);
                    if (utm != null)
                        GlobalCommon.CheckServices.Add(new ItemService(1, utm.Address.ToWithHttp(), "ЕГАИС (УТМ)"));
                    // The CDN entry (ID 2) is added only when Tspiot.IsAny is false, so IDs 2 and
                    // 4 never appear in the same build.
                    if (Tspiot.IsAny)
                    {
                        var tspiot = DevicesRegistry.OfTypeActive<TspiotDevice>().FirstOrDefault();
                        if (tspiot != null)
                            GlobalCommon.CheckServices.Add(new ItemService(4, tspiot.Address.ToWithHttp(),
                                "ТС ПИоТ"));
                    }
                    else if (!string.IsNullOrWhiteSpace(CurrentSettings_v2.ActiveCdnChz))
                        GlobalCommon.CheckServices.Add(new ItemService(2, CurrentSettings_v2.ActiveCdnChz,
                            "Честный Знак (CDN)"));
                    var lm = DevicesRegistry.OfTypeActive<LocalChzDevice>().FirstOrDefault();
                    if (lm != null)
                        GlobalCommon.CheckServices.Add(new ItemService(3, lm.Address.ToWithHttp(),
                            "Честный знак (ЛМ)"));
                }

                var isResult = await GlobalCommon.IsCheckServices();
                // The refresh and label update run only when the handle exists and the code is off
                // the UI thread; on the UI thread this whole block is skipped.
                if (IsHandleCreated && lblCheckService.InvokeRequired)
                {
                    var local = GlobalCommon.CheckServices.FirstOrDefault(s => s.ID == 3);
                    if (local != null)
                    {
                        var device = DevicesRegistry.OfTypeActive<LocalChzDevice>().FirstOrDefault();
                        UniversalResponse response = null;
                        // GetStatus returns the status and fills response through the out
                        // parameter, whose Description becomes the entry's text.
                        local.IsStatus = LmChzHelper.GetStatus(device, out response, false);
                        local.Response = response.Description;
                        local.LogIfChanged();
                    }

                    var tspiot = GlobalCommon.CheckServices.FirstOrDefault(s => s.ID == 4);
                    if (tspiot != null)
                    {
                        var checkConnect = Tspiot.CheckConnect(DevicesRegistry.OfTypeActive<TspiotDevice>().FirstOrDefault(), false);
                        tspiot.IsStatus = checkConnect.IsResult;
                        tspiot.Response = checkConnect.Description;
                        tspiot.LogIfChanged();
                    }
                    // SafeInvoke is used because the controls must be changed on the UI thread,
                    // and this code reaches here off it.
                    SafeInvoke(this, () =>
                    {
                        lblCheckService.Visible = !isResult;
                        lblCheckService.Values.Text =
                            string.Format(lb.Token("Форма.Фронт.Сервисы ({0})"), GetServices());
                        lblCheckService.ToolTipValues.Description =
                            string.Format(lb.Token("Форма.Фронт.Сервисы-подсказка"), GetServices());
                    });
                }
            }
            catch
            {
                // Any exception ends the run quietly with only this log line; the label keeps its
                // previous state.
                AppLogs.Info("Проверка сервисов прервана");
            }
            finally
            {
                checkServicesLock.Release();
            }
        }
    }
}
