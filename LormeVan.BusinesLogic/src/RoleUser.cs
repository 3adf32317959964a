/*
 * Loads every user role, as an ID and a name, from the RolesUsers table, and supplies a fixed list
 * of three visibility choices. GetRoles creates the result list itself and has a throwaway
 * instance's private method fill it. Callers therefore always get a non-null list, even when
 * loading fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZalvaLio.Models;

namespace LormeVan.BusinesLogic
{
    public class RoleUser
    {
        public int ID { get; set; }

        public string RoleName { get; set; }

        /// <summary>
        /// Returns false both when the table is empty and when reading fails. On failure, roles may
        /// be empty or, after an error partway through reading, partly filled.
        /// </summary>
        public static bool GetRoles(out List<RoleUser> roles)
        {
            roles = new List<RoleUser>();
            RoleUser roleUser = new RoleUser();
            return roleUser.GetRolesBase(roles);
        }

        /// <summary>
        /// A new list is built on every call, so callers may change it freely. IDs 0, 1 and 2 mean
        /// request rights, show and hide.
        /// </summary>
        public static List<ItemSimple> GetVariants()
            => new List<ItemSimple>
            {
                new ItemSimple(0, "Запрос прав доступа"),
                new ItemSimple(1, "Показывать (Разрешено)"),
                new ItemSimple(2, "Скрывать (Запрещено)")
            };

        private bool GetRolesBase(List<RoleUser> roles)
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    SqlCommand sqlCommand = new SqlCommand("SELECT [ID], [RoleName] FROM [RolesUsers]", sqlConnection);
                    sqlConnection.Open();
                    SqlDataReader dataReader = sqlCommand.ExecuteReader();
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            var role = new RoleUser
                            {
                                ID = dataReader.GetInt32(0),
                                RoleName = dataReader.GetString(1)
                            };
                            roles.Add(role);
                        }
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
    }
}
