/*
 * Handles a password-change request. It reads a JSON array from the data field, finds each
 * operator by UserName, checks the encrypted old password and saves the encrypted new one.
 * ProcessRequest writes back whatever Change returns, either "sucess" or a message.
 */
using System;
using System.Web;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Function;
using System.Collections;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public class ChangePW : BaseHttpHandler
    {
        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
            try
            {
                string rs = Change(context);
                context.Response.Write(rs);
            }
            catch (Exception ex)
            {
                context.Response.Write(ex.Message);
            }
        }

        public string Change(HttpContext context)
        {
            string result = "提交数据为空";
            try
            {
                string json = context.Request["data"];
                // Anything that does not decode to an ArrayList becomes an empty list, which
                // leaves the default empty-data message as the result.
                ArrayList ht = JSON.Decode(json) as ArrayList ?? new ArrayList();

                foreach (Hashtable h in ht)
                {
                    string sCode = UBB.SafeCode(h["UserName"].ToString());
                    string sCode1 = DESEncrypt.Encrypt(UBB.SafeCode(h["Psw"].ToString()));
                    string sCode2 = DESEncrypt.Encrypt(UBB.SafeCode(h["Psw1"].ToString()));
                    Entity.Pub_Operator oper = BLL.Pub_Operator.Instance().GetModelRoleByName(sCode);
                    if (oper == null)
                    {
                        // An unknown user name ends the whole request at once, even if later
                        // entries remain.
                        return BasePage.T("用户名或密码错误!");
                    }
                    if (PasswordSettings.Instance().EnableCipherText)
                    {
                        if (string.IsNullOrEmpty(oper.SignKey))
                        {
                            // A 32-character key is made from a GUID with its dashes removed. The
                            // old password is then compared unsigned, and the Update below saves
                            // the new key.
                            oper.SignKey = Guid.NewGuid().ToString().Replace("-", "");
                        }
                        else
                        {
                            // When a key is present, the stored password is expected in signed
                            // form, so the encrypted old password is signed before the comparison.
                            sCode1 = BLL.Pub_Operator.Sign2(sCode1, oper.SignKey);
                        }
                    }
                    if (oper.Psw.ToString() == sCode1)
                    {
                        try
                        {
                            oper.Psw = sCode2;
                            BLL.Pub_Operator.Instance().Update(oper, true);
                            result = "sucess";

                            // When pageMember is set, its password and key are kept in step with
                            // the saved record.
                            if (pageMember != null)
                            {
                                pageMember.Psw = sCode2;
                                pageMember.SignKey = oper.SignKey;
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        result = BasePage.T("旧密码不正确,请重试!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the cast of an entry that is not a Hashtable, returns its
                // message as the result.
                result = ex.Message;
            }
            return result;
        }
    }
}
