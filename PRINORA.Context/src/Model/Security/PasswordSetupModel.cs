using Net.Tortevik.PRINORA.Context.Model.Common;

namespace Net.Tortevik.PRINORA.Context.Model.Security
{
    /// <summary>A password typed twice: it is taken only when both are the same and not empty.</summary>
    public class PasswordSetupModel : ModelBase
    {
        private string _password;
        private string _confirmation;

        public PasswordSetupModel(string password)
        {
            _password = password;
            _confirmation = password;
        }

        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);
                OnPropertyChanged(nameof(IsModelValid));
            }
        }

        public string Confirmation
        {
            get => _confirmation;
            set
            {
                SetProperty(ref _confirmation, value);
                OnPropertyChanged(nameof(IsModelValid));
            }
        }

        public bool IsModelValid => !string.IsNullOrEmpty(Password) && Password == Confirmation;
    }
}
