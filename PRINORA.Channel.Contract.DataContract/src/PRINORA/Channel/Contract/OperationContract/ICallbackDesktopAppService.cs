using System.ServiceModel;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.ConnectionResponse;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.License;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;

namespace PRINORA.Channel.Contract.OperationContract
{
    /// <summary>
    /// Callback functionality of Pubic desktop service to AppClient
    /// </summary>
    [ServiceContract]
    public interface ICallbackDesktopAppService
    {
        /// <summary>
        /// Метод получения идентификатора GUID подключения
        /// </summary>
        /// <returns>Идентификатор GUID подключения</returns>
        [OperationContract(IsOneWay = false)]
        string GetIdentificator();

        /// <summary>
        /// Обновляет отображаемую дату следующего запуска
        /// задачи на клиенте после обновления данных
        /// </summary>
        /// <param name="jobId"> Идентификатор задачи, 
        /// отображаемая дата которого обнавилась на сервере</param>
        /// <param name="schedulePoints">Новая дата</param>
        [OperationContract(IsOneWay = true)]
        void UpdateJobSchedulePoint(int jobId, NextExecutionPoint[] schedulePoints);

        /// <summary>
        ///  Меняет состояние задачи с сервера
        /// </summary>
        /// <param name="jobId">Идентификатор задачи, которой нужно изменить состояние</param>
        /// <param name="status">Состояние, которое нужно установить задаче </param>
        [OperationContract(IsOneWay = true)]
        void UpdateJobStatus(int jobId, JobStatus status, string message = null);
        
        /// <summary>
        /// Обновляет детали лога связанные с текущей операцией резервного копирования
        /// </summary>
        /// <param name="jobId"> Денетификатор задачи</param>
        /// <param name="bakupId">Идентификатор операции резервного копирования</param>
        [OperationContract(IsOneWay = true)]
        void UpdateJobLogDetail(int jobId, long bakupId);

