// Stand-in for the Posiflex customer display USB library (class USB): opening the display on the
// USB port and writing display command bytes to it. There is no display here: opening answers that
// the device was not found, and so does writing.
public static class USB
{
    /// <summary>
    /// Answer of every call: the display was not found on the USB port (0 means success).
    /// </summary>
    private const int NotFound = -1;

    public static int OpenUSBpd() => NotFound;

    public static int WritePD(byte[] data, int length) => NotFound;
}
