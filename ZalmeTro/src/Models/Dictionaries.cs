using System.ComponentModel.DataAnnotations.Schema;

namespace ZalmeTro.Models
{
    [Table("Objects")]
    public class ObjectDict
    {
        public int ID { get; set; }
        public string DocPrefix { get; set; }
        public int PriceGroupID { get; set; }
    }

    [Table("Users")]
    public class UserDict
    {
        public int ID { get; set; }
        public string DisplayName { get; set; }
        [Column("Password")]
        public string PasswordEncrypt { get; set; } //Пароль в базе хранится зашифрованным

        [NotMapped]
        public string Password { get; set; }
    }

    [Table("ApplicationLog")]
    public class ApplicationLog
    {
        public int ID { get; set; }
        public string MessageSource { get; set; }
        public string Message { get; set; }
        public int UserID { get; set; }
        public string MachineName { get; set; }
        public DateTime UserRealTime { get; set; }
        public int Status { get; set; }
    }
}
