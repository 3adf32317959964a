// Stand-in for the Xceed Extended WPF Toolkit (namespace Xceed.Wpf.Toolkit.Primitives): the base of
// the up-down editors, built on a WPF TextBox: a typed Value dependency property shown as text,
// raised and lowered with the Up and Down keys or the mouse wheel, and read back from the typed
// text on Enter (or at every change when UpdateValueOnEnterKey is false).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Primitives")]

namespace Xceed.Wpf.Toolkit.Primitives
{
    public abstract class UpDownBase<T> : ContentControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(default(T), null, CoerceMaximum));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(false, (d, e) => ((UpDownBase<T>)d).TextBox.IsReadOnly = (bool)e.NewValue));

        public static readonly DependencyProperty UpdateValueOnEnterKeyProperty = DependencyProperty.Register(
            nameof(UpdateValueOnEnterKey), typeof(bool), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(true));

        private bool showingValue;

        protected UpDownBase()
        {
            TextBox = new TextBox();
            TextBox.TextChanged += (s, e) =>
            {
                if (!showingValue && !UpdateValueOnEnterKey)
                    ReadText();
            };
            TextBox.LostFocus += (s, e) => ReadText();
            Content = TextBox;
        }

        public T Value
        {
            get => (T)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public T Maximum
        {
            get => (T)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public bool UpdateValueOnEnterKey
        {
            get => (bool)GetValue(UpdateValueOnEnterKeyProperty);
            set => SetValue(UpdateValueOnEnterKeyProperty, value);
        }

        /// <summary>The text box that shows and edits the value.</summary>
        protected TextBox TextBox { get; }

        protected abstract void OnIncrement();

        protected abstract void OnDecrement();

        /// <summary>The value as text.</summary>
        protected abstract string ConvertValueToText();

        /// <summary>The typed text as a value; an empty or unreadable text gives default.</summary>
        protected abstract T ConvertTextToValue(string text);

        protected virtual object OnCoerceValue(object newValue) => newValue;

        protected virtual T OnCoerceMaximum(T baseValue) => baseValue;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (IsReadOnly)
                return;
            if (e.Key == Key.Up)
            {
                OnIncrement();
                e.Handled = true;
            }
            else if (e.Key == Key.Down)
            {
                OnDecrement();
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                ReadText();
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (IsReadOnly || !IsKeyboardFocusWithin)
                return;
            if (e.Delta > 0)
                OnIncrement();
            else
                OnDecrement();
            e.Handled = true;
        }

        private void ReadText()
        {
            if (!IsReadOnly)
                Value = ConvertTextToValue(TextBox.Text);
        }

        private void ShowValue()
        {
            showingValue = true;
            int caret = TextBox.SelectionStart;
            TextBox.Text = ConvertValueToText();
            TextBox.SelectionStart = System.Math.Min(caret, TextBox.Text.Length);
            showingValue = false;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((UpDownBase<T>)d).ShowValue();

        private static object CoerceValue(DependencyObject d, object value) => value == null ? null : ((UpDownBase<T>)d).OnCoerceValue(value);

        private static object CoerceMaximum(DependencyObject d, object value) => ((UpDownBase<T>)d).OnCoerceMaximum((T)value);
    }
}
