/*
 * Drives a fiscal printer driver object, FPC, only through late-bound reflection calls that set
 * properties and invoke methods by name. ConnectionOpen and ShowProperties first write DeviceID to
 * LDNumber and then call SetActiveLD. ConnectionOpen then sets the password and calls Connect.
 * OpenDrawer relies on that connection and finishes with CloseConnection, which disconnects and,
 * for devices flagged to unload the driver, clears the static FPObject and FPC shared by all
 * instances. IsDrawerOpen skips device selection and Connect, and only sets the password and
 * queries status.
 */
using ESCPOS_NET.Printers;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        private bool ConnectionOpen(EPrintTypeCode TypePrint = EPrintTypeCode.Fiscal)
        {
            // Captured before any driver call: true when no response text was stored yet. It is
            // passed to the log call on failure.
            var isResponse = string.IsNullOrEmpty(_context.Data.Response);
            // Every following call goes through FPC, so a failed load returns false before
            // anything else runs.
            if (!LoadFP())
                return false;
            // SetActiveLD takes no arguments, so LDNumber must be written first to pick which
            // logical device it activates.
            FPC.GetType().InvokeMember(
                   "LDNumber",
                   System.Reflection.BindingFlags.SetProperty,
                   null,
                   FPC,
                   new object[]
                     {
                                DeviceID
                     }
            );

            FPC.GetType().InvokeMember(
                   "SetActiveLD",
                   System.Reflection.BindingFlags.InvokeMethod,
                   null,
                   FPC,
                   new object[] { }
            );

            FPC.GetType().InvokeMember(
                 "Password",
                System.Reflection.BindingFlags.SetProperty,
                null,
                FPC,
                new object[]
                {
                   DEFAULT_PASSWORD
                }
            );

            // Connect's result is converted to int. Any value other than ErrorFP.NotError counts
            // as a failed connection.
            if (Convert.ToInt32(FPC.GetType().InvokeMember(
                    "Connect",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    FPC,
                    new object[]
               {
                }
              )) != (int)ErrorFP.NotError)
            {
                // The failure message, formatted with the device name, replaces
                // _context.Data.Response so the caller can report it.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name), BusinesLogic.ELogStatus.Error, isResponse);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selects this instance's logical device and opens the driver's own properties dialog. It
        /// then returns the LDNumber the driver reports afterwards, as a string.
        /// </summary>
        public string ShowProperties()
        {
            if (LoadFP())
            {
                FPC.GetType().InvokeMember(
                         "LDNumber",
                         System.Reflection.BindingFlags.SetProperty,
                         null,
                         FPC,
                         new object[]
                           {
                                DeviceID
                           }
                  );

                FPC.GetType().InvokeMember(
                       "SetActiveLD",
                       System.Reflection.BindingFlags.InvokeMethod,
                       null,
                       FPC,
                       new object[] { }
                );

                FPC.GetType().InvokeMember(
                       "ShowProperties",
                       System.Reflection.BindingFlags.InvokeMethod,
                       null,
                       FPC,
                       new object[] { }
                );

                // GetActiveLD runs before LDNumber is read back, so the returned number comes from
                // the driver's state after the dialog, not from the DeviceID written above.
                FPC.GetType().InvokeMember(
                    "GetActiveLD",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    FPC,
                    new object[] { }
                );

                return FPC.GetType().InvokeMember(
                       "LDNumber",
                       System.Reflection.BindingFlags.GetProperty,
                       null,
                       FPC,
                       new object[]{}).ToString();
            }

            // Fallback when the driver cannot be loaded.
            return "1";
        }

        public override void OpenDrawer()
        {
            // Selects this instance's logical device and connects, so the drawer opens on it.
            if (!ConnectionOpen())
                return;
            FPC.GetType().InvokeMember(
                 "Password",
                System.Reflection.BindingFlags.SetProperty,
                null,
                FPC,
                new object[]
                {
                   DEFAULT_PASSWORD
                }
            );

            // The drawer index is fixed at 0 before OpenDrawer is invoked.
            FPC.GetType().InvokeMember(
                 "DrawerNumber",
                 System.Reflection.BindingFlags.SetProperty,
                 null,
                 FPC,
                 new object[]
                 {
                    0
                 }
             );

            FPC.GetType().InvokeMember(
                    "OpenDrawer",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    FPC,
                    new object[] { }
                );
            // Disconnects after the command, which may also drop the shared driver objects.
            this.CloseConnection();
        }

        public override bool IsDrawerOpen()
        {
            // No ConnectionOpen here, so the query runs on whatever logical device the driver
            // currently has active.
            if (!LoadFP())
                return false;

            FPC.GetType().InvokeMember(
                "Password",
               System.Reflection.BindingFlags.SetProperty,
               null,
               FPC,
               new object[]
               {
                   DEFAULT_PASSWORD
               }
            );

            // The status call's return code is kept in the resultCode field before CheckError is
            // consulted.
            resultCode = (int)FPC.GetType().InvokeMember(
                "GetECRStatus",
               System.Reflection.BindingFlags.InvokeMethod,
               null,
               FPC,
               new object[] { }
            );
            // If CheckError rejects the status result, the method returns false, so a status error
            // reads as a closed drawer.
            if (!CheckError(EventType.Standart))
                return false;
            return (bool)FPC.GetType().InvokeMember(
                "IsDrawerOpen",
               System.Reflection.BindingFlags.GetProperty,
               null,
               FPC,
               new object[] { }
            );
        }


        private void CloseConnection()
        {
            // Disconnect is invoked unconditionally on the current FPC.
            FPC.GetType().InvokeMember(
                    "Disconnect",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    FPC,
                    new object[] { });
            if (_context.Device.IsUnloadDriver)
            {
                // These fields are static, so clearing them affects every ShtrihSmartpos instance.
                // The next LoadFP has to rebuild them.
                ShtrihSmartpos.FPObject = null;
                ShtrihSmartpos.FPC = null;
            }
        }
    }
}
