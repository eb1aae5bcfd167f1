using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class InvoiceTests
    {
        readonly CatoneFixture db;
        public InvoiceTests(CatoneFixture db) { this.db = db; }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // the e-invoice platform's service on 127.0.0.1: answers each POST with the given JSON, keeps what it was sent
        static HttpListener Platform(int port, string answer, StringBuilder asked)
        {
            var platform = new HttpListener();
            platform.Prefixes.Add("http://127.0.0.1:" + port + "/");
            platform.Start();
            AsyncCallback serve = null;
            serve = r =>
            {
                HttpListenerContext ctx;
                try { ctx = platform.EndGetContext(r); } catch (Exception) { return; }
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    lock (asked) asked.Append(ctx.Request.Url.Query).Append(' ').Append(reader.ReadToEnd()).Append('\n');
                byte[] body = Encoding.UTF8.GetBytes(answer);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                try { platform.BeginGetContext(serve, null); } catch (Exception) { }
            };
            platform.BeginGetContext(serve, null);
            return platform;
        }

        // an area whose e-invoice account is on 诺诺网全电 (type 6), and a request recorded for it as the site records it
        // (InvoiceService.AddEInvoice: the record, its goods and its order's mark, each DAO in its own transaction; issuing: 9)
        long RecordedRequest(int areaId, string serialNo)
        {
            db.Scalar("INSERT INTO Cat_AreaParams(AreaId,UserID,AreaName,AppKey,AppSecret,IsBack) VALUES(" + areaId + ",1,'P" + areaId + "','k','s',0)");
            db.Scalar("INSERT INTO Pay_EInvoiceAccount(AreaID,Account,PlatformType,AppKey,AppSecret,AccessToken,EInvoicePollingTimes,EInvoicePollingInterval) VALUES(" + areaId + ",'91330000TAX',6,'nnkey','nnsecret','nntoken',1,0)");
            var einvoice = new EInvoiceModel
            {
                AreaID = areaId, UserID = 1, PlatformType = 6, Account = "91330000TAX", Xfnsrsbh = "91330000TAX", Gfmc = "测试公司",
                Amount = 5.00m, Status = 9, OtherEInvoiceID = serialNo, EInvoiceNo = "EI-" + areaId, OrderNos = "O-" + areaId, NoticeTime = DateTime.Now,
                GoodsList = new System.Collections.Generic.List<EInvoiceGoodsModel> { new EInvoiceGoodsModel { Name = "停车费", Amount = 5.00m, OrderNo = "O-" + areaId } },
            };
            ResResult added = ObjectFactory.GetService<tordenia.os.CATone.Invoice.InvoiceService>().AddEInvoice(einvoice);
            Assert.Equal(0, added.ErrCode);
            return ((EInvoiceModel)added.Data2).EInvoiceID;
        }

        // job: e-invoices - an invoice request is recorded, its result is queried from the area's platform (诺诺网全电, type 6),
        // and the issued invoice's number and status are kept, as the site's "查询发票" asks InvoiceService.UpdateEInvoiceOpenResult
        [Fact]
        public void RecordedInvoiceIsQueriedAndKeptAsIssued()
        {
            int port = FreePort();
            var asked = new StringBuilder();
            AppSettings.Set("NuoNuoSdk.OpenEinvoice.Url", "http://127.0.0.1:" + port + "/open/v1/services");
            long id = RecordedRequest(61, "NN-SERIAL-61");
            var service = ObjectFactory.GetService<tordenia.os.CATone.Invoice.InvoiceService>();
            Assert.Equal(9, ((EInvoiceModel)service.GetEInvoice(id).Data2).Status);

            using (Platform(port, "{\"code\":\"E0000\",\"describe\":\"ok\",\"result\":[{\"serialNo\":\"NN-SERIAL-61\",\"status\":\"2\",\"invoiceCode\":\"\",\"invoiceNo\":\"24330000000000006161\",\"pdfUrl\":\"http://127.0.0.1/inv61.pdf\",\"saleName\":\"停车场\",\"salerTaxNum\":\"91330000TAX61\",\"payerName\":\"测试公司\"}]}", asked))
            {
                ResResult result = service.UpdateEInvoiceOpenResult(id);
                Assert.Equal(0, result.ErrCode);
            }

            Assert.Contains("NN-SERIAL-61", asked.ToString());
            Assert.Contains("method=nuonuo.OpeMplatform.queryInvoiceResult", asked.ToString());
            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT Status FROM Pay_EInvoice WHERE EInvoiceID=" + id)));
            Assert.Equal("24330000000000006161", db.Scalar("SELECT EInvoiceNumber FROM Pay_EInvoice WHERE EInvoiceID=" + id));
        }


        // the rule the "查询发票" button rests on: a platform still issuing (status 20) leaves the record issuing and tells
        // the caller to wait, not that it failed
        [Fact]
        public void InvoiceStillIssuingIsLeftPending()
        {
            int port = FreePort();
            AppSettings.Set("NuoNuoSdk.OpenEinvoice.Url", "http://127.0.0.1:" + port + "/open/v1/services");
            long id = RecordedRequest(62, "NN-SERIAL-62");
            var service = ObjectFactory.GetService<tordenia.os.CATone.Invoice.InvoiceService>();

            ResResult result;
            using (Platform(port, "{\"code\":\"E0000\",\"describe\":\"ok\",\"result\":[{\"serialNo\":\"NN-SERIAL-62\",\"status\":\"20\",\"failCause\":\"开票中\"}]}", new StringBuilder()))
                result = service.UpdateEInvoiceOpenResult(id);

            Assert.Equal((int)tordenia.os.CATone.Invoice.Enums.ErrorCode.ErrCodeOpeningDispose, result.ErrCode);
            Assert.Equal(9, Convert.ToInt32(db.Scalar("SELECT Status FROM Pay_EInvoice WHERE EInvoiceID=" + id)));
            Assert.True(db.Scalar("SELECT EInvoiceNumber FROM Pay_EInvoice WHERE EInvoiceID=" + id) is DBNull);
        }
    

        // job: the auto-invoice manager the console starts - an order queued with an invoice already requested has its result
        // fetched from the platform and the invoice kept as issued
        [Fact]
        public void AutoInvoiceManagerSyncsAQueuedOrdersInvoice()
        {
            int port = FreePort();
            AppSettings.Set("NuoNuoSdk.OpenEinvoice.Url", "http://127.0.0.1:" + port + "/open/v1/services");
            long id = RecordedRequest(63, "NN-SERIAL-63");
            var manager = tordenia.os.CATone.Invoice.AutoOpenInvoiceManager.GetManager();

            using (Platform(port, "{\"code\":\"E0000\",\"describe\":\"ok\",\"result\":[{\"serialNo\":\"NN-SERIAL-63\",\"status\":\"2\",\"invoiceNo\":\"24330000000000006363\"}]}", new StringBuilder()))
            {
                manager.Start();
                try
                {
                    manager.Add(new tordenia.os.Park.Order.OrderModel { AreaID = 63, OrderNo = "AUTO-63", EInvoiceID = id });
                    for (int i = 0; i < 100 && Convert.ToInt32(db.Scalar("SELECT Status FROM Pay_EInvoice WHERE EInvoiceID=" + id)) != 1; i++)
                        System.Threading.Thread.Sleep(100);
                }
                finally { manager.Stop(); }
            }

            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT Status FROM Pay_EInvoice WHERE EInvoiceID=" + id)));
            Assert.Equal("24330000000000006363", db.Scalar("SELECT EInvoiceNumber FROM Pay_EInvoice WHERE EInvoiceID=" + id));
        }
    }
}
