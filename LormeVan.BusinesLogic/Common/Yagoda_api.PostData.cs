namespace LormeVan.BusinesLogic.API
{
    public partial class Yagoda_api
    {
        /// <summary>
        /// Отправка чека в сервис Ягода (SendOperation). Адрес и ответ этого запроса в коде нигде не указаны,
        /// поэтому чек не отправляется: сообщение в журнал, результат - неуспешно, начисления нет.
        /// </summary>
        private bool PostData(LormeVan.BusinesLogic.API.Yagoda.Common customer, out decimal sumPlus)
        {
            sumPlus = 0;
            AppLogs.MessageLog("Отправка чека в сервис Ягода недоступна в этой сборке программы.", ELogStatus.Warning, false);
            return false;
        }
    }
}
