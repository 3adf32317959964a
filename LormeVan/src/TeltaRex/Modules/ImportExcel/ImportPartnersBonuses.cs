/*
 * Imports partner bonus balances from the rows of FImportExcel.DTViewData. Each row with a nonzero
 * bonus sum is matched to an existing partner in TeltaRexData.Partners, first by code and then by
 * card number, or is added as a new partner. Its bonuses are then recorded through
 * Bonuses.InsertBonuse. Progress is reported for each row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel
{
   class ImportPartnersBonuses
    {
       static public bool InsertPartners()
       {
           int i = 0;
           int rowsCount = FImportExcel.DTViewData.Rows.Count;
           foreach (DataRow dr in FImportExcel.DTViewData.Rows)
           {
               i++;
               GlobalEvent.UpdateProgress(String.Format("Обработка строки: {0} из {1}", i, rowsCount));
               Partner_v3 partner = new Partner_v3();
               decimal bonuses = 0;
               foreach (DataColumn dc in FImportExcel.DTViewData.Columns)
               {
                   switch (dc.ColumnName)
                   {
                       case "Код":
                           // A blank code is replaced by the value from partner.GetMaxCode().
                           partner.Code = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? partner.GetMaxCode() : dr[dc].ToString());
                           break;
                       case "Имя":
                           partner.DisplayName = dr[dc].ToString();
                           partner.PrintName = dr[dc].ToString();
                           break;
                       case "Номер карты":
                           partner.CardNumber = (String.IsNullOrWhiteSpace(dr[dc].ToString()) ? string.Empty : dr[dc].ToString());
                           break;
                       case "Сумма бонусов":
                           // The sum is parsed with the current culture. If parsing fails, bonuses
                           // is set to 0, so the row is skipped below.
                           Decimal.TryParse(dr[dc].ToString(), out bonuses);
                           break;
                   }
               }
               if (bonuses == 0)
                   continue;
 
               // Names of 255 characters or more are cut to their first 255 characters.
               partner.DisplayName = partner.DisplayName.Length >= 255 ? partner.DisplayName.Substring(0, 255) : partner.DisplayName;
               partner.PrintName = partner.PrintName.Length >= 255 ? partner.PrintName.Substring(0, 255) : partner.PrintName;
              var findPTN = Enumerable.FirstOrDefault<Partner_v3>(TeltaRexData.Partners, x => x.Code == partner.Code);

               // The card number is used for matching only when no partner has the same code and
               // the row has a card number.
               if (findPTN == null && !String.IsNullOrWhiteSpace(partner.CardNumber))
               {
                   findPTN = Enumerable.FirstOrDefault<Partner_v3>(TeltaRexData.Partners, x => x.CardNumber == partner.CardNumber);
               }
               if (findPTN == null)
                   partner.Add("Импорт партнеров из Excel");
               else
               {
                   partner.ID = findPTN.ID;
                   // For an existing partner, only the card number is written back, and only when
                   // it differs. Names from the file are not applied.
                   if (partner.CardNumber != findPTN.CardNumber)
                   {
                       findPTN.CardNumber = partner.CardNumber;
                       findPTN.BeginEdit();
                       findPTN.Update("Импорт партнеров из Excel");
                       findPTN.EndEdit();
                   }
               }
              
              // The bonus is inserted for every row that reaches this point, whether the partner
              // is new or existing.
              Bonuses.InsertBonuse(partner.ID, bonuses, 0, "Импорт бонусов из Excel", "", EBonuseStatus.AsCurrentBonuse);
           }

           return true;
       }
    }
}
