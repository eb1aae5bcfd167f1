/*
 * Exercises the park services against the database shared through the Services collection. Each
 * test inserts its rows with db.Exec, then calls a service either hosted, through a client from
 * db.Host that a using block disposes, or in process through ObjectFactory. Results are checked
 * against the returned models or against rows read back with db.Scalar. Rows from one test stay
 * for the others, so each test uses its own card numbers, plates, ids and times. Where totals
 * cover every row, as for current free spaces, the test measures the change rather than an
 * absolute count.
 */
using System;
using tordenia.os.Park.AbnormalData;
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Park.BlackList;
using tordenia.os.Park.Deal;
using tordenia.os.Park.Operator;
using tordenia.os.Park.ParkBlackList;
using tordenia.os.Park.Total;
using tordenia.os.Park.WhiteList;
using tordenia.os.Util;
using Xunit;
using ParkCardBusiness = tordenia.os.Park.Card.CardBusiness;
using ParkCardService = tordenia.os.Park.Card.CardService;

namespace Services.Tests
{
    /// <summary>tordenia.os.Park services (operator sign-in, park cards, black and white lists), hosted and called
    /// through their contracts, or reached through ObjectFactory where the console reaches them that way.</summary>
    [Collection("Services")]
    public class ParkTests
    {
        /// <summary>
        /// Shared by every test in the collection.
        /// </summary>
        readonly ServiceFixture db;
        public ParkTests(ServiceFixture db) { this.db = db; }

        [Fact]
        public void OperatorsLastSignInIsRead()
        {
            // Signin_Date holds a digit string, which the service reads back as a DateTime.
            db.Exec("INSERT INTO Sync_Signin(Signin_Ls, Park_ID, Terminal_ID, OperNo, OperName, OperCard, Signin_Date) VALUES(1, 'P1', 'T1', '0007', 'Li', 'C7', '20260105080000')");
            // A second sign-in by the same operator on another terminal, with the higher sequence
            // number and the later time.
            db.Exec("INSERT INTO Sync_Signin(Signin_Ls, Park_ID, Terminal_ID, OperNo, OperName, OperCard, Signin_Date) VALUES(2, 'P1', 'T2', '0007', 'Li', 'C7', '20260106073000')");
            using (var svc = db.Host<OperatorService, OperatorBusiness>())
            {
                var last = svc.Client.GetLastSignInByOperNo("0007");
                // The newer sign-in wins, and its terminal and time come with it.
                Assert.Equal(2, last.SeqNo);
                Assert.Equal("T2", last.TerminalID);
                Assert.Equal(new DateTime(2026, 1, 6, 7, 30, 0), last.SignInDate);
                // An operator number with no sign-ins gives null.
                Assert.Null(svc.Client.GetLastSignInByOperNo("0008"));
            }
        }

        [Fact]
        public void MonthlyCardChargeMovesTheExpiryOfMonthlyCardsOnly()
        {
            // Maps card type 26 to a type name, which the card read below reports.
            db.Exec("INSERT INTO Sys_TypeList(SysType, ItemID, ItemValue, LangID) VALUES('FuncCardType', 26, 'Monthly', 1)");
            db.Exec("INSERT INTO Park_MonthTariff(TariffID, TariffName) VALUES(3, 'Resident')");
            db.Exec("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo, CardMaterial, CardStatus, IssueOperID, Remark) VALUES('P0026', 'C26', '0026', 1, 1, 1, '')");
            db.Exec("INSERT INTO Park_CardInfo(CardNo, ParkCardTypeID, MonthTariff, ExpiryDate) VALUES('P0026', 26, 3, '2026-01-31')");
            db.Exec("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo, CardMaterial, CardStatus, IssueOperID, Remark) VALUES('P0006', 'C06', '0006', 1, 1, 1, '')");
            // Type 6 has no type name and no month tariff, and must not be moved by the charge.
            db.Exec("INSERT INTO Park_CardInfo(CardNo, ParkCardTypeID, ExpiryDate) VALUES('P0006', 6, '2026-01-31')");
            using (var svc = db.Host<ParkCardService, ParkCardBusiness>())
            {
                var paidUntil = new DateTime(2026, 2, 28, 23, 59, 59);
                // The monthly card's expiry is moved, and the call answers true.
                Assert.True(svc.Client.UpdateParkCardInfo(paidUntil, "P0026"));
                // The card of type 6 is left alone, and the call answers false.
                Assert.False(svc.Client.UpdateParkCardInfo(paidUntil, "P0006"));

                var monthly = svc.Client.GetCard("P0026");
                Assert.Equal("Monthly", monthly.ParkCardType);
                // The tariff id on the card is read back as the tariff's name.
                Assert.Equal("Resident", monthly.MonthTariff);
                Assert.Equal(paidUntil, monthly.ExpiryDate);
                // The other card keeps its old expiry.
                Assert.Equal(new DateTime(2026, 1, 31), svc.Client.GetCard("P0006").ExpiryDate);
            }
        }

