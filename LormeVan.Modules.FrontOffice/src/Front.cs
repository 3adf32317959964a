using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Properties;
using LormeVan.TeltaRex.FrontOffice;

using System.Linq;
using System.Windows.Forms;

namespace LormeVan.Modules.FrontOffice
{
    public class Front
    {
        //*  ==== Для всего класса  * Value ==== *\\

        /// <summary>
        /// Включен ли режим редактирования.
        /// </summary>
        public static bool IsEditInterface { get; set; }


        //*  ==== Для всего класса  * Method ==== *\\


        /// <summary>
        /// Показать сообщения Info/Warning или Block а также ОК/Отмена, в новом окне.
        /// </summary>
        /// <param name="owner">Владелец окна.</param>
        /// <param name="text">Текст сообщения.</param>
        /// <param name="ePanelType">Тип сообщения.</param>
        /// <param name="eLogStatus">Для лога: тип сообщения.</param>
        /// <returns>Bool.</returns>
        public static bool MessageBoxShow(IWin32Window owner, string text, EPanelType ePanelType = EPanelType.Info, ELogStatus eLogStatus = ELogStatus.Information)
        {
            // The text is logged before the dialog opens, so it is recorded even if the window
            // throws or is never closed.
            AppLogs.MessageLog(text, eLogStatus);

            // Only the OK result counts as true; Cancel, closing the window and every other result
            // give false.
            using (FPanelBox fPanelBox = new FPanelBox(text, ePanelType))
                return fPanelBox.ShowDialog(owner) == DialogResult.OK ? true : false;
        }


        //===============================================================

        /// <summary>
        /// Проверить авторизированного пользователя если нет то запросить его вход, также метод может быть использован для расширения прав доступа.
        /// </summary>
        /// <param name="owner"> Владелец окна.</param>
        /// <param name="nameAccess"> Право доступа.</param>
        /// <returns> Bool.</returns>
        public static bool CheckAccessClient(IWin32Window owner, string nameAccess)
        {
            //...Права требуются т.к. использованное право false.
            if (Configuration_v2.GetBool(nameAccess, false)) return true;
            // This record is written before the login form opens, so every escalation attempt is
            // logged even if it is cancelled later.
            ApplicationLog.AddRecord(string.Format(Lang.НеДостаточноПравДляВыполненияДаннойОперацииПопыткаЗапросРасширенияПравДоступа, nameAccess), ELogStatus.Information, "TeltaRex Commerce");

            //...Вход пользователя.
            int accessUserID;
            string deniedMessage;
            // Passing true opens the authorization form in extend-rights mode; a cancelled or
            // closed form counts as refused.
            if (!UserLogin(owner, out accessUserID, true))
            {
                deniedMessage = Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
                ApplicationLog.AddRecord(deniedMessage, ELogStatus.Information, "TeltaRex Commerce");
                MessageBoxShow(owner, deniedMessage);
                return false;
            }
            // The right is read again, this time for the user who just logged in; the operator's
            // own refusal above does not carry over.
            if (!Configuration_v2.GetBool(nameAccess, false, accessUserID))
            {
                deniedMessage = Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
                ApplicationLog.AddRecord(deniedMessage, ELogStatus.Information, "TeltaRex Commerce");
                MessageBoxShow(owner, deniedMessage);
                return false;
            }
            // The rights check alone is not enough: the approving user must also exist in the
            // loaded user list with Status 1, or the request ends here.
            var user = TeltaRexData.Users.FirstOrDefault(u => u.Status == 1 && u.ID == accessUserID);
            // This path returns false without a log record or a message, so the operator gets no
            // dialog when the user is missing or has another status.
            if (user == null) return false;

            // The approval record names both the right and the user who granted it.
            ApplicationLog.AddRecord(string.Format(Lang.ОдобреныПраваДляВыполненияОперацииПользователю, nameAccess, user.DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }


        /// <summary>
        /// Проверить авторизированного пользователя если нет то запросить его вход, с проверкой на Conficuration, также метод может быть использован для расширения прав доступа.
        /// </summary>
        /// <param name="owner"> Владелец окна.</param>
        /// <param name="nameAccess"> Право доступа.</param>
        /// <returns> Bool.</returns>
        public static bool CheckAccessClient(IWin32Window owner, string nameAccess, int allowed)
        {
            //...Права требуются т.к. использованное право != allowed.
            if (Configuration_v2.GetInt(nameAccess, -1) == allowed) return true;
            // This record is written before the login form opens, so every escalation attempt is
            // logged even if it is cancelled later.
            ApplicationLog.AddRecord(string.Format(Lang.НеДостаточноПравДляВыполненияДаннойОперацииПопыткаЗапросРасширенияПравДоступа, nameAccess), ELogStatus.Information, "TeltaRex Commerce");

            //...Вход пользователя.
            int accessUserID;
            string deniedMessage;
            if (!UserLogin(owner, out accessUserID, true))
            {
                deniedMessage = Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
                ApplicationLog.AddRecord(deniedMessage, ELogStatus.Information, "TeltaRex Commerce");
                MessageBoxShow(owner, deniedMessage);
                return false;
            }
            // Unlike the first check, this compares the setting to the exact value in allowed, so
            // any other number, larger or smaller, refuses the operation.
            if (Configuration_v2.GetInt(nameAccess, accessUserID) != allowed)
            {
                deniedMessage = Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
                ApplicationLog.AddRecord(deniedMessage, ELogStatus.Information, "TeltaRex Commerce");
                MessageBoxShow(owner, deniedMessage);
                return false;
            }
            var user = TeltaRexData.Users.FirstOrDefault(u => u.Status == 1 && u.ID == accessUserID);
            // Here a missing user or one with another status is logged and shown to the operator,
            // the same as a refused login.
            if (user == null)
            {
                deniedMessage = Lang.УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации;
                ApplicationLog.AddRecord(deniedMessage, ELogStatus.Information, "TeltaRex Commerce");
                MessageBoxShow(owner, deniedMessage);
                return false;
            }

            ApplicationLog.AddRecord(string.Format(Lang.ОдобреныПраваДляВыполненияОперацииПользователю, nameAccess, user.DisplayName), ELogStatus.Information, "TeltaRex Commerce");
            return true;
        }


        //===============================================================

        /// <summary>
        /// Вход пользователя.
        /// </summary>
        /// <param name="owner"> Владелец окна.</param>
        /// <param name="accessUserID"> ID пользователя.</param>
        /// <param name="isExtendAccess"> Если true то авторизация для расширения прав.</param>
        private static bool UserLogin(IWin32Window owner, out int accessUserID, bool isExtendAccess = false)
        {
            // An out parameter must be assigned on every path, so a cancelled login leaves the ID
            // at zero.
            accessUserID = 0;
            using (FAuthorization fAuthorization = new FAuthorization(isExtendAccess))
            {
                if (fAuthorization.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                // The ID is read before the using block disposes the form.
                accessUserID = fAuthorization.AccessUserID;
            }
            return true;
        }
    }
}
