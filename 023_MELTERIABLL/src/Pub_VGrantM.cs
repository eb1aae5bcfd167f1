/*
 * Business logic for Pub_VGrantM permission groups and their per-controller Pub_VGrantD detail
 * rows, using two dal objects from DataAccess. Save checks the name against other groups of the
 * same ModuleType, writes the group, then writes one detail row per controller number. On update
 * it first deletes all existing detail rows for the group. Delete refuses groups the dal reports
 * as in use. GetListByPage fills the caller's Pub_PageVM with order and filter text before the dal
 * reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;

namespace MELTERIA.BLL
{
    public class Pub_VGrantM
    {
        private readonly IPub_VGrantM dal = DataAccess.CreatePub_VGrantM();
        private readonly IPub_VGrantD vGrantDDal = DataAccess.CreatePub_VGrantD();

		/// <summary>
		/// Returns false with error set when the name is already taken; otherwise error is left
		/// unchanged.
		/// </summary>
		public bool Save(Entity.Pub_VGrantM model, bool isNew, ref string error)
		{
			var tag = dal.GetModelByGrantName(model.GrantName, model.ModuleType);
			if (isNew)
			{
				if (tag != null)
				{
					error = string.Format("权限组[{0}]已经存在", model.GrantName);
					return false;
				}
				// The value dal.Add returns is used both as GrantID for the new detail rows and as
				// the success test. Each detail row copies the group's creating and last-changing
				// operator and time.
				int numberNo = dal.Add(model);
				if (model.GrantControllerNoList != null)
				{
					model.GrantControllerNoList.ForEach(d =>
					{
						vGrantDDal.Add(new Entity.Pub_VGrantD()
						{
							GrantID = numberNo,
							ControllerNo = d,
							CDateTime = model.CDateTime,
							COperID = model.COperID,
							LMOperID = model.LMOperID,
							LMDateTime = model.LMDateTime,
						});
					});
				}
				return numberNo > 0;
			}
			// On update, a name match is a conflict only if it belongs to a different group, so
			// saving a group under its own unchanged name passes.
			if (tag != null && tag.AutoID != model.AutoID)
			{
				error = string.Format("权限组[{0}]已经存在", model.GrantName);
				return false;
			}
			bool result = dal.Update(model);

			// Details are replaced as a whole: every row for the group is deleted and the list is
			// added again, so a null list leaves the group with no controllers. The value returned
			// reflects only dal.Update.
			vGrantDDal.DeleteByGrantID(model.AutoID);
			if (model.GrantControllerNoList != null)
			{
				model.GrantControllerNoList.ForEach(d =>
				{
					vGrantDDal.Add(new Entity.Pub_VGrantD()
					{
						GrantID = model.AutoID,
						ControllerNo = d,
						CDateTime = model.CDateTime,
						COperID = model.COperID,
						LMOperID = model.LMOperID,
						LMDateTime = model.LMDateTime,
					});
				});
			}
			return result;
		}

		/// <summary>
        /// 是否已经存在相同名称
        /// </summary>
        /// <param name="GrantName"></param>
        /// <returns></returns>
        public bool Exists(string GrantName, string ModuleType, int AutoID)
        {
            return dal.Exists(GrantName, ModuleType, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_VGrantM model)
        {

            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_VGrantM model)
        {
            
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int grantId, ref string error)
        {
            // An id of 0 counts as no id. A group in use is refused with an error message and
            // never reaches dal.Delete.
            if (grantId == 0)
            {
                error = "授权组编号为空";
                return false;
            }
            bool result = dal.IsUsed(grantId);
            if (result)
            {
                error ="授权信息已经被使用，无法删除！";
                return false;
            }
            return dal.Delete(grantId);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_VGrantM GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 查询，获取该权限组下是否包含指定控制器
        /// </summary>
        /// <param name="grantID"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public Entity.Pub_VGrantM GetModelByControllerNo(int grantID, string controllerNo)
        {
            return dal.GetModelByControllerNo(grantID, controllerNo);
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// Writes OrderByString and Where into the caller's pageVM, which the dal then reads, so
        /// the object stays changed after the call. Single quotes are stripped from Key and
        /// ModuleType, and a null ModuleType still adds ModuleType='' to the filter.
        /// </summary>
        public Hashtable GetListByPage(Pub_PageVM pageVM)
        {
            int RecordCount = 0;
            var ht = new Hashtable();

            pageVM.OrderByString = BuildOrderBy(pageVM.SortField, pageVM.SortOrder);
            string where = " 1=1 ";
            if (!string.IsNullOrEmpty(pageVM.Key))
            {
                where += string.Format(" and GrantName like '%{0}%' ", pageVM.Key.Replace("'", ""));
            }
            where += string.Format(" and ModuleType='{0}' ", (pageVM.ModuleType ?? string.Empty).Replace("'", ""));
            pageVM.Where = where;
            var list = dal.GetListByPage(pageVM, ref RecordCount);
            ht.Add("data", list);
            ht.Add("total", RecordCount);
            return ht;
        }

        public List<Entity.Pub_VGrantM> GetAll()
        {
            return dal.GetAll();
        }

        /// <summary>
        /// A null or empty moduleType throws ArgumentNullException instead of querying.
        /// </summary>
        public List<Entity.Pub_VGrantM> GetGrantList(string moduleType)
        {
            if (string.IsNullOrEmpty(moduleType))
            {
                throw new ArgumentNullException("moduleType");
            }
            return dal.GetGrantList(moduleType);
        }
    }
}
