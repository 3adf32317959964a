using System;
using System.Reflection;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Организация в списке TeltaRexData.Organizations; поля и запись в базу - от Organization_v2
    /// </summary>
    public class Organization_v3 : Organization_v2, IDictionary_v2
    {
        /// <summary>
        /// Контакты (загружаются OrganizationContact.GetAll)
        /// </summary>
        public BindingList<OrganizationContact> Contacts { get; set; }

        /// <summary>
        /// Свойства (загружаются OrganizationProperty.GetAll)
        /// </summary>
        public BindingList<OrganizationProperty> Properties { get; set; }

        /// <summary>
        /// Токен организации для сервисов маркировки
        /// </summary>
        public string Token { get; set; } = string.Empty;

        public override string ToString() => DisplayName;

        private Organization_v3 backupData;

        /// <summary>
        /// Начало редактирования: снимок полей (повторный вызов до EndEdit/CancelEdit игнорируется)
        /// </summary>
        public void BeginEdit()
        {
            if (backupData == null)
                backupData = (Organization_v3)MemberwiseClone();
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
        /// Записать изменения в базу
        /// </summary>
        public bool Update() => UpdateOrganization() != null;

        /// <summary>
        /// Загрузить организации в TeltaRexData.Organizations
        /// </summary>
        public static bool GetOrganizations()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    var organizations = connection.Query<Organization_v3>(
                        "SELECT [ID], [Code], [DisplayName], [PrintName], [Address], [AddressBusiness], [IdentityNumber], [TaxNumber], [RegistrationNumber], [UniqueCode], " +
                        "[DirectorID], [AccountantID], [Phone], [Email], [BankName], [BankCode], [BankSWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], " +
                        "[VatGroupID], [TaxSystemID], [Note], [GroupID], [Status] FROM [Organizations]").ToList();
                    TeltaRexData.Organizations.Clear();
                    TeltaRexData.Organizations.OriginalList.Clear();
                    TeltaRexData.Organizations.AddRange(organizations);
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Organization_v3.GetOrganizations]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Поиск активной организации по коду, ИНН или имени
        /// </summary>
        public static bool FindMulti(string textSearch, out Organization_v3 organization)
        {
            organization = TeltaRexData.Organizations.FirstOrDefault(o => o.Status > 0 && o.Code == textSearch)
                ?? TeltaRexData.Organizations.FirstOrDefault(o => o.Status > 0 && o.TaxNumber == textSearch)
                ?? TeltaRexData.Organizations.FirstOrDefault(o => o.Status > 0 && o.DisplayName == textSearch);
            return organization != null;
        }
    }
}
