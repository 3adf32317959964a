using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace LormeVan.TeltaRex
{
    public static class ConnectionCOM
    {
        static SerialPort serialPort;

        /// <summary>
		/// Function : Opens a serial port for a device connected to a COM port
		/// Inputs : SerialPort sp - serial port
		/// string DeviceCOM - COM Port on which device is connected
		/// int DeviceBaudRate - Baud Rate
		/// int DeviceTimeOut - Device TimeOut
		/// Output : Returns true if the port was opened, else false is returned
		/// </summary>
        public static bool Connection(SerialPort sp, string DeviceCOM, int DeviceBaudRate, int DeviceTimeOut)
        {
            // The passed port is configured and opened in the try block; a new one is created
            // only when none is passed. A port left open by an earlier call on the same port is closed first.
            if (serialPort != null && serialPort.IsOpen && (serialPort == sp || serialPort.PortName == DeviceCOM))
                serialPort.Close();
            serialPort = sp;
            try
            {
                // Fixed framing of 8 data bits, no parity and one stop bit; only the port name,
                // baud rate and timeout come from the caller.
                if (serialPort == null)
                    serialPort = new SerialPort();
                serialPort.PortName = DeviceCOM;
                serialPort.BaudRate = DeviceBaudRate;
                serialPort.Parity = Parity.None;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;
                serialPort.Handshake = System.IO.Ports.Handshake.None;
                // The same timeout, in milliseconds, applies to both writes and reads.
                serialPort.WriteTimeout = DeviceTimeOut;
                serialPort.ReadTimeout = DeviceTimeOut;
                serialPort.Open();
                return true;
            }
            catch (Exception exp)
            {
                // Any failure, such as a busy or missing port, is logged as an error and reported
                // as false instead of thrown.
                LormeVan.BusinesLogic.AppLogs.MessageLog(exp, "Не удается открыть COM порт.", LormeVan.BusinesLogic.ELogStatus.Error, false, true);

                return false;
            }
        }
    }
}
