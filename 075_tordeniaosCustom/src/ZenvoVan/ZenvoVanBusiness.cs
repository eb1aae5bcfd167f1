/*
 * Sends request packages to a server over the shared ClientCommunicator singleton and returns the
 * server's WSResult. Every public method follows one pattern: build the matching request package,
 * copy content into it, send it synchronously with a timeout of 5000, and unwrap the
 * ZenvoVanServerResPackage reply. A null reply and any exception both become a WSResult carrying
 * the Failed code, so callers check the result instead of catching. Exceptions are also logged
 * with their full details.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// Holds no state of its own and relies only on the shared connection.
    /// </summary>
    public class ZenvoVanBusiness : ZenvoVanService
    {

        /// <summary>
        /// Resolves ClientCommunicator.Instance on every access, so all methods share one
        /// connection and use whatever instance is current at call time.
        /// </summary>
        private static ClientCommunicator Connection
        {
            get
            {
                return ClientCommunicator.Instance;
            }
        }

        /// <summary>
        /// 获取大楼参数
        /// </summary>
        /// <returns></returns>
        public WSResult GetBuildingParm()
        {
            WSResult result = new WSResult();

            try
            {
                // The call is synchronous: this method does not return before SendSync does.
                var response = Connection.SendSync(new GetBuildingParmReqPackage(), 5000);
                if (response != null)
                {
                    // The as cast yields null for any other package type. Reading Result on that
                    // null throws a NullReferenceException, which the catch below turns into a
                    // Failed result.
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    // Failed is cast to int and formatted with D, so the code is its plain decimal
                    // string, e.g. 7 becomes "7".
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "获取大楼参数的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the caller; the full exception, with its stack trace,
                // goes to the log on the next line.
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("获取大楼参数时出现错误", ex);
            }

            // Reached from all three paths: the reply's result, the empty-reply failure or the
            // exception failure.
            return result;
        }

        /// <summary>
        /// 新增公司信息
        /// </summary>
        /// <returns></returns>
        public WSResult SubmitOrgInfo(string content)
        {
            // Starts as a default WSResult, but every path below replaces it, so this value is
            // never returned as is.
            WSResult result = new WSResult();

            try
            {
                SubmitOrgInfoReqPackage req = new SubmitOrgInfoReqPackage();
                // content is passed through unchanged; its format is not checked here.
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    // Each method has its own empty-reply text naming the operation, which is how
                    // callers and logs tell the operations apart.
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "新增公司信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("新增公司信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 修改公司信息
        /// </summary>
        /// <returns></returns>
        public WSResult ModifyOrgInfo(string content)
        {
            WSResult result = new WSResult();

            try
            {
                // Differs from SubmitOrgInfo only in the package type and the text of its failure
                // messages.
                ModifyOrgInfoReqPackage req = new ModifyOrgInfoReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "修改公司信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("修改公司信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 删除公司信息
        /// </summary>
        /// <returns></returns>
        public WSResult DeleteOrgInfo(string content)
        {
            WSResult result = new WSResult();

            try
            {
                DeleteOrgInfoReqPackage req = new DeleteOrgInfoReqPackage();
                req.Content = content;
                // As in every call here, the timeout is fixed at 5000 and callers cannot change
                // it.
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "删除公司信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("删除公司信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 新增人员信息
        /// </summary>
        /// <returns></returns>
        public WSResult SubmitPersInfo(string content)
        {
            WSResult result = new WSResult();

            try
            {
                // The person requests mirror the company requests above: the same flow, with their
                // own package types.
                SubmitPersInfoReqPackage req = new SubmitPersInfoReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "新增人员信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("新增人员信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 修改人员信息
        /// </summary>
        /// <returns></returns>
        public WSResult ModifyPersInfo(string content)
        {
            WSResult result = new WSResult();

            try
            {
                ModifyPersInfoReqPackage req = new ModifyPersInfoReqPackage();
                req.Content = content;
                // Any exception thrown by SendSync ends in the catch, with ex.Message as the
                // result text.
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "修改人员信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("修改人员信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 删除人员信息
        /// </summary>
        /// <returns></returns>
        public WSResult DeletePersInfo(string content)
        {
            WSResult result = new WSResult();

            try
            {
                DeletePersInfoReqPackage req = new DeletePersInfoReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                // Follows the same null and exception handling, so a delete the server never
                // answers reads as Failed, not as success.
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "删除人员信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("删除人员信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <returns></returns>
        public WSResult GetUserInfo(string content)
        {
            WSResult result = new WSResult();

            try
            {
                // The reply's data comes back only inside the WSResult; nothing is parsed here.
                GetUserInfoReqPackage req = new GetUserInfoReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "获取人员信息的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("获取人员信息时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 推送进出记录
        /// </summary>
        /// <returns></returns>
        public WSResult PushRecord(string content)
        {
            WSResult result = new WSResult();

            try
            {
                // PushRecordReqPackage sets its CommandCode in its constructor, so only Content
                // needs setting here.
                PushRecordReqPackage req = new PushRecordReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    // The server's own result, success or failure, is returned unchanged; this
                    // method adds no interpretation.
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "推送进出记录的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("推送进出记录时出现错误", ex);
            }

            return result;
        }



        /// <summary>
        /// 二维码加密
        /// </summary>
        /// <returns></returns>
        public WSResult EncryptBarcode(string content)
        {
            WSResult result = new WSResult();

            try
            {
                // Encryption of the barcode content happens on the server; this method only
                // forwards content and returns the server's result.
                EncryptBarcodeReqPackage req = new EncryptBarcodeReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "二维码加密的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("二维码加密时出现错误", ex);
            }

            return result;
        }

        /// <summary>
        /// 二维码解密
        /// </summary>
        /// <returns></returns>
        public WSResult DecryptBarcode(string content)
        {
            WSResult result = new WSResult();

            try
            {
                // Same flow as EncryptBarcode; a null or failed reply gives a Failed result with
                // no decrypted value.
                DecryptBarcodeReqPackage req = new DecryptBarcodeReqPackage();
                req.Content = content;
                var response = Connection.SendSync(req, 5000);
                if (response != null)
                {
                    result = (response as ZenvoVanServerResPackage).Result;
                }
                else
                {
                    result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), "二维码解密的应答报文为空，原因未知");
                }
            }
            catch (Exception ex)
            {
                // Logged at Error level under the decryption label, matching the empty-reply text
                // above.
                result = new WSResult(((int)ZenvoVanServerResCode.Failed).ToString("D"), ex.Message);
                Logger.GetRoot().Error("二维码解密时出现错误", ex);
            }

            return result;
        }

    }
}
