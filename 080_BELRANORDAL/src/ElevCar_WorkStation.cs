/*
 * Reads ElevCar_WorkStation rows and updates their status columns. A workstation can be found from
 * a device id (falling back to the device's parent), from a list of IP addresses, from its number,
 * or from an elevator. Each lookup builds an entity from the first matching row.
 * GetWorkStationNames returns only number and name pairs. The two UpdateWorkstationStatus
 * overloads write peak flags or busy floors through DbHelperMSSQL.ExecuteSqlTran and return its
 * result.
 */
using TordeNia.CardSystem.Function;
using BELRANOR.Dto;
using BELRANOR.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELRANOR.DAL
{
    public class ElevCar_WorkStation
    {
        public IEnumerable<BELRANOR.Entity.ElevCar_WorkStation> GetAll()
        {
            var list = new List<BELRANOR.Entity.ElevCar_WorkStation>();
            // The using block disposes the reader after every row is mapped; an empty table gives
            // an empty list.
            using (var reader = DbHelperMSSQL.ExecuteReader("select * from ElevCar_WorkStation"))
            {
                while (reader.Read())
                {
                    list.Add(new BELRANOR.Entity.ElevCar_WorkStation(reader));
                }
            }
            return list;
        }

        public BELRANOR.Entity.ElevCar_WorkStation GetWorkStationFromDevice(int deviceId)
        {
            var ds = DbHelperMSSQL.Query($"select * from ElevCar_WorkStation where deviceid ={deviceId} ");
            // Starting from an empty entity means callers never get null: when neither query
            // matches they receive a default-constructed workstation.
            BELRANOR.Entity.ElevCar_WorkStation workstation = new BELRANOR.Entity.ElevCar_WorkStation();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                workstation = new BELRANOR.Entity.ElevCar_WorkStation(ds.Tables[0].Rows[0]);
            }
            else
            {
                // As a second try, this takes the workstation whose deviceid equals this device's
                // pdeviceid in Pub_DeviceInfo, so a child device resolves to its parent's
                // workstation.
                ds = TordeNia.CardSystem.Function.DbHelperMSSQL.Query($"select * from ElevCar_WorkStation where deviceid =(select pdeviceid from Pub_DeviceInfo where deviceid ={deviceId})");
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    workstation = new BELRANOR.Entity.ElevCar_WorkStation(ds.Tables[0].Rows[0]);
                }
            }
            return workstation;
        }

        public BELRANOR.Entity.ElevCar_WorkStation GetWorkstationInfo(List<string> ipList)
        {
            // No addresses means no query and a null result.
            if (ipList == null || ipList.Count == 0)
                return null;
            StringBuilder sb = new StringBuilder();
            var parameters = new List<SqlParameter>();
            //拼接一个查询语句
            foreach (var item in ipList)
            {
                // Names are numbered by the count so far, so two addresses give @ip0,@ip1 and the
                // clause IPAddress in (@ip0,@ip1); a null entry is sent as an empty string.
                var name = "@ip" + parameters.Count;
                sb.Append(sb.Length == 0 ? name : "," + name);
                parameters.Add(new SqlParameter(name, (object)item ?? ""));
            }
            var ds = DbHelperMSSQL.Query($@"select * from ElevCar_WorkStation where IPAddress in ({sb})", parameters.ToArray());
            // Several workstations may match, but only the first row is returned.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            else
            {
                return new BELRANOR.Entity.ElevCar_WorkStation((DataRow)ds.Tables[0].Rows[0]);
            }
        }

        public BELRANOR.Entity.ElevCar_WorkStation GetWorkstationInfo(string workstationNo)
        {
            // A null or empty number returns null without querying.
            if (string.IsNullOrEmpty(workstationNo))
                return null;
            var ds = DbHelperMSSQL.Query("select * from ElevCar_WorkStation where workstationNo =@workstationNo ",
                new[] { new SqlParameter("@workstationNo", workstationNo) });
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return new BELRANOR.Entity.ElevCar_WorkStation(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        public IList<WorkStationDto> GetWorkStationNames()
        {
            var list = new List<WorkStationDto>();
            var ds = DbHelperMSSQL.Query("select WorkStationNo, FullName  from ElevCar_WorkStation");
            // A null DataSet yields an empty list; a DBNull name or number becomes an empty
            // string.
            if (ds == null)
            {
                return list;
            }
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                list.Add(new WorkStationDto()
                {
                    Name = r["FullName"] is DBNull ? "" : r["FullName"].ToString(),
                    No = r["WorkStationNo"] is DBNull ? "" : r["WorkStationNo"].ToString()
                });
            }
            return list;
        }

        public int UpdateWorkstationStatus(string workstationNo, int work, int on)
        {
            string sql = "";
            // Single quotes are doubled because the number is spliced into a quoted SQL literal;
            // null is treated as empty.
            var no = (workstationNo ?? "").Replace("'", "''");
            // work selects the column: 0 writes peakUp and 1 writes peakDown. Any other value
            // leaves sql empty, and that empty string is still placed in the list.
            switch (work)
            {
                case 0:
                    sql = $" update ElevCar_WorkStation set peakUp = {on} where workstationNo = '{no}' ";
                    break;
                case 1:
                    sql = $" update ElevCar_WorkStation set peakDown = {on} where workstationNo = '{no}' ";
                    break;
                default:
                    break;
            }
            var sqlist = new List<string>();
            sqlist.Add(sql);
            // Returns whatever ExecuteSqlTran reports for the one-statement list.
            return DbHelperMSSQL.ExecuteSqlTran(sqlist);
        }

        /// <summary>
        /// 电梯内忙碌状态
        /// </summary>
        public int UpdateWorkstationStatus(string workstationNo, ushort floor1, ushort floor2, ushort floor3)
        {
            // The three floor values are ushort and go in unquoted as numbers, while the
            // workstation number is escaped the same way as in the overload above.
            var no = (workstationNo ?? "").Replace("'", "''");
            string sql = $" update ElevCar_WorkStation set busyFloor1 = {floor1},busyFloor2 = {floor2},busyFloor3 = {floor3} where workstationNo = '{no}' ";
            var sqlist = new List<string>();
            sqlist.Add(sql);
            return DbHelperMSSQL.ExecuteSqlTran(sqlist);
        }

        public BELRANOR.Entity.ElevCar_WorkStation GetWorkstationFromElev(int elevId)
        {
            // The subquery takes the elevator's workstationno from ElevCar_Elev; an unknown
            // elevator matches no row, and null is returned.
            string sql = $"select * from ElevCar_WorkStation where workstationno=(select workstationno from ElevCar_Elev where autoid={elevId}) ";
            var ds = DbHelperMSSQL.Query(sql);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return new BELRANOR.Entity.ElevCar_WorkStation((DataRow)ds.Tables[0].Rows[0]);
            }
            return null;
        }
    }
}
