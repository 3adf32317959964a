using LormeVan.BusinesLogic;
using LormeVan.UI;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.Modules.FrontOffice
{
    /// <summary>
    /// Фронт-офис - Общие настройки кассы
    /// </summary>
    public class FrontOfficeCommon
    {
        /// <summary>
        /// Конфигурация Фронт-офис
        /// </summary>
        private MethodsConfiguration mConfig;

        /// <summary>
        /// Объект вспомагательных методов для Фронт-офиса
        /// </summary>
        /// <param name="mConfig"></param>
        public FrontOfficeCommon(MethodsConfiguration mConfig)
        {
            this.mConfig = mConfig;
        }


        /// <summary>
        /// Отображает диалоговое окно в стиле LormeVan
        /// </summary>
        /// <param name="text">Отображаемый текст</param>
        /// <param name="ePanelType">Цветовой тип стиля </param>
        /// <param name="eLogStatus">Тип отображаемого события</param>
        public static bool MessageBoxShow(IWin32Window owner, string text, EPanelType ePanelType = EPanelType.GreenBlue, ELogStatus eLogStatus = ELogStatus.Information)
        {
            // The text is logged before the dialog opens, so it is recorded even if showing the
            // form throws.
            AppLogs.MessageLog(text, eLogStatus, false);
            using (FPanelBox panelForm = new FPanelBox(text, ePanelType, null))
            {
                // Only an OK result counts as confirmation; closing the dialog any other way
                // returns false.
                return panelForm.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Проверка прав пользователя
        /// </summary>
        /// <param name="owner">Родительская форма (для модального режиме окна)</param>
        /// <param name="nameAccess">Имя права проверяемого условия</param>
        /// <returns></returns>
        public bool CheckAccessClient(IWin32Window owner, string nameAccess)
        {

            // The check runs first for user ID 0, which stands for the current session here; only
            // when that fails is another user asked to sign in.
            if (mConfig.GetValue(nameAccess, 0))
                return true;
            else
            {
                User_v3 user;
                int accessUserID;
                ApplicationLog.AddRecord($"Не достаточно прав для выполнения данной операции [{nameAccess}]. Попытка запрос расширения прав доступа", ELogStatus.Information, "TeltaRex Commerce");
                // Вывод формы ввода пользователя
                if (!UserLogin(owner, out accessUserID, true))
                {
                    // A cancelled sign-in and a user without the right get the same message, so
                    // the cashier cannot tell the two cases apart.
                    string message = Translate.GetString("NotAccessUserForOperations", COUNTRY.Россия);
                    ApplicationLog.AddRecord(message, ELogStatus.Information, "TeltaRex Commerce");
                    MessageBoxShow(owner,message);
                    return false;
                }

                //Проверка доступности расширенных прав у пользователя
                if (!mConfig.GetValue(nameAccess, accessUserID))
                {
                    string message = Translate.GetString("NotAccessUserForOperations", COUNTRY.Россия);
                    ApplicationLog.AddRecord(message, ELogStatus.Information, "TeltaRex Commerce");
                    MessageBoxShow(owner, message);
                    return false;
                }
                else
                {
                    // Re-checking rights is not enough on its own: the approving user must also be
                    // found among users with Status 1, otherwise the operation is refused without
                    // a message box.
                    user = TeltaRexData.Users.FirstOrDefault(u => u.Status == 1 && u.ID == accessUserID);
                    if (user == null)
                        return false;

                    ApplicationLog.AddRecord($"Одобрены права для выполнения операции [{nameAccess}] пользователю [{ user.DisplayName }]", ELogStatus.Information, "TeltaRex Commerce");

                    return true;
                }

            }
        }
        /// <summary>
        /// Логиниться пользователь для определения правил доступа
        /// </summary>
        /// <param name="owner">Родительская форма (для модального режиме окна)</param>
        /// <param name="accessUserID">Идентификатор прошедший проверку прав доступа</param>
        /// <param name="IsExtendAccess">Запрос доступа прав администратора</param>
        /// <returns></returns>
        private bool UserLogin(IWin32Window owner, out int accessUserID, bool IsExtendAccess = false)
        {
            // The out value must be set on every path, so a cancelled dialog leaves it at 0.
            accessUserID = 0;
            // Вывод формы ввода пользователя
            using (FAuthorization f = new FAuthorization(CurrentSettings_v2.dsGlobalData, IsExtendAccess))
            {
                if (f.ShowDialog(owner) != DialogResult.OK)
                    return false;
                // The ID is read before the form is disposed at the end of the using block.
                accessUserID = f.AccessUserID;
            }
            return true;
        }


    }
}
