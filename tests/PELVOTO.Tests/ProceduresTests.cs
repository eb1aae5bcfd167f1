/*
 * Runs the site's business classes against the test database. The constructor points the static
 * DbHelperMSSQL connection string at the fixture's database. Bll and Call find classes and methods
 * by name through reflection, and NewModel fills an entity with values unique to the run. The
 * theory saves, reads, updates and deletes one entity per family through those helpers. The facts
 * seed rows with plain SQL, call one BLL or service method and read the effect back from the
 * tables. The static seq counter is shared by every test in the class and advances each time a
 * unique value is taken.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Reflection;
using TordeNia.CardSystem.Function;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// The stored procedures the site's jobs run through 105's BLL and 050's DAL, on the site's own database (the
    /// PELVOTO scripts as the site loads them): each family saved, read back, changed and deleted through its BLL as the
    /// site's services call it, and the procedures that hold a rule of their own (a grant copied, rows deleted into their
    /// backup table, a self-service refund, the shift totals, the A/B month report).
    /// </summary>
    [Collection("PelvotoSite")]
    public class ProceduresTests
    {
        readonly PelvotoSiteFixture site;
        public ProceduresTests(PelvotoSiteFixture fixture)
        {
            site = fixture;
            // The connection string is static, so every BLL and DAL call in the process uses it;
            // xUnit builds a new instance for each test, so it is set again each time.
            DbHelperMSSQL.connectionString = site.Db.ConnectionString;
        }

        /// <summary>
        /// A random start between 1000 and 8999 keeps the strings and numbers of one run apart from
        /// rows an earlier run left in the same database; every ++seq takes the next value.
        /// </summary>
        static int seq = new Random().Next(1000, 9000);

        static object Bll(string family)
        {
            // With throwOnError true, a misspelt family fails here with a TypeLoadException rather
            // than with a null reference further on.
            Type t = typeof(PELVOTO.BLL.Park_GrantM).Assembly.GetType("PELVOTO.BLL." + family, true);
            MethodInfo instance = t.GetMethod("Instance", BindingFlags.Public | BindingFlags.Static);
            // A family with a public static Instance method is used through it; any other is built
            // with its parameterless constructor.
            return instance != null ? instance.Invoke(null, null) : Activator.CreateInstance(t);
        }

        static object Call(object bll, string name, object arg)
        {
            // Prefers a one-argument overload whose parameter type is exactly the argument's
            // runtime type. Only if none exists does it take the first one-argument overload with
            // a primitive parameter, and only for a non-string IConvertible argument. If neither
            // exists, First throws InvalidOperationException.
            var m = bll.GetType().GetMethods().Where(x => x.Name == name && x.GetParameters().Length == 1)
                .FirstOrDefault(x => x.GetParameters()[0].ParameterType == arg.GetType())
                ?? bll.GetType().GetMethods().First(x => x.Name == name && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsPrimitive && arg is IConvertible && !(arg is string));
            var p = m.GetParameters()[0].ParameterType;
            // Converts only in the fallback case: a long 42 read from the database and passed to a
            // GetModel(int) becomes the int 42. A string key must match a string overload exactly,
            // as strings never take the fallback.
            return m.Invoke(bll, new[] { p == arg.GetType() ? arg : Convert.ChangeType(arg, p) });
        }

        /// <summary>Every settable column of a new model filled with a value of its type; strings unique to the run.</summary>
        static object NewModel(string family)
        {
            Type t = typeof(PELVOTO.Entity.Park_GrantM).Assembly.GetType("PELVOTO.Entity." + family, true);
            object model = Activator.CreateInstance(t);
            // Only writable properties without index parameters are filled, since SetValue with a
            // null index list can't set an indexer.
            foreach (var p in t.GetProperties().Where(x => x.CanWrite && x.GetIndexParameters().Length == 0))
            {
                // A nullable column gets a value of its underlying type, so an int? property is
                // handled like int.
                Type pt = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // Strings become "s" plus the next seq, unique within the run. Numbers become seq
                // % 100 + 20, between 20 and 119, small enough for a byte. For example, from seq
                // 1234 a string gets "s1235" and the next number column gets 1236 % 100 + 20 = 56.
                // Any other type, such as Guid or an enum, gets null here.
                object v = pt == typeof(string) ? "s" + (++seq) : pt == typeof(DateTime) ? (object)new DateTime(2026, 3, 1, 8, 0, 0)
                    : pt == typeof(bool) ? (object)false : pt == typeof(byte[]) ? new byte[] { 1, 2 }
                    : pt == typeof(byte) || pt == typeof(short) || pt == typeof(int) || pt == typeof(long) || pt == typeof(decimal) || pt == typeof(double)
                        ? Convert.ChangeType(++seq % 100 + 20, pt) : null;
                // A null value means the type isn't handled above, so the property keeps the
                // model's own default.
                if (v != null) p.SetValue(model, v, null);
            }
            return model;
        }

        [Theory]
        // family, its key, the column changed, the column the row is found by when the save gives no key back
        [InlineData("Park_Calendar", "AutoID", "DayType", null)]
        [InlineData("Park_CarBrand", "BrandID", "BrandName", null)]
        [InlineData("Park_CarType", "CarTypeID", "CarTypeName", "CarTypeName")]
        [InlineData("Park_CardInfo", "AutoID", "CardGroupName", null)]
        [InlineData("Park_DiscountSet", "AutoID", "DiscountName", null)]
        [InlineData("Park_ExchangeSet", "ExchangeID", "ExchangeName", "ExchangeID")]
        [InlineData("Park_FreePeriod", "AutoID", "FreePeriodName", null)]
        [InlineData("Park_GrantM", "AutoID", "GrantName", null)]
        [InlineData("Park_Kiosk", "KioskNo", "KioskName", "KioskNo")]
        [InlineData("Park_MonthPreferential", "AutoID", "PreferentialType", null)]
        [InlineData("Park_MonthlyCharge", "MonthlyChargeID", "CardNo", null)]
        [InlineData("Park_Similitude", "AutoID", "Numbers", null)]
        [InlineData("Park_TariffM", "TariffID", "AreaNo", null)]
        [InlineData("Park_TollDevice", "TollDevID", "DeviceName", null)]
        [InlineData("Pub_AuditProcessD", "AutoId", "PrjNo", null)]
        [InlineData("Pub_AuditProcessM", "CheckProcessId", "CheckProcessName", null)]
        [InlineData("Pub_CardReader", "AutoID", "Channel", null)]
        [InlineData("Pub_PCSet", "AutoID", "HostName", "PCNo")]
        [InlineData("Pub_Site", "SiteID", "SiteName", null)]
        [InlineData("Park_BusinessSet", "BusinessID", "BusinessName", null)]
        [InlineData("Park_OutRemark", "OutRemID", "OutRemark", null)]
        [InlineData("Pub_AudioCheck", "AutoId", "CheckMemo", null)]
        [InlineData("Pub_AudioOrder", "AutoId", "ApplyComp", "AudioNo")]
        [InlineData("Pub_AudioFile", "AudoId", "FileName", null)]
        public void Family_IsSavedReadChangedAndDeleted(string family, string key, string changed, string lookup)
        {
            // Each data row runs as its own test; a null lookup means the value Add returns is
            // taken as the key.
            object bll = Bll(family);
            object model = NewModel(family);
            PropertyInfo keyProp = model.GetType().GetProperty(key), changedProp = model.GetType().GetProperty(changed);
            // Taken before the save, as the value the first read-back must return.
            object first = changedProp.GetValue(model, null);

            // Picks the Add overload whose only parameter is exactly the entity type, so any other
            // Add overload of the family is ignored.
            object added = bll.GetType().GetMethods().First(x => x.Name == "Add" && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == model.GetType())
                .Invoke(bll, new[] { model });
            // With a lookup column, the key is read back from the table by that column's value,
            // which NewModel made unique to the run for a string column. For Park_Kiosk, key and
            // lookup are both KioskNo, so the query just confirms the saved row. Table and column
            // names come from the data row and are concatenated; only the value goes in as @p0.
            object id = lookup != null ? site.Db.Scalar("select " + key + " from " + family + " where " + lookup + "=@p0", model.GetType().GetProperty(lookup).GetValue(model, null)) : added;
            Assert.NotNull(id);
            // Comparing the text catches a zero key of any numeric type, and a zero key means
            // nothing was saved.
            Assert.NotEqual("0", id.ToString());

            object read = Call(bll, "GetModel", id);
            // Reading by the key must give back the value set before the save.
            Assert.Equal(first, changedProp.GetValue(read, null));

            // The key goes onto the model so Update addresses the saved row; it is converted to
            // the property's underlying type, as the key may come back as another numeric type.
            keyProp.SetValue(model, Convert.ChangeType(id, Nullable.GetUnderlyingType(keyProp.PropertyType) ?? keyProp.PropertyType), null);
            // "changed" for a string, 7 for a numeric column; NewModel's numbers are at least 20,
            // so 7 always differs from the first value.
            object second = changedProp.PropertyType == typeof(string) ? "changed" : (object)Convert.ChangeType(7, changedProp.PropertyType);
            changedProp.SetValue(model, second, null);
            // GetMethod with the exact parameter type finds Update(entity); its bool result must
            // be true.
            Assert.True((bool)bll.GetType().GetMethod("Update", new[] { model.GetType() }).Invoke(bll, new[] { model }));
            Assert.Equal(second, changedProp.GetValue(Call(bll, "GetModel", id), null));

            // Delete must report success, and a read by the same key must then find nothing.
            Assert.True((bool)Call(bll, "Delete", id));
            Assert.Null(Call(bll, "GetModel", id));
        }

        [Fact]
        public void CardReaderList_NamesTheHostWhenTwoPcSetsShareItsPcNo()
        {
            // A PCNo unique to the run, so the where clause below sees only the rows inserted
            // here.
            string pc = "PC" + (++seq);
            // The same PCNo is saved twice with the same host; a join on PCNo alone would list the
            // reader once for each.
            site.Db.Scalar("insert into Pub_PCSet(PCNo, HostName) values(@p0, 'Host-A')", pc);
            site.Db.Scalar("insert into Pub_PCSet(PCNo, HostName) values(@p0, 'Host-A')", pc);
            site.Db.Scalar("insert into Pub_CardReader(DeviceID, CardReaderNo, PCNo) values(@p0, 'R1', @p1)", seq % 30000, pc);

            // The where fragment is built from pc, which holds only "PC" and digits; the result
            // holds the page's rows under "data".
            var page = PELVOTO.BLL.Pub_CardReader.Instance().GetList(20, 1, " where PCNo='" + pc + "'", "AutoID", "asc");

            // Single fails if the reader is listed twice, and the list's PCNo carries the host
            // name, not the PC number.
            Assert.Equal("Host-A", ((System.Collections.Generic.IList<PELVOTO.Entity.Pub_CardReader>)page["data"]).Single().PCNo);
        }

        [Fact]
        public void GrantCopy_MakesANewGrantWithTheLiveEntries()
        {
            var grant = (PELVOTO.Entity.Park_GrantM)NewModel("Park_GrantM");
            grant.GrantName = "Copied grant";
            // Add returns the new grant's AutoID, used as the GrantID of its entries.
            int id = PELVOTO.BLL.Park_GrantM.Instance().Add(grant);
            // One live entry (IsDeleted 0, time group 1, area 8) and one deleted entry (IsDeleted
            // 1, time group 2); only the first may be copied.
            site.Db.Scalar("insert into Park_GrantD(GrantID, TimeGroupID, IsDeleted, AreaID) values(@p0, 1, 0, 8)", id);
            site.Db.Scalar("insert into Park_GrantD(GrantID, TimeGroupID, IsDeleted, ControllerNo) values(@p0, 2, 1, 'CT000041')", id);

            // 5 is the operator recorded on the copy, checked as COperID below.
            Assert.True(PELVOTO.BLL.Park_GrantM.Instance().CopyParkGrantM(id, 5));

            // The copy keeps the name, and as the later row it holds the largest AutoID with that
            // name.
            int copy = Convert.ToInt32(site.Db.Scalar("select max(AutoID) from Park_GrantM where GrantName='Copied grant'"));
            Assert.NotEqual(id, copy);
            Assert.Equal(5, PELVOTO.BLL.Park_GrantM.Instance().GetModel(copy).COperID);
            // TimeGroupID and AreaID are joined by '|', so "1|8" is the live entry; Scalar reads
            // only one row, hence the count that follows.
            Assert.Equal("1|8", Convert.ToString(site.Db.Scalar("select cast(TimeGroupID as varchar(5)) + '|' + cast(AreaID as varchar(5)) from Park_GrantD where GrantID=@p0", copy)));
            Assert.Equal(1, Convert.ToInt32(site.Db.Scalar("select count(*) from Park_GrantD where GrantID=@p0", copy)));
            // A grant that doesn't exist gives false.
            Assert.False(PELVOTO.BLL.Park_GrantM.Instance().CopyParkGrantM(-1, 5));
        }

        [Fact]
        public void DataClearing_MovesTheDeletedRowsToTheirBackupWithTheOperator()
        {
            // keys below the tables' own, so the numbering the other services see goes on unchanged
            site.Db.Scalar("insert into Park_InDataDetail(AutoID, CardInID, CardNo, InDateTime) values(-77001, 77001, 'BAK-IN', @p0)", DateTime.Now);
            site.Db.Scalar("insert into Park_InOutDataDetail(AutoId, ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, OutDateTime, InLicensePlate, IsFree, Amount) " +
                           "values(-77001, '', 'BAK-OUT', '', 0, 1, 1, @p0, @p0, '', 0, 12)", DateTime.Now);
            site.Db.Scalar("insert into Park_InChargeCenter(AutoID, CardInID, CardNo, Amount) values(-77002, 77002, 'BAK-IC', 5)");
            site.Db.Scalar("insert into Park_InOutChargeCenter(AutoID, CardInId, CardNo, Amount) values(-77003, 77003, 'BAK-IOC', 6)");
            // Reads each key back by its card number instead of repeating the literal.
            Func<string, string, long> id = (table, card) => Convert.ToInt64(site.Db.Scalar("select AutoID from " + table + " where CardNo=@p0", card));

            // 9 is the operator, expected later as BakOperID in every backup row.
            Assert.True(PELVOTO.BLL.Park_InData.Instance().DeleteAndBackupDetail(id("Park_InDataDetail", "BAK-IN"), 9));
            Assert.True(PELVOTO.BLL.Park_InOutData.Instance().DeleteAndBackupDetail(id("Park_InOutDataDetail", "BAK-OUT"), 9));
            Assert.True(PELVOTO.BLL.Park_InChargeCenter.Instance().DeleteAndBackup(id("Park_InChargeCenter", "BAK-IC"), 9));
            Assert.True(PELVOTO.BLL.Park_InOutChargeCenter.Instance().DeleteAndBackup(id("Park_InOutChargeCenter", "BAK-IOC"), 9));

            // Each entry is a table and a card number joined by '|'.
            foreach (var t in new[] { "Park_InDataDetail|BAK-IN", "Park_InOutDataDetail|BAK-OUT", "Park_InChargeCenter|BAK-IC", "Park_InOutChargeCenter|BAK-IOC" })
            {
                string table = t.Split('|')[0], card = t.Split('|')[1];
                Assert.Equal(0, Convert.ToInt32(site.Db.Scalar("select count(*) from " + table + " where CardNo=@p0", card)));
                // The backup table is the table name plus _Bak; its row must carry the operator
                // and a backup time.
                Assert.Equal(9, Convert.ToInt32(site.Db.Scalar("select BakOperID from " + table + "_Bak where CardNo=@p0 and BakDateTime is not null", card)));
            }
            // The amount of 12 moves with the row into the backup.
            Assert.Equal(12m, Convert.ToDecimal(site.Db.Scalar("select Amount from Park_InOutDataDetail_Bak where CardNo='BAK-OUT'")));
        }

        [Fact]
        public void SelfRefund_IsRecordedOnTheTerminalChargeThenPaidOutOnTheSelfServicePayment()
        {
            // The terminal charge starts with FullChange 1, and the self-service record owes 3.5
            // with nothing yet paid out; the order RF-1 ties the two together.
            site.Db.Scalar("insert into Park_LcdCharge(OrderNo, FullChange) values('RF-1', 1)");
            site.Db.Scalar("insert into Park_SelfChargeRecord(CardNo, WorkStationNo, ChargeTime, DipenseAmount, ActDispenseAmount, RecordOrder) values('RF-CARD', 'SS01', @p0, 3.5, 0, 'RF-1')", DateTime.Now);
            var refunds = PELVOTO.BLL.Park_SelfRefund.Instance();

            var refund = new PELVOTO.Entity.Park_SelfRefund { CardNo = "RF-CARD", RefundMoney = 3.5m, RefundOrder = "RF-1", DeviceName = "SS01", RefundTime = DateTime.Now, RefundState = 1 };
            Assert.True(refunds.Add(refund) > 0);
            // With 0 and 3.5, the terminal charge's FullChange becomes 0 and its RefundMoney 3.5,
            // as the next two checks read.
            Assert.True(refunds.UpdateLcdCharge(0, 3.5m, "RF-1"));
            Assert.Equal(0, Convert.ToInt32(site.Db.Scalar("select FullChange from Park_LcdCharge where OrderNo='RF-1'")));
            Assert.Equal(3.5m, Convert.ToDecimal(site.Db.Scalar("select RefundMoney from Park_LcdCharge where OrderNo='RF-1'")));

            // The refund's AutoID is read back by its order for GetModel.
            int autoId = Convert.ToInt32(site.Db.Scalar("select AutoID from Park_SelfRefund where RefundOrder='RF-1'"));
            var saved = refunds.GetModel(autoId);
            // State 0 and operator 4 are saved onto the stored refund before it is read through
            // the view.
            saved.RefundState = 0;
            saved.Operator = 4;
            Assert.True(refunds.Update(saved));
            // The view puts the refund beside its self-service record: WorkStationNo and
            // DipenseAmount come from that record, and RefundState from the update above.
            var view = refunds.getSelfRefundByRO("RF-1").Tables[0].Rows[0];
            Assert.Equal("SS01|0", view["WorkStationNo"] + "|" + view["RefundState"]);
            // Paying out the owed 3.5 moves the record's ActDispenseAmount from 0 to 3.5.
            Assert.True(refunds.UpdateSelfChargeRecord("RF-1", Convert.ToDecimal(view["DipenseAmount"])));
            Assert.Equal(3.5m, Convert.ToDecimal(site.Db.Scalar("select ActDispenseAmount from Park_SelfChargeRecord where RecordOrder='RF-1'")));
        }

        [Fact]
        public void ShiftTotals_GiveARowPerOperatorWithItsCountAndSum()
        {
            var day = new DateTime(2025, 11, 3);
            // The insert and max(OperID) run as one batch, so Scalar returns the new operator's
            // key.
            int a = Convert.ToInt32(site.Db.Scalar("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', 'shiftA', 'Shift A', '', '', '', '', 1); select max(OperID) from Pub_Operator"));
            int b = Convert.ToInt32(site.Db.Scalar("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', 'shiftB', 'Shift B', '', '', '', '', 1); select max(OperID) from Pub_Operator"));
            // Three charges at 09:00, with the operator as Charger: A takes 10 and 5, B takes 7,
            // all at workstation WS-S with pay type 2.
            foreach (var c in new[] { new object[] { a, 10m }, new object[] { a, 5m }, new object[] { b, 7m } })
                site.Db.Scalar("insert into Park_InOutDataDetail(ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, OutDateTime, InLicensePlate, IsFree, Amount, Charge, Charger, ChargeDateTime, ChargeWorkStationNo, PayType) " +
                               "values('', 'SHIFT', '', 0, 1, 1, @p0, @p0, '', 0, @p1, @p1, @p2, @p0, 'WS-S', 2)", day.AddHours(9), c[1], c[0]);
            var service = new PELVOTO.Business.Services.ParkChargeService();
            // Gives Count1 and Amount as "count/amount" for each row of the operator, joined by
            // '|'. "0.##" drops zero decimals, so 15.00 prints as 15, and no matching row gives an
            // empty string.
            Func<System.Data.DataTable, string, string> row = (t, oper) => string.Join("|", t.Rows.Cast<System.Data.DataRow>()
                .Where(r => Convert.ToString(r["OperName"]) == oper).Select(r => r["Count1"] + "/" + Convert.ToDecimal(r["Amount"]).ToString("0.##")));

            // the shift report of an operator's shift (the page sends operator -1 for all), and the charge totals by operator
            var shifts = service.GetExchangeChargeTotalByOper(-1, day, day.AddDays(1));
            // A's two charges add to 2/15, and B's single charge gives 1/7.
            Assert.Equal("2/15", row(shifts, "Shift A"));
            Assert.Equal("1/7", row(shifts, "Shift B"));
            // Asking for operator b returns only B's row, so A's lookup comes out empty.
            Assert.Equal("1/7", row(service.GetExchangeChargeTotalByOper(b, day, day.AddDays(1)), "Shift B"));
            Assert.Equal("", row(service.GetExchangeChargeTotalByOper(b, day, day.AddDays(1)), "Shift A"));
            // The charge totals by operator give A 2 trades worth 15.
            var totals = service.GetChargeTotal(0, null, day, day.AddDays(1));
            Assert.Equal("2|15", string.Join(";", totals.Rows.Cast<System.Data.DataRow>().Where(r => Convert.ToString(r["OperName"]) == "Shift A")
                .Select(r => r["TradeTimes"] + "|" + Convert.ToDecimal(r["Amount"]).ToString("0.##"))));
        }

        [Fact]
        public void MonthReport_ShowsTheRecordsOfTheOperatorsMark()
        {
            var month = new DateTime(2025, 10, 6);
            // One record of 20 with no RecordFlag and one of 4 flagged "B", both charged at WS-M
            // in the same month. A null flag is passed as DBNull.Value, so the parameter goes as
            // SQL NULL.
            foreach (var c in new[] { new object[] { 20m, null }, new object[] { 4m, "B" } })
                site.Db.Scalar("insert into Park_InOutDataDetail(ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, OutDateTime, InLicensePlate, IsFree, Amount, Charge, ChargeDateTime, ChargeWorkStationNo, RecordFlag) " +
                               "values('', 'MONTH', '', 0, 1, 1, @p0, @p0, '', 0, @p1, @p1, @p0, 'WS-M', @p2)", month, c[0], (object)c[1] ?? DBNull.Value);
            var reports = PELVOTO.BLL.VW_Park_InOutDataList.Instance();

            // Under mark "A", the month report, keyed yyyyMM, sums both records: 20 + 4 = 24.
            Assert.Equal(24m, reports.GetMonthReport(month.AddDays(-5), month.AddDays(5), "A").Single(r => r.ChargeMonth == 202510).Amount);
            // By workstation, mark "A" gives only the unflagged 20 and mark "B" only the flagged
            // 4.
            Assert.Equal(20m, reports.GetWorkStationNoReport(month.AddDays(-5), month.AddDays(5), "A").Single(r => r.WorkstationNo == "WS-M").Amount);
            Assert.Equal(4m, reports.GetWorkStationNoReport(month.AddDays(-5), month.AddDays(5), "B").Single(r => r.WorkstationNo == "WS-M").Amount);
        }
    }
}
