using System.Collections.Generic;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using Xunit;

namespace LormeVan.Devices.Tests
{
    [Collection("Devices")]
    public class PaySplitTests
    {
        public PaySplitTests()
        {
            CurrentSettings_v2.ActiveUser = new User_v3 { PrintName = "Кассир" };
        }

        [Fact]
        public void CashIsCarriedToTheNextRegisterWhenTheCardCoversTheFirst()
        {
            var card = new Payment_v2((int)ECodeTypePay.Card) { PaySum = 20 };
            var cash = new Payment_v2((int)ECodeTypePay.Cash) { PaySum = 100 };
            var data = new Scripts.DataTemplate
            {
                PrintGroups = "1",
                PositionDevice = 1,
                opData = new OperationData
                {
                    PrintItems = new List<ReceiptPrintItem> { new ReceiptPrintItem { Total = 20, Operation = new Operation { GroupID = 1 } } },
                    Payments = new List<Payment_v2> { card, cash }
                }
            };

            PrinterService.ReCalcPaySum(new PrinterDevice(), data, 2);

            Assert.Equal(20, card.PaySum);
            Assert.Equal(0, cash.PaySum);
            Assert.Equal(100, cash.SumGroupPay);
        }
    }
}
