namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Код запроса устройства к окну, выполняющему операцию (OperationData.SetResponse, OperationEventArgs.ResponseCode):
    /// 1 - ошибка, 2 - ход операции (как в FPanelBox); остальные - вопросы и сообщения окну кассы
    /// </summary>
    public enum EResponseCodeDevice
    {
        Undefined = 0,
        Error = 1,
        Process = 2,
        Delay = 3,
        Warning = 4,
        Message = 5,
        BoolFalse = 6,
        AskRequire = 7,
        Access_CashRegister = 8,
        FrontCancelOperation = 9,
        FrontDisplay = 10,
        GetTransactionNumber = 11,
        eDataRequiredForDeviceOperation = 12,
        /// <summary>Вопрос да/нет окну операции (ответ - OperationEventArgs.IsResult)</summary>
        QuestionYesOrNo = 13,
    }

    public partial class OperationData
    {
        /// <summary>
        /// Запрос устройства к окну операции; возвращает ответ подписчика (OperationEventArgs.IsResult)
        /// </summary>
        public bool SetResponse(string response, EResponseCodeDevice responseCode) => SetResponse(response, (int)responseCode);
    }
}
