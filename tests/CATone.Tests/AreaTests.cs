using System.Collections.Generic;
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class AreaTests
    {
        readonly CatoneFixture db;
        public AreaTests(CatoneFixture db) { this.db = db; }

        // job: a park's settings - a park saved with a yes/no setting on, and its Baidu config (written by
        // BaiduConfigDao), read back with both on (the DAOs write a bool as 1/0 and read it with Convert.ToBoolean);
        // its booking config's certificate type, photo and reason land in their own columns
        [Fact]
        public void ParkSavedWithSettingsOnReadsThemBack()
        {
            db.Scalar("INSERT INTO Cat_User(UserID,UserName,UserType,Mobile,UserStatus,status,Psw,LoginFailNum) VALUES(7601,'owner',10,'13800007601',1,1,'x',0)");
            var areas = new tordenia.os.CATone.Area.AreaBusiness();
            var park = new AreaParamsModel
            {
                AreaNo = "P76", ServiceUrl = "http://127.0.0.1", ServicePort = 8099, AppSecret = "s76", Position = "113.9,22.5", UserID = 7601,
                EnableWxMini = true,
                PaymentConfigs = new List<PaymentConfigModel> { new PaymentConfigModel { PayAt = PayAtType.CATone } },
                BaiduConfig = new BaiduConfigModel { EnableBaiduMapPark4Guest = true, BaiduAppKey = "bd-76" },
                BookingConfig = new BookingConfigModel { CertificateType = "ID", InputPersonPhoto = true }
            };

            Assert.Equal(0, areas.InsertArea(park).ErrCode);

            var result = areas.GetArea(park.AreaID);
            Assert.Equal(0, result.ErrCode);
            var read = Assert.IsType<AreaParamsModel>(result.Data2);
            Assert.True(read.EnableWxMini);
            Assert.True(read.BaiduConfig.EnableBaiduMapPark4Guest);
            Assert.False(read.BaiduConfig.ShowBaiduMapBtn4Guest);
            Assert.Equal("ID", read.BookingConfig.CertificateType);
            Assert.True(read.BookingConfig.InputPersonPhoto);
            Assert.False(read.BookingConfig.VisitReason);
        }

        // job: a park's settings edited - a payment config added on the edit page and an e-invoice account, both sent
        // without the park's ID, are saved under the park and read back with it
        [Fact]
        public void ParkEditedWithNewPaymentConfigAndInvoiceAccountReadsThemBack()
        {
            db.Scalar("INSERT INTO Cat_User(UserID,UserName,UserType,Mobile,UserStatus,status,Psw,LoginFailNum) VALUES(7602,'owner2',10,'13800007602',1,1,'x',0)");
            var areas = new tordenia.os.CATone.Area.AreaBusiness();
            var park = new AreaParamsModel
            {
                AreaNo = "P77", ServiceUrl = "http://127.0.0.1", ServicePort = 8099, AppSecret = "s77", Position = "113.9,22.5", UserID = 7602,
                PaymentConfigs = new List<PaymentConfigModel> { new PaymentConfigModel { PayAt = PayAtType.CATone } }
            };
            Assert.Equal(0, areas.InsertArea(park).ErrCode);

            park.PaymentConfigs.Add(new PaymentConfigModel { PayAt = PayAtType.Park });
            park.EInvoiceAccount = new EInvoiceAccountModel { Account = "inv-77" };
            Assert.Equal(0, areas.UpdateArea(park).ErrCode);

            var read = Assert.IsType<AreaParamsModel>(areas.GetArea(park.AreaID).Data2);
            Assert.Equal(2, read.PaymentConfigs.Count);
            Assert.Equal("inv-77", read.EInvoiceAccount.Account);
        }
    }
}