        [Fact]
        public void PlatesAreListedAndUnlistedOnTheBlackAndWhiteLists()
        {
            // the console's list download handler reaches the list DAOs through ObjectFactory
            BlackListDao black = ObjectFactory.GetDao<BlackListDao>();
            // Both DAOs are taken from ObjectFactory, as the existing comment describes.
            WhiteListDao white = ObjectFactory.GetDao<WhiteListDao>();
            // Each add answers the number of rows written, one.
            Assert.Equal(1, black.AddBlackList(new BlackListModel { carNo = "B12345", custCode = "C1", propertyCode = "P1", blackDescription = "unpaid", carType = 1, carNoColor = 2, carColor = 3, carMaker = 4, carMakerType = "sedan", certificateId = "X" }));
            // startTime and endTime are stored as given and compared as given below.
            Assert.Equal(1, white.AddWhiteList(new WhiteListModel { carNo = "W67890", whiteDescription = "visitor", visitor = "Wang", visitTypeId = 1, startTime = 1767225600000, endTime = 1767312000000, isFree = 1, carType = 1, carNoColor = 2, carColor = 3, carMaker = 4, carMakerType = "van", certificateId = "Y" }));

            var blackEntry = Assert.Single(black.GetBlackModelByLicensePlate("B12345"));
            Assert.Equal("unpaid", blackEntry.blackDescription);
            // A white-listed plate is not found on the black list.
            Assert.Empty(black.GetBlackModelByLicensePlate("W67890"));
            var whiteEntry = Assert.Single(white.GetWhiteListModelByLicensePlate("W67890"));
            // endTime comes back unchanged.
            Assert.Equal(1767312000000, whiteEntry.endTime);
            Assert.Equal(1, whiteEntry.isFree);

            // Deleting by plate answers one row each.
            Assert.Equal(1, black.DeleteBlackList("B12345"));
            Assert.Equal(1, white.DeleteWhiteList("W67890"));
            Assert.Empty(black.GetBlackModelByLicensePlate("B12345"));
            Assert.Empty(white.GetWhiteListModelByLicensePlate("W67890"));
        }

        [Fact]
        public void ABlackListedPlateWithNoVehicleDetailsIsFoundWithThemLeftEmpty()
        {
            // The row is written directly with the vehicle columns left null.
            db.Exec("INSERT INTO Park_BlackList(CarNo, BlackDescription, IsAllowEnter) VALUES('B00NUL', 'unpaid', 0)");
            var entry = Assert.Single(ObjectFactory.GetDao<BlackListDao>().GetBlackModelByLicensePlate("B00NUL"));
            // Null vehicle columns come back as null on the model.
            Assert.Null(entry.carType);
            Assert.Null(entry.carMaker);
        }

        [Fact]
        public void AWhiteListedPlateWithNoVehicleDetailsIsFoundWithThemLeftEmpty()
        {
            WhiteListDao white = ObjectFactory.GetDao<WhiteListDao>();
            // The vehicle fields are left unset on the model.
            Assert.Equal(1, white.AddWhiteList(new WhiteListModel { carNo = "W00NUL", whiteDescription = "courier", visitTypeId = 1, startTime = 1767225600000, endTime = 1767312000000, isFree = 1 }));
            var entry = Assert.Single(white.GetWhiteListModelByLicensePlate("W00NUL"));
            // Unset vehicle fields are stored and read back as null.
            Assert.Null(entry.carType);
            Assert.Null(entry.carColor);
        }

