using System.Text;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Класс проверяет прва доступа у пользователя
    /// </summary>

    /// <summary>
    /// Когда использую. После изменения прав пользователя(на add, edit, select)
    /// ATTENTION!!!!!!! Массовое удаление данных невозможно,т.к вызывается очень много раз для каждой записи. 
    /// Оптимизировать нельзя т.к.зависит от роли пользователя TC
    /// </summary>
    public static class AccessValidating
    {
        /// <summary>
        /// Проверка доступа к данным для текущего пользователя
        /// </summary>
        /// <param name="NeedRoleID">Минимально необходимый ID Роли для доступа к независимой логике их бд</param>
        /// <param name="typeData">Тип справочника или типа данных</param>
        /// <param name="TC">тип действия Create;Update;Delete</param>
        /// <param name="userID">ID самого редактры(у кого что хотят редактировать нужно это для дополнительной настройки)</param>
        /// <returns>Возвращает : True - доступ есть, false - нет</returns>
        public static bool CheckAccess(int NeedRoleID, int typeData, int TC, int userID = 0)
        {
            // Type 1 is checked by role; any other type is checked by TypesRights below.
            if (typeData == 1)
            {
                switch (CurrentSettings_v2.ActiveUser.RoleID)
                {
                    // The owner is refused only when their role ID exceeds NeedRoleID, so a lower
                    // ID means a wider right.
                    case (int)ERoleName.Собственник:
                        if (CurrentSettings_v2.ActiveUser.RoleID > NeedRoleID)
                        {
                            AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                            return false;
                        }
                        break;

                    // Support falls through to the final true, so it is allowed every action.
                    case (int)ERoleName.Поддержка:
                        break;

                    // An operator may only read, and may edit only the record whose userID equals
                    // their own ID.
                    case (int)ERoleName.Оператор:
                        switch ((TypesChanges)TC)
                        {
                            case TypesChanges.Select:
                                return true;
                            case TypesChanges.Создание:
                            case TypesChanges.Копирование:
                            case TypesChanges.Remove:
                                AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                                return false;
                            default:
                                if (userID != CurrentSettings_v2.ActiveUser.ID)
                                {
                                    AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                                    return false;
                                }
                                break;
                        }
                        break;

                    //Полный доступ к своим данным
                    case (int)ERoleName.Администратор:
                        // Copying has its own case after default; a switch matches a case label
                        // regardless of its position.
                        switch ((TypesChanges)TC)
                        {
                            //только своим пользователям
                            case TypesChanges.Создание:
                            case TypesChanges.Select:
                                return true;
                            case TypesChanges.Редакция:
                            case TypesChanges.Remove:
                            default:
                                // An edit or delete is refused only when both the role passes
                                // NeedRoleID and the record belongs to someone else.
                                if (CurrentSettings_v2.ActiveUser.RoleID >= NeedRoleID && userID != CurrentSettings_v2.ActiveUser.ID)
                                {
                                    AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                                    return false;
                                }
                                break;
                            case TypesChanges.Копирование:
                                if (CurrentSettings_v2.ActiveUser.RoleID > NeedRoleID)
                                {
                                    AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                                    return false;
                                }
                                return true;
                        }
                        break;
                }
                // Roles not listed above, and cases that break out of the switch, are allowed.
                return true;
            }
            else
            {

                switch (typeData)
                {
                    //может редатирвать все объекты и Организации
                    case (int)TypesRights.Объекты:
                    case (int)TypesRights.Операции:
                    case (int)TypesRights.Анкета:
                        // Edit and copy compare against NeedRoleID, but create and delete use the
                        // fixed limit 3; a role ID of 4 or more may edit but never create.
                        if (TC == (int)TypesChanges.Редакция && CurrentSettings_v2.ActiveUser.RoleID <= NeedRoleID)
                            return true;
                        if (TC == (int)TypesChanges.Копирование && CurrentSettings_v2.ActiveUser.RoleID <= NeedRoleID)
                            return true;
                        if (TC == (int)TypesChanges.Создание && CurrentSettings_v2.ActiveUser.RoleID <= 3)
                            return true;
                        if (TC == (int)TypesChanges.Remove && CurrentSettings_v2.ActiveUser.RoleID <= 3)
                            return true;

                        AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                        return false;

                    //танные которые можно редактировать всем
                    case (int)TypesRights.База:
                    case (int)TypesRights.Акцизы:
                        return true;

                    // An unknown data type is refused.
                    default:
                        AppLogs.MessageLog(Translate.GetString("NotAccessUser", COUNTRY.Россия), ELogStatus.Warning);
                        return false;
                }
            }

        }
    }
}
