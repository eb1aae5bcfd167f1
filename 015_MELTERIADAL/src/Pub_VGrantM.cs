/*
 * Reads and writes permission groups in the Pub_VGrantM master table using inline parameterized
 * SQL, and each row in that table belongs to a ModuleType. Writes run single statements, except
 * Delete, which also clears the group's Pub_VGrantD detail rows in one transaction. Every read
 * funnels through ConvertRowToEntity, which needs a non-empty ModuleType and widens small integer
 * operator ids to nullable ints. Paged reads go through the shared Pageation procedure, and IsUsed
 * checks Pub_FaceGrant for references to a group.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;

#endregion

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_VGrantM
    /// </summary>
    public class Pub_VGrantM : IPub_VGrantM
    {
        public Pub_VGrantM()
        {
        }

        #region  BasicMethod

        /// <summary>
        /// Reports whether another group with the same name already exists in the same module type.
        /// AutoID excludes the record being edited. Passing an id that no row holds checks every
        /// row in that module type, which suits a record not yet saved.
        /// </summary>
        public bool Exists(string GrantName, string ModuleType, int AutoID)
        {
            var strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_VGrantM");
            strSql.Append(" where GrantName=@GrantName and ModuleType=@ModuleType and AutoID<>@AutoID ");
            var parameters = new[]
						{
							new SqlParameter("@GrantName", GrantName),
							new SqlParameter("@ModuleType", ModuleType),
                            new SqlParameter("@AutoID", AutoID)
						};
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 权限组是否使用
        /// </summary>
        public bool IsUsed(int grantId)
        {
            // The outer filter pins m.AutoID to one value and the exists clause keeps that row
            // only when at least one Pub_FaceGrant row points to it, so the count is 0 or 1.
            var strSql = @"select count(m.AutoID) from Pub_VGrantM m
                          where exists(select * from Pub_FaceGrant e where e.GrantID=m.AutoID)
                          and m.AutoID=@GrantID ";

            var parameters = new[]
            {
                new SqlParameter("@GrantID", grantId)
            };

            var result = DbHelperMSSQL.GetSingle(strSql, parameters);

            // A null result from GetSingle converts to 0, so a missing group reads as unused.
            return Convert.ToInt32(result) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_VGrantM model)
        {
            var strSql = new StringBuilder();
            strSql.Append("insert into Pub_VGrantM(");
            strSql.Append(
                "GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime,ModuleType,ElevGrantID)");
            strSql.Append(" values (");
            strSql.Append("@GrantName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ModuleType,@ElevGrantID)");
            // The identity select runs in the same batch as the insert, so GetSingle returns the
            // new key as the first cell of the result.
            strSql.Append(";select @@IDENTITY");

            var parameters = new[]
						{
							new SqlParameter("@GrantName", model.GrantName),
							new SqlParameter("@Remark", model.Remark),
							new SqlParameter("@COperID", model.COperID),
							new SqlParameter("@CDateTime", model.CDateTime),
							new SqlParameter("@LMOperID", model.LMOperID),
							new SqlParameter("@LMDateTime", model.LMDateTime),
							new SqlParameter("@ModuleType", model.ModuleType),
                            new SqlParameter("@ElevGrantID",model.ElevGrantID)
						};
            var obj = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0, which callers can treat as a failed insert.
            if (obj == null)
            {
                return 0;
            }
            // @@IDENTITY comes back as a decimal, so Convert.ToInt32 is needed rather than a cast.
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_VGrantM model)
        {
            var strSql = new StringBuilder();
            // ModuleType is left out of the SET list, so a group's module type never changes after
            // insert even if the model carries a different one.
            strSql.Append("update Pub_VGrantM set ");
            strSql.Append("Remark=@Remark,");
            strSql.Append("GrantName=@GrantName,");
            strSql.Append("ElevGrantID=@ElevGrantID,");
            strSql.Append("COperID=@COperID,");
            strSql.Append("CDateTime=@CDateTime,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where AutoID=@AutoID");
            // The parameter order here does not match the SQL; that is harmless because SqlClient
            // binds by name.
            var parameters = new[]
						{
							new SqlParameter("@Remark", model.Remark),
							new SqlParameter("@COperID", model.COperID),
							new SqlParameter("@CDateTime", model.CDateTime),
							new SqlParameter("@LMOperID", model.LMOperID),
							new SqlParameter("@LMDateTime", model.LMDateTime),
							new SqlParameter("@AutoID", model.AutoID),
                            new SqlParameter("@GrantName", model.GrantName),
                            new SqlParameter("@ElevGrantID",model.ElevGrantID)
						};
            var rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // Zero affected rows, for example an AutoID that no longer exists, returns false.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            // Each key is a SQL statement and each value holds its parameters, which
            // ExecuteSqlTran runs together in one transaction. The detail rows in Pub_VGrantD are
            // deleted along with their master row.
            var sqlmap = new Hashtable();

            sqlmap.Add("delete from Pub_VGrantD where GrantID=@GrantID ", new[]
                                                                              {
                                                                                  new SqlParameter("@GrantID", AutoID)
                                                                              });

            sqlmap.Add("delete from Pub_VGrantM where AutoID=@AutoID ", new[]
                                                                            {
                                                                                new SqlParameter("@AutoID", AutoID)
                                                                            });

            DbHelperMSSQL.ExecuteSqlTran(sqlmap);
            // Returns true whenever ExecuteSqlTran returns without throwing, even if no row
            // matched the id.
            return true;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_VGrantM GetModel(int AutoID)
        {
            var strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_VGrantM ");
            strSql.Append(" where AutoID=@AutoID");
            var parameters = new[]
						{
							new SqlParameter("@AutoID", SqlDbType.Int,4)
						};
            parameters[0].Value = AutoID;

            // The top 1 plus the Rows.Count check gives null when the id does not exist.
            var ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        public MELTERIA.Entity.Pub_VGrantM GetModelByControllerNo(int grantID, string controllerNo)
        {
            var strSql = new StringBuilder();
            // The b.ControllerNo filter in the WHERE clause drops rows with no matching detail, so
            // the left join acts like an inner join. The master row is returned only when that
            // group has a detail row for the given controller.
            strSql.Append("select  top 1 a.* from Pub_VGrantM a left join Pub_VGrantD b on a.AutoID=b.GrantID ");
            strSql.Append(" where a.AutoID=@AutoID");
            strSql.Append(" and b.ControllerNo=@ControllerNo");
            var parameters = new[]{
							new SqlParameter("@AutoID", SqlDbType.Int,4),
							new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = grantID;
            parameters[1].Value = controllerNo;

            var ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 根据权限组名称获取实体
        /// </summary>
        public MELTERIA.Entity.Pub_VGrantM GetModelByGrantName(string grantName,string moduleType)
        {
            var strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_VGrantM ");
            // Name and module type together select the group; with duplicates, top 1 returns an
            // arbitrary one of them.
            strSql.Append(" where GrantName=@GrantName and ModuleType=@ModuleType ");
            var parameters = new[]
						{
							new SqlParameter("@GrantName", grantName),
                            new SqlParameter("@ModuleType",moduleType)
						};

            var ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        #endregion

        #region  ExtensionMethod

        #region 分页查询

        /// <summary>
        /// A blank Where is replaced by a clause that is always true and written back into pageVM,
        /// so the caller's object is changed. A supplied Where must include the where keyword.
        /// </summary>
        public List<MELTERIA.Entity.Pub_VGrantM> GetListByPage(Pub_PageVM pageVM, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }

            var parameters = new[]
						{
						new SqlParameter("@PageSize", SqlDbType.Int,4), 
						new SqlParameter("@PageIndex", SqlDbType.Int,4), 
						new SqlParameter("@Condition", SqlDbType.VarChar,8000), 
						new SqlParameter("@TheTable", SqlDbType.VarChar,8000), 
						new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
						new SqlParameter("@OrderBy", SqlDbType.VarChar,8000), 
						new SqlParameter("@TableID", SqlDbType.VarChar,8000)														 
						}; 
            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;                 //查询条件语句，相当于WHERE部分中相应列的条件
            parameters[3].Value = "Pub_VGrantM";                 //需要从哪个表里面查询数据
            parameters[4].Value = "*";                          //查询列表
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "AutoID";                     //查询的主键    

            //表格0为分页查询后的数据集；表格1为查询的总行数
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            // When ds is null, the list stays empty and RecordCount keeps its incoming value.
            var list = new List<MELTERIA.Entity.Pub_VGrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // RecordCount gets the total across all pages, read from the first cell of table 1
                // as text and converted.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }

        #endregion 分页查询

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VGrantM> GetAll()
        {
            // Returns every group across all module types, sorted by name.
            var strSql = "select * from Pub_VGrantM order by GrantName ";

            var ds = DbHelperMSSQL.Query(strSql);

            var list = new List<MELTERIA.Entity.Pub_VGrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// 获得权限组列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VGrantM> GetGrantList(string moduleType)
        {
            // Returns only the groups of one module type, sorted by name; an unknown type yields
            // an empty list.
            var strSql = "select * from Pub_VGrantM where ModuleType=@ModuleType order by GrantName ";

            var ds = DbHelperMSSQL.Query(strSql, new[] { new SqlParameter("@ModuleType", moduleType) });

            var list = new List<MELTERIA.Entity.Pub_VGrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// Converts rows in table order; one row with an empty ModuleType makes the whole
        /// conversion throw.
        /// </summary>
        private List<MELTERIA.Entity.Pub_VGrantM> ConvertDtToList(DataTable dt)
        {
            var rows = dt.AsEnumerable().ToList();
            var list = new List<MELTERIA.Entity.Pub_VGrantM>();
            MELTERIA.Entity.Pub_VGrantM pvgm;

            foreach (var row in rows)
            {
                pvgm = ConvertRowToEntity(row);

                list.Add(pvgm);
            }
            return list;
        }

        private MELTERIA.Entity.Pub_VGrantM ConvertRowToEntity(DataRow row)
        {
            var moduleType = row.Field<string>("ModuleType");
            // The entity constructor takes the module type, so a null or empty value stops
            // conversion with ArgumentNullException rather than building a partial entity.
            if (string.IsNullOrEmpty(moduleType)) throw new ArgumentNullException("ModuleType");
            var pvgm = new MELTERIA.Entity.Pub_VGrantM(moduleType);

            pvgm.AutoID = row.Field<int>("AutoID");
            pvgm.GrantName = row.Field<string>("GrantName");
            pvgm.Remark = row.Field<string>("Remark");

            // The smallint column is read as Int16? and widened to int?, keeping DBNull as null: 5
            // becomes 5 and DBNull becomes null. Field<Int16?> throws if the column type is
            // changed.
            var coperID = row.Field<Int16?>("COperID");
            pvgm.COperID = coperID == null ? (int?)null : coperID.GetValueOrDefault();
            var LMOperId = row.Field<Int16?>("LMOperID");
            pvgm.LMOperID = LMOperId == null ? (int?)null : LMOperId.GetValueOrDefault();
            pvgm.CDateTime = row.Field<DateTime?>("CDateTime");
            pvgm.LMDateTime = row.Field<DateTime?>("LMDateTime");

            // When ElevGrantID is DBNull it is not assigned, so the entity keeps whatever value
            // its constructor gave that property.
            if (row["ElevGrantID"] != DBNull.Value)
            {
                pvgm.ElevGrantID = Convert.ToInt32(row["ElevGrantID"]);
            }
            return pvgm;
        }

        #endregion  ExtensionMethod
    }
}
