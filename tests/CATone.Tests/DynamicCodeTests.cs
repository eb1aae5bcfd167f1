using System;
using System.Linq;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.DynamicCode;
using tordenia.os.Util;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class DynamicCodeTests
    {
        readonly CatoneFixture db;
        public DynamicCodeTests(CatoneFixture db) { this.db = db; }

        // job: dynamic QR codes - a code kept for a gate is found again by its code, as the web's scan page checks it
        [Fact]
        public void StoredCodeIsFoundByItsCode()
        {
            DynamicCodeService service = ObjectFactory.GetService<DynamicCodeService>();
            string code = Guid.NewGuid().ToString("N");
            var model = new DynamicCodeModel { AreaID = 5, CtrlDeviceID = 2, DynamicCode = code, UseDate = DateTime.Now, ExpireDate = DateTime.Now.AddMinutes(1) };

            Assert.Equal(0, service.AddDynamicCode(model).ErrCode);

            ResResult found = service.GetDynamicCode(code);
            var stored = Assert.IsType<DynamicCodeModel>(found.Data2);
            Assert.Equal(5, stored.AreaID);
            Assert.Equal(2, stored.CtrlDeviceID);
        }

        // job: dynamic QR codes - the list of a gate's codes is paged newest first
        [Fact]
        public void CodesAreListedNewestFirst()
        {
            DynamicCodeService service = ObjectFactory.GetService<DynamicCodeService>();
            string older = Guid.NewGuid().ToString("N"), newer = Guid.NewGuid().ToString("N");
            db.Scalar("INSERT INTO Cat_DynamicCode(AreaID,DynamicCode,CtrlDeviceID,UseDate,ExpireDate,CreateDate) VALUES(6,'" + older + "',3,'2026-02-01 09:00:00','2099-01-01 00:00:00','2026-02-01 09:00:00')");
            db.Scalar("INSERT INTO Cat_DynamicCode(AreaID,DynamicCode,CtrlDeviceID,UseDate,ExpireDate,CreateDate) VALUES(6,'" + newer + "',3,'2026-02-01 10:00:00','2099-01-01 00:00:00','2026-02-01 10:00:00')");

            ResResult list = service.GetDynamicCodeList(new DynamicCodeModel { AreaID = 6, CtrlDeviceID = 3 }, new DBQueryFormat { PageIndex = 1, PageRowCount = 10, OrderBy = "CreateDate DESC" });

            Assert.Equal(0, list.ErrCode);
            Assert.Equal(new[] { newer, older }, list.List.Cast<DynamicCodeModel>().Select(c => c.DynamicCode).ToArray());
        }

        // the branch entry by QR code rests on: an expired code is refused before the park is asked, and the purge removes it
        [Fact]
        public void EntryWithExpiredCodeIsRefusedAndPurged()
        {
            string code = Guid.NewGuid().ToString("N");
            ObjectFactory.GetService<DynamicCodeService>().AddDynamicCode(new DynamicCodeModel { AreaID = 5, CtrlDeviceID = 2, DynamicCode = code, UseDate = DateTime.Now.AddMinutes(-2), ExpireDate = DateTime.Now.AddMinutes(-1) });

            ResResult entry = ObjectFactory.GetService<CarService>().NoticeInPark2(5, 2, 1, "QR-0001", rnd: code);

            Assert.Equal(1, entry.ErrCode);
            Assert.Equal("二维码不存在或已过期", entry.ErrMsg);
            Assert.Equal(0, ObjectFactory.GetService<DynamicCodeService>().DeleteExpireDynamicCode().ErrCode);
            Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT COUNT(1) FROM Cat_DynamicCode WHERE DynamicCode='" + code + "'")));
        }
    }
}
