/*
 * Business layer for grant groups, each of which has a list of controller numbers stored as detail
 * rows. Save enforces unique group names and writes the header through one data-access object and
 * the detail rows through a second. On update, the detail rows are replaced as a whole. Delete
 * refuses id 0 and any group reported as in use. The paged search filters by group name and always
 * returns the rows and a total.
 */
using System.Collections;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
using ALROREN.AM.Factory;

namespace ALROREN.AM.BLL
{
    /// <summary>
    /// 权限组服务类
    /// </summary>
    public class Acss_VGrantM
    {
        /// <summary>
        /// The header and detail data-access objects are both created once per instance.
        /// </summary>
        readonly IAcss_VGrantM dal = DataAccess.CreateAcss_VGrantM();
        readonly IAcss_VGrantD vGrantDDal = DataAccess.CreateAcss_VGrantD();
        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew">是否新增</param>
        /// <returns></returns>
        public bool Save(Entity.Acss_VGrantM model, bool isNew, ref string error){
            // The name lookup runs once, before the branch, and both the add and the update path
            // use its result.
            var oldModel = dal.GetModelByGrantName(model.GrantName);
            if (isNew){
                if (oldModel!=null){
                    error = string.Format("权限组[{0}]已经存在",model.GrantName);
                    return false;
                }
                else{
                    // The id returned by Add becomes GrantID for every detail row. The method
                    // reports success only when that id is above 0.
                    int numberNo = dal.Add(model);
                    if (model.GrantControllerNoList != null)
                        model.GrantControllerNoList.ForEach(d => vGrantDDal.Add(new Entity.Acss_VGrantD() {
                            GrantID = numberNo, ControllerNo = d, CDateTime = model.CDateTime, COperID = model.COperID,
                            LMOperID = model.LMOperID, LMDateTime = model.LMDateTime,
                        }));
                    return numberNo > 0;
                }
            }
            else{
                // A name match only blocks the update when it belongs to another group, so saving
                // a group under its own name succeeds.
                if (oldModel != null && oldModel.AutoID!=model.AutoID){
                    error = string.Format("权限组[{0}]已经存在", model.GrantName);
                    return false;
                }
                else{
                    bool result = dal.Update(model);
                    //更新数据
                    vGrantDDal.DeleteByGrantID(model.AutoID);
                    if (model.GrantControllerNoList != null)
                        model.GrantControllerNoList.ForEach(d => vGrantDDal.Add(new Entity.Acss_VGrantD() {
                            GrantID = model.AutoID, ControllerNo = d, CDateTime = model.CDateTime,
                            COperID = model.COperID, LMOperID = model.LMOperID, LMDateTime = model.LMDateTime,
                        }));
                    return result;
                }
            }
        }

        public bool Exists(string GrantName, int AutoID) {
            return dal.Exists(GrantName, AutoID);
        }

        public int Add(Entity.Acss_VGrantM model) {
            return dal.Add(model);
        }

        public bool Update(Entity.Acss_VGrantM model) {
            return dal.Update(model);
        }


        public bool Delete(int grantId,ref string error)
        {
            // Id 0 and in-use groups both return false with a message, and nothing is deleted.
            if (grantId == 0) {error = "授权组编号为空"; return false; }
            bool isUsed = dal.IsUsed(grantId);
            if (isUsed) { error = "授权信息已经被使用，无法删除！";return false; }
            return dal.Delete(grantId);
        }

        public Entity.Acss_VGrantM GetModel(int AutoID) {
            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// Whitelist rule as elsewhere: a field name of letters, digits, '_' and '.' only, and a
        /// direction of asc or desc only.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            sortField = sortField.Trim();
            foreach (char c in sortField)
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            string direction = sortOrder == null ? "" : sortOrder.Trim();
            if (!direction.Equals("asc", System.StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", System.StringComparison.OrdinalIgnoreCase))
                direction = "";
            return " order by " + sortField + " " + direction;
        }

        public Hashtable GetListByPage(int PageSize, int PageIndex, string keyWord, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable hashtable = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);

            string strWhere = " 1=1 ";
            if (!string.IsNullOrEmpty(keyWord))
            {
                // Quotes are stripped from the keyword before it is placed in the LIKE pattern.
                strWhere += string.Format(" and GrantName like '%{0}%' ", keyWord.Replace("'", ""));
            }
            var dtData = dal.GetListByPage(PageSize, PageIndex, strWhere, sortOrder, ref totalCount);
            hashtable.Add("data", dtData);
            hashtable.Add("total", totalCount);
            return hashtable;
        }
        /// <summary>
        /// 获取所有信息
        /// </summary>
        /// <returns></returns>
        public List<Entity.Acss_VGrantM> GetAll()
        {
            var result= dal.GetAll();
            return result;
        }
    }
}
