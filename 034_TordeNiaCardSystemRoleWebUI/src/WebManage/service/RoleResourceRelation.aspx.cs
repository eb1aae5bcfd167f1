/*
 * Reads and saves which resources a role holds. It uses the same reflection dispatch as
 * RoleResource, but writes errors with JavaScriptSerializer. GetRoleResourceRelation returns the
 * role's resource ids as a comma list. SaveRoleResourceRelation compares the submitted ids with
 * the stored relations, deletes the dropped ones and adds the new ones. It then adds a relation
 * for every ancestor on each held resource's PIDS path that the role does not yet have.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public partial class RoleResourceRelation : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string methodname = Request["method"];

            Type t = GetType();

            System.Reflection.MethodInfo info = t.GetMethod(methodname);

            if (info == null) throw new Exception("method is null");

            try
            {
                info.Invoke(this, null);

            }
            catch (Exception exp)
            {
                Hashtable h = new Hashtable();

                h["error"] = -1;

                h["message"] = exp.Message;

                h["stackTrace"] = exp.StackTrace;

                Response.Write(new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(h));
            }
            finally
            {


            }

        }


        public void GetRoleResourceRelation()
        {
            // RoleID is required. Up to 100000 relations are read and written as ids, for example
            // 5,12,40.
            int RoleID = Convert.ToInt32(Request["RoleID"].ToString());
            string where = " where RoleID=" + RoleID.ToString();

            int count = 0;
            var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().GetList(100000, 1, where, "", ref count);

            StringBuilder sb = new StringBuilder();

            int index = 0;
            foreach (Pub_Role_Resource_Relation m in list)
            {
                if (index > 0)
                {
                    sb.Append(",");
                }
                sb.Append(m.ResourceID);
                index++;
            }
            Response.Write(sb.ToString());
        }

        public void SaveRoleResourceRelation()
        {
            string ResourceID = Request["ResourceIDS"].ToString();

            int RoleID = Convert.ToInt32(Request["RoleID"].ToString());

            if (string.IsNullOrWhiteSpace(ResourceID))
            {
                // Blank ResourceIDS calls Delete with -1 as the resource id and writes no reply.
                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Delete(RoleID, -1);
            }
            else
            {
                var list = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetList();

                // Commas are added at both ends so IndexOf matches whole ids. For example,
                // ',5,12,' contains ',12,' but not ',1,'.
                ResourceID = "," + ResourceID + ",";

                string where = " where RoleID=" + RoleID.ToString();
                int count = 0;
                var oldRelations = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().GetList(100000, 1, where, "", ref count);

                foreach (Pub_Role_Resource_Relation m in oldRelations)
                {
                    // Stored relations missing from the submission are deleted. Kept ones are cut
                    // out of the string, so only new ids remain. For example, submitting 5,12,30
                    // with 12 and 40 stored deletes 40 and leaves ,5,30,.
                    if (ResourceID.IndexOf("," + m.ResourceID.ToString() + ",") < 0)
                    {
                        TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Delete(RoleID, m.ResourceID);
                    }
                    else
                    {
                        ResourceID = ResourceID.Replace("," + m.ResourceID.ToString() + ",", ",");
                    }
                }

                try
                {
                    if (!string.IsNullOrEmpty(ResourceID))
                    {


                        // The wrapping commas mean the string is never empty. RemoveEmptyEntries
                        // drops the empty pieces, so a lone ',' adds nothing.
                        string[] addedIds = ResourceID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < addedIds.Length; i++)
                        {
                            int addedId = Convert.ToInt32(addedIds[i]);
                            TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Add(new Pub_Role_Resource_Relation() { ResourceID = addedId, RoleID = RoleID });
                        }

                    }
                }
                catch
                {
                    throw;
                }

               //然后判断新增的权限中，如果新增的权限中，存在上级权限节点（原来没有），也要增加上级权限，这样才符合规则。

                count = 0;
                // Relations are reloaded after the adds so the ancestors of both kept and new
                // resources are checked.
                var newRelations = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().GetList(100000, 1, "where RoleID=" + RoleID.ToString(), "", ref count);

                if (count > 0)
                {
                    foreach (var tempRelation in newRelations)
                    { 
                        //查询其随后的上级是否是新增的权限的上级
                        Pub_Role_Resource newModel=new Pub_Role_Resource();

                        // Linear search of the full resource list. If nothing matches, the fresh
                        // entity remains, and the AutoID check below skips it.
                        foreach (Pub_Role_Resource temprole in list)
                        {
                            if (temprole.AutoID == tempRelation.ResourceID)
                            {
                                newModel = temprole;
                                break;
                            }
                        }

                        //如果有找到角色分配关系
                        if (newModel.AutoID > 0)
                        {
                            //将角色模型的PIDS划分成数组
                            string[] pids=newModel.PIDS.Split(new char[]{','});

                            // Paths with a single segment add nothing. For longer paths, every
                            // segment except 109 gets a relation if the role lacks one, so holding
                            // a node means holding its ancestors. Exists is checked per segment,
                            // so a shared ancestor is added once. A non-numeric segment throws
                            // FormatException.
                            if (pids.Length > 1)
                            { 
                               //最后再判断新的模型PIDS中数组的关系是否已经存在，如果不存在，进行插入，如果已经存在，则不用插入，防止角色分配关系重复
                                foreach (string tmpPid in pids)
                                {
                                    if (Convert.ToInt32(tmpPid) == 109)//如果是根节点就略过
                                    {
                                        continue;
                                    }


                    if (!TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(RoleID,Convert.ToInt32(tmpPid)))
                                {
                                TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Add(new Pub_Role_Resource_Relation() { ResourceID = Convert.ToInt32(tmpPid), RoleID = RoleID });
                                }
                               }
                            }
                        }
                    }
                }

                // Written only on the non-blank path.
                Response.Write("保存成功!");

            }
        }



    }
}
