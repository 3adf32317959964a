namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>
    /// One bindable value.
    /// </summary>
    public class ValueModel<T> : ModelBase
    {
        private T _value;

        public ValueModel(T value)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <summary>Lets a caller put a plain value in place of the model (<c>item.SaveJobStatus = SaveJobState.None</c>).</summary>
        public static implicit operator ValueModel<T>(T value) => new ValueModel<T>(value);

        /// <summary>Lets a caller hand the model on where the plain value is wanted.</summary>
        public static implicit operator T(ValueModel<T> model) => model.Value;
    }
}
