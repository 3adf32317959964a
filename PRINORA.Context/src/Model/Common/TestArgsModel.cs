namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>
    /// The parameter of a test, activation or refresh command: what it works on, and how it went
    /// (IsSucces is null until it ends).
    /// </summary>
    public class TestArgsModel : ModelBase
    {
        private bool? _isSucces;
        private string _errorMessage;

        public TestArgsModel()
        {
        }

        public TestArgsModel(object argument)
        {
            Argument = argument;
        }

        public object Argument { get; }

        public bool? IsSucces
        {
            get => _isSucces;
            set => SetProperty(ref _isSucces, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }
    }
}
