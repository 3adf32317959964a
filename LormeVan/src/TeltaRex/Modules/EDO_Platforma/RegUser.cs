using LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems.RegUser;

namespace LormeVan.TeltaRex.Modules.EDO_Platforma
{
    /// <summary>
    /// Данные регистрации пользователя ЭДО, которые форма fUserData оставляет после OK.
    /// </summary>
    public partial class fEDO
    {
        public static UserCert RegUserJSON { get; set; }
        public static string TempTocken { get; set; }
    }
}

namespace LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems.RegUser
{
    /// <summary>Регистрация пользователя у оператора ЭДО: сертификат и данные пользователя.</summary>
    public class UserCert
    {
        public string Certificate { get; set; }
        public EdmUser EdmUser { get; set; }
    }

    public class EdmUser
    {
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Position { get; set; }
        public Name FullName { get; set; }
        public string Snils { get; set; }
    }

    public class Name
    {
        public string First { get; set; }
        public string Middle { get; set; }
        public string Last { get; set; }
    }
}
