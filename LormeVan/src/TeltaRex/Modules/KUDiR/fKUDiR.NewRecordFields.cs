/*
 * Declares static fields on fKUDiR, shared by every instance of the form, and CashBookNewRecord, a
 * field-only record with no behavior; BankComission, isPrintOrder and isBankComission appear in
 * both.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using FastReport.Utils;
using System.Data.Common;
using LormeVan.TeltaRex;
using FastReport.Data;

namespace LormeVan.TeltaRex.Modules.KUDiR {
    public partial class fKUDiR : LormeVan.UI.Components.ThemeForm {

        /// <summary>
        /// Static, so a single value is shared by all form instances and stays until reassigned; it
        /// starts at zero.
        /// </summary>
        public static decimal BankComission = 0;
        public static string AddCashType = string.Empty;
        public static int AddCashTypeInt = 0;
        public static bool isPrintOrder = false;
        public static bool isBankComission = false;
    }

    public class CashBookNewRecord {
        public int CashType;
        public string CashTypeText;
        public DateTime DateDoc;
        public int sign;
        public string signText;
        public decimal PaySum;
        public string Note;
        public int PayType;
        public string PayTypeText;
        public string ObjectText;
        public bool isPrintOrder;
        public string Poluchatel;
        public string DocUdost;
        public int UserOffer;
        public int PartnerOffer;
        public int ObjectID;
        public string UserOfferText;
        public bool isBankComission;
        public decimal BankComission;
    }

}
