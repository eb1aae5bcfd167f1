/*
 * Exposes parking charge operations as SOAP web methods. Login issues an identifier, and
 * Calculate, Commit, GetReceipt and Logout each require that identifier in the sh SOAP header and
 * check it before doing any work. Calculate and Commit convert the incoming parameters with
 * DefaultConverter, run them through objects made by DefaultChargeFactory over a new
 * ConnectionManager, and convert the outcome back to a DTO. Every method catches all exceptions
 * and returns them as Status 500 with the message, so callers must read Status rather than expect
 * a SOAP fault. The usual order is Login, then Calculate, then Commit.
 */
using System;
using PELVOTO;
using System.Web.Script.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using PELVOTO.WebUI.Base;
using System.Transactions;
using PELVOTO.BLL;
using PELVOTO.Entity;

using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using TordeNia.CardSystem.Function;
using MELTERIA.WSProxy;

using PELVOTO.DeviceDeploy;
using PELVOTO.Charge;
using PELVOTO.Charge.Web.Services;
using PELVOTO.Charge.Default.Discount;
using PELVOTO.Charge.Default;
using PELVOTO.Charge.Default.Services;

namespace PELVOTO.WebUI.Services
{
    /// <summary>
    /// XmlInclude registers DiscountRecord with the XML serializer, so objects of that type can
    /// appear in the messages where a base type is declared.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Xml.Serialization.XmlInclude(typeof(PELVOTO.Charge.Discount.DiscountRecord))]
    [System.ComponentModel.ToolboxItem(false)]
    public class Charge : System.Web.Services.WebService

    {
        /// <summary>
        /// Filled from the incoming SOAP header for methods marked SoapHeader("sh"), and InOut also
        /// sends it back in the response. Login has no such mark, so sh is not filled for it. It is
        /// null when the caller leaves the header out, which the checks below reject.
        /// </summary>
        public IdentitySoapHeader sh;


        ///<summary>
        ///在提交之前，调用此方法确定用户捷登应收费用。客户端在调用本方法的时候，客户端应将Org/Dev/UserId/In1及相关捷登标识提交到本方法。
        ///</summary>
        [WebMethod]
        [SoapHeader("sh", Direction = SoapHeaderDirection.InOut)]
        public CalcResultDTO Calculate(CalcParams arg)
        {
            var result = new CalcResultDTO();
            try
            {
                var connManager = new ConnectionManager();
                AuthenticationProvider authentication = new AuthenticationProvider(connManager);
                // The header check runs inside the try, so a missing or invalid identifier comes
                // back as Status 500 with the text 非法请求, not as a fault.
                if (sh == null || string.IsNullOrWhiteSpace(sh.Identifier)) { throw new Exception("非法请求"); }
                bool isOk = authentication.Valid(sh.Identifier);
                if (!isOk) { throw new Exception("非法请求"); }

                DefaultConverter converter = new DefaultConverter();
                var cmd = converter.ConvertToParameters(arg);

                var factory = new DefaultChargeFactory(connManager);
                ICalculate calch = factory.CreateCalclate();
                // Here the converter alone sets the returned status. Unlike Commit, no status from
                // the charge result is turned into an error.
                var mresult = calch.Calculate(cmd);

                result = converter.ConvertToCalcResultDTO(mresult);
            }
            catch (Exception e)
            {
                result.Status = 500;
                result.StatusDescription = e.Message;
            }
            return result;
        }

        ///<summary>
        ///调用此方法，确认用户的交费动作。客户在调动该方法的时候，客户端应该向此方法传入完整信息，包括付款金额
        ///</summary>
        [WebMethod]
        [SoapHeader("sh", Direction = SoapHeaderDirection.InOut)]
        public CommitResultDTO Commit(CommitParams arg)
        {
            var result = new CommitResultDTO();
            try
            {
                var connManager = new ConnectionManager();
                AuthenticationProvider authentication = new AuthenticationProvider(connManager);
                if (sh == null || string.IsNullOrWhiteSpace(sh.Identifier)) { throw new Exception("非法请求"); }
                bool isOk = authentication.Valid(sh.Identifier);
                if (!isOk) { throw new Exception("非法请求"); }

                DefaultConverter converter = new DefaultConverter();
                var cmd = converter.ConvertToCommitParameters(arg);

                var factory = new DefaultChargeFactory(connManager);
                ICommit commit = factory.CreateCommit();
                var mresult = commit.Commit(cmd);

                // A commit result with status 500 or above is thrown as an exception. The caller
                // then receives the plain 500 form with only its description, not the converted
                // result.
                if (mresult.Status >= 500) { throw new Exception(mresult.StatusDescription); }
                result = converter.ConvertToCommitResultDTO(mresult);
            }
            catch (Exception e)
            {
                result.Status = 500;
                result.StatusDescription = e.Message;
            }
            return result;
        }

