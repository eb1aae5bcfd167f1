using System;
using System.Linq;
using tordenia.os.CATone.DodgingToll;
using tordenia.os.Park.Area;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class DodgingTollTests
    {
        readonly CatoneFixture db;
        public DodgingTollTests(CatoneFixture db) { this.db = db; }

        // job: orders and payments - a car that left without paying stands as an unpaid dodging-toll bill, listed by plate
        [Fact]
        public void UnpaidBillIsListedForItsPlate()
        {
            db.Scalar("INSERT INTO Park_DodgingToll(AreaID,CardInOutId,CardNo,LicensePlate,InDateTime,OutDateTime,ParkTime,TotalAmount,PaidAmount,DodgingTollAmount,PayStatus,PayOrder) " +
                      "VALUES(7,501,'C501','TEST-001','2026-01-05 08:00:00','2026-01-05 10:00:00',120,20,0,20,0,'DT501')");
            db.Scalar("INSERT INTO Park_DodgingToll(AreaID,CardInOutId,CardNo,LicensePlate,InDateTime,OutDateTime,ParkTime,TotalAmount,PaidAmount,DodgingTollAmount,PayStatus,PayOrder) " +
                      "VALUES(7,502,'C502','TEST-002','2026-01-05 09:00:00','2026-01-05 09:30:00',30,5,0,5,0,'DT502')");

            var result = new DodgingTollBusiness().GetDodgingTolls(new DodgingTollModel { AreaID = 7, LicensePlate = "TEST-001" });

            Assert.Equal(0, result.ErrCode);
            var bill = Assert.Single(result.List.Cast<DodgingTollModel>());
            Assert.Equal("DT501", bill.PayOrder);
            Assert.Equal(20m, bill.DodgingTollAmount);
            Assert.Equal(0, (int)bill.PayStatus);
        }

        // a listed bill carries the area it was stored under, not the default one
        [Fact]
        public void ListedBillCarriesItsArea()
        {
            db.Scalar("INSERT INTO Park_DodgingToll(AreaID,CardInOutId,CardNo,LicensePlate,InDateTime,OutDateTime,ParkTime,TotalAmount,PaidAmount,DodgingTollAmount,PayStatus,PayOrder) " +
                      "VALUES(7,503,'C503','TEST-003','2026-01-06 08:00:00','2026-01-06 10:00:00',120,20,0,20,0,'DT503')");

            var result = new DodgingTollBusiness().GetDodgingTolls(new DodgingTollModel { AreaID = 7, LicensePlate = "TEST-003" });

            Assert.Equal(7, Assert.Single(result.List.Cast<DodgingTollModel>()).AreaID);
        }

        // the first unpaid-toll notice for a pay order is kept as a message for the plate's owner
        [Fact]
        public void NoticeForPayOrderIsStoredAsMessageOnce()
        {
            db.Scalar("INSERT INTO Cat_User(UserID,UserName,UserType,Mobile,UserStatus,status,Psw,LoginFailNum) VALUES(7603,'owner3',10,'13800007603',1,1,'x',0)");
            var area = new AreaParamsModel { AreaID = 7, AreaNo = "P7" };
            var toll = new DodgingTollModel { AreaID = 7, LicensePlate = "TEST-004", PayOrder = "DT504", InDateTime = new DateTime(2026, 1, 7, 8, 0, 0), OutDateTime = new DateTime(2026, 1, 7, 10, 0, 0), DodgingTollAmount = 20m };

            new DodgingRecordUploadProcessor().SendDodgingRecordToWxOrMsg(area, toll, "7603");
            new DodgingRecordUploadProcessor().SendDodgingRecordToWxOrMsg(area, toll, "7603");

            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT COUNT(1) FROM Cat_Messages WHERE SourceKey='DT504' AND AreaID=7")));
        }

        // the branch the listing rests on: a plate with no bill gives no list rather than an empty one
        [Fact]
        public void PlateWithoutBillGivesNoList()
        {
            var result = new DodgingTollBusiness().GetDodgingTolls(new DodgingTollModel { AreaID = 7, LicensePlate = "NONE-999" });
            Assert.Equal(0, result.ErrCode);
            Assert.Null(result.List);
        }
    }
}