        [Fact]
        public void DayBriefExtSumsTheVoucherTimeOfTheDaysExits()
        {
            // Only the columns the sum needs are written.
            const string pass = "INSERT INTO Park_InOutDataDetail(CardNo, InDateTime, OutDateTime, Charge, Amount, PayType, DiscountParktime) VALUES";
            db.Exec(pass + "('V-1', '2026-03-12 08:00', '2026-03-12 10:00', 10, 6, 7, 30)");
            db.Exec(pass + "('V-2', '2026-03-12 09:00', '2026-03-12 11:00', 10, 8, 7, 45)");
            var day = ObjectFactory.GetService<TotalService>().DayBriefExt(new DateTime(2026, 3, 12), new DateTime(2026, 3, 12, 23, 59, 59));
            // The day's two exits carry DiscountParktime 30 and 45, and the expected sum is 30 +
            // 45 = 75.
            Assert.Equal(75, day.DiscountParktime);
        }

        [Fact]
        public void DayBriefSumsTheDaysExitChargesByPayType()
        {
            // Rows D1 to D4 spread exits across the queried day and its neighbours.
            const string detail = "INSERT INTO Park_InOutDataDetail(CardNo, InDateTime, OutDateTime, Charge, Amount, Discount, DiscountMoney, IsFree, PayType) VALUES";
            db.Exec(detail + "('D1', '2026-03-01 08:00', '2026-03-01 09:00', 10, 10, 0, 0, 0, 2)");
            // D2 is paid with pay type 7, amount 12 from a charge of 15 with 3 discounted.
            db.Exec(detail + "('D2', '2026-03-01 08:30', '2026-03-01 11:00', 15, 12, 3, 3, 0, 7)");
            // D3 came in the evening before, left early in the queried day, was free and paid
            // nothing.
            db.Exec(detail + "('D3', '2026-02-28 20:00', '2026-03-01 07:00', 8, 0, 0, 0, 1, 2)");
            // D4 falls on the next day and must be left out of every figure.
            db.Exec(detail + "('D4', '2026-03-02 08:00', '2026-03-02 09:00', 50, 50, 0, 0, 0, 5)");
            // D5 is still in the park, having entered during the day.
            db.Exec("INSERT INTO Park_InData(AutoID, CardNo, InDateTime) VALUES(1, 'D5', '2026-03-01 18:00')");
            using (var svc = db.Host<TotalService, TotalBusiness>())
            {
                var brief = svc.Client.DayBriefQuery(new DateTime(2026, 3, 1), new DateTime(2026, 3, 1, 23, 59, 59));
                Assert.Equal("2026-03-01", brief.stat_date);
                // Exits during the day: D1, D2 and D3.
                Assert.Equal(3, brief.OutCount);
                // Entries during the day: D1, D2 and D5. D3 entered the day before.
                Assert.Equal(3, brief.InCount);
                // The amounts paid, 10 from D1 and 12 from D2, give 22.
                Assert.Equal(22m, brief.Total);
                // Cash is D1's 10; D3 shares its pay type but paid 0.
                Assert.Equal(10m, brief.cash);
                // D2's 12 is counted under pay type 7.
                Assert.Equal(12m, brief.MobileWXAmount);
                Assert.Equal(0m, brief.MobileAlipayAmount);
                Assert.Equal(3m, brief.Discount);
                // The free amount is D3's charge of 8, which it was let off.
                Assert.Equal(8m, brief.FreeAmount);
            }
        }

