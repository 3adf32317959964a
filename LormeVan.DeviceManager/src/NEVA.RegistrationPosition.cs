/*
 * Registers one receipt position on the fiscal device. Name, price, quantity, rounded sum, type,
 * payment sign, tax, measure and agent data are set as device parameters, then a single
 * registration call commits them, and the method returns CheckError's result.
 */
using FastReport.Utils;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        bool RegistrationPosition(ReceiptPrintItem printItem)
        {
            CheckMark(printItem);
            byte[] supplierInfo = null;
            // supplierInfo is filled here and must reach SendAgentData unchanged.
            GetAgentData(printItem, out supplierInfo);

            FPC.setParam(FPC.LIBFPTR_PARAM_COMMODITY_NAME, printItem.PrintName);
            FPC.setParam(FPC.LIBFPTR_PARAM_PRICE, Convert.ToDouble(printItem.PriceOut));
            FPC.setParam(FPC.LIBFPTR_PARAM_QUANTITY, Convert.ToDouble(printItem.Quantity));
            bool isGood = printItem.Good.TypeID == 8;
            // Rounds to cents with halves away from zero, so a price of 0.125 and a quantity of 1
            // gives 0.13.
            double sum = Convert.ToDouble(Math.Round(printItem.PriceOut * printItem.Quantity, 2, MidpointRounding.AwayFromZero));
            FPC.setParam(FPC.LIBFPTR_PARAM_POSITION_SUM, sum);
            FPC.setParam((int)AttributeNumber.TypeGood, printItem.FPID);
            FPC.setParam((int)AttributeNumber.TypePay, MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, isGood));
            FPC.setParam(FPC.LIBFPTR_PARAM_TAX_TYPE, GetVatGroup(printItem.VatGroupCode));
            SetMeasure(printItem);
            SendAgentData(printItem, supplierInfo);
            // Uses every parameter set above, so each setParam must come before this call.
            FPC.registration();
            return CheckError();
        }
    }
}
