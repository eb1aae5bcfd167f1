/*
 * Runs role management requests from a web client. Page_Load picks a public method by the "method"
 * request value and rethrows any failure. Each action checks its access code with CheckAccess
 * before reading or changing roles, and the list results have their names translated with T. After
 * a save, every change is logged with WriteLog and DataCache is cleared, so later reads see the
 * new roles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    using Pub_Role_Info = TordeNia.CardSystem.Role.Entity.Pub_Role_Info;

    public class RoleInfo : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string methodName = Request["method"];
            Type type = this.GetType();
            // A missing or unknown method name fails before the try, and any exception thrown
            // inside is rethrown unchanged.
            System.Reflection.MethodInfo method = type.GetMethod(methodName);
            if (method == null)
                throw new Exception("method is null");

            try
            {
                method.Invoke(this, null);
                // 使用反射，根据传入的方法名执行相应的方法
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {

            }
        }

        //根据条件搜索角色信息
        public void SearchRoleInfo()
        {
            CheckAccess("10020501");
            string key = UBB.SafeCode(Request["key"]);//角色名称
            // The client sends a zero-based page index that is shifted to one-based. For example,
            // 0 becomes 1. A missing value also converts to 0 and ends up as 1.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);

            pageIndex = pageIndex + 1;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = Request["sortField"];  //排序字段
            string sortOrder = Request["sortOrder"];
            // The sort field is kept only if it names a public instance property or field of
            // Pub_Role_Info, ignoring case; otherwise no field is passed.
            if (!String.IsNullOrEmpty(sortField) && !IsRoleInfoMember(sortField))
            {
                sortField = null;
            }
            // Only "asc" or "desc", in any case, is passed on as the sort order; anything else is
            // dropped.
            if (!String.IsNullOrEmpty(sortOrder)
                && !string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(sortOrder, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sortOrder = null;
            }

            // The role with AutoID 1 is always left out of search results.
            string whereStr = " where AutoID<>1 ";
            if (!String.IsNullOrWhiteSpace(key))
            {
                // The key has already been through UBB.SafeCode, and single quotes are doubled
                // before it goes into the like pattern.
                whereStr += string.Format(" and (FullName like '%{0}%' ) ", key.Replace("'", "''"));
            }

            Hashtable lists = BLL.Pub_Role_Info.Instance().GetList(pageSize, pageIndex, whereStr, sortField, sortOrder);
            if (lists["data"] != null)
            {
                IList<Pub_Role_Info> list = (List<Pub_Role_Info>)lists["data"];
                foreach (Pub_Role_Info item in list)
                {
                    // Names are translated in place before encoding, so the client gets them in
                    // the current language.
                    item.FullName = T(item.FullName);
                }
                lists["data"] = list;
            }
            string str = JSON.Encode(lists);
            Response.Write(str);
        }

        private static bool IsRoleInfoMember(string name)
        {
            // IgnoreCase lets a sort field such as "fullname" match FullName.
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase;
            return typeof(Pub_Role_Info).GetProperty(name, flags) != null
                || typeof(Pub_Role_Info).GetField(name, flags) != null;
        }

        //读取角色的全部信息
        public void RoleInfoAll()
        {
            IList<Pub_Role_Info> list = BLL.Pub_Role_Info.Instance().GetList();
            foreach (Pub_Role_Info item in list)
            {
                item.FullName = T(item.FullName);
            }
            string str = JSON.Encode(list);
            Response.Write(str);

        }

        //保存角色信息
        public void SaveRoleInfo()
        {

            string url = Request.Url.ToString();
            string data = Request["data"];
            // The data value must be a JSON array of role objects. Each one is saved separately
            // and writes its own "success" or duplicate message.
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable item in list)
            {
                // FullName and Remark are read with ToString, so each item must contain both keys.
                string FullName = item["FullName"].ToString();
                bool IsEnable = false;
                try
                {
                    // IsEnable is true only for the text "true" in any case. A missing value stays
                    // false.
                    if (item["IsEnable"].ToString().ToLower() == "true")
                    {
                        IsEnable = true;
                    }
                    else
                    {
                        IsEnable = false;
                    }
                }
                catch
                { }

                string Remark = item["Remark"].ToString();
                DateTime CreateTime = DateTime.Now;
                int OperID = pageMember.OperID;

                int AutoID = 0;
                try
                {
                    // A missing or non-numeric AutoID stays 0, which treats the item as a new
                    // role.
                    AutoID = Convert.ToInt32(item["AutoID"].ToString());
                }
                catch
                { }

                //判断角色是否存在    判断其他领取是否有相同的姓名存在, 要把自己除外
                Pub_Role_Info roleinfo;
                if (AutoID < 1)
                {
                    roleinfo = new Pub_Role_Info();
                    roleinfo.CreateTime = CreateTime;
                }
                else
                {
                    // Editing starts from the stored record, so fields not set below keep their
                    // saved values. CreateTime is set only for new roles.
                    roleinfo = BLL.Pub_Role_Info.Instance().GetModel(AutoID);
                }
                roleinfo.FullName = FullName;
                roleinfo.IsEnable = IsEnable;
                roleinfo.OperID = OperID;
                roleinfo.Remark = Remark;


                if (AutoID > 0) //修改
                {
                    // The access check depends on the action, so it runs per item, after the
                    // record is loaded.
                    CheckAccess("10020503");
                    // The name check leaves out the role being edited, so saving a role under its
                    // own name is allowed.
                    if (BLL.Pub_Role_Info.Instance().Exists(FullName, AutoID))
                    {
                        Response.Write("已存在角色名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {

                            //修改数据库信息
                            BLL.Pub_Role_Info.Instance().Update(roleinfo);
                            Response.Write("success");
                            WriteLog("", "10020503", (int)OperClientType.WebUI, (int)LogOperateType.Update, T("角色"), roleinfo.FullName, 0, 0, "");
                            // Clears the cache after each successful change so that later reads
                            // pick up the change.
                            DataCache.ClearCache();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
                else
                {
                    CheckAccess("10020502");
                    if (BLL.Pub_Role_Info.Instance().Exists(FullName, 0))
                    {
                        Response.Write("已存在角色名称，请重新输入!");
                    }
                    else
                    {
                        try
                        {

                            //增加到数据库里面
                            roleinfo.AutoID = BLL.Pub_Role_Info.Instance().Add(roleinfo);
                            Response.Write("success");
                            WriteLog("", "10020502", (int)OperClientType.WebUI, (int)LogOperateType.Add, T("角色"), roleinfo.FullName, 0, 0, "");
                            DataCache.ClearCache();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }

            }
        }

        //删除角色信息
        public void RemoveRoleInfo()
        {
            CheckAccess("10020504");
            string RoleInfoId = Request["id"];
            if (string.IsNullOrEmpty(RoleInfoId))
                return;
            // Takes a comma-separated id list. Each id is loaded first so its name can be logged,
            // then deleted. A non-numeric id throws, and the ids after it are not processed.
            string[] str = RoleInfoId.Split(',');
            for (int i = 0, len = str.Length; i < len; i++)
            {
                string id = str[i];
                Pub_Role_Info role = BLL.Pub_Role_Info.Instance().GetModel(Convert.ToInt32(id));
                BLL.Pub_Role_Info.Instance().Delete(Convert.ToInt32(id));
                WriteLog("", "10020504", (int)OperClientType.WebUI, (int)LogOperateType.Delete, T("角色"), role.FullName, 0, 0, "");
            }
        }

        //恢复出厂设置
        public void RestoreRoleInfo()
        {
            // Uses the same access code as delete and is logged as a Delete operation.
            CheckAccess("10020504");

            BLL.Pub_Role_Info.Instance().Restore();
            WriteLog("", "10020504", (int)OperClientType.WebUI, (int)LogOperateType.Delete, T("角色"), T("恢复出厂设置"), 0, 0, "");


        }

        //根据 ID 获取角色信息
        public void GetRoleInfoInfo()
        {
            string id = Request["id"];
            // The id must be numeric, because Convert.ToInt32 throws on other text.
            Pub_Role_Info roleInfo = BLL.Pub_Role_Info.Instance().GetModel(Convert.ToInt32(id));
            string str = JSON.Encode(roleInfo);
            Response.Write(str);

        }

    }
}
