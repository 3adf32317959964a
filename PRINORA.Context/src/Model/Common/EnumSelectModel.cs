namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>A value of an enum as a list shows it: the value, its name, and whether it is chosen.</summary>
    public class EnumSelectModel<T> : ModelBase
    {
        private bool _isSelected;

        public EnumSelectModel(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public string Name => Value?.ToString();

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public static implicit operator EnumSelectModel<T>(T value) => new EnumSelectModel<T>(value);

        public override string ToString() => Name;
    }
}
