/*
 * Supplies the list of customer-display models and pushes text to QR-payment displays.
 * ModelDisplayClient builds a fresh DataTable of ID/Name pairs on every read, and
 * SendTextDisplayQR walks the given COM devices, sending the text only to those whose TypeDevice
 * is the MERTECH QR-PAY model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;

namespace LormeVan.DeviceManager
{
    public static class DisplayClientService
    {
        public static DataTable ModelDisplayClient
        {
            get
            {
                // A new table is built on each access, so a caller can change it without affecting
                // later reads.
                DataTable dt = new DataTable();
                dt.TableName = "TypesDisplayClient";

                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("Name", typeof(string));

                // Rows are added in display order, not sorted by ID.
                dt.Rows.Add(1, "АТОЛ PD2800 (EPSON)");
                dt.Rows.Add(3, "ШТРИХ-Т D3");
                dt.Rows.Add(5, "Flytech FP73 (DSP800)");
                dt.Rows.Add(2, "MERTECH QR-PAY");
                dt.Rows.Add(7, "Nixdorf BA63");
                dt.Rows.Add(6, "Posiflex PD-XX00U (EPSON)");
                dt.Rows.Add(8, "POS Center PCP220");
                dt.Rows.Add(4, "Фиктивный дислей");

                return dt;
            }
        }

        public static void SendTextDisplayQR(List<DevicesCOM> devicesCOM, CancellationToken token, string messageLine1, bool isClear = true)
        {
            try
            {
                // A null device list is ignored.
                if (devicesCOM == null)
                {
                    return;
                }

                foreach (var item in devicesCOM)
                {
                    if (item.TypeDevice == (int)EModelDisplayClient.MERTECH_QR_PAY)
                    {
                        // Each display object is created for one message and disposed by the using
                        // block right after sending.
                        using (var device = new MertechQrPay(item))
                        {
                            device.SendText(messageLine1, false, token);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any device stops the loop, so displays after it receive
                // nothing; the error is only logged.
                AppLogs.MessageLog(e, "", ELogStatus.Success, false, true);
            }
        }
    }
}
