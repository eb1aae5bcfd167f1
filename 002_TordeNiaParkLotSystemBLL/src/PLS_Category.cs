/*
 * Wraps an IPLS_Category data-access object with category lookups and a helper that turns
 * space-separated AutoID codes into a comma-separated list of category full names. Most methods
 * delegate directly. GetNames builds an OR-joined where clause from the codes, fetches up to 100
 * matching rows through the paged GetList ordered by ordernum, and joins their FullName values.
 * The constructor is private, so outside code gets objects only through Instance.
 */
using System;
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑类PLS_Category 的摘要说明。
    /// </summary>
    public class PLS_Category
    {
        /// <summary>
        /// Creates a new object on each call. Because the constructor is private, this is the only
        /// way for outside code to build one.
        /// </summary>
        public static PLS_Category Instance()
        {
            return new PLS_Category();
        }
        readonly IPLS_Category dal = DataAccess.CreatePLS_Category();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        PLS_Category()
        {
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string Code, string FullName, long AutoID)
        {
            // Passes all three values, AutoID included, to the DAL's existence check.
            return dal.Exists(Code, FullName, AutoID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(TordeNia.ParkLotSystem.Entity.PLS_Category model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_Category model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {

            return dal.Delete(AutoID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_Category GetModel(long AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// Looks up by code and full name together, leaving the key match to the DAL.
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_Category GetModel(string Code, string FullName)
        {

            return dal.GetModel(Code, FullName);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Category> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Category> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public string GetNames(string floorCodes)
        {
            // Null or empty input returns an empty string without touching the database.
            if (string.IsNullOrEmpty(floorCodes))
            {
                return string.Empty;
            }
            else
            {
                System.Text.StringBuilder names = new System.Text.StringBuilder();
                // Only a single space separates codes, so a piece such as '3,4' fails
                // long.TryParse and is skipped.
                string[] codeArr = floorCodes.Split(' ');
                System.Text.StringBuilder where = new System.Text.StringBuilder();
                int Count=0;
                foreach (string code in codeArr)
                {
                    long id;
                    // Empty pieces from repeated spaces and non-numeric pieces are ignored, so ' 3
                    // x 7' contributes only 3 and 7.
                    if (string.IsNullOrEmpty(code) || !long.TryParse(code, out id))
                    {

                        continue;
                    }
                    // The separator goes only between terms, so codes '3 7' give 'AutoID=3 or
                    // AutoID=7'.
                    if (where.Length > 0)
                    {
                        where.Append(" or ");
                    }
                    where.AppendFormat("AutoID={0}",id);
                }
                // Fetches at most 100 categories from page 1, and the names come back in ordernum
                // order, not in input order. Count receives the DAL's total but is not used
                // afterwards.
                System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Category> categorys = GetList(100, 1, string.Format(" where {0} ", where), " order by ordernum ", ref Count);
                if (categorys != null && categorys.Count > 0)
                {
                    foreach (TordeNia.ParkLotSystem.Entity.PLS_Category category  in categorys)
                    {

                        // Commas go only between names, so two rows named A and B give 'A,B'.
                        if (names.Length > 0)
                        {
                            names.Append(",");
                        }
                        names.Append(category.FullName);
                    }
                }
                return names.ToString();

            }
        }
        #endregion  BasicMethod
    }
}
