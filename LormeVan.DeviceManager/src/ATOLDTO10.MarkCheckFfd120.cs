/*
 * Checks each goods row's marking code with the fiscal device, but only when the format version
 * field is 120; other versions return true at once. For each row it sets the code parameters,
 * starts validation, polls until the result is ready, then accepts or declines the code by the
 * result number. The first declined or unknown result returns false and leaves later rows
 * unchecked.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// status is sent unchanged as the marking code status for every row.
        /// </summary>
        private static bool CheckMarksFfd120(DataRow[] goods, int status = 1)
        {
            try
            {
                if (ffdVersion != 120) return true;
                // Clears any leftover validation result before the first mark is sent.
                FPC.clearMarkingCodeValidationResult();
                AppLogs.MessageLog("АТОЛ. Запущена проверка марок по ФФД 1.2", ELogStatus.Information);
                foreach (DataRow row in goods)
                {
                    string mark = row["Mark"].ToString();
                    if (string.IsNullOrWhiteSpace(mark)) continue;
                    // Codes of exactly 68 or 150 characters are skipped and never sent.
                    switch (mark.Length)
                    {
                        case 68:
                        case 150:
                            continue;
                        default:
                            break;
                    }

                    EMarkCodeType mct = MarkProduction.GetCodeType(mark);
                    // Only this code type is cut: a 100-character code is sent as its first 43
                    // characters, and a shorter one goes unchanged.
                    if (mct == EMarkCodeType.DataMatrix150) mark = mark.Length <= 43 ? mark : mark.Substring(0, 43);

                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT12_AUTO);
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE, mark);
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_STATUS, status);
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_WAIT_FOR_VALIDATION_RESULT, true);
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_PROCESSING_MODE, 0);
                    FPC.beginMarkingCodeValidation();

                    while (true)
                    {
                        // Polls with no delay, and leaves the loop only once the ready flag is
                        // true.
                        FPC.getMarkingCodeValidationStatus();
                        if (FPC.getParamBool(FPC.LIBFPTR_PARAM_MARKING_CODE_VALIDATION_READY))
                        {
                            break;
                        }
                    }
                    // Stored in a class field, so the last result stays readable after the method
                    // returns.
                    validationResult = (int)FPC.getParamInt(FPC.LIBFPTR_PARAM_MARKING_CODE_ONLINE_VALIDATION_RESULT);
                    string description = (string)FPC.getParamString(FPC.LIBFPTR_PARAM_MARKING_CODE_ONLINE_VALIDATION_ERROR_DESCRIPTION);
                    switch (validationResult)
                    {
                        // This case and the next four values all reach acceptance below; they
                        // differ only in the log tag.
                        case 15:
                            AppLogs.MessageLog($"АТОЛ. Результат проверки марки [{mark}]: {validationResult}[M+] ({description})", ELogStatus.Information);
                            break;

                        case 0:
                        case 3:
                        case 16:
                        case 19:
                            AppLogs.MessageLog($"АТОЛ. Результат проверки марки [{mark}]: {validationResult}[M] ({description})", ELogStatus.Information);
                            break;

                        // These results decline the code and clear the result before returning
                        // false.
                        case 1:
                        case 5:
                        case 7:
                        case 17:
                            AppLogs.MessageLog($"АТОЛ. Результат проверки марки [{mark}]: {validationResult}[M-] ({description})", ELogStatus.Information);
                            FPC.declineMarkingCode();
                            FPC.clearMarkingCodeValidationResult();
                            return false;

                        // Any other value returns false without declining or clearing the code.
                        default:
                            AppLogs.MessageLog($"АТОЛ. Результат проверки марки [{mark}]: {validationResult} ({description})", ELogStatus.Information);
                            return false;
                    }
                    // Each code is accepted before the next row starts its own validation.
                    FPC.acceptMarkingCode();
                }
                AppLogs.MessageLog("АТОЛ. Проверка марок завершена успешно.", ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false rather than rethrown.
                AppLogs.MessageLog(ex, "Метод [ATOLDTO10.CheckMarksFfd120]", ELogStatus.Information);
                return false;
            }
        }
    }
}
