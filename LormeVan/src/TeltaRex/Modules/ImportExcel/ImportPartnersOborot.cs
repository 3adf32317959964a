/*
 * Imports partner turnover from the rows of FImportExcel.DTViewData. Each row with a nonzero type
 * and sum gets a partner, either matched by code in TeltaRexData.Partners or newly added. For
 * types 1 and 2, the method also records a one-line operation on a placeholder good, saves it
 * through OperationHelper and, for positive sums, inserts a payment. Rows are handled in order,
 * and a failed save stops the whole import.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
   class ImportPartnersOborot
    {
       static public bool InsertPartners(int objectID = 1)
        {
            // Organizations are loaded first because each operation's organization is looked up in
            // TeltaRexData.Organizations.
            Organization_v3.GetOrganizations();
           // The good with code "1" serves as the single item of every generated operation. If it
           // is missing, it is created once before the loop.
           LormeVan.BusinesLogic.Good_v3 goodForFictitiousStart = TeltaRexData.Goods.FirstOrDefault(x => x.Code == "1");
           if (goodForFictitiousStart == null)
           {
               goodForFictitiousStart = new LormeVan.BusinesLogic.Good_v3();
               goodForFictitiousStart.Code = "1";
               goodForFictitiousStart.DisplayName = "Товар для создания фиктивной операции";
               goodForFictitiousStart.Add("Импорт из Excel. Оборот.");
           }
        
            int i = 0;
            int rowsCount = FImportExcel.DTViewData.Rows.Count;
           foreach (DataRow dr in FImportExcel.DTViewData.Rows)
            {
                i++;
                GlobalEvent.UpdateProgress(String.Format("Обработка строки: {0} из {1}", i, rowsCount));
                Partner_v3 partner = new Partner_v3();
               decimal oborot = 0;
                int docType = 0;
                foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
                {
                    switch (dc.ColumnName)
                    {
                        case "Код":
                            partner.Code = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? partner.GetMaxCode() : dr[dc].ToString());
                            break;
                        case "Имя":
                            partner.DisplayName = dr[dc].ToString();
                            partner.PrintName = dr[dc].ToString();
                            break;
                        case "Сумма":
                            Decimal.TryParse(dr[dc].ToString(), out oborot);
                            break;
                        case "Тип":
                            Int32.TryParse(dr[dc].ToString(), out docType);
                            break;
                    }
                }
                // Rows with no type, a type that does not parse, or a zero or unparsable sum are
                // skipped.
                if (docType == 0 || oborot == 0)
                   continue;

                partner.DisplayName = ConvertString.SafeSubstring(partner.DisplayName, 0, 255);
               partner.PrintName = ConvertString.SafeSubstring(partner.PrintName, 0, 255);
               // The row's type number is also stored on the partner as TypeID.
               partner.TypeID = docType;
               // Unlike the bonus import, the partner is matched by code only.
               var findPTN = Enumerable.FirstOrDefault<Partner_v3>(TeltaRexData.Partners, x => x.Code == partner.Code);

                if (findPTN == null)
                   partner.Add("Импорт партнеров из Excel");
               else
                   partner.ID = findPTN.ID;

               // Type 1 maps to operation type 2, and every other type maps to 1. For example, a
               // row of type 2 gives operation type 1.
               int operationType = docType == 1 ? 2 : 1;
               // Other nonzero types only create or match the partner, with no operation.
               if (docType == 1 || docType == 2)
                {
                    var dtWrk = new DataTable();
                    new MethodsOperations().GetDataTableOperations(ref dtWrk);

                   Partner_v3.GetAll();

                   // Код операции для любой организации. Берется ТА ИЛИ ДЕФОЛТНАЯ
                   OperationData _opData = new OperationData()
                   {
                        TypeOperation = operationType,
                        CurrentDocDate = DateTime.Now,
                        DocInDate = DateTime.Now,
                        DocInNote = string.Empty,
                        MachineName = Environment.MachineName,
                        Object = Enumerable.FirstOrDefault<Object_v3>(TeltaRexData.Objects, o => o.ID == objectID),
                        Partner = partner
                    };

                   // The organization comes from the object's OrganizationID, falling back to the
                   // first organization in the list.
                   _opData.Organization = Enumerable.FirstOrDefault<Organization_v3>(TeltaRexData.Organizations, x => x.ID == _opData.Object.OrganizationID);
                    if (_opData.Organization == null)
                    {
                        _opData.Organization = Enumerable.FirstOrDefault<Organization_v3>(TeltaRexData.Organizations);
                    }

                   // The OperationHelper is initialised with the operation type, the header data
                   // and 0 for its last argument. The row added to it below is what Save writes.
                   OperationHelper _opHelper = new OperationHelper().Init((ECodeOperationType)operationType, _opData, 0);
                   // Создадим операцию
                   Operation opPart = new Operation()
                   {
                        Good = goodForFictitiousStart,
                        AttributeID = 0,
                        PriceIn = operationType == 1 ? Math.Abs(oborot) : 0,
                        PriceOut = operationType == 2 ? Math.Abs(oborot) : 0,
                        PriceOutNotEdit = 0,
                        Discount = 0,
                        VatIn = operationType == 1 ? Math.Abs(oborot) : 0,
                        VatOut = operationType == 2 ? Math.Abs(oborot) : 0,
                        Quantity = 1,
                        CurrencyID = 1,
                        CurrencyValue = 1,
                        Note = "Операция создана автоматически при импорте оборота из Excel",
                        Status = 1,
                        Partner = partner,
                        GoodTotal = oborot
                    };
                   decimal freeOut = 0;
                    // The row is added through the purchase or sale method, depending on which
                    // ECodeOperationType value the number casts to.
                    switch ((ECodeOperationType)operationType)
                    {
                        case ECodeOperationType.Purchase:
                            _opHelper.AddRowPurchase(opPart, "");
                            break;
                        case ECodeOperationType.Out:
                            _opHelper.AddRowSale(opPart, ref freeOut, "");
                            break;
                    }

                   // Nothing is saved unless the helper's current table gained a row.
                   if (_opHelper.dtCurrent.Rows.Count > 0)
                   {
                       // A failed save returns false at once, and rows already processed stay
                       // saved.
                       if (!_opHelper.Save())
                            return false;
                       if (oborot > 0)
                       {
                           // The payment is inserted after Save, using the object's DocPrefix and
                           // _opData.BaseDocNumber, and only for positive sums.
                           Payments.InsertPayment(operationType, _opData.Object.DocPrefix, _opData.BaseDocNumber, partner.ID, _opData.Object.ID, oborot, 1, 1, "", "", "", null);
                       }
                   } 
                }

            }

           // The method returns true when every row was processed without a failed save.
           return true;
        }
    }
}
