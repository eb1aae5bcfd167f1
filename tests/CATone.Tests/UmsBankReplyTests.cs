using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using tordenia.UmsService.BCM;
using tordenia.UmsService.Ccb;
using tordenia.UmsService.CmbMchorders;
using tordenia.UmsService.HZBank;
using tordenia.Util;
using Tests.Shared;
using Xunit;

namespace CATone.Tests
{
    /// <summary>
    /// Bank replies and notices of the payment adapters (tordenia.UmsService), read the way the adapters read them.
    /// </summary>
    public class UmsBankReplyTests
    {
        // the order updater reads biz_state and rsp_head.response_status of a Bank of Communications query reply
        [Fact]
        public void BcmQueryReplyFillsItsSnakeCaseFields()
        {
            // rsp_head sits inside rsp_biz_content, not beside it, so this reply also checks that
            // the nested object is bound through RspBizContent.RspHead.
            string reply = "{\"rsp_biz_content\":{\"biz_state\":\"S\",\"rsp_code\":\"0000\",\"rsp_msg\":\"ok\","
                + "\"rsp_head\":{\"response_code\":\"CIPP0004PY0000\",\"response_status\":\"P\"}},\"sign\":\"x\"}";

            // Each snake_case key must map onto its PascalCase property; a key left unmapped would
            // leave its property null and fail the asserts below.
            var response = ObjectFactory.JsonDeserialize<BcmMpngPayQueryResponse>(reply);

            Assert.Equal("S", response.RspBizContent.BizState);
            Assert.Equal("0000", response.RspBizContent.RspCode);
            Assert.Equal("P", response.RspBizContent.RspHead.ResponseStatus);
        }

        // a China Construction Bank outreach query reply that reaches the socket in two TCP segments is read whole
        [Fact]
        public void CcbOutreachQueryReadsAReplySplitAcrossSegments()
        {
            string reply = "<?xml version=\"1.0\" encoding=\"GB2312\"?><TX><REQUEST_SN>1001</REQUEST_SN><CUST_ID>C1</CUST_ID>"
                + "<TX_CODE>5W1002</TX_CODE><RETURN_CODE>000000</RETURN_CODE><RETURN_MSG>ok</RETURN_MSG></TX>";
            // The reply is encoded as GB2312, the encoding its XML declaration names, so the
            // adapter decodes the bytes as a bank would send them.
            byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(reply);
            // Port 0 lets the OS choose a free loopback port, which is read back on the next line
            // and passed to Query.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var platform = new Thread(() =>
            {
                using (Socket s = listener.AcceptSocket())
                {
                    s.ReceiveTimeout = 5000;
                    // Reads the request once and discards it; the query's content is not checked
                    // here.
                    s.Receive(new byte[8192]);
                    // The first 60 bytes go alone and the rest follow 300 ms later, so a client
                    // that stopped after its first Receive would hold a truncated document and
                    // fail the ErrCode check.
                    s.Send(bytes, 0, 60, SocketFlags.None);
                    Thread.Sleep(300);
                    s.Send(bytes, 60, bytes.Length - 60, SocketFlags.None);
                    // Waits for the client to close its end; a timeout after the 5000 ms
                    // ReceiveTimeout raises SocketException, which is ignored.
                    try { s.Receive(new byte[16]); } catch (SocketException) { }
                }
            });
            platform.Start();
            try
            {
                var response = new CcbTradeBusiness().Query("127.0.0.1", port, "1001", "C1", "U1", "p", false, null, null, "ORDER1");

                Assert.IsType<CcbOutreachQueryResponse>(response);
                Assert.Equal("000000", response.ErrCode);
            }
            finally
            {
                // The join is bounded at ten seconds, so a stuck platform thread cannot hang the
                // run.
                platform.Join(10000);
                listener.Stop();
            }
        }

