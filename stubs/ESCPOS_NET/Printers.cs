// Stand-in for the ESCPOS_NET library (namespaces ESCPOS_NET, ESCPOS_NET.Printers): the receipt
// printers. A printer is a device: these classes write the command bytes to the serial port or
// the TCP connection they are given, and nothing else.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using ESCPOS_NET.Printers;
using ESCPOS_NET.Utilities;

namespace ESCPOS_NET.Printers
{
    public abstract class BasePrinter : IDisposable
    {
        protected Stream Writer;

        /// <summary>Writes the arrays one after the other, as one block, to the printer.</summary>
        public virtual void Write(params byte[][] arrays)
        {
            byte[] bytes = ByteSplicer.Combine(arrays);
            Writer.Write(bytes, 0, bytes.Length);
            Writer.Flush();
        }

        public virtual void Dispose()
        {
            Writer?.Dispose();
        }
    }
}

namespace ESCPOS_NET
{
    /// <summary>A printer on a serial port (for example "COM3") at the given baud rate.</summary>
    public class SerialPrinter : BasePrinter
    {
        private readonly SerialPort port;

        public SerialPrinter(string portName, int baudRate)
        {
            port = new SerialPort(portName, baudRate);
            port.Open();
            Writer = port.BaseStream;
        }

        public override void Dispose()
        {
            base.Dispose();
            port.Dispose();
        }
    }

    /// <summary>
    /// A printer reached over TCP at host:port (raw printing). The connection is made here, so an
    /// unreachable printer throws from the constructor; reconnectOnTimeout is not used.
    /// </summary>
    public class NetworkPrinter : BasePrinter
    {
        private readonly TcpClient client;

        public NetworkPrinter(string ipAddress, int port, bool reconnectOnTimeout)
        {
            client = new TcpClient(ipAddress, port);
            Writer = client.GetStream();
        }

        public override void Dispose()
        {
            base.Dispose();
            client.Close();
        }
    }
}
