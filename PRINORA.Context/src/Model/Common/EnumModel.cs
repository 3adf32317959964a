namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>A value of an enum with its name, for the lists a view filters.</summary>
    public class EnumModel<T> : ModelBase
    {
        public EnumModel(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public string Name => Value?.ToString();

        public override string ToString() => Name;

        public static implicit operator EnumModel<T>(T value) => new EnumModel<T>(value);
    }
}
