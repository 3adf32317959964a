using System.Data;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// Проверка кода маркировки алкогольной продукции
        /// </summary>
        /// <param name="good">Строка из таблицы SaleTranEntity</param>
        private static bool SetAlkoMark(DataRow good)
        {
            // The mark format is chosen by its length alone: only 150 and 68 characters count as
            // alcohol codes, any other length returns false so the caller tries the next format.
            switch (good["Mark"].ToString().Length)
            {
                case 150: //ЕГАИС 3.0
                    // Under fiscal data format 1.2 an alcohol code is not sent in the older
                    // format, yet true is still returned so the caller stops and no newer-format
                    // send follows.
                    if (ffdVersion == 120) return true;
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT_EGAIS_30);
                    break;
                case 68: //ЕГАИС 2.0
                    if (ffdVersion == 120) return true;
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT_EGAIS_20);
                    break;
                default:
                    return false;
            }
            // The alcohol code is passed as bytes in Windows-1251, not as a string, after its type
            // has been set above.
            byte[] code = System.Text.Encoding.GetEncoding(1251).GetBytes(good["Mark"].ToString());
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE, code);
            return true;
        }
        /// <summary>
        /// Проверка кода маркировки по формату ФФД 1.1
        /// </summary>
        /// <param name="good">Строка из таблицы SaleTranEntity</param>
        private static bool CheckMark(DataRow good, int status = 1)
        {
            //Если строка товара не маркируемая             
            if (string.IsNullOrWhiteSpace(good["Mark"].ToString())) return true;
            //Установка кода маркировки алкогольной продукции
            if (SetAlkoMark(good)) return true;
            //Установка кода маркировки обуви
            if (SetMark115(good)) return true;
            //ФФД 1.2
            return SetMark120(good, status);
        }
        /// <summary>
        /// Передачу кодов маркировки (без проверки на бэке)
        /// </summary>
        /// <param name="good">Строка из таблицы SaleTranEntity</param>
        /// <param name="status">Статус передаваемой позиции (1 – для контроля, 5 – результат контроля, 31 – сообщение об оборота, устанавливается по умолчанию)</param>
        /// <returns></returns>
        private static bool SetMark120(DataRow good, int status)
        {
            if (ffdVersion != 120) return true;
            // Lines without a PropertyType value send no code but still count as success.
            if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString())) return true;
            string mark = good["Mark"].ToString();
            // Cigarette codes longer than 43 characters keep only their first 43; shorter ones
            // pass unchanged.
            if (MarkProduction.GetCodeType(mark) == EMarkCodeType.Cigarette) //если сигарета режем код
                mark = mark.Length <= 43 ? mark : mark.Substring(0, 43);
            AppLogs.MessageLog("АТОЛ. Передача значения марки по ФФД 1.2");
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE, mark);
            //если нет кода обработки указать, если есть шоп-сервер ставим статус 5 при котором код проверится на бэке
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_STATUS, status);
            // validationResult is a class-level value shared by every line, not set from this row.
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_ONLINE_VALIDATION_RESULT, validationResult);
            //У нас без проверки, 0
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_PROCESSING_MODE, 0);
            return true;
        }
    }
}
