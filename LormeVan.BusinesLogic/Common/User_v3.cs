using System;
using System.Reflection;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Пользователь в списке TeltaRexData.Users; поля и запись в базу - от User_v2
    /// </summary>
    public class User_v3 : User_v2, IDictionary_v2
    {

        private User_v3 backupData;

        /// <summary>
        /// Начало редактирования: снимок полей (повторный вызов до EndEdit/CancelEdit игнорируется)
        /// </summary>
        public void BeginEdit()
        {
            if (backupData == null)
                backupData = (User_v3)MemberwiseClone();
        }

        /// <summary>
        /// Отмена редактирования: поля возвращаются к снимку BeginEdit
        /// </summary>
        public void CancelEdit()
        {
            if (backupData == null) return;
            for (Type type = GetType(); type != typeof(object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(this, field.GetValue(backupData));
            backupData = null;
        }

        /// <summary>
        /// Конец редактирования: снимок больше не нужен
        /// </summary>
        public void EndEdit() => backupData = null;

        /// <summary>
        /// Роль пользователя
        /// </summary>
        public ERoleName Role => (ERoleName)RoleID;

        /// <summary>
        /// Объект (склад/магазин) пользователя
        /// </summary>
        public Object_v3 Object => TeltaRexData.Objects.FirstOrDefault(o => o.ID == ObjectID);

        /// <summary>
        /// Номер карты пользователя (в базе хранится зашифрованным)
        /// </summary>
        public string CardNumberDecrypt => Crypto.Decrypt(CardNumber);

        /// <summary>
        /// Пользователь из TeltaRexData.Users с этим ID
        /// </summary>
        public User_v3 GetUser() => TeltaRexData.Users.FirstOrDefault(u => u.ID == ID) ?? this;

        /// <summary>
        /// Настройки прав пользователя по умолчанию; Configuration_v2 reads them from TeltaRexData.Configurations, loaded again here
        /// </summary>
        public void InsertConfigurationBase()
        {
            InsertBaseConfiguration();
            Configuration_v2.GetAll();
        }

        /// <summary>
        /// Загрузить пользователей в TeltaRexData.Users
        /// </summary>
        public static new bool GetUsers()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    var users = connection.Query<User_v3>(
                        "SELECT U.[ID], U.[Code], U.[DisplayName], U.[PrintName], U.[Position], U.[Passport], U.[Address], U.[UniqueCode], U.[Phone], U.[Email], " +
                        "U.[CardNumber], U.[Password], U.[RoleID], R.[RoleName], U.[OrganizationID], U.[ObjectID], U.[Birthday], U.[Note], U.[GroupID], U.[Status] " +
                        "FROM [Users] AS U LEFT JOIN [RolesUsers] AS R ON R.[ID] = U.[RoleID]").ToList();
                    TeltaRexData.Users.Clear();
                    TeltaRexData.Users.OriginalList.Clear();
                    TeltaRexData.Users.AddRange(users);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [User_v3.GetUsers]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Поиск активного пользователя по коду, уникальному коду или имени
        /// </summary>
        public static bool FindMulti(string textSearch, out User_v3 user)
        {
            user = TeltaRexData.Users.FirstOrDefault(u => u.Status > 0 && u.Code == textSearch)
                ?? TeltaRexData.Users.FirstOrDefault(u => u.Status > 0 && u.UniqueCode == textSearch)
                ?? TeltaRexData.Users.FirstOrDefault(u => u.Status > 0 && u.DisplayName == textSearch);
            return user != null;
        }
    }
}