        // a Bank of Hangzhou refund reply is taken as the refund's outcome only when the bank's key verifies its signature
        // (the JAVA proxy on 127.0.0.1 signs the request and verifies the reply, the bank answers on 127.0.0.1)
        [Fact]
        public void HZBankRefundReplyCountsOnlyWhenTheBanksKeyVerifiesIt()
        {
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            var proxyThread = new Thread(() =>
            {
                try
                {
                    // Serves one connection at a time until proxy.Stop makes AcceptSocket throw,
                    // which ends the loop through the catch below.
                    while (true)
                        using (Socket s = proxy.AcceptSocket())
                        {
                            byte[] buffer = new byte[8192];
                            string asked = Encoding.GetEncoding("GB2312").GetString(buffer, 0, s.Receive(buffer));
                            // A request containing |encrypt: is a signing request and gets a sign
                            // back. Any other request is a verification, which succeeds only if
                            // its text holds BANKSIGNED, the signature of the first bank reply.
                            string answer = asked.Contains("|encrypt:") ? "{\"status\":true,\"data\":{\"sign\":\"5A5A\"}}"
                                : asked.Contains("BANKSIGNED") ? "{\"status\":true}" : "{\"status\":false,\"message\":\"验签失败\"}";
                            s.Send(Encoding.GetEncoding("GB2312").GetBytes(answer));
                        }
                }
                catch (Exception) { } // the listener stopped
            });
            proxyThread.Start();
            // HttpListener needs a concrete port, so a TcpListener on port 0 borrows a free one
            // and releases it at once for the bank stub to bind.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int bankPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var bank = new HttpListener();
            bank.Prefixes.Add("http://127.0.0.1:" + bankPort + "/");
            bank.Start();
            string[] replies =
            {
                "{\"respCode\":\"0000\",\"respMsg\":\"退款成功\",\"txnOrderId\":\"R1001\",\"signAture\":\"BANKSIGNED\"}",
                "{\"respCode\":\"0000\",\"respMsg\":\"退款成功\",\"txnOrderId\":\"R1002\",\"signAture\":\"OTHER\"}",
            };
            var bankThread = new Thread(() =>
            {
                try
                {
                    // Answers exactly two requests, in the order the two Refund calls below make
                    // them: R1001 signed BANKSIGNED, then R1002 signed OTHER.
                    foreach (string reply in replies)
                    {
                        HttpListenerContext ctx = bank.GetContext();
                        // The request body is read to its end before the reply is written; its
                        // content is not asserted.
                        new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        byte[] body = Encoding.UTF8.GetBytes(reply);
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { } // the listener closed
            });
            bankThread.Start();
            // These settings point the adapter at the loopback proxy and bank stubs, so they must
            // be in place before the Refund calls.
            AppSettings.Set("javaproxy.ip", "127.0.0.1");
            AppSettings.Set("javaproxy.port", ((IPEndPoint)proxy.LocalEndpoint).Port.ToString());
            AppSettings.Set("hzbank.server.url", "http://127.0.0.1:" + bankPort + "/");
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath()); // the site folder, under which the adapter names its key files
            HZBankRefundResponse signed, notVerified;
            try
            {
                var business = new HZBankTradeBusiness();
                signed = business.Refund("ECB", "M1", "R1001", "20261217120000", "P1001", "S1001", "20261217110000", "500", "12", "0001", "mer.pfx", "pw", "bank.cer");
                notVerified = business.Refund("ECB", "M1", "R1002", "20261217120000", "P1002", "S1002", "20261217110000", "500", "12", "0001", "mer.pfx", "pw", "bank.cer");
            }
            finally
            {
                // Clears the app path again so the AppDomain data set above does not carry into
                // other tests.
                AppDomain.CurrentDomain.SetData(".appPath", null);
                bankThread.Join(10000);
                bank.Close();
                proxy.Stop();
                proxyThread.Join(10000);
            }

            // The asserts come after the cleanup, so threads and listeners are released even when
            // one of them fails.
            Assert.Equal("0000", signed.RespCode);
            Assert.Equal("R1001", signed.TxnOrderId);
            // The bank also answered 0000 for R1002, but that reply's signature failed
            // verification, so the adapter's result carries 1020 instead.
            Assert.Equal("1020", notVerified.RespCode);
        }

        // China Merchants Bank's SM2 key pair that signs its notices
        const string BankKey = "3945208f7b2144b13f36e38ac6d39f95889393692860b51a42fb81ef4df7c5b8";
        const string BankPublicKey = "0409f9df311e5421a150dd7d161e4bc5c672179fad1833fc076bb08ff356f35020ccea490ce26775a52dc6ea718cc1aa600aed05fbf35e084a6632f6072da9ad13";

        // a refund notice of China Merchants Bank's aggregate payment hands its biz_content to the page's handler only under
        // the bank's signature
        [Fact]
        public void CmbMchordersRefundNoticeReachesTheHandlerOnlyWhenTheBankSigned()
        {
            string biz = "{\"orderId\":\"12R1001\",\"cmbOrderId\":\"R1001\",\"txnAmt\":\"500\"}";
            var signed = new RefundNoticePage();
            var forged = new RefundNoticePage();

            // The signature covers the text biz_content= followed by the raw JSON, not the escaped
            // form that travels in the query.
            Get(signed, "biz_content=" + Uri.EscapeDataString(biz) + "&sign=" + Uri.EscapeDataString(GmUtil.generateSmSign("biz_content=" + biz, BankKey)));
            Get(forged, "biz_content=" + Uri.EscapeDataString(biz) + "&sign=x");

            // Seen is set only inside DoRequest, so a non-null value shows that the page passed
            // verification and reached the handler.
            Assert.NotNull(signed.Seen);
            Assert.Equal("R1001", signed.Seen.CmbOrderId);
            Assert.Null(forged.Seen);
        }

        /// <summary>
        /// Runs the page as a GET with the notice in the query string, and clears
        /// HttpContext.Current afterwards because it is static.
        /// </summary>
        static void Get(RefundNoticePage page, string query)
        {
            HttpContext.Current = new HttpContext(
                new HttpRequest("", "http://localhost/Ums/CmbMchordersRefundNotify.aspx", query),
                new HttpResponse(new StringWriter()));
            try
            {
                page.Load();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        // a pay notice of China Merchants Bank's aggregate payment reaches the page's handler only under the bank's signature
        [Fact]
        public void CmbMchordersPayNoticeIsHandledOnlyWhenTheBankSigned()
        {
            string biz = "{\"orderId\":\"12A1001\",\"txnAmt\":\"500\"}";
            // Both pages verify against the same public key; only the sign field differs between
            // the two notices.
            var signed = new PayNoticePage { PublicKey = BankPublicKey };
            var forged = new PayNoticePage { PublicKey = BankPublicKey };

            Post(signed, "biz_content=" + Uri.EscapeDataString(biz) + "&sign=" + Uri.EscapeDataString(GmUtil.generateSmSign("biz_content=" + biz, BankKey)));
            Record.Exception(() => Post(forged, "biz_content=" + Uri.EscapeDataString(biz) + "&sign=x")); // its FAIL answer has no merchant key to sign with

            Assert.Equal("12A1001", signed.Seen.OrderId);
            Assert.Null(forged.Seen);
        }

        static void Post(PayNoticePage page, string form)
        {
            // Unlike Get, this helper delivers the notice as a POST body through FormPost.
            HttpContext.Current = new HttpContext(new FormPost(form));
            try
            {
                page.Load();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>The bank's POST of URL-encoded pairs, which the page reads from the body itself (sent as text, so that Mono's form reader leaves the body alone).</summary>
        class FormPost : SimpleWorkerRequest
        {
            readonly byte[] body;
            /// <summary>
            /// The body is kept as UTF-8 bytes and handed over whole as the preloaded entity body.
            /// </summary>
            public FormPost(string form) : base("/", Path.GetTempPath(), "CmbMchordersPayNotify.aspx", "", new StringWriter()) { body = Encoding.UTF8.GetBytes(form); }
            public override string GetHttpVerbName() => "POST";
            /// <summary>
            /// Content-Length matches the body so that all of it is read; any other header falls
            /// back to the base request.
            /// </summary>
            public override string GetKnownRequestHeader(int index) =>
                index == HeaderContentLength ? body.Length.ToString() : index == HeaderContentType ? "text/plain" : base.GetKnownRequestHeader(index);
            public override byte[] GetPreloadedEntityBody() => body;
            public override bool IsEntireEntityBodyIsPreloaded() => true;
        }

        class PayNoticePage : CmbMchordersNotifyPage
        {
            public string PublicKey;
            public CmbMchordersPayNotifyRequest Seen;
            protected override string GetPublicKey(CmbMchordersPayNotifyRequest request) { return PublicKey; }
            /// <summary>
            /// Captures the parsed request so the test can tell whether the handler ran.
            /// </summary>
            protected override string DoRequest() { Seen = CmbMchordersPayNotifyRequest; return "1f2e3d4c5b6a79881f2e3d4c5b6a79881f2e3d4c5b6a79881f2e3d4c5b6a7988"; }
            public void Load() { Page_Load(this, EventArgs.Empty); }
        }

        class RefundNoticePage : CmbMchordersRefundNotifyPage
        {
            public CmbMchordersPayNotifyRequest Seen;
            protected override string GetPublicKey(CmbMchordersPayNotifyRequest request) { return BankPublicKey; }
            /// <summary>
            /// The refund page exposes its parsed notice as CmbPayNotifyRequest, of the same
            /// request type as the pay page's notice.
            /// </summary>
            protected override string DoRequest() { Seen = CmbPayNotifyRequest; return ""; }
            public void Load() { Page_Load(this, EventArgs.Empty); }
        }
    }
}
