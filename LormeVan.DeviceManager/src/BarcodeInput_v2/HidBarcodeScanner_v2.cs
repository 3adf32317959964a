/*
 * Captures keystrokes from one chosen barcode scanner through Windows Raw Input, rebuilds the
 * scanned text and keeps those keys out of the application's normal keyboard messages. StartAuto
 * picks a device by scoring raw-input device paths, and StartSelected matches a given VID/PID;
 * both then call FinishStart, which creates a hidden window registered for keyboard raw input, an
 * idle timer and an application message filter. Each WM_INPUT reaches ProcessRawInput, which keeps
 * only the scanner's keys while this process is in the foreground, counts each one for the filter
 * to swallow, and appends mapped characters to a buffer under _sync. A frame-suffix key ends the
 * frame and raises BarcodeCompleted with the text and the caret position captured when the scan
 * began; the idle timer discards a partial frame. Dispose, also reached through Stop, undoes
 * FinishStart in reverse order.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.DeviceManager.BarcodeInput_v2
{
    /// <summary>
    /// Once started, later Start calls return IsActive without detecting again; Dispose resets the
    /// device fields, so a later Start call runs detection from scratch.
    /// </summary>
    public sealed class HidBarcodeScanner_v2 : IDisposable
    {
        /// <summary>Сброс неполного буфера после паузы без нажатий.</summary>
        public const int BufferTimeoutMs = 500;
        /// <summary>
        /// After a frame ends or times out, every keyboard message is dropped for this many
        /// milliseconds through _suppressKeysUntilTick, which catches messages that trail the last
        /// raw key.
        /// </summary>
        public const int SuppressKeysAfterScanMs = 80;

        /// <summary>
        /// A vendor ID in this set adds 100 to a device's score, but only when the exact VID/PID
        /// pair is not already in KnownScannerVidPids.
        /// </summary>
        private static readonly HashSet<ushort> KnownScannerVids = new HashSet<ushort> { 0x05E0, 0x0C2E, 0x0536, 0x05F9, 0x0BDD, 0x1EAB, 0x23D8, 0x04B4, 0xAC90, 0x0C15, 0x1504 };
        /// <summary>
        /// Exact pairs worth 500 points, packed with PackVidPid so that a single uint lookup checks
        /// both IDs.
        /// </summary>
        private static readonly HashSet<uint> KnownScannerVidPids = new HashSet<uint> { PackVidPid(0x1EAB, 0x0003) };

        /// <summary>
        /// Lower-case substrings searched for in the lower-cased device path; any one match adds 50
        /// to the score.
        /// </summary>
        private static readonly string[] NameHints = { "scanner", "barcode", "symbol", "zebra", "honeywell", "datalogic", "metrologic", "cipherlab", "newland", "motorola", "hand held", "hhp" };

        /// <summary>
        /// The VID goes in the high 16 bits and the PID in the low 16, e.g. VID 0x1EAB with PID
        /// 0x0003 packs to 0x1EAB0003.
        /// </summary>
        private static uint PackVidPid(ushort vid, ushort pid) => (uint)(vid << 16) | pid;

        /// <summary>
        /// Created once in the constructor, so Dispose removes the same instance that FinishStart
        /// added.
        /// </summary>
        private readonly ScanMessageFilter _messageFilter;
        /// <summary>
        /// Characters of the current frame; read and written only while _sync is held.
        /// </summary>
        private readonly StringBuilder _buffer = new StringBuilder();
        /// <summary>
        /// Guards the buffer, the device cache, the start of a session and the timer callback,
        /// which runs on a thread-pool thread.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Maps raw-input device handles to whether their path matched the chosen VID/PID, so each
        /// device path is read and parsed only once.
        /// </summary>
        private readonly Dictionary<IntPtr, bool> _deviceIsScannerCache = new Dictionary<IntPtr, bool>();

        private NativeWindow _window;
        private ushort _scannerVid;
        private ushort _scannerPid;
        /// <summary>
        /// Follows the scanner's own Shift make/break events, not the state of the system keyboard.
        /// </summary>
        private bool _shiftDown;
        /// <summary>
        /// CapsLock state taken when a session starts and passed to EffectiveShiftForScan for
        /// letter case.
        /// </summary>
        private bool _invertLetterShift;
        private System.Threading.Timer _timeoutTimer;
        private bool _started;
        private bool _rawRegistered;
        private bool _filterAdded;
        private string _scannerName = string.Empty;

        /// <summary>
        /// True from the first key of a frame until the frame ends or times out.
        /// </summary>
        private volatile bool _scanSessionActive;
        /// <summary>
        /// Environment.TickCount deadline up to which the filter drops keyboard messages; 0 turns
        /// the window off.
        /// </summary>
        private volatile int _suppressKeysUntilTick;
        /// <summary>
        /// Set when a frame ended with the suffix key and a handler ran; the filter then passes
        /// only Return messages until the Return key-up.
        /// </summary>
        private volatile bool _passScannerEnter;
        /// <summary>
        /// Number of ordinary keyboard messages the filter still has to swallow for scanner keys
        /// already handled in raw input; changed only through Interlocked.
        /// </summary>
        private int _legacyKeysToFilter;

        /// <summary>
        /// Time of the last non-Shift scanner key; the timer callback compares against it before
        /// discarding a frame.
        /// </summary>
        private DateTime _lastKeyUtc = DateTime.MinValue;

        /// <summary>
        /// Selection start of the focused control when the session began, handed to
        /// BarcodeCompleted as its third argument.
        /// </summary>
        private int _selectionStartAtScan;
        /// <summary>
        /// Frame number and time of the previous frame, used only in log lines.
        /// </summary>
        private int _frameSeq;
        private DateTime _lastFrameUtc = DateTime.MinValue;

        /// <summary>
        /// True only after FinishStart succeeded, because a failed start and Dispose both zero
        /// _scannerVid.
        /// </summary>
        public bool IsActive => _started && _scannerVid != 0;
        public string DeviceName => _scannerName;

        /// <summary>
        /// Arguments: scanned text, a flag this class always passes as false, and the caret
        /// position from session start; the handler runs on the thread that runs the hidden window,
        /// with _sync held.
        /// </summary>
        public event Action<string, bool, int> BarcodeCompleted;

        public HidBarcodeScanner_v2()
        {
            // The filter keeps a back-reference to read and change this instance's volatile
            // fields.
            _messageFilter = new ScanMessageFilter(this);
        }

        /// <summary>
        /// Compares the process that owns the foreground window with the current process; having no
        /// foreground window counts as not ours.
        /// </summary>
        private static bool IsOurProcessForeground()
        {
            IntPtr hwnd = User32Native.GetForegroundWindow();
            if (hwnd == IntPtr.Zero)
            {
                return false;
            }

            User32Native.GetWindowThreadProcessId(hwnd, out uint pid);
            return (int)pid == Process.GetCurrentProcess().Id;
        }

        public bool StartAuto()
        {
            if (_started)
            {
                return IsActive;
            }

            // Detection writes straight into the fields; on failure they keep the zero and empty
            // values AutodetectScanner set first.
            if (!AutodetectScanner(out _scannerName, out _scannerVid, out _scannerPid))
            {
                AppLogs.Info("HID-сканер не обнаружен автоматически. Используется стандартный (Windows) режим.");
                return false;
            }

            return FinishStart("автоматически");
        }

        public bool StartSelected(ushort vid, ushort pid)
        {
            if (_started)
            {
                return IsActive;
            }

            // A VID of 0 means nothing was chosen; a PID of 0 is accepted, and IsScannerDevice
            // then matches on the VID alone.
            if (vid == 0)
            {
                AppLogs.Info("HID-сканер: устройство не выбрано. Используется стандартный (Windows) режим.");
                return false;
            }

            // Searches all non-mouse keyboard and HID devices, not only those that score as
            // scanners, and stores the matching device path as the name.
            if (!TryFindDeviceByVidPid(vid, pid, out _scannerName))
            {
                AppLogs.Info($"HID-сканер не найден (VID_{vid:X4}&PID_{pid:X4}). Используется стандартный (Windows) режим.");
                return false;
            }

            _scannerVid = vid;
            _scannerPid = pid;
            return FinishStart("по выбранному устройству");
        }

        private bool FinishStart(string how)
        {
            // The window has to exist first, because its handle becomes the raw-input target.
            _window = new InputWindow(this);

            // On failure the window is destroyed and the VID/PID cleared, so IsActive stays false.
            if (!RegisterKeyboardRawInput(_window.Handle, remove: false))
            {
                AppLogs.Warning("Не удалось зарегистрировать Raw Input для HID-сканера.");
                DisposeWindow();
                _scannerVid = 0;
                _scannerPid = 0;
                return false;
            }

            _rawRegistered = true;
            // The timer starts disarmed; RestartTimeoutTimer arms it as a one-shot for each
            // scanner key.
            _timeoutTimer = new System.Threading.Timer(TimeoutTimer_Callback, null, Timeout.Infinite, Timeout.Infinite);
            Application.AddMessageFilter(_messageFilter);
            _filterAdded = true;
            _started = true;

            AppLogs.Info($"HID-сканер подключён {how}: VID_{_scannerVid:X4}&PID_{_scannerPid:X4} | {_scannerName}");
            return true;
        }

        /// <summary>
        /// Scanner candidates only, best score first and then by display name; ScoreDevice gets a
        /// fixed device type of 1 here instead of each device's real type.
        /// </summary>
        public static List<HidKeyboardDeviceInfo> EnumerateKeyboardDevices()
        {
            return EnumerateKeyboardDevicesCore(scannersOnly: true)
                .OrderByDescending(d => ScoreDevice(d.DevicePath, 1))
                .ThenBy(d => d.DisplayName)
                .ToList();
        }

        /// <summary>
        /// Both modes drop entries without a parsable, non-zero VID and keep only the first path
        /// per VID/PID pair. scannersOnly keeps devices that score above zero, and otherwise only
        /// mouse, touchpad and consumer-control paths are dropped.
        /// </summary>
        private static List<HidKeyboardDeviceInfo> EnumerateKeyboardDevicesCore(bool scannersOnly)
        {
            var list = new List<HidKeyboardDeviceInfo>();
            var seen = new HashSet<uint>();

            uint numDevices = 0;
            uint dlSize = (uint)Marshal.SizeOf(typeof(RawInputNative.RAWINPUTDEVICELIST));
            // The first call, with a null array, only fills in the device count.
            RawInputNative.GetRawInputDeviceList(null, ref numDevices, dlSize);
            if (numDevices == 0)
            {
                return list;
            }

            var deviceList = new RawInputNative.RAWINPUTDEVICELIST[numDevices];
            // uint.MaxValue is the API's error return, for example when the device count changed
            // between the two calls.
            if (RawInputNative.GetRawInputDeviceList(deviceList, ref numDevices, dlSize) == uint.MaxValue)
            {
                return list;
            }

            foreach (RawInputNative.RAWINPUTDEVICELIST item in deviceList)
            {
                if (item.dwType != RawInputNative.RIM_TYPEKEYBOARD && item.dwType != RawInputNative.RIM_TYPEHID)
                {
                    continue;
                }

                string name = GetDeviceName(item.hDevice);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                if (scannersOnly)
                {
                    if (ScoreDevice(name, item.dwType) <= 0)
                    {
                        continue;
                    }
                }
                else
                {
                    string low = name.ToLowerInvariant();
                    if (low.Contains("mouse") || low.Contains("touchpad") || low.Contains("consumer control"))
                    {
                        continue;
                    }
                }

                if (!TryParseVidPidFromName(name, out ushort vid, out ushort pid) || vid == 0)
                {
                    continue;
                }

                uint key = PackVidPid(vid, pid);
                // A device that exposes several interfaces under one VID/PID is listed once, under
                // the first path seen.
                if (!seen.Add(key))
                {
                    continue;
                }

                list.Add(new HidKeyboardDeviceInfo(vid, pid, name));
            }

            return list;
        }

        private static bool TryFindDeviceByVidPid(ushort vid, ushort pid, out string deviceName)
        {
            deviceName = string.Empty;
            foreach (HidKeyboardDeviceInfo info in EnumerateKeyboardDevicesCore(scannersOnly: false))
            {
                if (info.Vid == vid && info.Pid == pid)
                {
                    deviceName = info.DevicePath;
                    return true;
                }
            }

            return false;
        }

        public void Stop() => Dispose();

        /// <summary>
        /// The flags are cleared first so the filter stops swallowing at once. Each later step is
        /// guarded, so a repeated call only clears the fields again.
        /// </summary>
        public void Dispose()
        {
            _started = false;
            _scanSessionActive = false;
            _suppressKeysUntilTick = 0;
            _passScannerEnter = false;
            Interlocked.Exchange(ref _legacyKeysToFilter, 0);

            if (_filterAdded)
            {
                Application.RemoveMessageFilter(_messageFilter);
                _filterAdded = false;
            }

            _timeoutTimer?.Dispose();
            _timeoutTimer = null;

            if (_rawRegistered && _window != null)
            {
                // Removal uses RIDEV_REMOVE with a null target, as the registration helper builds
                // it.
                RegisterKeyboardRawInput(_window.Handle, remove: true);
                _rawRegistered = false;
            }

            DisposeWindow();
            lock (_sync)
            {
                _buffer.Clear();
                _deviceIsScannerCache.Clear();
            }

            _scannerVid = 0;
            _scannerPid = 0;
        }

        private void DisposeWindow()
        {
            if (_window == null)
            {
                return;
            }

            _window.DestroyHandle();
            _window = null;
        }

        /// <summary>
        /// Registers or removes generic-desktop keyboard input. INPUTSINK delivers input even when
        /// the window is not in the foreground, which is why ProcessRawInput checks the foreground
        /// itself.
        /// </summary>
        private static bool RegisterKeyboardRawInput(IntPtr hwnd, bool remove)
        {
            var rid = new RawInputNative.RAWINPUTDEVICE[]
            {
                new RawInputNative.RAWINPUTDEVICE
                {
                    usUsagePage = RawInputNative.HID_USAGE_PAGE_GENERIC,
                    usUsage = RawInputNative.HID_USAGE_GENERIC_KEYBOARD,
                    dwFlags = remove ? RawInputNative.RIDEV_REMOVE : RawInputNative.RIDEV_INPUTSINK,
                    hwndTarget = remove ? IntPtr.Zero : hwnd
                }
            };

            return RawInputNative.RegisterRawInputDevices(rid, (uint)rid.Length, (uint)Marshal.SizeOf(typeof(RawInputNative.RAWINPUTDEVICE)));
        }

        /// <summary>
        /// Scores every keyboard or HID device and returns the highest; on ties the first in
        /// enumeration order wins because OrderByDescending is stable. An empty list yields a
        /// default tuple whose score is 0, so the result is false.
        /// </summary>
        private static bool AutodetectScanner(out string deviceName, out ushort vid, out ushort pid)
        {
            deviceName = string.Empty;
            vid = 0;
            pid = 0;

            uint numDevices = 0;
            uint dlSize = (uint)Marshal.SizeOf(typeof(RawInputNative.RAWINPUTDEVICELIST));
            RawInputNative.GetRawInputDeviceList(null, ref numDevices, dlSize);
            if (numDevices == 0)
            {
                return false;
            }

            var deviceList = new RawInputNative.RAWINPUTDEVICELIST[numDevices];
            if (RawInputNative.GetRawInputDeviceList(deviceList, ref numDevices, dlSize) == uint.MaxValue)
            {
                return false;
            }

            var candidates = new List<(string Name, ushort V, ushort P, int Score)>();
            foreach (RawInputNative.RAWINPUTDEVICELIST item in deviceList)
            {
                if (item.dwType != RawInputNative.RIM_TYPEKEYBOARD && item.dwType != RawInputNative.RIM_TYPEHID)
                {
                    continue;
                }

                string name = GetDeviceName(item.hDevice);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                int score = ScoreDevice(name, item.dwType);
                // Unlike EnumerateKeyboardDevicesCore, a parsed VID of 0 is not rejected here.
                if (score <= 0 || !TryParseVidPidFromName(name, out ushort v, out ushort p))
                {
                    continue;
                }

                candidates.Add((name, v, p, score));
            }

            (string Name, ushort V, ushort P, int Score) best = candidates.OrderByDescending(c => c.Score).FirstOrDefault();
            if (best.Score <= 0)
            {
                return false;
            }

            deviceName = best.Name;
            vid = best.V;
            pid = best.P;
            return true;
        }

        /// <summary>
        /// Worked examples: a keyboard-type path with a name hint and a VID from KnownScannerVids
        /// scores 50 + 100 + 20 = 170; an exact known pair with a hint scores 50 + 500 + 20 = 570.
        /// With no hint and no VID match the score is 0, so the keyboard bonus only lifts devices
        /// that already count.
        /// </summary>
        private static int ScoreDevice(string name, int deviceType)
        {
            string lower = name.ToLowerInvariant();
            if (lower.Contains("mouse") || lower.Contains("touchpad") || lower.Contains("consumer control"))
            {
                return 0;
            }

            int score = 0;
            if (NameHints.Any(h => lower.Contains(h)))
            {
                score += 50;
            }

            if (TryParseVidPidFromName(name, out ushort vid, out ushort pid))
            {
                if (KnownScannerVidPids.Contains(PackVidPid(vid, pid)))
                {
                    score += 500;
                }
                else if (KnownScannerVids.Contains(vid))
                {
                    score += 100;
                }
            }

            if (score <= 0)
            {
                return 0;
            }

            if (deviceType == RawInputNative.RIM_TYPEKEYBOARD)
            {
                score += 20;
            }

            return score;
        }

        /// <summary>
        /// The result is cached per device handle; the lock is dropped while the path is read, so
        /// the lookup itself runs outside _sync.
        /// </summary>
        private bool IsScannerDevice(IntPtr hDevice)
        {
            if (hDevice == IntPtr.Zero || _scannerVid == 0)
            {
                return false;
            }

            lock (_sync)
            {
                if (_deviceIsScannerCache.TryGetValue(hDevice, out bool cached))
                {
                    return cached;
                }
            }

            string name = GetDeviceName(hDevice);
            bool match = false;
            if (TryParseVidPidFromName(name, out ushort vid, out ushort pid))
            {
                // A chosen PID of 0 accepts any product from the chosen vendor.
                if (_scannerPid != 0)
                {
                    match = vid == _scannerVid && pid == _scannerPid;
                }
                else
                {
                    match = vid == _scannerVid;
                }
            }

            lock (_sync)
            {
                _deviceIsScannerCache[hDevice] = match;
            }

            return match;
        }

        /// <summary>
        /// Reads exactly four hex characters after "VID_" and "PID_", ignoring case:
        /// "...VID_1234&amp;PID_ABCD..." gives 0x1234 and 0xABCD. A missing or unreadable PID
        /// leaves pid at 0 and still returns true.
        /// </summary>
        private static bool TryParseVidPidFromName(string name, out ushort vid, out ushort pid)
        {
            vid = 0;
            pid = 0;
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            int vidIdx = name.IndexOf("VID_", StringComparison.OrdinalIgnoreCase);
            // Needs the four-character prefix plus four hex digits inside the string.
            if (vidIdx < 0 || vidIdx + 8 > name.Length)
            {
                return false;
            }

            if (!ushort.TryParse(name.Substring(vidIdx + 4, 4), System.Globalization.NumberStyles.HexNumber, null, out vid))
            {
                return false;
            }

            int pidIdx = name.IndexOf("PID_", StringComparison.OrdinalIgnoreCase);
            if (pidIdx >= 0 && pidIdx + 8 <= name.Length)
            {
                ushort.TryParse(name.Substring(pidIdx + 4, 4), System.Globalization.NumberStyles.HexNumber, null, out pid);
            }

            return true;
        }

        /// <summary>
        /// The first call reports the name length in characters; the buffer holds two bytes per
        /// character because the string is read back as UTF-16.
        /// </summary>
        private static string GetDeviceName(IntPtr hDevice)
        {
            uint nameSize = 0;
            RawInputNative.GetRawInputDeviceInfo(hDevice, RawInputNative.RIDI_DEVICENAME, IntPtr.Zero, ref nameSize);
            if (nameSize == 0)
            {
                return string.Empty;
            }

            IntPtr ptr = Marshal.AllocHGlobal((int)nameSize * 2);
            try
            {
                if (RawInputNative.GetRawInputDeviceInfo(hDevice, RawInputNative.RIDI_DEVICENAME, ptr, ref nameSize) > 0)
                {
                    return Marshal.PtrToStringUni(ptr) ?? string.Empty;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return string.Empty;
        }

        /// <summary>
        /// Разбор WM_INPUT: принимается только клавиатурный ввод выбранного сканера, пока активно наше приложение.
        /// </summary>
        private void ProcessRawInput(IntPtr lParam)
        {
            // Two-call pattern: get the size first, then copy the data into a buffer of that size.
            uint headerSize = (uint)Marshal.SizeOf(typeof(RawInputNative.RAWINPUTHEADER));
            uint size = 0;
            RawInputNative.GetRawInputData(lParam, RawInputNative.RID_INPUT, IntPtr.Zero, ref size, headerSize);
            if (size == 0)
            {
                return;
            }

            IntPtr buffer = Marshal.AllocHGlobal((int)size);
            try
            {
                // A copy whose size differs from the reported size is abandoned.
                if (RawInputNative.GetRawInputData(lParam, RawInputNative.RID_INPUT, buffer, ref size, headerSize) != size)
                {
                    return;
                }

                var header = Marshal.PtrToStructure<RawInputNative.RAWINPUTHEADER>(buffer);
                if (header.dwType != RawInputNative.RIM_TYPEKEYBOARD)
                {
                    return;
                }

                // The keyboard payload starts KeyboardDataOffset bytes into the buffer, after the
                // header.
                var kb = Marshal.PtrToStructure<RawInputNative.RAWKEYBOARD>(
                    IntPtr.Add(buffer, RawInputNative.KeyboardDataOffset));

                // Events carrying this ExtraInformation value are dropped before any device check.
                if (kb.ExtraInformation == 0x4D444853u)
                {
                    return;
                }

                if (!IsScannerDevice(header.hDevice))
                {
                    return;
                }

                // Checked after the device test, because INPUTSINK delivers keys even while
                // another application is active.
                if (!IsOurProcessForeground())
                {
                    return;
                }

                bool isBreak = (kb.Flags & RawInputNative.RI_KEY_BREAK) != 0;
                ushort vKey = kb.VKey;
                ushort makeCode = kb.MakeCode;

                // CapsLock от сканера игнорируется.
                if (vKey == 0x14) // CapsLock
                {
                    return;
                }

                // Counted for every scanner key event that gets this far, make or break and Shift
                // included; each unit lets the filter drop one ordinary keyboard message.
                Interlocked.Increment(ref _legacyKeysToFilter);

                // Shift opens the session and updates the case state but adds no character.
                if (HidScanCodeMap_v2.IsShift(vKey))
                {
                    BeginScanSessionIfNeeded();
                    _shiftDown = !isBreak;
                    return;
                }

                // Characters are taken on key-down only; key-up of other keys is ignored.
                if (isBreak)
                {
                    return;
                }

                BeginScanSessionIfNeeded();
                HandleScannerKey(vKey, makeCode);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Only the first key of a frame takes the CapsLock and caret snapshots; later keys leave
        /// them unchanged.
        /// </summary>
        private void BeginScanSessionIfNeeded()
        {
            lock (_sync)
            {
                if (_scanSessionActive)
                {
                    return;
                }

                _scanSessionActive = true;
                _invertLetterShift = KeyboardWedge_v2.IsCapsLockOn();
                _selectionStartAtScan = KeyboardWedge_v2.GetFocusedSelectionStart();
            }
        }

        /// <summary>
        /// Leaves the buffer alone; callers clear or keep it themselves.
        /// </summary>
        private void EndScanSession()
        {
            _scanSessionActive = false;
            _invertLetterShift = false;
        }

        private void EndScanSessionClearFilter()
        {
            EndScanSession();
            Interlocked.Exchange(ref _legacyKeysToFilter, 0);
            _suppressKeysUntilTick = 0;
        }

        /// <summary>
        /// Replaces the pending count with a time window: if TickCount is 1,000,000 the filter
        /// drops keys until 1,000,080.
        /// </summary>
        private void BeginPostScanKeySuppress()
        {
            Interlocked.Exchange(ref _legacyKeysToFilter, 0);
            _suppressKeysUntilTick = Environment.TickCount + SuppressKeysAfterScanMs;
        }

        private void EndScanSessionWithKeySuppress()
        {
            EndScanSessionClearFilter();
            BeginPostScanKeySuppress();
        }

        /// <summary>
        /// Every key re-arms the idle timer. It is checked in this order: frame suffix, special
        /// keys by virtual key or scan code, then letters and digits by scan code with the
        /// effective shift; unmapped keys are dropped silently.
        /// </summary>
        private void HandleScannerKey(ushort vKey, ushort makeCode)
        {
            lock (_sync)
            {
                _lastKeyUtc = DateTime.UtcNow;
                RestartTimeoutTimer();

                // The suffix key ends the frame and raises the event; it is never added to the
                // buffer.
                if (HidScanCodeMap_v2.IsFrameSuffix(vKey))
                {
                    AppLogs.Info($"HID_v2 RAW Enter: make=0x{makeCode:X}, bufLen={_buffer.Length}");
                    FinishBuffer_NoLock(pressEnter: true);
                    return;
                }

                char ch;
                if (HidScanCodeMap_v2.TryMapSpecial(vKey, out ch) ||
                    HidScanCodeMap_v2.TryMapSpecialByScanCode(makeCode, out ch))
                {
                    _buffer.Append(ch);
                    return;
                }

                bool letterUpper = HidScanCodeMap_v2.EffectiveShiftForScan(makeCode, _shiftDown, _invertLetterShift);
                if (HidScanCodeMap_v2.TryMapScanCode(makeCode, letterUpper, out char mapped))
                {
                    _buffer.Append(mapped);
                }
            }
        }

        /// <summary>
        /// Called with _sync held. An empty buffer raises no event and only ends the session and
        /// starts suppression; otherwise the frame state is snapshotted and cleared, and the
        /// counter zeroed, before the handler runs.
        /// </summary>
        private void FinishBuffer_NoLock(bool pressEnter)
        {
            if (_buffer.Length == 0)
            {
                EndScanSessionWithKeySuppress();
                return;
            }

            string scannedText = _buffer.ToString();
            int caretBeforeScan = _selectionStartAtScan;
            _frameSeq++;
            var frameNo = _frameSeq;
            // The first frame has no previous time; -1 is logged as "-".
            double gapFromPrev = _lastFrameUtc == DateTime.MinValue ? -1d : (DateTime.UtcNow - _lastFrameUtc).TotalMilliseconds;
            _lastFrameUtc = DateTime.UtcNow;
            _buffer.Clear();
            _shiftDown = false;

            StopTimeoutTimer();
            EndScanSessionClearFilter();
            AppLogs.Info(string.Format(
                "HID_v2 FRAME #{0}: len={1}, gapMs={2}, enter={3}",
                frameNo,
                scannedText.Length,
                gapFromPrev < 0 ? "-" : ((int)gapFromPrev).ToString(),
                pressEnter ? "scanner-pass" : "no"));
            // Without a handler the scanner's Enter is not passed on, and suppression starts
            // instead.
            var handler = BarcodeCompleted;
            if (handler is null)
            {
                if (pressEnter)
                {
                    BeginPostScanKeySuppress();
                }
                return;
            }

            // A throwing handler is logged and swallowed, so the state changes below still take
            // place.
            try
            {
                handler(scannedText, false, caretBeforeScan);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, nameof(HidBarcodeScanner_v2) + ".FinishBuffer");
            }

            // With a handler, the filter lets the scanner's Return reach the application and
            // swallows all other keys until the Return key-up, then starts suppression.
            if (pressEnter)
            {
                _passScannerEnter = true; // Enter сканера пропускается в приложение
            }
            else
            {
                BeginPostScanKeySuppress();
            }
        }

        /// <summary>
        /// One-shot, BufferTimeoutMs after the latest key; Timeout.Infinite as the period keeps it
        /// from repeating.
        /// </summary>
        private void RestartTimeoutTimer() => _timeoutTimer?.Change(BufferTimeoutMs, Timeout.Infinite);
        private void StopTimeoutTimer() => _timeoutTimer?.Change(Timeout.Infinite, Timeout.Infinite);

        /// <summary>
        /// Shortens text to at most max characters plus an ellipsis for log output.
        /// </summary>
        private static string SafeHead(string s, int max)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return s.Length <= max ? s : s.Substring(0, max) + "…";
        }

        /// <summary>
        /// Runs on a thread-pool thread. It checks the elapsed time again because a newer key may
        /// have re-armed the timer after this callback was queued, and it discards a partial frame
        /// without raising the event.
        /// </summary>
        private void TimeoutTimer_Callback(object _)
        {
            lock (_sync)
            {
                if ((DateTime.UtcNow - _lastKeyUtc).TotalMilliseconds < BufferTimeoutMs)
                {
                    return;
                }

                if (_buffer.Length > 0)
                {
                    AppLogs.Warning(string.Format(
                        "HID_v2 TIMEOUT: буфер сброшен ({0} мс), len={1}, head='{2}'",
                        BufferTimeoutMs,
                        _buffer.Length,
                        SafeHead(_buffer.ToString(), 24)));
                    _buffer.Clear();
                    _shiftDown = false;
                }

                StopTimeoutTimer();
                EndScanSessionWithKeySuppress();
            }
        }

        /// <summary>
        /// Sees keyboard messages from the application's message loop on the UI thread; returning
        /// true drops the message. Pass-Enter mode is checked first, then the pending count, then
        /// the time window.
        /// </summary>
        private sealed class ScanMessageFilter : IMessageFilter
        {
            private const int WM_CHAR = 0x0102;
            private const int WM_SYSCHAR = 0x0106;

            private readonly HidBarcodeScanner_v2 _owner;

            public ScanMessageFilter(HidBarcodeScanner_v2 owner) => _owner = owner;

            public bool PreFilterMessage(ref Message m)
            {
                if (!IsKeyboardMessage(m.Msg))
                {
                    return false;
                }

                if (_owner._passScannerEnter)
                {
                    if (IsReturnMessage(m))
                    {
                        if (m.Msg == RawInputNative.WM_KEYUP || m.Msg == RawInputNative.WM_SYSKEYUP)
                        {
                            _owner._passScannerEnter = false;
                            _owner.BeginPostScanKeySuppress();
                        }

                        return false;
                    }

                    // In pass-Enter mode every non-Return keyboard message is swallowed.
                    return true;
                }

                if (Volatile.Read(ref _owner._legacyKeysToFilter) > 0)
                {
                    Interlocked.Decrement(ref _owner._legacyKeysToFilter);
                    return true;
                }

                int until = _owner._suppressKeysUntilTick;
                // The deadline is compared by subtracting and testing the sign, instead of
                // comparing ticks directly, so that TickCount wrapping around does not break the
                // test.
                if (until != 0 && Environment.TickCount - until < 0)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// True for key and char messages, system variants included, whose wParam is VK_RETURN.
            /// </summary>
            private static bool IsReturnMessage(Message m)
            {
                if ((int)m.WParam.ToInt64() != User32Native.VK_RETURN)
                {
                    return false;
                }

                return m.Msg is RawInputNative.WM_KEYDOWN or RawInputNative.WM_KEYUP or WM_CHAR
                    or RawInputNative.WM_SYSKEYDOWN or RawInputNative.WM_SYSKEYUP or WM_SYSCHAR;
            }

            /// <summary>
            /// The contiguous range from WM_KEYDOWN to WM_SYSCHAR, which also takes in dead-char
            /// messages.
            /// </summary>
            private static bool IsKeyboardMessage(int msg) =>
                msg >= RawInputNative.WM_KEYDOWN && msg <= WM_SYSCHAR;
        }

        /// <summary>
        /// Скрытое окно-приёмник WM_INPUT.
        /// </summary>
        private sealed class InputWindow : NativeWindow
        {
            private readonly HidBarcodeScanner_v2 _owner;

            public InputWindow(HidBarcodeScanner_v2 owner)
            {
                _owner = owner;
                // Zero-sized, with style 0 and no parent, so it is never shown; it exists only to
                // give raw input a target handle.
                CreateHandle(new CreateParams
                {
                    Caption = "TeltaRexHidBarcodeScanner_v2",
                    X = 0,
                    Y = 0,
                    Width = 0,
                    Height = 0,
                    Style = 0
                });
            }

            /// <summary>
            /// WM_INPUT is processed and then still handed to the base for default handling.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == RawInputNative.WM_INPUT)
                {
                    _owner.ProcessRawInput(m.LParam);
                }

                base.WndProc(ref m);
            }
        }
    }
}
