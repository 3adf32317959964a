using System.Collections.Generic;

namespace LormeVan.DeviceManager.BarcodeInput_v2
{
    /// <summary>
    /// Перевод клавиш HID-сканера (виртуальный код и скан-код набора 1, раскладка US) в символы штрихкода.
    /// </summary>
    internal static class HidScanCodeMap_v2
    {
        private const ushort VK_RETURN = 0x0D;
        private const ushort VK_SHIFT = 0x10;
        private const ushort VK_LSHIFT = 0xA0;
        private const ushort VK_RSHIFT = 0xA1;
        private const char GS = '\u001d';

        /// <summary>Виртуальный код клавиши, которой сканер передаёт символ GS (0 - не задана)</summary>
        private static int gsKey;

        private static readonly Dictionary<ushort, (char Normal, char Shifted)> ScanCodes = new Dictionary<ushort, (char, char)>
        {
            [0x02] = ('1', '!'), [0x03] = ('2', '@'), [0x04] = ('3', '#'), [0x05] = ('4', '$'), [0x06] = ('5', '%'),
            [0x07] = ('6', '^'), [0x08] = ('7', '&'), [0x09] = ('8', '*'), [0x0A] = ('9', '('), [0x0B] = ('0', ')'),
            [0x0C] = ('-', '_'), [0x0D] = ('=', '+'),
            [0x10] = ('q', 'Q'), [0x11] = ('w', 'W'), [0x12] = ('e', 'E'), [0x13] = ('r', 'R'), [0x14] = ('t', 'T'),
            [0x15] = ('y', 'Y'), [0x16] = ('u', 'U'), [0x17] = ('i', 'I'), [0x18] = ('o', 'O'), [0x19] = ('p', 'P'),
            [0x1A] = ('[', '{'), [0x1B] = (']', '}'),
            [0x1E] = ('a', 'A'), [0x1F] = ('s', 'S'), [0x20] = ('d', 'D'), [0x21] = ('f', 'F'), [0x22] = ('g', 'G'),
            [0x23] = ('h', 'H'), [0x24] = ('j', 'J'), [0x25] = ('k', 'K'), [0x26] = ('l', 'L'),
            [0x27] = (';', ':'), [0x28] = ('\'', '"'), [0x29] = ('`', '~'), [0x2B] = ('\\', '|'),
            [0x2C] = ('z', 'Z'), [0x2D] = ('x', 'X'), [0x2E] = ('c', 'C'), [0x2F] = ('v', 'V'), [0x30] = ('b', 'B'),
            [0x31] = ('n', 'N'), [0x32] = ('m', 'M'),
            [0x33] = (',', '<'), [0x34] = ('.', '>'), [0x35] = ('/', '?'), [0x39] = (' ', ' '),
        };

        /// <summary>Цифровой блок клавиатуры (NumLock)</summary>
        private static readonly Dictionary<ushort, char> KeypadScanCodes = new Dictionary<ushort, char>
        {
            [0x47] = '7', [0x48] = '8', [0x49] = '9', [0x4A] = '-', [0x4B] = '4', [0x4C] = '5', [0x4D] = '6',
            [0x4E] = '+', [0x4F] = '1', [0x50] = '2', [0x51] = '3', [0x52] = '0', [0x53] = '.',
        };

        public static void ConfigureGsKey(int keyForGsSymbol) => gsKey = keyForGsSymbol;

        public static bool IsShift(ushort vKey) => vKey == VK_SHIFT || vKey == VK_LSHIFT || vKey == VK_RSHIFT;

        /// <summary>Enter завершает штрихкод</summary>
        public static bool IsFrameSuffix(ushort vKey) => vKey == VK_RETURN;

        /// <summary>Клавиша символа GS</summary>
        public static bool TryMapSpecial(ushort vKey, out char ch)
        {
            ch = GS;
            return gsKey != 0 && vKey == gsKey;
        }

        public static bool TryMapSpecialByScanCode(ushort makeCode, out char ch) => KeypadScanCodes.TryGetValue(makeCode, out ch);

        /// <summary>Регистр символа: для букв Shift с учётом CapsLock (invertLetterShift), для прочих - только Shift</summary>
        public static bool EffectiveShiftForScan(ushort makeCode, bool shiftDown, bool invertLetterShift)
        {
            bool isLetter = ScanCodes.TryGetValue(makeCode, out var pair) && char.IsLetter(pair.Normal);
            return isLetter && invertLetterShift ? !shiftDown : shiftDown;
        }

        public static bool TryMapScanCode(ushort makeCode, bool upper, out char ch)
        {
            ch = '\0';
            if (!ScanCodes.TryGetValue(makeCode, out var pair)) return false;
            ch = upper ? pair.Shifted : pair.Normal;
            return true;
        }
    }
}
