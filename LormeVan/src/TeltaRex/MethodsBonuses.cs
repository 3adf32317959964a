/*
 * Applies a partner's bonus change after an operation, picking the bonus service from current
 * settings. For the external services it calls a remote API first, then records the change locally
 * through Bonuses.InsertBonuse. A failed remote call is logged and marks the local record with
 * status ERROR; it does not stop the record being written.
 */
namespace LormeVan.TeltaRex
{
    using LormeVan.BusinesLogic;
    using LormeVan.BusinesLogic.API;
    using LormeVan.BusinesLogic.TelraTix;
    using System;

    public class MethodsBonuses
    {
        private string ApiKey { get; set; }
        private string CompanyID { get; set; }

        /// <summary>
        /// Credentials are read once here and used only by the UDS_Game branch, so later changes to
        /// these settings do not reach an existing instance.
        /// </summary>
        public MethodsBonuses()
        {
            ApiKey = CurrentSettings_v2.BonusesServiceAPIKey;
            CompanyID = CurrentSettings_v2.BonusesServiceCompanyID;
        }

        /// <summary>
        /// The TelraTix and default branches pass and store currentSum with its sign; UDS_Game
        /// ignores the sign.
        /// </summary>
        public void AddBalance(OperationData opData, decimal currentSum, decimal Total)
        {
            if (!CurrentSettings_v2.UseBonuses) return;

            EBonuseStatus auri = EBonuseStatus.OK;

            switch ((EBonusesService)CurrentSettings_v2.BonusesService)
            {
                case EBonusesService.UDS_Game:

                    // UDS_Game uses only the magnitude: the API gets the absolute value and the
                    // local record stores its negation, so 50 and -50 are both recorded as -50.
                    currentSum = Math.Abs(currentSum);

                    UDSGame_api api = new UDSGame_api(ApiKey, CompanyID);

                    if (api.GetOperation(opData.Partner.Phone, Total, currentSum) == null)
                    {
                        ApplicationLog.AddRecord($"Неуспешное изменение бонусов {currentSum:0.00} на счете партнера [{opData.Partner.Phone}]", ELogStatus.Error);
                        auri = EBonuseStatus.ERROR;
                    }

                    // A zero sum still reaches the API above but leaves no local record.
                    if (currentSum != 0)
                    {
                        currentSum = -currentSum;
                        Bonuses.InsertBonuse(opData.Partner.ID, currentSum, opData.Object.ID, $"Код оплаты: [{opData.Partner.Phone}]. Автоматическое изменение бонусов [Модуль Магазин]", string.Empty, auri);
                    }


                    break;
                case EBonusesService.TelraTix:
                    if (currentSum == 0) return;

                    // A card number that is blank or 8 characters or fewer skips both the remote
                    // call and the local record.
                    if (string.IsNullOrWhiteSpace(opData.Partner.CardNumber) || opData.Partner.CardNumber.Length <= 8)
                    {
                        AppLogs.MessageLog("Отсутствует номер карты партнёра или номер имеет не корректную длинну. Обновление баланса бонусов невозможно.");
                        break;
                    }

                    bool immediatePosting = false;

                    if (currentSum >= 0)
                    {
                        immediatePosting = !CurrentSettings_v2.TelraTixDelayedSending;
                        // For a non-negative change under this country setting, a document total
                        // below 1 ends the method before any remote call or record.
                        if (CurrentSettings_v2.Country == 3 && opData.TotalSum < 1)
                        {
                            ApplicationLog.Add(Resources.Lang.БонусыНеБудутНачисленыСуммаДокументаМеньше, new object[] { opData.TotalSum, 1 });
                            return;
                        }
                    }

                    if (!MethodsTelraTix.AddBalance(opData.Partner.CardNumber, opData.Partner.Phone, currentSum, opData.Object.DisplayName))
                    {
                        ApplicationLog.AddRecord($"Неуспешное изменение бонусов {currentSum:0.00} на счете партнера [{opData.Partner.CardNumber}] для МегаХенд", ELogStatus.Error);
                        auri = EBonuseStatus.ERROR;
                    }

                    // Written even after a failed remote call, using the card number and phone
                    // joined by a pipe as the reference.
                    Bonuses.InsertBonuse(opData.Partner.ID, currentSum, opData.Object.ID, $"Автоматическое изменение бонусов [Модуль Магазин]", opData.Partner.CardNumber + "|" + opData.Partner.Phone, auri);

                    break;
                default:

                    // Other services get only a local record, always with status OK.
                    if (currentSum == 0) return;

                    Bonuses.InsertBonuse(opData.Partner.ID, currentSum, opData.Object.ID, $"Автоматическое изменение бонусов [Модуль Магазин]", string.Empty, auri);

                    break;
            }
        }
    }
}
