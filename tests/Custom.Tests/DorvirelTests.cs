using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.DORVIREL;
using tordenia.os.Custom.Landedor;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The DORVIREL platform uploads ClientCommunicatorDORVIREL makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class DorvirelTests
    {
        // free-space count: after login, the count goes to park/space wrapped with the login's token
        [Fact]
        public void FreeSpaceIsUploadedWithTheLoginToken()
        {
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T1\",\"timeOut\":30}"))
            {
                AppSettings.Set("DORVIREL.aip.address", platform.Url + "api");
                AppSettings.Set("DORVIREL.cno", "C1");
                AppSettings.Set("DORVIREL.passkey", "K");
                var service = ObjectFactory.GetService<DORVIRELService>();
                Assert.Equal(0, service.Login(new DORVIRELLoginParm { cno = "C1", usr = "u", psw = "p" }).resultCode);

                var parm = new DORVIRELParkSpaceParm();
                parm.dataItems.Add(new DORVIRELParkSpaceItem { parkId = "P1", inSpace = 165, bookingSpace = 2 });
                DORVIRELResult res = service.Park_space(parm);

                Assert.Equal(0, res.resultCode);
                var sent = platform.Requests.Last();
                Assert.Equal("/api/park/space", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("T1", (string)body["tn"]);
                Assert.Equal("C1", (string)body["cno"]);
                Assert.Equal(165, (int)body["p"]["dataItems"][0]["inSpace"]);
            }
        }

        // shift records: a row read for the upload keeps the take-over operator's name and the remark as text
        [Fact]
        public void ShiftRecordKeepsTakeOverNameAndRemark()
        {
            var table = new DataTable();
            table.Columns.Add("ExchangeWorkID", typeof(int));
            table.Columns.Add("carryOnOperateName", typeof(string));
            table.Columns.Add("reMark", typeof(string));
            table.Rows.Add(7, "Li Lei", "late");

            var item = ModelConvertHelper<DORVIRELComShiftRecordItemSrc>.ConvertToModel(table).Single();

            Assert.Equal(7, item.ExchangeWorkID);
            Assert.Equal("Li Lei", item.carryOnOperateName);
            Assert.Equal("late", item.reMark);
        }
    }
}
