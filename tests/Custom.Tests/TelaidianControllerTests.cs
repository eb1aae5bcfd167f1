/*
 * Runs the charging operator's token query and the charging notice end to end against a database
 * built for each test. Database stores the CATone settings (operator id, operator key, sign key,
 * AES key and IV) through the settings service. Envelope builds a request as the operator would,
 * encrypting the data and signing the joined fields. Each test posts the envelope through
 * ConsoleRoute and checks the JSON reply and the Cat_Token table. The first test also shows that a
 * successful token query sets the token a later notice is compared with.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone.Charging.Telaidian;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The charging operator's token refresh (TelaidianTokenQuery) and the charging notice it guards
    /// (TelaidianChargingNotify), as the console hosts them; the keys are the CATone settings (SysType Cat).
    /// </summary>
    public class TelaidianControllerTests
    {
        /// <summary>
        /// The AES key and IV are each 16 ASCII characters, which is 16 bytes, and they must equal
        /// the CAAesKey and CAAesIV values that Database stores.
        /// </summary>
        const string SignKey = "SIGNKEY1", AesKey = "0123456789abcdef", AesIV = "fedcba9876543210";

        static SqlServerStandIn Database()
        {
            // The database is built from two script sets, and each test disposes it through using.
            var db = new SqlServerStandIn("CATone", "076_tordeniaosCATone/db", "006_tordeniaosPub/db");
            AppSettings.Set("db.type", "1");
            // Enlist=false keeps these connections out of any ambient System.Transactions
            // transaction.
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            var settings = new CatSysInfoSetModel
            {
                ConfigList = new List<SysInfoSetModel>
                {
                    new SysInfoSetModel("Cat", "TelaidianOperatorID", "OP1"),
                    new SysInfoSetModel("Cat", "CAOperatorKey", "OPSECRET"),
                    new SysInfoSetModel("Cat", "CASignKey", SignKey),
                    new SysInfoSetModel("Cat", "CAAesKey", AesKey),
                    new SysInfoSetModel("Cat", "CAAesIV", AesIV),
                }
            };
            // The test stops here unless the settings update returns ErrCode 0, so no request is
            // sent without the keys in place.
            Assert.Equal(0, ObjectFactory.GetService<tordenia.os.CATone.SysInfoSet.SysInfoSetService>().UpdateSysInfoSet(settings).ErrCode);
            return db;
        }

        static string Envelope(string data, string signKey)
        {
            // Data holds the AES-encrypted JSON, while OperatorID, TimeStamp and Seq are fixed
            // values.
            var req = new JObject { ["OperatorID"] = "OP1", ["Data"] = TelaidianUtil.EncryptData(data, AesKey, AesIV), ["TimeStamp"] = "20261213220000", ["Seq"] = "0001" };
            // Sig covers OperatorID, Data, TimeStamp and Seq joined in that order with no
            // separators; signing with OTHERKEY gives a Sig the service refuses.
            req["Sig"] = TelaidianUtil.Sign((string)req["OperatorID"] + (string)req["Data"] + (string)req["TimeStamp"] + (string)req["Seq"], signKey);
            return req.ToString();
        }

        // a signed request with the operator secret gets a fresh token (Ret 0), stored and held for the notices
        [Fact]
        public void SignedTokenQueryGetsAToken()
        {
            using (var db = Database())
            {
                // The secret in the data matches the CAOperatorKey setting stored by Database.
                var rsp = ConsoleRoute.PostJson("TelaidianTokenQuery", "api/telaidian/query_token", Envelope("{\"OperatorSecret\":\"OPSECRET\"}", SignKey));

                Assert.Equal(0, (int)rsp["Ret"]);
                // The stored token must be the same one the access token manager now holds in
                // memory.
                string token = (string)db.Scalar("SELECT Token FROM Cat_Token WHERE TokenOwner='123455555'");
                Assert.Equal(token, TelaidianAccessTokenManager.GetManager().CAToken.Token);
                // The reply's Data is encrypted with the same AES key and IV, and once decrypted
                // it must contain the stored token.
                Assert.Contains(token, TelaidianUtil.DecryptData((string)rsp["Data"], AesKey, AesIV));

                // a charging notice bearing another token is refused
                var notice = ConsoleRoute.PostJson("TelaidianChargingNotify", "api/telaidian/notification_charge_order_info", Envelope("{}", SignKey),
                    new Dictionary<string, string> { { "Authorization", "Bearer WRONGTOKEN" } });
                // The notice differs from a valid one only in its Authorization header, so the
                // 4002 reply comes from the token check.
                Assert.Equal(4002, (int)notice["Ret"]);
                Assert.Equal("Token错误", (string)notice["Msg"]);
            }
        }

        // a request signed with another key is refused (4001) and no token is made
        [Fact]
        public void WronglySignedTokenQueryIsRefused()
        {
            using (var db = Database())
            {
                var rsp = ConsoleRoute.PostJson("TelaidianTokenQuery", "api/telaidian/query_token", Envelope("{\"OperatorSecret\":\"OPSECRET\"}", "OTHERKEY"));

                // A bad signature gets 4001, and the empty Cat_Token table shows that no token row
                // was written.
                Assert.Equal(4001, (int)rsp["Ret"]);
                Assert.Equal("签名错误", (string)rsp["Msg"]);
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Cat_Token")));
            }
        }
    }
}