        [Fact]
        public void FreeSpacesAtAPastMomentLeaveOutTheCarsThenInAndTheBookingsNotYetIn()
        {
            // Two areas of 50 spaces with 5 reserved each give 100 and 10.
            db.Exec("INSERT INTO Park_AreaParams(AreaID, AreaNo, Total, Reserve) VALUES(1, 'A', 50, 5)");
            db.Exec("INSERT INTO Park_AreaParams(AreaID, AreaNo, Total, Reserve) VALUES(2, 'B', 50, 5)");
            // A monthly card (type 26) without the reserved property.
            db.Exec("INSERT INTO Park_CardInfo(CardNo, ParkCardTypeID, Reserved) VALUES('S-M1', 26, 0)");
            // still in: a temporary car and an unreserved monthly car
            db.Exec("INSERT INTO Park_InData(AutoID, CardNo, InDateTime) VALUES(11, 'S-T1', '2026-01-10 10:00')");
            db.Exec("INSERT INTO Park_InData(AutoID, CardNo, InDateTime) VALUES(12, 'S-M1', '2026-01-10 09:00')");
            db.Exec("INSERT INTO Park_InDataDetail(CardInID, CardNo, InDateTime, InLicensePlate) VALUES(11, 'S-T1', '2026-01-10 10:00', 'P-T1')");
            // out since: one was in at noon, one had left by then
            db.Exec("INSERT INTO Park_InOutDataDetail(CardNo, InDateTime, OutDateTime, InLicensePlate) VALUES('S-T2', '2026-01-10 11:00', '2026-01-10 13:00', 'P-T2')");
            db.Exec("INSERT INTO Park_InOutDataDetail(CardNo, InDateTime, OutDateTime, InLicensePlate) VALUES('S-T3', '2026-01-10 08:00', '2026-01-10 11:30', 'P-T3')");
            // bookings running at noon: one not yet in, one whose car was in
            db.Exec("INSERT INTO Park_BookingOrder(OrderNo, Credential, StartTime, EndTime, Status) VALUES('BK1', 'P-B1', '2026-01-10 11:00', '2026-01-10 14:00', 1)");
            db.Exec("INSERT INTO Park_BookingOrder(OrderNo, Credential, StartTime, EndTime, Status) VALUES('BK2', 'P-T2', '2026-01-10 11:00', '2026-01-10 14:00', 1)");

            AreaService areas = ObjectFactory.GetService<AreaService>();
            // The moment asked about is noon of the day the rows describe.
            var spaces = areas.GetSpecificTimeSpaces(new DateTime(2026, 1, 10, 12, 0, 0));
            Assert.Equal(100, spaces.Total);
            Assert.Equal(10, spaces.Reserve);
            // Temporary cars in at noon: S-T1 and S-T2.
            Assert.Equal(2, spaces.TempUsed);
            // Only BK1 counts, since BK2's car was already in.
            Assert.Equal(1, spaces.BookingNotInPark);
            Assert.False(spaces.MCardReserveChecked);
            Assert.Equal(1, spaces.MCardWithoutReservePropInPark);
            // Free spaces: 100 total, less 10 reserved, 2 temporary cars, 1 booking not yet in and
            // 1 unreserved monthly car, is 86.
            Assert.Equal(86, spaces.Available);
        }

        [Fact]
        public void StoredValueRechargeIsRecordedAndTheBalanceReadInCents()
        {
            // The balance is stored in currency units.
            db.Exec("INSERT INTO Park_RechargeBalance(CardNo, Balance) VALUES('S0777', 112.50)");
            using (var svc = db.Host<DealService, DealBusiness>())
            {
                // The recharge answers the number of rows written.
                Assert.Equal(1, svc.Client.Recharge(new RechargeModel
                {
                    CardNo = "S0777", RechargeDate = new DateTime(2026, 5, 1, 9, 0, 0), BuildMoney = 100m, PresentMoney = 10m, ActualMoney = 100m,
                    BeforeMoney = 2.5m, AfterMoney = 112.5m, Charger = 7, ChargeWorkStationNo = "WS1", RechargeMemo = "counter", BuildType = 2, Source = "1", PaymentType = 2
                }));
                // The balance of 112.50 is read back in cents as 11250.
                Assert.Equal(11250, svc.Client.GetRechargeBalanceByCardNo("S0777"));
                // A card with no balance row reads as 0.
                Assert.Equal(0, svc.Client.GetRechargeBalanceByCardNo("S0000"));
            }
            // The recharge row keeps AfterMoney in currency units.
            Assert.Equal(112.5, Convert.ToDouble(db.Scalar("SELECT AfterMoney FROM Park_Recharge WHERE CardNo='S0777'")));
        }

        [Fact]
        public void ACardsLastTopUpIsReadAndItsTopUpsListedWithoutItsPayments()
        {
            const string row = "INSERT INTO Park_Recharge(CardNo, CardSiteID, WalletID, BuildDateTime, ActualMoney, BeforeMoney, AfterMoney, Charger, ChargerName, BuildType) VALUES";
            // Two top-ups with BuildType 1 and a later row with BuildType 2 that lowers the
            // balance.
            db.Exec(row + "('S0888', 1, 2, '2026-05-02 09:00', 50, 0, 50, 7, 'Li', 1)");
            db.Exec(row + "('S0888', 1, 2, '2026-05-03 09:00', 20, 50, 70, 7, 'Li', 1)");
            db.Exec(row + "('S0888', 1, 2, '2026-05-04 09:00', 5, 70, 65, 7, 'Li', 2)");
            using (var svc = db.Host<DealService, DealBusiness>())
            {
                // The last top-up is the second row; the later BuildType 2 row is not taken as a
                // top-up.
                RechargeModel last = svc.Client.GetLastRechargeByCardNo("S0888");
                Assert.Equal(new DateTime(2026, 5, 3, 9, 0, 0), last.RechargeDate);
                // RealAmount is the top-up's ActualMoney of 20, read in cents as 2000.
                Assert.Equal(2000, last.RealAmount);
                Assert.Equal(2, last.WalletID);
                Assert.Equal("Li", last.OperName);
                // The list holds only the two BuildType 1 rows.
                Assert.Equal(2, svc.Client.GetRechargeList(new RechargeConditionModel { CardNo = "S0888" }).Count);
            }
        }

