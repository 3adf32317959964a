/*
 * Converts between a key with modifier flags and a display string such as "Ctrl+Alt+F5", and
 * parses such strings back. Keys2String builds the string, giving "None" for rejected
 * combinations, while GetModifier and GetKey split a string at its last '+' into its modifier and
 * key parts.
 */
using System.Windows.Forms;
using System.Linq;
using System;

namespace LormeVan.TeltaRex.Settings
{
    public static class HotKeyConverter
    {
        public static string Keys2String(Keys key, HotKeyModifiers modifiers)
        {
            string result = (modifiers.HasFlag(HotKeyModifiers.Control) ? "Ctrl+" : string.Empty) +
                            (modifiers.HasFlag(HotKeyModifiers.Alt) ? "Alt+" : string.Empty) + 
                            (modifiers.HasFlag(HotKeyModifiers.Shift) ? "Shift+" : string.Empty);

            // These keys never become the key part; only the modifier prefix is returned, so
            // Control with ShiftKey gives "Ctrl+".
            switch (key)
            {
                case Keys.Return:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                case Keys.Escape:
                case Keys.LWin:
                case Keys.RWin:
                case Keys.RMenu:
                    {
                        return result.Length == 0 ? "None" : result;
                    }
            }

            // A bare letter or digit is rejected, and so is a digit with any modifier.
            if (result.Length == 0)
            {
                if (key >= Keys.A && key <= Keys.Z || key >= Keys.D0 && key <= Keys.D9)
                {
                    return "None";
                }
            }
            else
            {
                if (key >= Keys.D0 && key <= Keys.D9)
                {
                    return "None";
                }
            }

            string strKey = key.ToString();
            // Oemtilde is written as "~", which GetKey maps back through the equal value Oem3.
            if (key == Keys.Oemtilde)
            {
                strKey = "~";
            }
            result += strKey;
            return result;
        }

        public static HotKeyModifiers GetModifier(string hotkey)
        {
            HotKeyModifiers mod = HotKeyModifiers.None;
            if (hotkey?.Length > 1 && hotkey.Contains("+"))
            {
                // Text before the last '+' holds the modifiers; "Ctrl" becomes "Control" to match
                // the enum name, and matching is by substring.
                var orgMod = hotkey.Remove(hotkey.LastIndexOf('+')).Replace("Ctrl", "Control");
                foreach (var item in  Enum.GetValues(typeof(HotKeyModifiers)))
                {
                    if (orgMod.Contains(item.ToString()))
                    {
                        mod |= (HotKeyModifiers)item;
                    }
                }
            }

            return mod;
        }

        public static Keys GetKey(string hotkey)
        {
            // A string ending in '+', such as "Ctrl+", has no key part.
            if (hotkey?.Length > 0 && !hotkey.EndsWith("+"))
            {
                var key = hotkey.Split('+').Last().Replace("~", "Oem3");
                // "Ctrl+5" yields "5", renamed "D5" to match the digit key names.
                if (key.Length == 1 && key[0] >= '0' && key[0] <= '9')
                {
                    key = "D" + key;
                }

                return Enum.TryParse(key, out Keys res) ? res : Keys.None;
            }

            return Keys.None;
        }
    }
}
