/*
 * Handles imported residential-compound structure rows. CRUD and listing pass through to the
 * data-access object. Exists checks the Pub_UptownStruct table, not the import table, for a row
 * with the same name, and SaveImportListToUptownStruct asks the data layer to save the imported
 * rows into that structure.
 */
using MELTERIA.Factory;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 小区单元楼栋导入
    /// </summary>
    public class Pub_UptownStructImport
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Pub_UptownStructImport Instance()
        {
            return new Pub_UptownStructImport();
        }
        private readonly Interface.IPub_UptownStructImport dal = DataAccess.CreatePub_UptownStructImport();
        //无实际作用 只有对业务有需求的 才new对象 用于调用数据接口
        public Pub_UptownStructImport()
        { }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_UptownStructImport model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_UptownStructImport model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoId)
        {

            return dal.Delete(AutoId);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_UptownStructImport GetModel(long AutoId)
        {

            return dal.GetModel(AutoId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_UptownStructImport> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        #endregion  BasicMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_UptownStructImport> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        ///判断小区单元数据是否可以添加
        /// </summary>
        public static bool Exists(MELTERIA.Entity.Pub_UptownStructImport entity)
        {
            // Quotes in FullName are doubled before it enters the SQL text, while PID and ModuleID
            // are formatted as numbers.
            string safeFullName = entity.FullName == null ? null : entity.FullName.Replace("'", "''");
            var sql = string.Format(" select * from Pub_UptownStruct where FullName='{0}' and  PID={1} and ModuleID={2} ", safeFullName, entity.PID, entity.ModuleID);
            // For an existing row, its own AutoID is excluded so that saving it unchanged does not
            // match itself; a new row with AutoID 0 is checked against all rows.
            if (entity.AutoID > 0)
            {
                sql += string.Format("  and AutoID<>{0} ", entity.AutoID);
            }
            // The finished query goes to Common.Exists, and its result is returned unchanged.
            return Common.Instance().Exists(sql);
        }

        /// <summary>
        /// 保存导入的数据到业主结构中
        /// </summary>
        public int SaveImportListToUptownStruct()
        {
            return dal.SaveImportListToUptownStruct();
        }
    }
}