        [Fact]
        public void ACardsLastMonthlyPaymentIsTheNewest()
        {
            db.Exec("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo, CardMaterial, CardStatus, IssueOperID, Remark) VALUES('M0099', 'MC99', '0099', 1, 1, 1, '')");
            db.Exec("INSERT INTO Park_CardInfo(CardNo, ParkCardTypeID) VALUES('M0099', 27)");
            DealService deal = ObjectFactory.GetService<DealService>();
            // One payment per month, the second paid a month after the first.
            foreach (int month in new[] { 7, 8 })
                Assert.Equal(1, deal.AddMonthlyCharge(new MonthlyPaymentModel
                {
                    CardNo = "M0099", ChargeType = "10", Receivable = 150m, Paicl = 150m, PaymentType = 7, PayMonth = 1, WorkStationNo = "WS-L",
                    PayDateTime = new DateTime(2026, month, 1, 10, 0, 0), PreExpiry = new DateTime(2026, month, 1), CurExpiry = new DateTime(2026, month + 1, 1),
                    PrvBasementExpiry = new DateTime(2026, month, 1), CurBasementExpiry = new DateTime(2026, month + 1, 1)
                }));

            var last = deal.GetLastMonthlyPaymentByCardNo("M0099");
            // The later of the two payments is returned.
            Assert.Equal(new DateTime(2026, 8, 1, 10, 0, 0), last.PayDate);
            // A card with no payments gives null.
            Assert.Null(deal.GetLastMonthlyPaymentByCardNo("M0098"));
        }

        [Fact]
        public void ShiftHandOversAreListedUntilMarkedUploaded()
        {
            db.Exec("INSERT INTO Pub_Operator(OperName, OperNo) VALUES('Zhao', '0031')");
            // The operator's id is read back, so the hand-overs can point at it.
            long operId = Convert.ToInt64(db.Scalar("SELECT OperID FROM Pub_Operator WHERE OperNo='0031'"));
            // The morning hand-over leaves UploadStatus unset; the evening one sets it to 0.
            db.Exec("INSERT INTO Park_ExchangeWorkMaster(ExchangeDate, OperID) VALUES('2026-06-01 08:00', " + operId + ")");
            db.Exec("INSERT INTO Park_ExchangeWorkMaster(ExchangeDate, OperID, UploadStatus) VALUES('2026-06-01 20:00', " + operId + ", 0)");
            using (var svc = db.Host<OperatorService, OperatorBusiness>())
            {
                var pending = svc.Client.GetHandOver(0);
                // Both hand-overs are listed as not yet uploaded, the unset status together with
                // status 0.
                Assert.Equal(2, pending.Count);
                // Each hand-over carries its operator's name from Pub_Operator.
                Assert.All(pending, h => Assert.Equal("Zhao", h.OperName));
                var morning = Assert.Single(pending, h => h.ExchangeDate == new DateTime(2026, 6, 1, 8, 0, 0));

                // Marking the morning hand-over uploaded answers true.
                Assert.True(svc.Client.UpdateHandOverStatus(morning.ExchangeWorkId));
                // Afterwards only the evening hand-over is still listed.
                Assert.Equal(new DateTime(2026, 6, 1, 20, 0, 0), Assert.Single(svc.Client.GetHandOver(10)).ExchangeDate);
                // An id with no hand-over answers false.
                Assert.False(svc.Client.UpdateHandOverStatus(999));
            }
        }

