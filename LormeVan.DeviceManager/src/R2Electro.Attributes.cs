/*
 * Passes receipt attributes to the FPC driver as numbered tags, choosing for each attribute the
 * tag type and whether the tag is sent alone, sent with FNSendTagOperation, or built up as a
 * composite STLV tag. Supplier data must arrive as SupplierData, then SupplierPhone, then
 * SupplierName, because the first opens the composite, the second only adds to it, and the last
 * adds and sends it. Driver results go to ResultCode and are judged by CheckError.
 */
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Windows.Forms;
using CsvHelper;
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using FastReport;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        #region Атрибуты

            /// <summary>
            /// Returns true without touching FPC when the printer is not online. SupplierData and
            /// SupplierPhone also return true unchecked. All other handled cases return the result
            /// of CheckError.
            /// </summary>
            private bool SetAttribute(EReceiptProperty attributeNumber, string attributeValue)
            {
                if (!IsOnlineFP) // Если не нужно отправлять значение атрибута в ФП
                    return true;

                switch (attributeNumber)
                {
                    case EReceiptProperty.RefundSignDoc:
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.TagNumber = (int)attributeNumber;
                        FPC.TagType = (int)EFSTagTypes.U;
                        FPC.TagValueStr = attributeValue;

                        // Breaking here sends the tag with FNSendTag below instead of
                        // FNSendTagOperation.
                        break;

                    case EReceiptProperty.OperatorName:
                    case EReceiptProperty.OperatorIdentityNumber:

                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.TagNumber = (int)attributeNumber;
                        FPC.TagType = (int)EFSTagTypes.U;
                        FPC.TagValueStr = attributeValue;

                        break;

                    case EReceiptProperty.SupplierIdentity:
                    case EReceiptProperty.IdentityFOIV:
                    case EReceiptProperty.DateFoundationDoc:
                    case EReceiptProperty.NumberFoundationDoc:
                    case EReceiptProperty.ValueSpecial:
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.TagNumber = (int)attributeNumber;
                        FPC.TagType = (int)EFSTagTypes.U;
                        FPC.TagValueStr = attributeValue;
                        // These tags are sent at once, each with its own error check.
                        ResultCode = FPC.FNSendTagOperation();

                        return CheckError(EventType.Standart);

                    case EReceiptProperty.AgentType:
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.TagNumber = (int)attributeNumber;
                        FPC.TagType = (int)EFSTagTypes.U8;
                        // Convert.ToInt32 throws FormatException on non-numeric text and gives 0
                        // for null, before the driver is called.
                        FPC.TagValueInt = Convert.ToInt32(attributeValue);
                        ResultCode = FPC.FNSendTagOperation();

                        return CheckError(EventType.Standart);

                    case EReceiptProperty.SupplierData:
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.TagNumber = (int)attributeNumber;
                        // Opens the composite that SupplierPhone and SupplierName fill. They do
                        // not set the password again, so this case must come first.
                        FPC.FNBeginSTLVTag();

                        return true;

                    case EReceiptProperty.SupplierPhone:
                        FPC.TagNumber = (int)attributeNumber;
                        FPC.TagType = (int)EFSTagTypes.U;
                        FPC.TagValueStr = attributeValue;
                        FPC.FNAddTag();

                        return true;

                    case EReceiptProperty.SupplierName:
                        FPC.TagNumber = (int)attributeNumber;
                        FPC.TagType = (int)EFSTagTypes.U;
                        FPC.TagValueStr = attributeValue;
                        FPC.FNAddTag();
                        // Adding the name also sends the composite, so SupplierName must be the
                        // last supplier child.
                        ResultCode = FPC.FNSendSTLVTagOperation();

                        return CheckError(EventType.Standart);

                }

                // Reached by RefundSignDoc, OperatorName and OperatorIdentityNumber, whose fields
                // were filled in the switch.
                ResultCode = FPC.FNSendTag();

                return CheckError(EventType.Standart);
            }
        #endregion
    }
}
