using System.Collections.Generic;
using LormeVan.BusinesLogic;
using LormeVan.Modules.FrontOffice;
using Xunit;

namespace LormeVan.Tests
{
    public class FrontAccessTests
    {
        [Fact]
        public void RightGrantedToTheCashierPassesWithoutAskingAnotherUser()
        {
            CurrentSettings_v2.ActiveUser = new User_v3();
            int user = CurrentSettings_v2.ActiveUser.ID;
            TeltaRexData.Configurations = new List<Configuration_v2>
            {
                new Configuration_v2 { KeyName = "AllowRefund", KeyValue = "True", UserID = user },
                new Configuration_v2 { KeyName = "DiscountLevel", KeyValue = "2", UserID = user },
            };

            Assert.True(Front.CheckAccessClient(null, "AllowRefund"));
            Assert.True(Front.CheckAccessClient(null, "DiscountLevel", 2));
        }
    }
}