        ///<summary>
        ///在柜面处理银行卡/储值卡优惠时，调用此方法根据客户给出的序号id，查找相应的小票金额。
        ///类型泛型的Amount属性将返回小票的金额。
        ///客户端负责将此返回信息，组装成DiscountRecord对象。
        ///</summary>
        /// <param name="no">优惠序号Id。优惠记录中的No字段。</param>
        /// <returns>返回小票的金额。如果处理失败，该对象的Status/StatusDescription将携带相应的错误码和描述。收费员柜面应该做出相应的处理，如提示顾客重新填写优惠序号。</returns>
        [SoapHeader("sh", Direction = SoapHeaderDirection.InOut)]
        [WebMethod]
        public ReceiptResultDTO GetReceipt(string no)
        {
            var result = new ReceiptResultDTO();
            try
            {
                var connManager = new ConnectionManager();
                AuthenticationProvider authentication = new AuthenticationProvider(connManager);
                if (sh == null || string.IsNullOrWhiteSpace(sh.Identifier)) { throw new Exception("非法请求"); }
                bool isOk = authentication.Valid(sh.Identifier);
                if (!isOk) { throw new Exception("非法请求"); }

                IReceiptParser parser = ReceiptParserFactory.CreateParser();
                Receipt record = parser.Parse(no);
                result.Amount = record.Amount;
                // Status 200 is set only after Amount has been read, so any exception leaves
                // Amount at its default with Status 500.
                result.Status = 200;
            }
            catch (Exception e)
            {
                result.Status = 500;
                result.StatusDescription = e.Message;
            }
            return result;
        }


        ///<summary>
        ///登入并返回身份标识符。该标识符可用于模块之间认证的凭证，具有一定的时效性。
        ///</summary>
        /// <param name="id">系统中的全局唯一识别id</param>
        /// <param name="password">管理密码</param>
        [WebMethod]
        public LoginResultDTO Login(string id, string password)
        {
            var result = new LoginResultDTO();

            try
            {
                var connManager = new ConnectionManager();
                AuthenticationProvider authentication = new AuthenticationProvider(connManager);
                string identifier = authentication.Login(id, password);
                // Login needs no header. A null or empty identifier from the provider is treated
                // as a failure with the text 登入失败.
                if (string.IsNullOrEmpty(identifier)) { throw new Exception("登入失败"); }

                result.Identifier = identifier;
                result.Status = 200;
            }
            catch (Exception e)
            {
                result.Status = 500;
                result.StatusDescription = e.Message;
            }


            return result;
        }



        ///<summary>
        ///退出已认证会话。
        ///</summary>
        /// <param name="id">系统中的全局唯一识别id</param>
        [SoapHeader("sh", Direction = SoapHeaderDirection.InOut)]
        [WebMethod]
        public ResultDTO Logout(string id)
        {
            var result = new LoginResultDTO();

            try
            {
                var connManager = new ConnectionManager();
                AuthenticationProvider authentication = new AuthenticationProvider(connManager);
                if (sh == null || string.IsNullOrWhiteSpace(sh.Identifier)) { throw new Exception("非法请求"); }
                bool isOk = authentication.Valid(sh.Identifier);
                if (!isOk) { throw new Exception("非法请求"); }

                // The session ended is the one named by the id argument; the header identifier
                // only decides whether the call is allowed.
                authentication.Logout(id);
                result.Status = 200;
                result.StatusDescription = "注销成功";
            }
            catch (Exception e)
            {
                result.Status = 500;
                result.StatusDescription = e.Message;
            }
            return result;
        }

    }
}
