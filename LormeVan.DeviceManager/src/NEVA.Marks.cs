using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        /// <summary>
        /// Установить переменные для алкогольной продукции.
        /// </summary>
        /// <param name="itemMark"></param>
        /// <returns></returns>
        private bool SetAlkoMark(ItemMark itemMark)
        {
            // Only the code length decides the EGAIS type here: 68 and 150 characters are tagged,
            // any other length returns false so the caller moves on.
            switch (itemMark.Value.Length)
            {
                case 68:
                    // Under ffdVersion 120 both alcohol lengths return true without setting
                    // anything, so CheckMark stops and neither SetMark115 nor SetMark120 runs.
                    if (this.ffdVersion == 120)
                        return true;
                    //работа с данными по ЕГАИС
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT_EGAIS_20);
                    break;
            
                case 150:
                    if (this.ffdVersion == 120)
                        return true;
                    //маркированная алкогольная продукция. работа с данными по ЕГАИС
                    FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT_EGAIS_30);
                    break;
                default:
                    return false;
            }
            // Code page 1251 bytes, passed after the type parameter set above; the default case
            // never reaches here.
            byte[] buffer = System.Text.Encoding.GetEncoding(1251).GetBytes(itemMark.Value);
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE, buffer);
            return true;
        }
        
        /// <summary>
        /// Установка отраслевого реквизита 1162:
        /// Обувь - MarkCodeType = 60 - реквизит устанавливается;
        /// Лекарства - MarkCodeType = 16 - ничего не устанавливается;
        /// Для остальной продукции возвращается false.
        /// </summary>
        /// <param name="itemMark"></param>
        /// <returns></returns>
        private bool SetMark1162(ItemMark itemMark)
        {
            switch (itemMark.MarkCodeType)
            {
                case  EMarkCodeType.Medicines:
                    return true;
                case EMarkCodeType.Footwear:
                    // SafeMark, not Value, goes into requisite 1162 for footwear.
                    var buffer = System.Text.Encoding.GetEncoding(1251).GetBytes(itemMark.SafeMark);
                    FPC.setParam((int)AttributeNumber.MarkGood, buffer);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Проверяем и при необходимости устанавливаем данные кода маркировки. 
        /// </summary>
        /// <param name="printItem"></param>
        /// <returns></returns>
        private bool CheckMark(ReceiptPrintItem printItem)
        {
            // A line without a mark needs no printer data and counts as passed.
            if (printItem.ItemMark == null)
                return true;
            // Order matters: each setter returns false only for goods it does not handle, so the
            // first true ends the chain.
            if (SetMark1162(printItem.ItemMark))
                return true;
            if (SetAlkoMark(printItem.ItemMark))
                return true;
            if (SetMark115(printItem))
                return true;
            return SetMark120(printItem);
        }
    }
}
