/*
 * Manages operator records keyed by the integer OperID, with existence checked by OperNo. Each
 * method forwards directly to the factory-created data object. It also exposes the data layer's
 * company ID string.
 */
using System.Collections;
using System.Collections.Generic;


namespace MELTERIA.BLL
{
    public class Pub_Operator
    {
        /// <summary>
        /// Each call yields a new instance.
        /// </summary>
        public static Pub_Operator Instance()
        {
            return new Pub_Operator();
        }
        private readonly MELTERIA.Interface.IPub_Operator dal = MELTERIA.Factory.DataAccess.CreatePub_Operator();
        #region  BasicMethod

        public Pub_Operator()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string OperNo)
        {
            return dal.Exists(OperNo);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_Operator model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_Operator model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int OperID)
        {

            return dal.Delete(OperID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_Operator GetModel(int OperID)
        {
            return dal.GetModel(OperID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Operator> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 获得公司编号字符串
        /// </summary>
        public string GetCompanyIdStr()
        {
            return dal.GetCompanyIdStr();
        }
        #endregion  BasicMethod
    }
}
