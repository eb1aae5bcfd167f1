/*
 * Maintains fingerprint permission groups together with their detail rows, with one detail row per
 * controller number. Save enforces that group names are unique within a module type. On insert it
 * creates details under the new group ID; on update it syncs the details with the submitted
 * controller list. Delete refuses groups marked as in use, and the paging query builds its own
 * filter on the group name and module type.
 */
using MELTERIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace MELTERIA.BLL
{
    public class Pub_FingerGrantM
    {
        /// <summary>
        /// Holds the group headers.
        /// </summary>
        private readonly MELTERIA.Interface.IPub_FingerGrantM dal = MELTERIA.Factory.DataAccess.CreatePub_FingerGrantM();
        /// <summary>
        /// Holds the controller-number detail rows linked to a header through GrantID.
        /// </summary>
        private readonly MELTERIA.Interface.IPub_FingerGrantD vGrantDDal = MELTERIA.Factory.DataAccess.CreatePub_FingerGrantD();

        public Pub_FingerGrantM()
        { }
        #region  BasicMethod

        public bool Save(MELTERIA.Entity.Pub_FingerGrantM model, bool isNew, ref string error)
        {
            // The lookup is by name and module type, so the same name can exist under different
            // module types.
            var oldModel = dal.GetModelByGrantName(model.GrantName, model.ModuleType);
            if (isNew)
            {
                if (oldModel != null)
                {
                    error = string.Format("权限组[{0}]已经存在", model.GrantName);
                    return false;
                }
                // The ID returned by Add becomes the GrantID of each detail row, and a positive ID
                // is what makes Save return true.
                int numberNo = dal.Add(model);

                // 同时创建明细
                if (model.GrantControllerNoList != null)
                {
                    model.GrantControllerNoList.ForEach(d =>
                    {
                        vGrantDDal.Add(new MELTERIA.Entity.Pub_FingerGrantD
                        {
                            GrantID = numberNo,
                            ControllerNo = d,
                            CDateTime = model.CDateTime,
                            COperID = model.COperID,
                            LMOperID = model.LMOperID,
                            LMDateTime = model.LMDateTime,
                        }
                            );
                    });
                }
                // The detail inserts are not counted, so the result depends only on the header
                // insert.
                return numberNo > 0;

            }
            else
            {
                //名称已经存在并且类型相同
                if (oldModel != null && oldModel.AutoID != model.AutoID)
                {
                    error = string.Format("权限组[{0}]已经存在", model.GrantName);
                    return false;
                }

                if (oldModel != null)
                {
                    // The creation time and creator are copied from the stored row, so the detail
                    // rows added below and the header update keep the original values.
                    model.CDateTime = oldModel.CDateTime;
                    model.COperID = oldModel.COperID;
                }

                var updated = dal.Update(model);

                if (model.GrantControllerNoList != null && model.GrantControllerNoList.Count > 0)
                {
                    // Syncs the details with the submitted list. For example, stored {A, B} with
                    // submitted {B, C} deletes A, adds C and leaves B untouched.
                    var oldGrantDetails = vGrantDDal.GetListByGrantID(model.AutoID);
                    // 去除的记录
                    oldGrantDetails.ForEach(d =>
                    {
                        if (!model.GrantControllerNoList.Exists(o => o == d.ControllerNo))
                        {
                            vGrantDDal.Delete(d.AutoID);
                        }
                    });

                    // 新增记录
                    model.GrantControllerNoList.ForEach(d =>
                        {
                            var oldDetail = oldGrantDetails.FirstOrDefault(o => o.ControllerNo == d);
                            if (oldDetail == null)
                            {
                                vGrantDDal.Add(new MELTERIA.Entity.Pub_FingerGrantD
                                {
                                    GrantID = model.AutoID,
                                    ControllerNo = d,
                                    CDateTime = model.CDateTime,
                                    COperID = model.COperID,
                                    LMOperID = model.LMOperID,
                                    LMDateTime = model.LMDateTime,
                                }
                                );
                            }
                        });
                }
                else
                {
                    // A null or empty controller list removes every detail row of the group.
                    vGrantDDal.DeleteByGrantID(model.AutoID);

                }

                return updated;
            }
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GrantName, string ModuleType, int AutoID)
        {
            return dal.Exists(GrantName, ModuleType, AutoID);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_FingerGrantM model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_FingerGrantM model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int grantId,ref string error)
        {
            // A grant ID of 0 is reported as missing instead of being passed to the data layer.
            if (grantId==0)
            {
                error = "授权组编号为空";
                return false;
            }

            var IsUsed = dal.IsUsed(grantId);

            if(IsUsed){
                error = "授权信息已经被使用，无法删除！"; return false;
            }
            return dal.Delete(grantId);
        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_FingerGrantM GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }



        /// <summary>
        /// 分页
        /// </summary>
        public Hashtable GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM)
        {

            int recordCount = 0;
            Hashtable ht = new Hashtable();
            //构造查询
            pageVM.OrderByString = BuildOrderBy(pageVM.SortField, pageVM.SortOrder);

            string temp_Where = " 1=1 ";
            if (!string.IsNullOrEmpty(pageVM.Key))
            {
                // Single quotes in the search key are removed, not escaped, so "O'Neil" searches
                // for "ONeil", whereas ModuleType below has its quotes doubled.
                temp_Where += string.Format(" and GrantName like '%{0}%' ", pageVM.Key.Replace("'", ""));
            }
            temp_Where += string.Format(" and ModuleType='{0}' ", (pageVM.ModuleType + "").Replace("'", "''"));
            // Any Where already on pageVM is replaced by this filter.
            pageVM.Where = temp_Where;
            var records = dal.GetListByPage(pageVM, ref recordCount);
            ht.Add("data", records);
            ht.Add("total", recordCount);

            return ht;

        }

        /// <summary>
        /// Yields "" unless the trimmed field consists only of letters, digits, '_' and '.'. The
        /// direction is kept only when it is asc or desc, ignoring case, so "GrantName" with "asc"
        /// gives " order by GrantName asc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField)) return "";
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            }
            string direction = (sortOrder ?? "").Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            return " order by " + field + " " + direction;
        }

        /// <summary>
        /// 获取所有分组信息
        /// </summary>
        public List<MELTERIA.Entity.Pub_FingerGrantM> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// 获取指定类型的所有权限
        /// </summary>
        public System.Collections.Generic.List<MELTERIA.Entity.Pub_FingerGrantM> GetGrantList(string moduleType)
        {
            // Null and empty both raise ArgumentNullException.
            if (string.IsNullOrEmpty(moduleType))
            {
                throw new ArgumentNullException("moduleType");
            }

            var grantList = dal.GetGrantList(moduleType);

            return grantList;
        }

        #endregion  BasicMethod
    }
}