        [Fact]
        public void AShiftSettlementIsReadWithItsLaneItsStartAndItsEntries()
        {
            // The lane is linked to the hand-over through its workstation number.
            db.Exec("INSERT INTO Park_Controller(ControllerNo, WorkStationNo) VALUES('L61', 'WS61')");
            db.Exec("INSERT INTO Park_ExchangeWorkMaster(ExchangeDate, WorkDate, OperID, WorkstationNo, UploadStatus) VALUES('2026-06-02 20:00', '2026-06-02 08:00', 61, 'WS61', 1)");
            // The new hand-over's id, which its detail row and the reads below use.
            long id = Convert.ToInt64(db.Scalar("SELECT ExchangeWorkID FROM Park_ExchangeWorkMaster WHERE WorkstationNo='WS61'"));
            db.Exec("INSERT INTO Park_ExchangeWorkDetail(ExchangeWorkID, InCardCount, OutCardCount) VALUES(" + id + ", 3, 2)");
            using (var svc = db.Host<OperatorService, OperatorBusiness>())
            {
                var work = svc.Client.GetWorkOut(id);
                // WorkDate is the shift's start, not the hand-over time.
                Assert.Equal(new DateTime(2026, 6, 2, 8, 0, 0), work.WorkDate);
                // The controller number is found by the hand-over's workstation.
                Assert.Equal("L61", work.ControllerNo);
                Assert.Equal(3, work.InCardCount);
                // The operator id 61 is passed as a string, and the newest settlement found that
                // way is this one.
                Assert.Equal(id, svc.Client.GetLastWorkOutByOperNo("61").SeqNo);
            }
        }
            [Fact]
        public void APlateBlackListedForTheLanesIsShownUntilCancelled()
        {
            // the console's black list controller reaches the lane black list through ObjectFactory
            ParkBlackListService lanes = ObjectFactory.GetService<ParkBlackListService>();
            // The add answers one row written.
            Assert.Equal(1, lanes.AddBlackList(new ParkBlackListModel { AutoId = 57, PlateNo = "K5701", StartDateTime = new DateTime(2026, 8, 1), EndDateTime = new DateTime(2026, 9, 1), Remark = "fee dodging", BlackListName = "Sun", BlackListPhone = "13700000057" }));
            // The phone number is stored on the lane black list row.
            Assert.Equal("13700000057", db.Scalar("SELECT BlackListPhone FROM Park_InOutBlackList WHERE PlateNo = 'K5701'"));
            // The view shows the plate while it is listed.
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM VW_Park_InOutBlackList WHERE PlateNo = 'K5701'")));

            // Cancelling is by the AutoId given when adding.
            Assert.Equal(1, lanes.CancelBlacklist(57));
            // After cancelling, the view no longer shows the plate, although the row itself is not
            // checked.
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM VW_Park_InOutBlackList WHERE PlateNo = 'K5701'")));
        }
            [Fact]
        public void YesterdaysTotalsCountTheExitsChargesDiscountsAndGateOpenings()
        {
            // Each exit row is followed by its passage row, which links to it through the exit's
            // identity.
            const string exit = "INSERT INTO Park_InOutData(Park_InDataID, CardNo, LicensePlate, InDateTime, LeaveDateTime) VALUES";
            const string pass = "INSERT INTO Park_InOutDataDetail(CardInOutID, CardNo, InDateTime, OutDateTime, Charge, Amount, PayType, IsFree, ScoreDiscount) VALUES";
            db.Exec(exit + "(0, 'Y-1', 'Y0001', '2026-03-10 08:00', '2026-03-10 10:00')");
            // MAX(CardInOutID) is read straight after the insert, so the passage links to the exit
            // just written; the order of the pairs matters.
            db.Exec(pass + "(" + db.Scalar("SELECT MAX(CardInOutID) FROM Park_InOutData") + ", 'Y-1', '2026-03-10 08:00', '2026-03-10 10:00', 10, 10, 2, 0, 0)");
            db.Exec(exit + "(0, 'Y-2', 'Y0002', '2026-03-10 09:00', '2026-03-10 12:00')");
            // Y-2 was charged 8, paid 6 with pay type 7, and had a score discount of 2.
            db.Exec(pass + "(" + db.Scalar("SELECT MAX(CardInOutID) FROM Park_InOutData") + ", 'Y-2', '2026-03-10 09:00', '2026-03-10 12:00', 8, 6, 7, 0, 2)");
            db.Exec(exit + "(0, 'Y-3', 'Y0003', '2026-03-10 11:00', '2026-03-10 11:10')");
            // Y-3 was free, with no charge and no pay type.
            db.Exec(pass + "(" + db.Scalar("SELECT MAX(CardInOutID) FROM Park_InOutData") + ", 'Y-3', '2026-03-10 11:00', '2026-03-10 11:10', 0, 0, NULL, 1, 0)");
            // One abnormal record of type 1 on the same day.
            db.Exec("INSERT INTO Park_AbnormalData(OccurDateTime, AbnormalType) VALUES('2026-03-10 13:00', 1)");

            // the console's DORVIREL communicator reports the day before through TotalService
            var day = ObjectFactory.GetService<TotalService>().DayBriefExt(new DateTime(2026, 3, 10), new DateTime(2026, 3, 10, 23, 59, 59));
            // Three exits, of which two paid something.
            Assert.Equal(3, day.OutCount);
            Assert.Equal(2, day.TotalPay);
            // Total and TempAmount are 10 from Y-1 plus 6 from Y-2, 16.
            Assert.Equal(16m, day.Total);
            Assert.Equal(10m, day.cash);
            Assert.Equal(6m, day.MobileWXAmount);
            // The discount is Y-2's score discount of 2.
            Assert.Equal(2m, day.Discount);
            Assert.Equal(16m, day.TempAmount);
            // The manual opening comes from the abnormal record, and the free opening from Y-3.
            Assert.Equal(1, day.ManualOpen);
            Assert.Equal(1, day.FreeOpen);
        }
            [Fact]
        public void AMonthlyRenewalIsRecordedAndReadBackWithItsTariff()
        {
            // Tariff 10, which the renewal's ChargeType names.
            db.Exec("INSERT INTO Park_MonthTariff(TariffID, TariffName) VALUES(10, 'Quarterly')");
            db.Exec("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo, CardMaterial, CardStatus, IssueOperID, Remark) VALUES('M0088', 'MC88', '0088', 1, 1, 1, '')");
            // the console's platform communicator records a renewal paid online through DealService
            DealService deal = ObjectFactory.GetService<DealService>();
            var expiry = new DateTime(2026, 9, 30, 23, 59, 59);
            // The renewal answers one row written.
            Assert.Equal(1, deal.AddMonthlyCharge(new MonthlyPaymentModel
            {
                CardNo = "M0088", ChargeType = "10", Receivable = 450m, Paicl = 450m, PaymentType = 7, PayMonth = 3, Invoice = 7, WorkStationNo = "WS-M",
                PayDateTime = new DateTime(2026, 6, 28, 10, 0, 0), PreExpiry = new DateTime(2026, 6, 30, 23, 59, 59), CurExpiry = expiry,
                PrvBasementExpiry = new DateTime(2026, 6, 30), CurBasementExpiry = new DateTime(2026, 9, 30)
            }));

            // Found by its own workstation number, which no other payment uses.
            var paid = Assert.Single(deal.GetMonthlyPaymentList(new MonthlyPaymentConditionModel { WorkStationNo = "WS-M" }));
            Assert.Equal("M0088", paid.CardNo);
            // The stored ChargeType "10" is read back as the tariff's name.
            Assert.Equal("Quarterly", paid.ChargeType);
            Assert.Equal(450m, paid.Receivable);
            // PayMonth comes back as a decimal.
            Assert.Equal(3m, paid.PayMonth);
            Assert.Equal(expiry, paid.CurExpiry);
        }
            [Fact]
        public void ManualGateOpeningsOfThePastDayAreListedWithTheirLane()
        {
            // Gives abnormal type 1 the name that the listing reports.
            db.Exec("INSERT INTO Sys_TypeList(SysType, ItemID, ItemName, LangID) VALUES('AbnormalType', 1, 'Manual', 1)");
            // The controller's DeviceID is reported as the opening's device name.
            db.Exec("INSERT INTO Park_Controller(ControllerNo, DeviceID, Address) VALUES('AB7', 'D-AB7', 77)");
            // The opening happened an hour ago, so it falls inside the listing.
            db.Exec("INSERT INTO Park_AbnormalData(WorkStationNo, ControlAddr, OccurDateTime, AbnormalType, ControllerNo) VALUES('WS7', 77, '" + DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss") + "', 1, 'AB7')");
            // the console's MQ communicator uploads these through AbnormalDataService
            var opening = Assert.Single(ObjectFactory.GetService<AbnormalDataService>().GetAbnormalOpenGateList(5), a => a.ControlAddr == 77);
            // The device name comes from the controller matched by ControllerNo.
            Assert.Equal("AB7", opening.DeviceName);
            // The type is reported by its name, not its number.
            Assert.Equal("Manual", opening.AbnormalType);
        }
            [Fact]
        public void ACentralChargeIsRecorded()
        {
            // The insert answers true when the record is written.
            Assert.True(ObjectFactory.GetService<DealService>().InsertInChargeCenterRecords(new InChargeCenterModel
            {
                CardNo = "IC-1", CardInId = 801, ChargeDateTime = new DateTime(2026, 4, 1, 10, 0, 0), ParkTime = 60, ChargeInDateTime = new DateTime(2026, 4, 1, 9, 0, 0),
                ChargeOutDateTime = new DateTime(2026, 4, 1, 10, 0, 0), ChargeTime = 60, Charge = 5m, Amount = 5m, DiscountParktime = 0, DiscountMoney = 0m, Discount = 0m, Aeceivable = 5m,
                Charger = 1, PayType = 10, CarType = 1, MobileChargeType = 0, ChargeType = 1, PayDateTime = new DateTime(2026, 4, 1, 10, 0, 0), BillSN = "IC-B1", Remark = "",
                ChargeWorkStationNo = "WS1", BusinessNumber = "", POSNumber = "", ExchangeId = ""
            }));
            // The record is found by its bill number, and its amount is stored as given.
            Assert.Equal(5m, Convert.ToDecimal(db.Scalar("SELECT Amount FROM Park_InChargeCenter WHERE BillSN = 'IC-B1'")));
        }
            [Fact]
        public void ABookingUpdatedByPlateLeavesTheOlderPendingOrder()
        {
            // Two pending orders for the same plate, BP1 older than BP2.
            db.Exec("INSERT INTO Park_BookingOrder(OrderNo, Credential, Status, CDateTime) VALUES('BP1', 'P-BP', 1, '2026-01-01 10:00')");
            db.Exec("INSERT INTO Park_BookingOrder(OrderNo, Credential, Status, CDateTime) VALUES('BP2', 'P-BP', 1, '2026-01-02 10:00')");
            // the booking file import updates the plate's pending order by plate (DownloadBusiness)
            Assert.True(ObjectFactory.GetService<BookingOrderService>().UpdateBookingOrderByLP(new BookingOrderModel { OrderNo = "BP3", Credential = "P-BP", Status = 1 }));
            // The older order BP1 is still there after the update.
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_BookingOrder WHERE OrderNo = 'BP1'")));
            // The posted order BP3 is stored.
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_BookingOrder WHERE OrderNo = 'BP3'")));
        }
            [Fact]
        public void FreeSpacesNowFallWithEachTemporaryOrUnreservedMonthlyCarIn()
        {
            // an area big enough for the free count not to bottom out at 0; taken away again, as the other tests sum the areas
            db.Exec("INSERT INTO Park_AreaParams(AreaID, AreaNo, Total, Reserve) VALUES(62, 'R', 100, 0)");
            try
            {
                // Current counts include rows other tests left, so only the change between the two
                // reads is checked.
                AreaService areas = ObjectFactory.GetService<AreaService>();
                var before = areas.GetRealtimeStallInfo();
                // Card type 27 without the reserved property.
                db.Exec("INSERT INTO Park_CardInfo(CardNo, ParkCardTypeID, Reserved) VALUES('R-M1', 27, 0)");
                // A temporary car and the monthly card's car; each in-time is in the past but the
                // rows sit in Park_InData.
                db.Exec("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(61, 61, 'R-T1', 'R6101', '2026-01-20 10:00')");
                db.Exec("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(62, 62, 'R-M1', 'R6201', '2026-01-20 10:05')");

                var after = areas.GetRealtimeStallInfo();
                // The temporary car adds one to the temporary count.
                Assert.Equal(before.TempUsed + 1, after.TempUsed);
                // The monthly car without a reservation adds one of its own.
                Assert.Equal(before.MCardWithoutReservePropInPark + 1, after.MCardWithoutReservePropInPark);
                // Both cars take a space, so free spaces fall by 2.
                Assert.Equal(before.Available - 2, after.Available);
            }
            finally
            {
                // The finally block removes the area even when an assertion above fails.
                db.Exec("DELETE FROM Park_AreaParams WHERE AreaID = 62");
            }
        }
    }
}
