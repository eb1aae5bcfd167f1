/*
 * Reads and writes vehicle registration data through DbHelperMSSQL. The existence check runs a
 * parameterized count query on Park_CarRegistration. Add, update and delete call stored procedures
 * and read an int that the helper returns through an out argument. Two of these methods,
 * AddHistory and Update(string), use the Park_TempInsideCarHistory procedures instead of the
 * registration ones. Single and full reads wrap each reader row in the entity's reader-taking
 * constructor. The paged read sends the shared Pageation procedure its settings and then splits
 * the returned DataSet into rows and a total count. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Text;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 车辆登记表
    /// </summary>
    public class Park_CarRegistration : IPark_CarRegistration
    {
        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string plate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_CarRegistration");
            strSql.Append(" where ");
            strSql.Append(" Plate = @Plate");
            // The plate is sent as a VarChar parameter of declared size 20, and
            // DbHelperMSSQL.Exists decides the result from the count query.
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)			};
            parameters[0].Value = plate;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Park_CarRegistration model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Color", SqlDbType.VarChar,10),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@IdNum", SqlDbType.VarChar,200),
					new SqlParameter("@RoomNo", SqlDbType.VarChar,200),
					new SqlParameter("@Comment", SqlDbType.VarChar,200)};

            // SqlParameter binds by name, so the array order only has to match the indexes
            // assigned here. Color, IdNum and RoomNo go into slots 1, 4 and 5.
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Color;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.Mobile;
            parameters[4].Value = model.IdNum;
            parameters[5].Value = model.RoomNo;
            parameters[6].Value = model.Comment;

            // The out value from the helper is returned unchanged, with no check on its sign or
            // size.
            DbHelperMSSQL.RunProcedure("Park_CarRegistration_ADD", parameters, out result);
            return result;
        }

        /// <summary>
        /// Only plate, name, mobile and comment are sent to the history procedure, so the model's
        /// Color, IdNum and RoomNo are ignored here. The helper's out value is returned as is.
        /// </summary>
        public int AddHistory(MELTERIA.Entity.Park_CarRegistration model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@Comment", SqlDbType.VarChar,200)};

            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Mobile;
            parameters[3].Value = model.Comment;
            DbHelperMSSQL.RunProcedure("Park_TempInsideCarHistory_ADD", parameters, out result);

            return result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string plateNo)
        {
            // This overload targets the temporary-inside history procedure and identifies the row
            // by plate alone. True means the out value came back above 0, so 0 or any negative
            // value gives false.
            int result = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20)
                  };
            parameters[0].Value = plateNo;
            DbHelperMSSQL.RunProcedure("Park_TempInsideCarHistory_Update", parameters, out result);

            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Park_CarRegistration model)
        {
            int result = 0;

            // @AutoId at index 7 selects the row to change, and the seven other values are the new
            // field contents.
            SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.VarChar,20),
					new SqlParameter("@Color", SqlDbType.VarChar,10),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,100),
					new SqlParameter("@IdNum", SqlDbType.VarChar,200),
					new SqlParameter("@RoomNo", SqlDbType.VarChar,200),
					new SqlParameter("@Comment", SqlDbType.VarChar,200),
                    new SqlParameter("@AutoId",SqlDbType.Int)
                  };
            parameters[0].Value = model.Plate;
            parameters[1].Value = model.Color;
            parameters[2].Value = model.Name;
            parameters[3].Value = model.Mobile;
            parameters[4].Value = model.IdNum;
            parameters[5].Value = model.RoomNo;
            parameters[6].Value = model.Comment;
            parameters[7].Value = model.AutoId;
            DbHelperMSSQL.RunProcedure("Park_CarRegistration_Update", parameters, out result);

            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoId)
        {

            int result = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)
                  };
            // The AutoId is the only key, and the helper's out value must be above 0 for true.
            parameters[0].Value = autoId;
            DbHelperMSSQL.RunProcedure("Park_CarRegistration_Delete", parameters, out result);

            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Park_CarRegistration GetModel(int autoId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)			};
            parameters[0].Value = autoId;


            // The reader is disposed by the using block in both cases. If a first row exists it is
            // turned into an entity, otherwise the method falls through to null.
            IDataReader dr = DbHelperMSSQL.RunProcedure("Park_CarRegistration_GetModel", parameters);
            using (dr)
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Park_CarRegistration(dr);
                }
            }

            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<MELTERIA.Entity.Park_CarRegistration> GetList()
        {
            // The list procedure takes no arguments, so an empty parameter array is passed and
            // every returned row becomes one entity.
            SqlParameter[] parameters = { };
            System.Collections.Generic.IList<MELTERIA.Entity.Park_CarRegistration> items = new System.Collections.Generic.List<MELTERIA.Entity.Park_CarRegistration>();

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_CarRegistration_GetList", parameters))
            {
                while (dr.Read())
                {
                    items.Add(new MELTERIA.Entity.Park_CarRegistration(dr));
                }
            }
            return items;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<MELTERIA.Entity.Park_CarRegistration> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // Callers pass a whole clause including the word where, such as " where Plate='X'".
            // When nothing is given, the always-true " where 2>1 " keeps the condition argument
            // non-empty.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }

            SqlParameter[] parameters = 
            {
				new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4),
				new SqlParameter("@Condition", SqlDbType.VarChar,8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
				new SqlParameter("@TableID", SqlDbType.VarChar,8000)
            };

            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where; //Where条件语句
            parameters[3].Value = "Park_CarRegistration"; //表名或多个表的连接语句----**********表名**********   
            parameters[4].Value = "*"; //返回的列名字符串,*代表所有
            parameters[5].Value = orderBy;     //排序方式
            parameters[6].Value = "AutoId";   //唯一键字段名  如：ID

            // The procedure's DataSet is read as table 0 for the page rows and table 1 for the
            // total count in its first cell. If ds is null, an empty list is returned and
            // recordCount keeps the caller's value.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.IList<MELTERIA.Entity.Park_CarRegistration> items = new System.Collections.Generic.List<MELTERIA.Entity.Park_CarRegistration>();

            if (ds != null)
            {
                // A non-null table 0 replaces the empty list with the entity's static conversion.
                // A page with no rows still goes through that conversion.
                if (ds.Tables[0] != null)
                {
                    items = MELTERIA.Entity.Park_CarRegistration.GetList(ds.Tables[0]);
                }

                //总数量数据中的第一行第一列
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return items;
        }

        #endregion  BasicMethod
    }
}
