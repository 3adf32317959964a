/*
 * Wraps a native scale driver library. NativeMethods declares its cdecl entry points,
 * SafeDriverHandle owns the pointer that create returns and passes it to destroy on release, and
 * MertechScaleHelper offers typed calls over both. Initialize must succeed before SetInt,
 * SetString, GetInt or Execute, because they all read _handle, which stays null until then. Each
 * native call returns an int status that Check turns into a bool.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;

namespace LormeVan.DeviceManager.MertechScaleLib
{
    internal class NativeMethods
    {
        /// <summary>
        /// The path is relative, so where the library is found depends on the process's current
        /// directory.
        /// </summary>
        private const string DLL = @".\Devices\MertechPrintScalesDriver.dll";

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int create(out IntPtr handle);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void destroy(ref IntPtr handle);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_int_param(IntPtr handle, int param_type, long value);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int set_string_param(IntPtr handle, int param_type, [MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_int_param(IntPtr handle, int param_type, out long value);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int execute_command(IntPtr handle, int command);
    }

    /// <summary>
    /// A pointer of 0 or -1 counts as invalid, so ReleaseHandle is not called for it.
    /// </summary>
    internal class SafeDriverHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeDriverHandle() : base(true) { }

        public SafeDriverHandle(IntPtr handle) : base(true)
        {
            SetHandle(handle);
        }

        protected override bool ReleaseHandle()
        {
            // destroy takes the pointer by ref, so a local copy is passed and the handle field
            // itself is left for SafeHandle to mark as closed.
            IntPtr temp = handle;
            NativeMethods.destroy(ref temp);
            return true;
        }
    }

    public class MertechScaleHelper : IDisposable
    {
        private SafeDriverHandle _handle;

        public MertechScaleHelper()
        {
        }

        public bool Initialize()
        {
            int result = NativeMethods.create(out IntPtr handlePtr);
            if (!Check(result)) return false;

            // On a failed create, _handle keeps its earlier value.
            _handle = new SafeDriverHandle(handlePtr);
            return true;
        }

        public bool SetInt(ParamType param, long value)
        {
            return Check(NativeMethods.set_int_param(_handle.DangerousGetHandle(), (int)param, value));
        }

        public bool SetString(ParamType param, string value)
        {
            return Check(NativeMethods.set_string_param(_handle.DangerousGetHandle(), (int)param, value));
        }

        public long GetInt(ParamType param)
        {
            Check(NativeMethods.get_int_param(_handle.DangerousGetHandle(), (int)param, out long value));
            return value;
        }

        public bool Execute(CommandType command)
        {
            return Check(NativeMethods.execute_command(_handle.DangerousGetHandle(), (int)command));
        }

        /// <summary>
        /// Only status 0 means success; any other code, such as -1 or 5, gives false.
        /// </summary>
        private bool Check(int result)
        {
            if (result != 0)
                return false;

            return true;
        }

        public void Dispose()
        {
            // The null check covers a helper whose Initialize never succeeded.
            _handle?.Dispose();
        }
    }
}
