/*
 * Sets one fiscal attribute on the ShtrihM driver object FPC and sends it, logging each attempt.
 * Most attributes are sent alone, and the result code goes through CheckError. Supplier data is
 * sent as one composite tag built over three calls in a fixed order: SupplierData opens it,
 * SupplierPhone adds to it, and SupplierName adds the last part and sends it.
 */
using System;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        private bool SetAttribute(AttributeNumber attributeNumber, string attributeValue)
        {
            // When the device is offline, nothing reaches the driver and the call counts as
            // success.
            if (!IsOnlineFP) return true;

            var message = $"ШтрихМ. Передача в чек аттрибута {attributeNumber}({(int)attributeNumber}) со значением [{attributeValue}].";

            switch (attributeNumber)
            {
                // These three cases only fill a string tag (type 7) and break to the shared
                // FNSendTag call at the end.
                case AttributeNumber.RefundSignDoc:
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = (int)attributeNumber;
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    break;
                case AttributeNumber.OperatorName:
                case AttributeNumber.OperatorIdentityNumber:
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = (int)attributeNumber;
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    break;
                case AttributeNumber.SupplierIdentity:
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = (int)attributeNumber;
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    AppLogs.MessageLog(message, ELogStatus.Success, false);
                    ResultCode = FPC.FNSendTagOperation();
                    return CheckError(EventType.Standart);
                case AttributeNumber.AgentType:
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = (int)attributeNumber;
                    FPC.TagType = 0;
                    // A non-numeric value makes Convert.ToInt32 throw, and a null string gives 0.
                    FPC.TagValueInt = Convert.ToInt32(attributeValue);
                    AppLogs.MessageLog(message, ELogStatus.Success, false);
                    ResultCode = FPC.FNSendTagOperation();
                    return CheckError(EventType.Standart);
                case AttributeNumber.SupplierData:
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = (int)attributeNumber;
                    // Opens the composite tag, but nothing is sent yet, so the method returns true
                    // without reading a result code.
                    FPC.FNBeginSTLVTag();
                    AppLogs.MessageLog(message, ELogStatus.Success, false);
                    return true;
                case AttributeNumber.SupplierPhone:
                    // The password is not set here, so this relies on the earlier SupplierData
                    // call having set it.
                    FPC.TagNumber = (int)attributeNumber;
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    AppLogs.MessageLog(message, ELogStatus.Success, false);
                    FPC.FNAddTag();
                    return true;
                case AttributeNumber.SupplierName:
                    FPC.TagNumber = (int)attributeNumber;
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    AppLogs.MessageLog(message, ELogStatus.Success, false);
                    FPC.FNAddTag();
                    // SupplierName must come last, because only this case sends the composite tag,
                    // and its result is checked.
                    ResultCode = FPC.FNSendSTLVTagOperation();
                    return CheckError(EventType.Standart);
            }

            // Reached by the cases that break and by any attribute not listed in the switch.
            AppLogs.MessageLog(message, ELogStatus.Success, false);
            ResultCode = FPC.FNSendTag();
            return CheckError(EventType.Standart);
        }
    }
}
