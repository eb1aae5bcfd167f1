/*
 * Reads and writes ElevCar_Log rows. GetLogs maps every row for one workstation number into
 * entities. Add builds a parameterised insert from the table's current column layout and runs it
 * through DbHelperMSSQL.ExecuteSqlTran.
 */
using TordeNia.CardSystem.Function;
using BELRANOR.Entity;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELRANOR.DAL
{
    public class ElevCarLog
    {
        public List<ElevCar_Log> GetLogs(string workstationNo)
        {
            var list = new List<ElevCar_Log>();
            // A null workstationNo is sent as an empty string, so the parameter always carries a
            // value.
            var ds = DbHelperMSSQL.Query(" select * from ElevCar_Log where workstationNo = @workstationNo ",
                new[] { new SqlParameter("@workstationNo", (object)workstationNo ?? "") });
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return list;
            }
            ElevCar_Log model;
            foreach (var item in ds.Tables[0].Rows)
            {
                model = new ElevCar_Log();
                model.SetFieldsValue((DataRow)item);
                list.Add(model);
            }
            return list;
        }

        public void Add(ElevCar_Log model)
        {
            model.EState = EntityState.Added;
            // The 1<>1 condition returns no rows, only the column layout of ElevCar_Log, which
            // GetInsertCommandText receives as dt.
            DataSet tmpDS = DbHelperMSSQL.Query("select * from ElevCar_Log where 1<>1 ");
            DataTable dt = tmpDS.Tables[0];
            dt.TableName = "ElevCar_Log";
            List<SqlParameter> list;
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append(model.GetInsertCommandText(dt, out list));
            Hashtable ht = new Hashtable();
            // The insert text is the key and its parameter array the value in the one-entry
            // Hashtable passed to the helper.
            ht.Add(sqlString.ToString(), list.ToArray());
            DbHelperMSSQL.ExecuteSqlTran(ht);
        }
    }
}
