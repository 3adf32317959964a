using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>The state of a <see cref="TextEditBlock"/>.</summary>
    public enum TextEditBlockState
    {
        /// <summary>The text is shown.</summary>
        Normal,
        /// <summary>The text is being edited.</summary>
        Editing,
        /// <summary>The edit was dropped: the text it had before comes back.</summary>
        Cancelled
    }

    /// <summary>
    /// A text shown as a block that a double click (or F2) turns into a box for editing: Enter keeps the new text,
    /// Escape or the Cancelled state brings the old one back.
    /// </summary>
    public class TextEditBlock : ContentControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(TextEditBlock),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TextEditBlock)d).ShowState()));

        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            nameof(State), typeof(TextEditBlockState), typeof(TextEditBlock),
            new FrameworkPropertyMetadata(TextEditBlockState.Normal, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TextEditBlock)d).OnStateChanged((TextEditBlockState)e.OldValue)));

        private readonly TextBlock _block = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        private readonly TextBox _box = new TextBox();

        public TextEditBlock()
        {
            Focusable = true;
            _box.KeyDown += BoxOnKeyDown;
            ShowState();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public TextEditBlockState State
        {
            get => (TextEditBlockState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            State = TextEditBlockState.Editing;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.F2)
            {
                State = TextEditBlockState.Editing;
            }
        }

        private void BoxOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Text = _box.Text;
                State = TextEditBlockState.Normal;
            }
            else if (e.Key == Key.Escape)
            {
                State = TextEditBlockState.Cancelled;
            }
        }

        private void OnStateChanged(TextEditBlockState oldState)
        {
            if (State == TextEditBlockState.Cancelled)
            {
                // The edit is dropped; the block shows the text it had.
                SetCurrentValue(StateProperty, TextEditBlockState.Normal);
                return;
            }

            ShowState();
            if (State == TextEditBlockState.Editing)
            {
                _box.Text = Text;
                _box.SelectAll();
                _box.Focus();
            }
        }

        private void ShowState()
        {
            _block.Text = Text;
            Content = State == TextEditBlockState.Editing ? (UIElement)_box : _block;
        }
    }
}
