/*
 * Closes beer batches in the local stock ledger once a write-off act from register 1 has been
 * accepted. Apply validates the act, reads its positions from the stored file, and groups them by
 * good and FormB certificate. For each group it writes one minus-sign ActApply row, sized against
 * the local remainder. A failure in one group is recorded as a text line and the loop moves on,
 * and BuildMessage turns the counts and lines into a single summary.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions
{
    /// <summary>
    /// Закрытие партий пива по акту списания с 1 регистра (по справкам из XML).
    /// Закрывает партии ЛС (UTMProductsForCharge) по остаткам в учётном разрезе.
    /// </summary>
    public static class BeerPartyClose
    {
        /// <summary>
        /// Returns early with only Error set when the act is null, of another type, not yet
        /// Received, or without a saved edit record. In those cases Message stays null.
        /// </summary>
        public static BeerPartyCloseResult Apply(WriteCharge act)
        {
            var result = new BeerPartyCloseResult();

            if (act == null)
            {
                result.Error = "Акт не выбран.";
                return result;
            }

            if (act.TypeInt != (int)MDEnums.TypeChargeProductWriteChargeShop.WriteCharge1)
            {
                result.Error = "Закрытие партий доступно для списания с 1 регистра.";
                return result;
            }

            if (act.StatusInt != (int)EnumerationStatusActWriteCharge.StatusActWriteCharge.Received)
            {
                result.Error = "Акт ещё не принят в ЕГАИС.";
                return result;
            }

            if (act.BaseEditDoc == 0)
            {
                result.Error = "У акта нет сохранённой записи.";
                return result;
            }

            act.DeserializeFile(out FileActChargeWrite_v2 data);
            if (data?.Positions == null)
            {
                result.Error = "Не удалось прочитать позиции акта.";
                return result;
            }

            var shopId = CurrentSettings_v2.Egais_ObjectID;

            // Skips positions that are null, have a blank FormB, or have a GoodID that is not
            // positive. FormB is trimmed, so " X " and "X" fall into the same group.
            var lines = data.Positions
                .Where(p => p != null && !string.IsNullOrWhiteSpace(p.FormaB) && p.GoodID > 0)
                .GroupBy(p => (GoodId: p.GoodID, FormB: p.FormaB.Trim()));

            // Both values are declared once and passed by ref to the Try methods, and each is read
            // only after its Try call has returned true.
            bool exists = false;
            decimal remainder = 0M;

            //Группируем по партиям (одна ПР может быть по разным товарам).
            //Закрываем до остатка в этом акте; если в справке количество совпадает - до нуля.
            foreach (var group in lines)
            {
                var formB = group.Key.FormB;
                var goodId = group.Key.GoodId;

                // When the check reports an existing write-off for this edit document,
                // certificate, good and shop, the group is counted as already closed and skipped.
                if (!OperationAlcohol.TryExistsWriteOff(act.BaseEditDoc, formB, goodId, shopId, ref exists))
                {
                    result.Lines.Add($"{formB}: не удалось проверить, закрыта ли партия");
                    continue;
                }

                if (exists)
                {
                    result.AlreadyClosedCount++;
                    continue;
                }

                if (!OperationAlcohol.TryGetFormBRemainder(formB, goodId, shopId, ref remainder))
                {
                    result.Lines.Add($"{formB}: не удалось прочитать остаток партии");
                    continue;
                }

                // A zero or negative local remainder is skipped silently, adding neither a count
                // nor a line.
                if (remainder <= 0)
                    continue;

                var sumDoc = group.Sum(p => p.Quantity);
                //В ЕГАИС уходит закрытие партии целиком (на всю владельческую) - закрываем весь остаток в узле.
                var fullyConfirmed = group.Any(p => p.QuantityReg > 0 && p.Quantity >= p.QuantityReg);
                var toClose = fullyConfirmed ? remainder : Math.Min(sumDoc, remainder);

                if (toClose <= 0)
                    continue;

                var row = new OperationAlcohol
                {
                    OperType = ECodeOperationType.ActApply,
                    ObjectID = shopId,
                    DocEditID = act.BaseEditDoc,
                    GoodID = goodId,
                    FormB = formB,
                    Quantity = toClose,
                    Sign = ESign.Minus,
                    CreatedDateTime = DateTime.Now,
                    Status = true
                };

                if (!row.Add())
                {
                    result.Lines.Add($"{formB}: не удалось записать закрытие");
                    continue;
                }

                result.ClosedCount++;
                // The first non-blank good name in the group labels the report line, and the
                // quantity is printed with up to three decimals.
                var goodName = group.Select(p => p.GoodName).FirstOrDefault(n => !string.IsNullOrWhiteSpace(n));
                result.Lines.Add(string.IsNullOrWhiteSpace(goodName)
                    ? $"{formB}: {toClose:0.###}"
                    : $"{formB} ({goodName}): {toClose:0.###}");
            }

            result.Message = BuildMessage(act.OperNumber, result);
            return result;
        }

        /// <summary>
        /// Picks one message in priority order: the error, then the closed list (which may include
        /// failure lines, because Lines holds both), then failures alone, then the already-closed
        /// count, and finally the note that there is nothing to close.
        /// </summary>
        private static string BuildMessage(int operNumber, BeerPartyCloseResult result)
        {
            if (!string.IsNullOrWhiteSpace(result.Error))
                return result.Error;

            if (result.ClosedCount > 0)
            {
                var sb = new StringBuilder();
                sb.AppendLine($"По акту № {operNumber} закрыты партии пива:");
                foreach (var line in result.Lines)
                    sb.AppendLine(line);

                if (result.AlreadyClosedCount > 0)
                    sb.Append($"Уже были закрыты ранее: {result.AlreadyClosedCount}.");

                return sb.ToString().Trim();
            }

            if (result.Lines.Count > 0)
                return $"Акт № {operNumber}. Не все партии удалось закрыть.\r\n" +
                       string.Join("\r\n", result.Lines);

            if (result.AlreadyClosedCount > 0)
                return $"Партии по акту № {operNumber} уже закрыты.";

            return $"По справкам акта № {operNumber} локальный остаток уже нулевой. " +
                   "Закрывать нечего.";
        }
    }

    /// <summary>
    /// Outcome of Apply. Lines holds success and failure entries in group order, and Message is
    /// filled only when Apply runs to the end.
    /// </summary>
    public class BeerPartyCloseResult
    {
        public int ClosedCount { get; set; }

        public int AlreadyClosedCount { get; set; }

        public string Error { get; set; }

        public string Message { get; set; }

        public System.Collections.Generic.List<string> Lines { get; } =
            new System.Collections.Generic.List<string>();
    }
}
