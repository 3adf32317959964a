using System.Data;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    public partial class MethodsOperations
    {
        /// <summary>
        /// Метод формирует набор данных для составного товара; печатные данные - в printData
        /// (форма AddRowProduction с dsReport для операций на TeltaRexData: остатки из opData.store,
        /// товары в printData.Goods). Здесь, а не в 017: остатки opData.store объявлены рядом с формами
        /// (009 MainAdditions.cs), которые их заполняют.
        /// </summary>
        public void AddRowProduction(OperationData opData, DataTable dtOperations, Good_v3 current, Operation op, int MaxDocNumber, PrintData printData, bool isNested = false)
        {
            decimal RoundSum = 0;
            int Doc = 0;
            if (current.TypeID != (int)EGoodType.GoodsSets) return;

            var goodStore = GoodStore.GetGoodStore(opData.store, current.ID, 0);
            if (goodStore == null) return;

            switch (opData.OperType)
            {
                case ECodeOperationType.Production:
                    Doc = MaxDocNumber;
                    if (isNested)
                    {
                        if (goodStore.Quantity >= op.Quantity)
                        {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.OperType, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);
                            goodStore.Quantity -= op.Quantity;
                            AddRowPrintData(printData, op);
                            return;
                        }
                        if (op.Quantity > 0)
                        {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.OperType, 0, EGoodType.Recipe), opData.CurrentDoc, 0, opData.Note, opData);
                            goodStore.Quantity += op.Quantity;
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.OperType, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);
                            goodStore.Quantity -= op.Quantity;
                            AddRowPrintData(printData, op);
                        }
                    }
                    else
                    {
                        AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                            opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 0, current.TypeID), opData.CurrentDoc, 0, opData.Note, opData);
                        goodStore.Quantity += op.Quantity;
                    }
                    break;

                case ECodeOperationType.Sale:
                    if (!CurrentSettings_v2.AutoProduction) return;

                    ApplicationLog.AddRecord("Запущено автоматическое производство", ELogStatus.Information, "TeltaRex Commerce");

                    opData.DocProduction = opData.DocProduction == 0 ? Operations.MaxDocNumber(opData.Object.ID, (int)ECodeOperationType.Production) : opData.DocProduction;
                    Doc = opData.DocProduction;
                    if (goodStore.Quantity >= op.Quantity)
                    {
                        if (isNested)
                        {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(ECodeOperationType.Production, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);
                            goodStore.Quantity -= op.Quantity;
                            AddRowPrintData(printData, op);
                        }
                        return;
                    }

                    if (op.Quantity > 0)
                    {
                        AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                            opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(ECodeOperationType.Production, 0, EGoodType.Recipe), opData.CurrentDoc, 0, opData.Note, opData);
                        if (isNested)
                        {
                            AddRowTableOperations(dtOperations, ref RoundSum, op, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op.Quantity,
                                opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(ECodeOperationType.Production, 0, EGoodType.GoodBase), opData.CurrentDoc, 0, opData.Note, opData);
                            goodStore.Quantity -= op.Quantity;
                        }
                        goodStore.Quantity += op.Quantity;
                        AddRowPrintData(printData, op);
                    }
                    break;

                default:
                    return;
            }

            foreach (Recipe item in current.Components)
            {
                var op_recipe = new Operation
                {
                    GoodID = item.ID,
                    Good = item,
                    DisplayName = item.DisplayName,
                    Measure = item.MeasureMain,
                    Quantity = op.Quantity * item.Quantity,
                    PriceIn = item.PriceIn
                };

                if (item.TypeID == (int)EGoodType.GoodsSets)
                {
                    AddRowProduction(opData, dtOperations, item, op_recipe, MaxDocNumber, printData, true);
                    continue;
                }

                AddRowTableOperations(dtOperations, ref RoundSum, op_recipe, Doc, (int)ECodeOperationType.Production, opData.Object.ID, op_recipe.Quantity,
                    opData.Object.DocPrefix, 0, opData.CurrentDocDate, 0, GetSign.SignDoc(opData.TypeOperation, 0, item.TypeID), opData.CurrentDoc, 0, opData.Note, opData);
                AddRowPrintData(printData, op_recipe);
            }
        }

        /// <summary>
        /// Товар строки в печатные данные, если его там ещё нет
        /// </summary>
        private void AddRowPrintData(PrintData printData, Operation op)
        {
            if (printData.Goods.Any(g => g.ID == op.Good.ID)) return;
            printData.Goods.Add(op.Good);
        }
    }
}
