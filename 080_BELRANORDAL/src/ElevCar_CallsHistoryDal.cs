/*
 * Writes call-history rows. Add marks the entity as added and reads the table's empty schema. The
 * entity builds a parameterised INSERT from it, which runs as a one-statement transaction.
 */
using TordeNia.CardSystem.Function;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using BELRANOR.Entity;

namespace BELRANOR.DAL
{
    /// <summary>
    /// 呼梯历史记录
    /// </summary>
    public class ElevCar_CallsHistoryDal
    {

        public void Add(ElevCar_CallsHistory model)
        {
            model.EState = EntityState.Added;

            // The condition 1<>1 matches no row, so the result carries only the column layout.
            // GetInsertCommandText builds from that table and its name.
            DataSet ds = DbHelperMSSQL.Query("select * from ElevCar_CallsHistory where 1<>1 ");
            var dataTable = ds.Tables[0];
            dataTable.TableName = "ElevCar_CallsHistory";
            List<SqlParameter> list = null;
            var sqlInsert = model.GetInsertCommandText(dataTable, out list);

            var ht = new Hashtable();
            // The hashtable maps the SQL text to its parameter array, which is the shape
            // ExecuteSqlTran takes.
            ht.Add(sqlInsert.ToString(), list.ToArray());

            DbHelperMSSQL.ExecuteSqlTran(ht);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public IEnumerable<ElevCar_CallsHistory> GetList(int pageSize, int pageIndex, string strWhere
            , string orderBy, ref int recordCount)
        {
            IEnumerable<ElevCar_CallsHistory> list = new List<ElevCar_CallsHistory>();




            return list;
        }
    }
}
