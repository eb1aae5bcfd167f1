/*
 * Checks that a visit request which is already approved is not decided again. It creates a host
 * user, then a park through AreaBusiness.InsertArea, then a visitor order row with approval type
 * 0. ConfirmVisitorOrder is then called on that order. The call must return an error, and the
 * row's order number and status must stay as they were.
 */
using System;
using System.Collections.Generic;
using tordenia.os.CATone.VisitorOrder;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Xunit;

namespace CATone.Tests
{
    /// <summary>
    /// Classes in the "catone" collection share one CatoneFixture, and xUnit runs them one after
    /// another, so their database rows cannot race.
    /// </summary>
    [Collection("catone")]
    public class VisitorOrderTests
    {
        readonly CatoneFixture db;
        public VisitorOrderTests(CatoneFixture db) { this.db = db; }

        // job: the visited user answers a visit request (VisitorOrderService.ConfirmVisitorOrder) - in a park with
        // approval type 0 a request already approved is not decided a second time, and keeps its pass number
        [Fact]
        public void VisitRequestAlreadyApprovedIsNotDecidedAgain()
        {
            db.Scalar("INSERT INTO Cat_User(UserID,UserName,UserType,Mobile,UserStatus,status,Psw,LoginFailNum) VALUES(7621,'host',10,'13800007621',1,1,'x',0)");
            var park = new AreaParamsModel
            {
                AreaNo = "P762", ServiceUrl = "http://127.0.0.1", ServicePort = 8099, AppSecret = "s762", Position = "113.9,22.5", UserID = 7621,
                PaymentConfigs = new List<PaymentConfigModel> { new PaymentConfigModel { PayAt = PayAtType.CATone } }
            };
            // The order insert below reads park.AreaID after this call, so the area must be
            // inserted first and succeed with ErrCode 0.
            Assert.Equal(0, new tordenia.os.CATone.Area.AreaBusiness().InsertArea(park).ErrCode);
            // OrderStatus 1 with VisitorApprovalType 0 and step '0' is the already-approved state
            // the test relies on.
            db.Scalar("INSERT INTO Cat_VisitorOrder(AreaID,OrderNo,VisitorName,VisitorSex,VisitedUserID,VisitedName,VisitedSex,VisitorIdentityType,CUserID,CDateTime,LMUserID,LMDateTime,OrderStatus,VisitorApprovalType,VisitorApprovalStep)"
                + " VALUES(" + park.AreaID + ",'G7621','guest',1,7621,'host',1,1,7621,'2026-03-01 09:00:00',7621,'2026-03-01 09:05:00',1,0,'0')");
            long autoId = Convert.ToInt64(db.Scalar("SELECT AutoID FROM Cat_VisitorOrder WHERE OrderNo='G7621'"));

            // The call must come back with a nonzero ErrCode instead of changing the order.
            ResResult result = ObjectFactory.GetService<VisitorOrderService>().ConfirmVisitorOrder(0, autoId, 2);

            Assert.NotEqual(0, result.ErrCode);
            // The order number, which serves as the pass number, must be unchanged.
            Assert.Equal("G7621", db.Scalar("SELECT OrderNo FROM Cat_VisitorOrder WHERE AutoID=" + autoId));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT OrderStatus FROM Cat_VisitorOrder WHERE AutoID=" + autoId)));
        }
    }
}
