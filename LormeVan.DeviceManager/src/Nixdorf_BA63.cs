/*
 * Writes one or two lines of text to a Nixdorf BA63 customer display through a DevicesCOM port,
 * sending raw byte commands for initialisation, line selection and line clearing. A one-time
 * initialisation is shared by all instances through a static flag. A first line of up to 20
 * characters is written once together with the second line; a longer one is written, then scrolled
 * one character at a time in an endless loop that ends only when the CancellationToken is
 * cancelled, so the caller is blocked until then. Each line write is SelectLine, then ClearLine,
 * then the text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace LormeVan.DeviceManager
{
    public class Nixdorf_BA63 : IDisposable
    {
        /// <summary>
        /// Characters per display line; longer first lines scroll.
        /// </summary>
        private const int LineLength = 20;
        private DevicesCOM itemDevice;
        /// <summary>
        /// Static, so the initialisation commands go out once per process for every BA63 instance,
        /// even one on a different port.
        /// </summary>
        static bool isInitDisplay;

        public Nixdorf_BA63(DevicesCOM itemDevice)
        {
            this.itemDevice = itemDevice;
        }

        public void SendText(string messageLine1, string messageLine2, bool IsClear, CancellationToken token)
        {
            // An empty or blank first line sends nothing, not even the initialisation.
            if (string.IsNullOrWhiteSpace(messageLine1))
            {
                return;
            }

            var commandBytes = new List<byte>();

            // Code page 866 is a single-byte encoding, so byte counts here equal character counts,
            // which the Length checks below depend on.
            var bufMessageLine1 = new List<byte>(Encoding.GetEncoding(866).GetBytes(messageLine1));
            var bufMessageLine2 = new List<byte>(Encoding.GetEncoding(866).GetBytes(messageLine2));

            if (!isInitDisplay)
            {
                #region Init
                itemDevice.ExecuteCommand(new byte[]
                {
                    byte.Parse("27"),
                    byte.Parse("82"),
                    byte.Parse("53")
                }, 3);
                
                itemDevice.ExecuteCommand(new byte[]
                {
                    byte.Parse("27"),
                    byte.Parse("91"),
                    byte.Parse("50"),
                    byte.Parse("74"),
                }, 4);
                #endregion

                isInitDisplay = true;
            }

            // Example: a 25-character first line takes this branch; 20 characters or fewer go to
            // the single-line path.
            if (messageLine1.Length > LineLength)
            {
                #region Одна или две строки
                SelectLine();
                ClearLine();
                commandBytes.Clear();

                commandBytes.AddRange(new byte[]
                {
                    byte.Parse("2"),
                    byte.Parse("0")
                });

                // The first window goes out as bytes 2 and 0, the four bytes of the int count 20
                // from BitConverter, then the first 20 bytes of text.
                commandBytes.AddRange(BitConverter.GetBytes(bufMessageLine1.GetRange(0, LineLength).Count));
                commandBytes.AddRange(bufMessageLine1.GetRange(0, LineLength).ToArray());
                itemDevice.ExecuteCommand(commandBytes.ToArray(), 100);

                SelectLine(50);
                ClearLine();
                commandBytes.Clear();

                commandBytes.AddRange(bufMessageLine2.ToArray());
                itemDevice.ExecuteCommand(commandBytes.ToArray(), 100);

                // The number of scroll steps, as in the PCP220. A 25-character line scrolls
                // through offsets 1..5, then redraws from offset 0.
                int l = bufMessageLine1.Count - LineLength + 1;
                // The first window stays visible for 500 ms before scrolling starts.
                Thread.Sleep(500);

                int j = 1;
                // There is no exit other than cancellation, so SendText blocks for as long as the
                // text scrolls.
                while (true)
                {
                    if (token.IsCancellationRequested)
                    {
                        break;
                    }

                    commandBytes.Clear();
                    SelectLine();
                    ClearLine();

                    // When j reaches l, the first window is redrawn with its count prefix and held
                    // 500 ms; j is reset to 0 so the increment below makes the next window start
                    // at offset 1.
                    if (j == l)
                    {
                        commandBytes.Clear();
                        commandBytes.AddRange(new byte[]
                        {
                            byte.Parse("2"),
                            byte.Parse("0")
                        });
                        commandBytes.AddRange(BitConverter.GetBytes(bufMessageLine1.GetRange(0, LineLength).Count));
                        commandBytes.AddRange(bufMessageLine1.GetRange(0, LineLength).ToArray());
                        itemDevice.ExecuteCommand(commandBytes.ToArray(), 100);

                        j = 0;
                        Thread.Sleep(500);
                    }
                    else
                    {
                        // Intermediate windows carry the two prefix bytes but no count, and each
                        // stays 300 ms.
                        commandBytes.AddRange(bufMessageLine1.GetRange(j, LineLength).ToArray());
                        commandBytes.InsertRange(0, new byte[]
                        {
                            byte.Parse("2"),
                            byte.Parse("0")
                        });
                        itemDevice.ExecuteCommand(commandBytes.ToArray(), commandBytes.Count);
                        Thread.Sleep(300);
                    }
                    j++;
                }

                return;
                #endregion
            }

            // An already cancelled token stops the short-line write here, after any initialisation
            // has been sent.
            if (token.IsCancellationRequested)
            {
                return;
            }

            #region Одна строка
            SelectLine();
            ClearLine();

            commandBytes.AddRange(new byte[] 
            {
                byte.Parse("2"),
                byte.Parse("0")
            });
            // Same framing as the long path: bytes 2 and 0, four count bytes, then the whole line.
            commandBytes.AddRange(BitConverter.GetBytes(bufMessageLine1.Count));
            commandBytes.AddRange(bufMessageLine1.ToArray());
            itemDevice.ExecuteCommand(commandBytes.ToArray(), 100);

            SelectLine(50);
            ClearLine();
            commandBytes.Clear();

            commandBytes.AddRange(bufMessageLine2.ToArray());
            itemDevice.ExecuteCommand(commandBytes.ToArray(), 100); 
            #endregion
        }

        /// <summary>
        /// The default 49 is used for the first line; callers pass 50 before writing the second.
        /// </summary>
        private void SelectLine(byte line = 49)
        {
            itemDevice.ExecuteCommand(new byte[]
            {
                byte.Parse("27"),
                byte.Parse("91"),
                line,
                byte.Parse("59"),
                byte.Parse("49"),
                byte.Parse("72")
            }, 100);
        }

        /// <summary>
        /// Always sent right after SelectLine and before the text.
        /// </summary>
        private void ClearLine()
        {
            itemDevice.ExecuteCommand(new byte[] 
            {
                byte.Parse("27"),
                byte.Parse("91"),
                byte.Parse("48"),
                byte.Parse("75")
            }, 100);
        }

        #region IDisposable

        /// <summary>
        /// Dispose only sets this flag; itemDevice is not disposed here.
        /// </summary>
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        ~Nixdorf_BA63()
        {
            Dispose(false);
        }
        #endregion
    }
}
