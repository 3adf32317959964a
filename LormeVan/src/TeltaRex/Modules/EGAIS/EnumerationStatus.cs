using System;
using System.ComponentModel;
using System.Data;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// Status texts for incoming waybills (StatusTTN) and for return documents (StatusReturn).
    /// </summary>
    internal class EnumerationStatus
    {
        /// <summary>
        /// Falls back to the member name, or to the digits for a number with no member. For
        /// StatusTTN, 21 to 98 show as plain numbers.
        /// </summary>
        public static string GetDescription(Enum enumElement)
        {
            var memInfo = enumElement.GetType().GetMember(enumElement.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                var attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute),
                    false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            return enumElement.ToString();
        }


        /// <summary>
        /// The row needs StatusInt and Status columns. The number is written first and is kept even
        /// when it has no text.
        /// </summary>
        public static void GetStatusTTN(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusTTN)StatusInt);
        }

        public static void GetStatusTTN(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusTTN)StatusInt);
        }

        public static void GetStatusReturn(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusReturn)StatusInt);
        }

        public static void GetStatusReturn(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusReturn)StatusInt);
        }


        /// <summary>
        /// SendUTM takes 1 implicitly. All later members are explicit, so the sequence runs 0 to 18
        /// without gaps.
        /// </summary>
        /// <summary>Статус марки в EGAISExcise (0 продана, 1 вскрыта, 2 на балансе)</summary>
        public enum OperationStatus
        {
            Sold = 0,
            Open = 1,
            OnBalance = 2,
        }

        public enum StatusReturn
        {
            //Статусы документов возврат
            [Description("Новый документ")] New = 0,

            //отправка в УТМ
            [Description("Отправлен в ЕГАИС")] SendUTM,

            //УТМ приняла
            [Description("Прошел проверку ЕГАИС")]
            SendAccept = 2,

            //УТМ отказала
            [Description("Не прошел проверку ЕГАИС")]
            SendReject = 3,

            //Подтверждено
            [Description("Подтверждено в ЕГАИС")] UTMAccept = 4,
            //Отказ
            [Description("Отказ от ЕГАИС")] UTMReject = 5,
            //Подтверждено получателем
            [Description("Подтверждено получателем")] ConsigneAccept = 6,

            //Отказ от получателя
            [Description("Отказ от получателя")] ConsigneReject = 7,

            //Расхождение
            [Description("Расхождение  от получателя")] ConsigneDifference = 8,

            //Сохранено подтверждение расхождения
            [Description("Сохранено подтверждение расхождения")] SaveDiffernceAccept = 9,

            //Сохранен отказ от рахождения
            [Description("Сохранен отказ от рахождения")] SaveDifferenceReject = 10,

            //Отправлено подтверждение расхождения
            [Description("Отправлено подтверждение расхождения")] SendDiffernceAccept = 11,

            //Отправлен отказ от расхождения
            [Description("Отправлен отказ от рахождения")] SendDifferenceReject = 12,

            //Проведено с расхождением от отправителя
            [Description("Принята с расхождением")] DiffernceAccept = 13,

            //Отклонена от расхождения
            [Description("Распроведена по расхождению")] DifferenceReject = 14,

            //Отправлен отказ от проведения
            [Description("Отправлено распроведение")] SendActReject = 15,

            //Документ распроведен
            [Description("Документ распроведен")] UnConfirm = 16,

            //отказ в утм в проведении отказа от проведения
            [Description("Отказ ЕГАИС от распроведения")] UnConfirmRejectEGAIS = 17,

            //Отказ в проведении отказа от проведения поставщиком
            [Description("Отказ поставщика от распроведения")] UnConfirmRejectSupplier = 18
        }

        /// <summary>
        /// Most members are numbered implicitly from 0 in listing order. New is 0, Saved is 13,
        /// ErrSaved 14, UnConfirm 15 and ActRejectRejectSupplier 20. Adding or moving a member
        /// shifts every stored value after it, so new members belong at the end with explicit
        /// numbers.
        /// </summary>
        public enum StatusTTN
        {
            //Статусы документов ТТН
            [Description("В УТМ")] New,
            //Просмотрено
            [Description("Просмотрено")] Redact,
            //Отправка подтверждения
            [Description("Отправлено подтверждение в УТМ")]
            SendAccept,
            //Отправка отклонения
            [Description("Отправлено отклонение в УТМ")]
            SendReject,
            //отправка расхождения
            [Description("Отправлено расхождение в УТМ")] SendDifference,
            //УТМ проведен подтверждение акта
            [Description("Подтверждение прошло проверку")]
            AcceptedAcceptUTM,
            //УТМ проведен отказ
            [Description("Отклонение прошло проверку")]
            RejectedAcceptUTM,
            //УТМ проведен расхождение
            [Description("Расхождение прошло проверку")]
            DifferenceAcceptUTM,
            //Поставщик проведен
            [Description("Подтверждение принято в ЕГАИС")]
            AcceptedAccept,
            //поставщик проведен отказ
            [Description("Отклонение принято в ЕГАИС")]
            AcceptedReject,
            //поставщик проведен расхождение
            [Description("Расхождение принято поставщиком")]
            AcceptedDifference,
            //УТМ отказ по подтверждению-отправитель все проведено
            [Description("Отказ от УТМ")] RejectedUTM,
            //поставщик отказ по проведенному расхождению
            [Description("Отказ расхождения поставщиком")]
            RejectedSupplier,
            //закачка по подтверждению в базу данных
            [Description("Импортировано в базу")] Saved,
            //произошла ошибка при закачке по подтверждению
            [Description("При импорте в базу произошла ошибка. Подробности в лог файле")]
            ErrSaved,
            //Статус при распроведении ТТН
            [Description("ТТН распроведена")] UnConfirm,
            //Отправка отказа от акта
            [Description("Отправлен отказ от акта")]
            SendActRejectUTM,
            //УТМ Приняла отказ акта
            [Description("Отказ от акта прошел проверку")]
            ActRejectAcceptUTM,
            //УТМ отказала отказ акта
            [Description("Отказ от акта не прошел проверку")]
            ActRejectRejectUTM,
            //Поставщик приняла отказ акт
            [Description("Отказ от акта принят поставщиком")]
            ActRejectAcceptSupplier,
            //УТМ отказала Поставщику отказ акта
            [Description("Отказ от акта не принят поставщиком")]
            ActRejectRejectSupplier,
            // The waybill list (Purchases) and EditStatusTTN name the same numbers by the step reached
            [Description("Отправлено подтверждение в УТМ")] Posted = SendAccept,
            [Description("Отправлено отклонение в УТМ")] PostedError = SendReject,
            [Description("Отправлено расхождение в УТМ")] PostedRepeat = SendDifference,
            [Description("Подтверждение прошло проверку")] Sign = AcceptedAcceptUTM,
            [Description("Расхождение прошло проверку")] Confirmed = DifferenceAcceptUTM,
            [Description("Подтверждение принято в ЕГАИС")] SignFinish = AcceptedAccept,
            [Description("Отклонение принято в ЕГАИС")] AnotherSignMistake = AcceptedReject,
            [Description("Расхождение принято поставщиком")] Abbreviated = AcceptedDifference,
            [Description("Отказ от УТМ")] FormBError = RejectedUTM,
            [Description("Отказ расхождения поставщиком")] DivergenceError = RejectedSupplier,
            [Description("Отправлен отказ от акта")] RepealSent = SendActRejectUTM,
            [Description("Отказ от акта прошел проверку")] RepealTicket = ActRejectAcceptUTM,
            [Description("Отказ от акта не прошел проверку")] RepealTicketError = ActRejectRejectUTM,
            [Description("Отказ от акта принят поставщиком")] RepealFinish = ActRejectAcceptSupplier,
            [Description("Отказ от акта не принят поставщиком")] RepealError = ActRejectRejectSupplier,
            [Description("Совместная подача")] CoSubmission = 21,
            [Description("Совместная подача подтверждена")] CoSubmissionConfirm = 22,
            [Description("Не отправлено")] NoSend = 23,
            // Return, transfer and wholesale documents (EditStatusReturnTransfer, ReturnTransfer)
            [Description("Создан")] Create = 30,
            [Description("Документ не отправлен")] CreateError,
            [Description("Ожидает приемки")] WaitingReceipt,
            [Description("Ошибка ожидания приемки")] WaitingReceiptError,
            [Description("Подтвержден")] Confirm,
            [Description("Подтверждение получено")] ConfirmedReceived,
            [Description("Отклонен")] Rejected,
            [Description("Расхождение подтверждено")] ConfirmDifferencesSuccess,
            [Description("Ошибка подтверждения расхождения")] ConfirmDifferencesError,
            [Description("Расхождение отклонено")] RejectDifferencesSuccess,
            [Description("Ошибка отказа от расхождения")] RejectDifferencesError,
            [Description("Ожидает подтверждения расхождения")] WaitingConfirmDifferences,
            [Description("Ожидает отказа от расхождения")] WaitingRejectDifferences,
            [Description("Расхождение")] Differences,
            [Description("Отправлен отказ от подтверждения расхождения")] WaitingConfirmDifferencesRejectConfirm,
            [Description("Распроведен")] RejectConfirmSuccess,
            [Description("Ошибка распроведения")] RejectConfirmError,
            [Description("Получено подтверждение расхождения")] ConfirmDifferencesReceived,
            [Description("Отмена отправки подтверждения расхождения")] WaitingConfirmDifferencesÑanceltoSend,
            //Начат импорт в базу данных
            [Description("Начат импорт в базу данных")] NotSaved = 99
        }
    }
}
