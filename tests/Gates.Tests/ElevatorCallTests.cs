/*
 * Tests the car-elevator call business ElevCarCalls and the workstation log on the shared SQL
 * Server fixture. Each test inserts its own registration and builds a waiting call from it with
 * CallFor. It then moves the call through send, reply and finish, or through timeout cancellation,
 * by the call's plate number. Card numbers and BuildIds are distinct per test because the database
 * is shared.
 */
using System;
using BELRANOR.BLL;
using BELRANOR.Dto;
using BELRANOR.Entity;
using Xunit;

namespace Gates.Tests
{
    [Collection("SqlServer")]
    public class ElevatorCallTests
    {
        readonly SqlServerFixture db;
        public ElevatorCallTests(SqlServerFixture db) { this.db = db; }

        /// <summary>
        /// Builds an upward call (UpDownFlag 1) in the Waiting state, whose target floor is the
        /// registered floor and whose source floor is the one given.
        /// </summary>
        static ElevCar_Calls CallFor(View_ElevCar_RegisterInfo reg, int srcFloor, DateTime at)
        {
            return new ElevCar_Calls
            {
                CardNo = reg.CardNo,
                LicensePlate = reg.LicensePlateNo,
                CallsDateTime = at,
                VillageId = reg.VillageId,
                BuildId = reg.BuildId,
                ObjFloor = reg.FloorNo,
                SrcFloor = srcFloor,
                UpDownFlag = 1,
                CallStatus = (int)CallStatus.Waiting
            };
        }

        [Fact]
        public void CallByCard_IsStored_ThenSentAndRepliedAndFinishedIntoHistory()
        {
            db.Exec("insert into ElevCar_RegisterInfo(CardNo, LicensePlateNo, BuildId, VillageId, FloorNo) values ('K2001', 'P-2001', 11, 1, 9)");
            var bll = ElevCarCalls.Instance();

            // The first argument 1 is used with a card number here, and 2 with a plate number in
            // the plate lookup test.
            var reg = bll.GetRegisterInfo(1, "K2001");
            Assert.Equal(9, reg.FloorNo);
            var call = bll.AddAndGet(CallFor(reg, 1, DateTime.Now));
            Assert.True(call.AutoId > 0);
            Assert.Equal(call.AutoId, bll.GetCallByCardNo("K2001").AutoId);

            // UpdateSend and UpdateReply take this ushort number, derived as AutoId modulo 65535;
            // for example, AutoId 70000 gives 4465.
            ushort plate = (ushort)(call.AutoId % 65535);
            Assert.True(bll.UpdateSend(plate, (int)CallStatus.Sent, 2, DateTime.Now));
            Assert.True(bll.UpdateReply(plate, (int)CallStatus.Replied, 2, DateTime.Now, 1, 9));
            Assert.Equal((int)CallStatus.Replied, bll.Get(call.AutoId).CallStatus);

            // going up, a finish reply moves the call into the history
            Assert.True(bll.UpdateReply(plate, (int)CallStatus.Finish, 2, DateTime.Now, 1, 9));
            // After the finish reply the call is gone from the current calls, so Get returns null.
            Assert.Null(bll.Get(call.AutoId));
        }

        [Fact]
        public void SendAndReply_WithoutATime_StillStoreTheStatus()
        {
            db.Exec("insert into ElevCar_RegisterInfo(CardNo, LicensePlateNo, BuildId, VillageId, FloorNo) values ('K2005', 'P-2005', 14, 1, 6)");
            var bll = ElevCarCalls.Instance();
            var call = bll.AddAndGet(CallFor(bll.GetRegisterInfo(1, "K2005"), 1, DateTime.Now));
            ushort plate = (ushort)(call.AutoId % 65535);

            // A null time still lets the status be written.
            Assert.True(bll.UpdateSend(plate, (int)CallStatus.Sent, 3, null));
            Assert.Equal((int)CallStatus.Sent, bll.Get(call.AutoId).CallStatus);
            Assert.True(bll.UpdateReply(plate, (int)CallStatus.Replied, 3, null, 1, 6));
            Assert.Equal((int)CallStatus.Replied, bll.Get(call.AutoId).CallStatus);
        }

        [Fact]
        public void CallByPlate_FindsTheRegistration_AndAnUnknownPlateFindsNone()
        {
            db.Exec("insert into ElevCar_RegisterInfo(CardNo, LicensePlateNo, BuildId, VillageId, FloorNo) values ('K2002', 'P-2002', 12, 1, 5)");

            var reg = ElevCarCalls.Instance().GetRegisterInfo(2, "P-2002");

            Assert.Equal("K2002", reg.CardNo);
            Assert.Equal(12, reg.BuildId);
            // An unknown plate gives null rather than throwing.
            Assert.Null(ElevCarCalls.Instance().GetRegisterInfo(2, "NO-PLATE"));
        }

        [Fact]
        public void TimeoutCancel_RemovesOnlyTheWorkstationsExpiredCalls()
        {
            // Links workstation WS13 to CellId 13, the same number as the BuildId of both
            // registrations below.
            db.Exec("insert into ElevCar_Elev(CellId, ElevNo, WorkStationNo) values (13, '1', 'WS13')");
            db.Exec("insert into ElevCar_RegisterInfo(CardNo, LicensePlateNo, BuildId, VillageId, FloorNo) values ('K2003', 'P-2003', 13, 1, 3)");
            db.Exec("insert into ElevCar_RegisterInfo(CardNo, LicensePlateNo, BuildId, VillageId, FloorNo) values ('K2004', 'P-2004', 13, 1, 4)");
            var bll = ElevCarCalls.Instance();
            var old = bll.AddAndGet(CallFor(bll.GetRegisterInfo(1, "K2003"), 1, DateTime.Now.AddMinutes(-30)));
            var fresh = bll.AddAndGet(CallFor(bll.GetRegisterInfo(1, "K2004"), 1, DateTime.Now));

            // The cutoff is 10 minutes ago: the call from 30 minutes ago is older than it and is
            // removed, while the call made now is kept.
            bll.CancelCallTimeout("WS13", DateTime.Now.AddMinutes(-10));

            Assert.Null(bll.Get(old.AutoId));
            Assert.NotNull(bll.Get(fresh.AutoId));
        }

        [Fact]
        public void WorkstationLog_IsStored_AndReadBackByItsWorkstation()
        {
            var log = new ElevCarLog();
            log.Add(new ElevCar_Log { WorkstationNo = "WS21", LogTime = DateTime.Now, message = "call sent", LogType = 1 });

            // Assert.Single also fails if WS21 has more than one log.
            Assert.Equal("call sent", Assert.Single(log.GetLogs("WS21")).message);
            Assert.Empty(log.GetLogs("WS22"));
        }
    }
}