        /// <summary>
        /// Client 1449
        /// Метод вызывается при начале обработки команды на рестор из локального кэша резервной копии
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентифик` резервной копии</param>
        /// <param name="fileName">Путь к файлу локального кэша</param>
        /// <param name="percentOfDownload">Процент скачивания</param>
        [OperationContract(IsOneWay = true)]
        void StartFileDownload(long backupObjectId, string fileName, double percentOfDownload);

        /// <summary>
        /// Client 1450
        /// Метод вызывается по окончании обработки команды на рестор из локального кэша резервной копии
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>
        /// <param name="downloadEndInfo">Информация о результатах работы</param>
        [OperationContract(IsOneWay = true)]
        void CloseDownloadSession(long backupObjectId, DownloadEndInfo downloadEndInfo);

        /// <summary>
        /// Передаёт координаты прогрессбара выполнения скачки резервной копии из локального кэша для рестора
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>
        /// <param name="percentOfDownload">Процент скачивания</param>
        /// <param name="isRestoreProcess">Истина, если происходит распаковка резервной копии</param>
        [OperationContract(IsOneWay = true)]
        void ProgressDownload(long backupObjectId, double percentOfDownload, bool isRestoreProcess);
        
        /// <summary>
        ///    Client 1452
        ///    Выполняется при начале распаковки бэкапа для рестора
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>
        [OperationContract(IsOneWay = true)]
        void DecompressStart(long backupObjectId);

        /// <summary>
        ///    Client 1453
        ///    Выполняется по окончании распаковки бэкапа для рестора
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>
        [OperationContract(IsOneWay = true)]
        void DecompressEnd(long backupObjectId);

        /// <summary>
        /// Передаёт позицию прогрессбара рестора
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>
        /// <param name="percentOfBackup">Процент распакованной резервной копии</param>
        [OperationContract(IsOneWay = true)]
        void ProgressRestore(long backupObjectId, double percentOfBackup);
        
        /// <summary>
        /// Client 1455
        /// Выполняется при начале обработки рестора 
        /// </summary>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>        
        [OperationContract(IsOneWay = true)]
        void StartRestore(long backupObjectId);

        /// <summary>
        /// Client 1456
        /// Выполняется по окончании распаковки бэкапа для рестора
        /// </summary>
        /// <param name="processId">Уникальный идентификатор рестора</param>
        /// <param name="backupObjectId">backupObjectId Идентификатор резервной копии</param>
        /// <param name="actionResult">Код завершения рестора</param>
        /// <param name="errorMessage"> Сообщение об ошибке, если есть</param>
        [OperationContract(IsOneWay = true)]
        void EndRestore(string processId, long backupObjectId, ActionResult actionResult, string errorMessage);

        /// <summary>
        /// Client 1127
        /// Выполняется после того, как сервер запустил выполнение задачи в ответ на общий запрос
        /// </summary>
        /// <param name="key">Уникальный идентификатор запроса</param>
        /// <param name="jobId">Идентификатор задачи</param>
        /// <param name="backupId">Идентификатор созданной бэкап-записи (равен 0, если произошла ошибка</param>
        /// <param name="state">Состояние запроса</param>
        [OperationContract(IsOneWay = true)]
        void NotifyJobStartedManually(string key, int jobId, long backupId, JobStartManuallyResultState state);

        /// <summary>
        /// Client 1183
        /// Старт в случае обновления лицензии, например, истёк срок лицензии и делают еще бесплатный месяц
        /// или не обновилась статистика диска резервных копий, при этом запустилась резервная копия и зависла в операции
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void StopService();

        /// <summary>
        /// Pings this instance.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Ping();

        /// <summary>
        /// Notifies that new backup job was created.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NewJob(int jobId);

        /// <summary>
        /// Not real used functionality
        /// You must call server method 'CanUpdateReportPassed'
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void CanUpdate();
        
        /// <summary>
        /// This member has no OperationContract attribute, so WCF leaves it out of the callback
        /// contract. The service cannot invoke it on the client through the duplex channel, and no
        /// message is ever sent for it.
        /// </summary>
        bool ExistOpenedClient();
        
        /// <summary>
        /// Прекращает работу службы.
        /// </summary>
        /// <returns> Код выхода из приложеия</returns>
        [OperationContract(IsOneWay = false)]
        int Kill(bool runUpdateRestartScript);

        /// <summary>
        /// Запускает процесс журнала
        /// </summary>
        /// <param name="pathOfConfiguration">путь до LogConfiguration</param>
        [OperationContract(IsOneWay = false)]
        void ActiveLog(string pathOfConfiguration);

        /// <summary>
        /// Останавливает процесс журнала
        /// </summary>
        /// <param name="pathOfConfiguration">путь до LogConfiguration</param>
        [OperationContract(IsOneWay = false)]
        void DeactiveLog(string pathOfConfiguration);

        /// <summary>
        /// Метод, который информирует клиент о посылаемой лицензии по запросу со стороны клиента
        /// </summary>
        /// <param name="licenseInfo">Посылаемая лицензия</param>
        [OperationContract(IsOneWay = false)]
        void UpdateLicense(LicenseInfo licenseInfo);

        /// <summary>
        /// метод в котором возвращается результат операции с json файлом
        /// </summary>
        /// <param name="configurationInfo"> конкретный объект Клиента с резульатом операции</param>
        [OperationContract]
        void OperationConfigurationFinished(InoutConfigurationInfo configurationInfo);

        /// <summary>
        /// метод в котором возвращается информация о валидных email"ах, полученная в процессе проверки
        /// </summary>
        /// <param name="emailResultInfos"> массив объектов Клиента с резульатом операции</param>
        [OperationContract]
        void UpdateEmailValidationInfo(ValidationEmailResultInfo[] emailResultInfos);

        /// <summary>
        /// Метод установки результата проверки оповещения о недоступности хостов
        /// </summary>
        [OperationContract]
        void ErrorChangeDownAlertState(
            string errorMessage, 
            bool isActiveDownAlert, 
            string emailList
        );

        /// <summary>
        /// Unlike the one-way callbacks above, this is request-reply, because OperationContract
        /// defaults IsOneWay to false. The service's call blocks until the client's handler
        /// returns, and an exception in that handler reaches the service as a fault. Making it
        /// one-way changes the message exchange, so both sides must be built from the same
        /// contract.
        /// </summary>
        [OperationContract]
        void OnLazyUpdateJob(ConnectionResponseInfo connectionResponseInfo);
    }
}
