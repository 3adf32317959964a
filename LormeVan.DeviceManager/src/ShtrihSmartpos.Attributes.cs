/*
 * Writes one receipt attribute through FPC, using the enum value itself as the tag number. Some
 * attributes are sent at once and others open a composite (STLV) tag. Others add a child tag to
 * that composite, and some add a child and then send the whole composite. The caller is expected
 * to open the composite first and end with a sending case. The device result goes into resultCode,
 * and CheckError turns it into the return value.
 */
using System;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        private bool SetAttribute(EReceiptProperty attributeNumber, string attributeValue)
        {
            switch (attributeNumber)
            {
                // These cases only fill the tag fields and break, so the plain FNSendTag after the
                // switch sends them.
                case (EReceiptProperty.RefundSignDoc):
                    FPC.Password = Convert.ToInt32(DEFAULT_PASSWORD);
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    break;
                case (EReceiptProperty.OperatorName):
                case (EReceiptProperty.OperatorIdentityNumber):
                    FPC.Password = Convert.ToInt32(DEFAULT_PASSWORD);
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    break;
                case (EReceiptProperty.SupplierIdentity):
                    FPC.Password = Convert.ToInt32(DEFAULT_PASSWORD);
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    // Unlike the cases above, this one is sent at once as a tag operation.
                    resultCode = Convert.ToInt32(FPC.FNSendTagOperation());
                    return CheckError(EventType.Standart);
                case (EReceiptProperty.AgentType):
                    FPC.Password = Convert.ToInt32(DEFAULT_PASSWORD);
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 0;
                    // Convert.ToInt32 turns null into 0 and throws on text that is not numeric or
                    // does not fit an int.
                    FPC.TagValueInt = Convert.ToInt32(attributeValue);
                    resultCode = Convert.ToInt32(FPC.FNSendTagOperation());
                    return CheckError(EventType.Standart);
                case (EReceiptProperty.SupplierData):
                case (EReceiptProperty.ForSendCheckMark):
                    FPC.Password = Convert.ToInt32(DEFAULT_PASSWORD);
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    // This only begins the composite, so it returns true without a device result;
                    // later cases add children to it.
                    FPC.FNBeginSTLVTag();
                    return true;
                case (EReceiptProperty.ValueSpecial):
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    FPC.FNAddTag();
                    // The tag number is switched after the child is added, so the composite goes
                    // out under 1260 rather than the child's number.
                    FPC.TagNumber = 1260;
                    resultCode = Convert.ToInt32(FPC.FNSendSTLVTagOperation());
                    return CheckError(EventType.Standart);
                // These add a child to the open composite and return true without any device
                // check; nothing is sent until a sending case runs.
                case (EReceiptProperty.SupplierPhone):
                case (EReceiptProperty.IdentityFOIV):
                case (EReceiptProperty.DateFoundationDoc):
                case (EReceiptProperty.NumberFoundationDoc):
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    FPC.FNAddTag();
                    return true;
                case (EReceiptProperty.SupplierName):
                    FPC.TagNumber = Convert.ToInt32(attributeNumber);
                    FPC.TagType = 7;
                    FPC.TagValueStr = attributeValue;
                    FPC.FNAddTag();
                    resultCode = Convert.ToInt32(FPC.FNSendSTLVTagOperation());
                    return CheckError(EventType.Standart);
            }
            // This is reached only by the cases that break and by values no case matches.
            resultCode = Convert.ToInt32(FPC.FNSendTag());
            return CheckError(EventType.Standart);
        }
    }
}
