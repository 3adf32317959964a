/*
 * A time-span up-down whose spin buttons step by fixed amounts. Increment always adds one minute.
 * Decrement subtracts one hour when the caret is at position 0 and one minute otherwise, then
 * reselects a two-character span and refocuses the text box. The public _value field mirrors the
 * last value set or coerced, and the maximum is passed through unchanged.
 */
using System;
using Xceed.Wpf.Toolkit;

using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    public class MinuteTimeSpanUpDown : TimeSpanUpDown
    {
        public TimeSpan _value;

        protected override void OnIncrement()
        {
            if (Value.HasValue)
            {
                _value = Value.Value.Add(TimeSpan.FromMinutes(1));
                Value = _value;
            }
        }

        protected override void OnDecrement()
        {
            if (Value.HasValue)
            {
                // Example: with a value of 01:30, a caret at 0 gives 00:30 and selects characters
                // 0–1. Any other caret position gives 01:29 and selects characters 3–4.
                if (TextBox.SelectionStart == 0)
                {
                    _value = Value.Value.Add(TimeSpan.FromHours(-1));
                    Value = _value;

                    TextBox.SelectionStart = 0;
                    TextBox.SelectionLength = 2;
                }
                else
                {
                    _value = Value.Value.Add(TimeSpan.FromMinutes(-1));
                    Value = _value;

                    TextBox.SelectionStart = 3;
                    TextBox.SelectionLength = 2;
                }

                this.TextBox.Focus();
            }
        }

        protected override object OnCoerceValue(object newValue)
        {
            if (newValue == null)
            {
                return newValue;
            }

            var timespan = (TimeSpan)newValue;
            if (_value != timespan)
            {
                _value = timespan;
            }

            return _value;
        }

        protected override TimeSpan? OnCoerceMaximum(TimeSpan? baseValue)
        {
            return baseValue;
        }
    }
}
