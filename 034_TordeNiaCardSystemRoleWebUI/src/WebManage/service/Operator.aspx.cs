/*
 * Serves operator management requests, with the "method" parameter naming the public method to
 * run. Page_Load finds that method by reflection, invokes it and turns thrown exceptions into a
 * JSON error object. The search methods build a where clause for a paged query, SaveOperator
 * checks and writes rows from a posted JSON array, and ChangePW checks the old password against
 * the signed-in operator. Small lookup methods return option lists, with KeyValue and KeyValueAQ
 * as their item shapes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using Newtonsoft.Json;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.BLL;
using System.Text;
using System.Reflection;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public class Operator : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // method comes from the query or form, and GetMethod matches a public method by its
            // exact name, case included.
            string method = Request["method"];
            Type t = this.GetType();
            MethodInfo m = t.GetMethod(method);

            // An unknown name throws outside the try, so no JSON error object is written for it.
            if (m == null)
                throw new Exception("method is null");
            try
            {
                // Passing null means only methods without parameters can be called this way.
                m.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Hashtable ht = new Hashtable();
                ht["error"] = -1;
                ht["message"] = ex.Message;
                ht["stackTrace"] = ex.StackTrace;
                W(JSON.Encode(ht));
            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns two gender options with ids 1 and 2 and their text passed through BasePage.T.
        /// </summary>
        public void GetGender()
        {
            // [{ id: "1", text: "男" },{ id: "2", text: "女" }] 

            StringBuilder returnStr = new StringBuilder();

            returnStr.Append("[{ id: \"1\", text: \"" + BasePage.T("男") + "\" },");
            returnStr.Append("{ id: \"2\", text: \"" + BasePage.T("女") + "\" }]");

            Response.Write( returnStr.ToString());
        }

        public void GetYesNo()
        {
            StringBuilder returnStr = new StringBuilder();

            WJSON(GetListYesNo());
        }
        /// <summary>
        /// Public static so other code can reuse the list. Its ids are the strings "true" and
        /// "false", whereas GetYesNoNum uses "1" and "0".
        /// </summary>
        public static IList<KeyValue> GetListYesNo()
        {
            IList<KeyValue> list = new List<KeyValue>();

            list.Add(new KeyValue() { id = "true", text = BasePage.T("是") });
            list.Add(new KeyValue() { id = "false", text = BasePage.T("否") });

            return list;
        }
        public void GetYesNoNum()
        {
            //[{ id: "1", text: "是" },{ id: "0", text: "否" }] 

            StringBuilder returnStr = new StringBuilder();

            returnStr.Append("[{ id: \"1\", text: \"" + BasePage.T("是") + "\" },");
            returnStr.Append("{ id: \"0\", text: \"" + BasePage.T("否") + "\" }]");

            Response.Write( returnStr.ToString());
        }

        public void SearchOperator()
        {
            CheckAccess("10020601");
            string key = UBB.SafeCode(Request["key"]);
            // pageIndex arrives zero-based and is made one-based. A missing value converts to 0
            // and becomes 1, and a negative one is raised to 1.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }

            string sortField = Request["sortField"];
            string sortOrder = Request["sortOrder"];
            // The current operator is always left out of the list.
            string strWhere =" where OperID<>"+this.pageMember.OperID.ToString();
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Quotes are doubled before the key goes into the LIKE patterns, and the one key
                // is matched against UserNo, OperNo and OperName.
                strWhere += string.Format(" and (UserNo like '%{0}%' or OperNo like '%{0}%' or OperName like '%{0}%') ", key.Replace("'", "''"));
            }
            Hashtable ht = BLL.Pub_Operator.Instance().GetListVM(pageSize,
                pageIndex, strWhere, sortField, sortOrder);
            string json = JSON.Encode(ht);
            W(json);
        }

        public void SearchOperatorByOnline()
        {
            CheckAccess("10020601");
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }

            string sortField = Request["sortField"];
            string sortOrder = Request["sortOrder"];
            // The always-true start lets the next clause begin with "and".
            string strWhere = " where 2>1 ";
            string listOperId = "";
            // Joins the online operator ids; for example, keys 3 and 7 give "3,7" and the clause
            // "OperID in (3,7)".
            foreach (int operid in Global.useronline.Keys)
            {
                if (!string.IsNullOrWhiteSpace(listOperId))
                {
                    listOperId += ",";
                }
                listOperId += operid.ToString();
            }
            // With no one online the filter is left out and every operator is listed.
            if (!string.IsNullOrWhiteSpace(listOperId))
            {
                strWhere += " and OperID in ("+listOperId+") ";
            }
            Hashtable ht = BLL.Pub_Operator.Instance().GetListVM(pageSize,
                pageIndex, strWhere, sortField, sortOrder);
            string json = JSON.Encode(ht);
            W(json);
        }
        /// <summary>
        /// Each element of the posted data array is one operator row. A row with an OperID of 1 or
        /// more updates that operator, and any other row adds a new one. The result text for each
        /// row is written one after another into the same response.
        /// </summary>
        public void SaveOperator()
        {
            try
            {
                string strData = Request["data"];
                ArrayList arr = (ArrayList)JSON.Decode(strData);
                foreach (Hashtable ht in arr)
                {
                    // A missing key here makes ToString throw; the outer catch writes the message,
                    // and no later row is processed.
                    string userno = ht["UserNo"].ToString();
                    string operno = ht["OperNo"].ToString();
                    string opername = ht["OperName"].ToString();
                    // The password is stored encrypted, and ChangePW compares against this same
                    // form.
                    string psw = DESEncrypt.Encrypt(UBB.SafeCode(ht["Psw"].ToString()));
                    int status = 1;
                    // Status falls back to 1, and LoginRoleID and LoginMode fall back to 0, when
                    // the value is missing or not a number.
                    try
                    {
                        status = Convert.ToInt32(ht["Status"].ToString());
                    }
                    catch
                    {
                        status = 1;
                    }
                    int loginroleid = 0;
                    try
                    {
                        loginroleid = Convert.ToInt32(ht["LoginRoleID"].ToString());
                    }
                    catch
                    {
                        loginroleid = 0;
                    }
                    DateTime operdatetime = DateTime.Now;
                    int langid = 1;
                    int loginmode = 0;
                    try
                    {
                        loginmode = Convert.ToInt32(ht["LoginMode"].ToString());
                    }
                    catch
                    {
                        loginmode = 0;
                    }
                    string remark = ht["Remark"].ToString();
                    int coperid = this.pageMember.OperID;
                    DateTime cdatetime = DateTime.Now;
                    int lmoperid = this.pageMember.OperID;
                    DateTime lmdatetime = DateTime.Now;
                    string cardid = ht["CardID"].ToString();
                    int logincount = 0;
                    DateTime lastlogintime = DateTime.Now;
                    string lastloginip = "";
                    bool checkselfcharge = Convert.ToBoolean(ht["CheckSelfCharge"].ToString());
                    bool notAllowViewVip = Convert.ToBoolean(ht["NotAllowViewVip"].ToString());
                    int operMaxOpenCard = Convert.ToInt32(ht["OperMaxOpenCard"].ToString());
                    bool onlySelfOperateCard = Convert.ToBoolean(ht["OnlySelfOperateCard"].ToString());
                    int autoid = 0;
                    // An OperID that cannot be parsed leaves autoid at 0, so the row is treated as
                    // new.
                    try
                    {
                        autoid = Convert.ToInt32(ht["OperID"].ToString());
                    }
                    catch { }
                    int AQReportScope = 0;
                    try
                    {
                        AQReportScope = Convert.ToInt32(ht["AQReportScope"].ToString());
                    }
                    catch { }
                    int AQReportDeptID = 0;
                    try
                    {
                        AQReportDeptID = Convert.ToInt32(ht["AQReportDeptID"].ToString());
                    }
                    catch { }
                    // Scopes 1 and 2 (own department, and own department with subordinates, per
                    // GetAQReportScope) need a department. The method returns at once, so no later
                    // row is saved.
                    if (AQReportScope == 1 || AQReportScope == 2)
                    {
                        if (AQReportDeptID == 0)
                        {
                            W("请选择部门!");
                            return;
                        }
                    }
                    string CompanyIDStr = ht["CompanyIDStr"].ToString();

                    Entity.Pub_Operator entity;
                    // Creation fields, login counters and LoginMode are set only for new
                    // operators, so an update keeps the stored values.
                    if (autoid < 1)
                    {
                        entity = new Entity.Pub_Operator();
                        entity.CDateTime = cdatetime;
                        entity.COperID = coperid;
                        entity.LastLoginIP = lastloginip;
                        entity.LastLoginTime = lastlogintime;
                        entity.LoginCount = logincount;
                        entity.LoginMode = loginmode;
                        entity.OperDateTime = operdatetime;
                    }
                    else
                    {
                        entity = BLL.Pub_Operator.Instance().GetModel(autoid);
                    }
                    entity.CardID = cardid;
                    entity.LangID = langid;
                    entity.LMDateTime = lmdatetime;
                    entity.LMOperID = lmoperid;
                    entity.LoginRoleID = loginroleid;
                    entity.OperName = opername;
                    entity.OperNo = operno;
                    entity.Psw = psw;
                    entity.Remark = remark;
                    entity.Status = status;
                    entity.UserNo = userno;
                    entity.CheckSelfCharge = checkselfcharge;
                    entity.OperMaxOpenCard = operMaxOpenCard;
                    entity.OnlySelfOperateCard = onlySelfOperateCard;

                    entity.AQReportScope = AQReportScope;
                    entity.AQReportDeptID = AQReportDeptID;

                    entity.CompanyIDStr = CompanyIDStr;

                    entity.NotAllowViewVip = notAllowViewVip;
                    try
                    {
                        // CannotQueryRedList is stored as 1 or 0. If the value is missing or not a
                        // boolean, the field keeps what the entity already had.
                        if (Convert.ToBoolean(ht["CannotQueryRedList"].ToString()))
                            entity.CannotQueryRedList = 1;
                        else
                            entity.CannotQueryRedList = 0;
                    }
                    catch { }
                    // These convert the object directly, so a missing key gives false or an empty
                    // string instead of an exception.
                    entity.AcceptEmail = Convert.ToBoolean(ht["AcceptEmail"]);
                    entity.EmailAddress = Convert.ToString(ht["EmailAddress"]);
                    entity.QueryAuthority = Convert.ToString(ht["QueryAuthority"]);

                    // Updating and adding need different access codes, and the check runs for each
                    // row.
                    if (autoid > 0)
                    {
                        CheckAccess("10020603");
                        // Passing autoid lets the duplicate check ignore the operator being
                        // edited, while the add path passes 0.
                        if (BLL.Pub_Operator.Instance().Exists(entity.UserNo, entity.OperNo, entity.OperName, autoid))
                        {
                            W("已存在操作员编号或名称，请重新输入!");
                        }
                        else
                        {
                            try
                            {
                                BLL.Pub_Operator.Instance().Update(entity, false);
                                W("success");
                                WriteLog("", "10020603", 13, 2, BasePage.T("操作员"), entity.OperName, 0, 0, "");
                                // The cache is cleared only after an update, not after an add.
                                DataCache.ClearCache();
                            }
                            catch (Exception ex)
                            {
                                W(ex.Message);
                            }
                        }
                    }
                    else
                    {
                        CheckAccess("10020602");
                        if (BLL.Pub_Operator.Instance().Exists(entity.UserNo, entity.OperNo, entity.OperName, 0))
                        {
                            W("已存在操作员编号或名称，请重新输入!");
                        }
                        else
                        {
                            try
                            {
                                autoid = BLL.Pub_Operator.Instance().Add(entity);
                                W("success");
                                WriteLog("", "10020602", 13, 1, BasePage.T("操作员"), entity.OperName, 0, 0, "");
                            }
                            catch (Exception ex)
                            {
                                W(ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                W(ex.Message);
            }
        }

        /// <summary>
        /// Deletes each id in a comma-separated list such as "4,9". An empty id returns without
        /// writing anything.
        /// </summary>
        public void RemoveOperator()
        {
            CheckAccess("10020604");
            string id = Request["id"];
            if (string.IsNullOrEmpty(id))
                return ;
            string[] arrIds = id.Split(',');

            for (int i = 0, j = arrIds.Length; i < j; i++)
            {
                string strId = arrIds[i];
                // The model is read before the delete so its name can go into the log.
                Entity.Pub_Operator entity = BLL.Pub_Operator.Instance().GetModel(Convert.ToInt32(strId));
                BLL.Pub_Operator.Instance().Delete(Convert.ToInt32(strId));
                WriteLog("", "10020604", 13, 3, BasePage.T("操作员"), entity.OperName, 0, 0, "");
            }
        }

        public void GetOperatorInfo()
        {
            string id = Request["id"];
            Entity.Pub_Operator info = BLL.Pub_Operator.Instance().GetModel(Convert.ToInt32(id));
            try
            {
                // Psw is replaced with its decrypted form. If decryption throws, the stored value
                // is sent unchanged.
                info.Psw = DESEncrypt.Decrypt(info.Psw);
            }
            catch { }
            string json = JSON.Encode(info);
            W(json);
        }

        public void GetAll()
        {
            // int.MaxValue with page 1 returns every operator in one page, with no filter or sort.
            WJSON( BLL.Pub_Operator.Instance().GetListVM(int.MaxValue, 1, "", "", ""));
        }

        /// <summary>
        /// Psw holds the old password and Psw1 the new one. Both are encrypted as in SaveOperator
        /// so they match the stored form.
        /// </summary>
        public void ChangePW()
        {
            string strData = Request["data"];
            ArrayList arr = (ArrayList)JSON.Decode(strData);


            foreach (Hashtable ht in arr)
            {
                string psw = DESEncrypt.Encrypt(UBB.SafeCode(ht["Psw"].ToString()));
                string newPsw = DESEncrypt.Encrypt(UBB.SafeCode(ht["Psw1"].ToString()));
                // When cipher text is enabled, an existing SignKey signs the old password before
                // the comparison. Without a key, a new one is created and the unsigned value is
                // compared.
                if (PasswordSettings.Instance().EnableCipherText)
                {
                    if (string.IsNullOrEmpty(pageMember.SignKey))
                    {
                        pageMember.SignKey = Guid.NewGuid().ToString().Replace("-", "");
                    }
                    else
                    {
                        psw = BLL.Pub_Operator.Sign2(psw, pageMember.SignKey);
                    }
                }
                // pageMember is the signed-in operator, and its Psw is changed in memory before
                // saving.
                if (pageMember.Psw.ToString() == psw)
                {
                    try
                    {
                        pageMember.Psw = newPsw;
                        BLL.Pub_Operator.Instance().Update(pageMember, true);
                        W("sucess");
                    }
                    catch (Exception ex)
                    {
                        // The comparison passed, so psw equals the previous value, and this
                        // restores the in-memory operator after a failed save.
                        pageMember.Psw = psw;
                        W(ex.Message);
                    }
                }
                else
                {
                    W("旧密码不正确,请重试!");
                }
            }
        }

        /// <summary>
        /// Option keys 0 to 2 are the AQReportScope values SaveOperator handles; 1 and 2 require a
        /// department there.
        /// </summary>
        public void GetAQReportScope()
        {
            List<KeyValueAQ> lst = new List<KeyValueAQ>();
            lst.Add(new KeyValueAQ("0", BasePage.T("查询所有")));
            lst.Add(new KeyValueAQ("1", BasePage.T("查询本部门")));
            lst.Add(new KeyValueAQ("2", BasePage.T("查询本部门及下属部门")));
            string s = JSON.Encode(lst);
            Response.Write(s);
        }
    }

    /// <summary>
    /// Item for yes/no lists; the lowercase fields match the id and text keys of the hand-built
    /// lists.
    /// </summary>
    public class KeyValue
    {
        public string id = "";
        public string text = "";
    }

    /// <summary>
    /// Key/Value pair used for the report scope list; its names differ from KeyValue's id and text.
    /// </summary>
    public class KeyValueAQ
    {
        public KeyValueAQ(string _key,string _value)
        {
            this.Key = _key;
            this.Value = _value;
        }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
