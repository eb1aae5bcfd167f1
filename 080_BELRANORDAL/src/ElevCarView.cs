/*
 * Builds elevator, controller, video-set, call and call-statistics lists for one workstation,
 * joining building and village details taken from Pub_UptownStruct. Four methods put the
 * workstation value straight into SQL text with its quotes doubled. The statistics method passes
 * it as a parameter to a stored procedure. Each method runs its own query and fills a fresh view
 * entity per row through SetFieldsValue. The methods keep no shared state and need no call order.
 */
using BELRANOR.Entity;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BELRANOR.DAL
{
    /// <summary>
    /// The class has no fields, so every method builds its own SQL and result list on each call.
    /// </summary>
    public class ElevCarView
    {

        /// <summary>
        /// 获取电梯状态列表
        /// </summary>
        public List<View_ElevCar_Elev> GetElevStatusList( string workstationNo)
        {
            var list = new List<View_ElevCar_Elev>();
            // A null, empty or whitespace-only workstation returns an empty list without touching
            // the database.
            if (string.IsNullOrWhiteSpace(workstationNo))
            {
                return list;
            }
            StringBuilder strSql = new StringBuilder();
            // The workstation value goes into the SQL text inline, so every single quote is
            // doubled to keep it inside the string literal. The buildNo and village columns come
            // from Pub_UptownStruct rows with cid = 2 and their parents, and baseFloor is the lift's own floor
            // number.
            strSql.AppendFormat(@"
select e.*,build.buildNo,build.buildName ,build.buildId ,build.villageName,build.villageId,build.villageNo
--基层楼层号
, fi.floorNo baseFloor
from ElevCar_Elev e 
left join view_ElevCar_FloorInfo fi on e.floorId = fi.floorId
left join 
(--楼栋（单元）信息
	select b.*,(select fullname from Pub_UptownStruct where autoid = b.villageId) villageName,v.objectid villageNo 
	from (select autoid buildId,fullname buildName,objectid buildNo,pid villageId from Pub_UptownStruct where cid = 2) b 
	left join Pub_UptownStruct v on v.autoid=b.villageId
) build on build.buildId = e.cellid
where e.workstationNo = '{0}'", workstationNo.Replace("'", "''"));
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            // Rows are added in the order the query returns them; the SQL has no ORDER BY.
            if (ds.Tables[0] != null)
            {
                View_ElevCar_Elev tempObj;
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    tempObj = new View_ElevCar_Elev();
                    tempObj.SetFieldsValue(item);
                    list.Add(tempObj);
                }
            }
            return list;
        }


        /// <summary>
        /// 获取控制器状态列表
        /// </summary>
        public List<View_ElevCar_Controller> GetControllerStatusList(string workstationNo)
        {
            var list = new List<View_ElevCar_Controller>();
            // As in GetElevStatusList, a blank workstation returns an empty list before any query
            // runs.
            if (string.IsNullOrWhiteSpace(workstationNo))
            {
                return list;
            }
            StringBuilder strSql = new StringBuilder();

            // NetIp, NetPort and status are constants in the SQL ('' , 0 and 0), so each row
            // arrives with status 0, which the SQL comment marks as offline. One controller can
            // read devices on several lifts. Grouping by controllerNo with MAX keeps one row per
            // controller, but each column takes its own maximum. A controller with no read-device
            // rows still appears, with NULL building columns.
            strSql.AppendFormat(@"
select c.*,db.buildNo,db.buildName ,db.buildId ,db.villageName,db.villageId,db.villageNo
,cast('' as varchar(50)) NetIp,cast(0 as int) NetPort
--状态，1在线,0离线
,cast(0 as int) [status]
from ElevCar_Controller c 
left join 
(
  select ControllerNo,max(buildNo) buildNo,max(buildName) buildName,max(buildId) buildId
       ,max(villageName) villageName,max(villageId) villageId,max(villageNo) villageNo
  from (select cd.elevId,cd.ControllerNo,build.buildNo,build.buildName,build.buildId,build.villageName,build.villageId,build.villageNo
		from ElevCar_ControllerReadDev cd
		inner join ElevCar_Controller cl on cd.controllerNo = cl.controllerNo
		left join ElevCar_elev e on cd.elevid = e.autoid
		left join 
		(--楼栋（单元）信息
			select b.*,(select top 1 fullname from Pub_UptownStruct where autoid =b.villageId )  villageName,v.objectid villageNo 
			from (select autoid buildId,fullname buildName,objectid buildNo,pid villageId from Pub_UptownStruct where cid = 2) b 
			left join Pub_UptownStruct v on v.autoid=b.villageId
		) build on build.buildId = e.cellid
		where cl.workstationNo = '{0}'
   ) devbuild group by devbuild.controllerNo
) db on c.controllerNo = db.controllerNo
where c.workstationNo = '{0}'", workstationNo.Replace("'", "''"));
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            if (ds.Tables[0] != null)
            {
                View_ElevCar_Controller tempObj;
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    tempObj = new View_ElevCar_Controller();
                    tempObj.SetFieldsValue(item);
                    list.Add(tempObj);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取视频设置状态列表
        /// </summary>
        public List<View_ElevCar_VideoSet> GetVideoSetStatusList(string workstationNo)
        {
            var list = new List<View_ElevCar_VideoSet>();
            if (string.IsNullOrWhiteSpace(workstationNo))
            {
                return list;
            }
            StringBuilder strSql = new StringBuilder();

            // In this query, fi is the floor set on the video row and efi is the floor of its
            // lift, which supplies baseFloor. The lift join also requires the same workstationNo.
            // The status column is the constant 0, as in the controller query.
            strSql.AppendFormat(@"
select vs.*
,fi.buildId,fi.buildName,fi.buildNo,fi.villageId,fi.villageName,fi.villageNo
,e.ElevNo,e.ElevName,efi.floorNo baseFloor
--状态，1在线,0离线
,cast(0 as int) [status]
from ElevCar_VideoSet vs 
left join view_elevcar_floorInfo fi on vs.floorId = fi.floorId
left join ElevCar_elev e on vs.workstationNo =e.workstationNo and vs.elevid = e.autoid
left join view_elevcar_floorInfo efi on efi.floorId = e.floorId
where vs.workstationNo = '{0}' ", workstationNo.Replace("'", "''"));
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            if (ds.Tables[0] != null)
            {
                View_ElevCar_VideoSet tempObj;
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    tempObj = new View_ElevCar_VideoSet();
                    tempObj.SetFieldsValue(item);
                    list.Add(tempObj);
                }
            }
            return list;
        }





        /// <summary>
        /// 获取全部可呼叫列表
        /// </summary>
        public List<View_ElevCar_Calls> GetAllForCallingList(string workstationNo)
        {
            List<View_ElevCar_Calls> list = new List<View_ElevCar_Calls>();
            // There is no blank-workstation early return here: null becomes "" before quoting. A
            // call is kept when callstatus is 0, FinishFLag is 0 or NULL, recordType is 1 to 4,
            // and some lift at this workstation serves its building. The inner join drops calls
            // whose buildId is not a cid = 2 row. The bf subquery groups by cellid and floorId. If
            // a building's lifts sit on floorIds 5 and 7, a call can appear twice with two
            // baseFloor values, because DISTINCT removes only identical rows. HistoryTime is the
            // latest history createtime for the same LicensePlate, or NULL when there is none.
            DataSet ds = DbHelperMSSQL.Query(string.Format(@"
select distinct c.*,b.buildName,b.buildNo,b.villageName,b.villageNo,bf.baseFloor
/*,(select top 1 cast(elevNo as int) elevNo from elevcar_elev where workstationNo = '{0}' and cellid = c.buildId) elevNo*/
,(select max(createtime) createtime from ElevCar_CallsHistory where LicensePlate = c.LicensePlate ) HistoryTime
from dbo.ElevCar_Calls c
inner join 
( /*楼栋（单元）信息*/
	select b.*,(select top 1 fullname from  Pub_UptownStruct where autoid=b.villageid)  villageName,v.objectid villageNo 
	from (select autoid buildId,fullname buildName,objectid buildNo,pid villageId from Pub_UptownStruct where cid = 2) b 
	left join Pub_UptownStruct v on v.autoid=b.villageId
) b on b.buildId = c.buildId
left join (
	/*楼栋（单元）的基层、电梯的基层*/
	select e.cellid,e.floorId,max(fi.floorNo) baseFloor 
	from elevcar_elev e left join view_elevcar_floorInfo fi on fi.floorId = e.floorId group by e.cellid,e.floorId
	) bf on c.buildid = bf.cellid
where c.callstatus = 0 
and (c.FinishFLag=0 OR c.FinishFLag IS NULL) 
and recordType IN(1,2,3,4) 
and exists(select top 1 1 from elevcar_elev elev where elev.workstationNo = '{0}' and elev.cellid = c.buildId) 
order by callsdatetime desc ", (workstationNo ?? "").Replace("'", "''")));
            // Having no table or zero rows gives an empty list. Otherwise each row is mapped in
            // the query's order, newest callsdatetime first.
            if (ds.Tables.Count < 1 || ds.Tables[0].Rows.Count == 0)
            {
                return list;
            }
            else
            {
                View_ElevCar_Calls tempObj;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    tempObj = new View_ElevCar_Calls();
                    tempObj.SetFieldsValue(dr);
                    list.Add(tempObj);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取呼叫统计
        /// </summary>
        /// <param name="workstationNo">工程号</param>
        /// <returns></returns>
        public List<View_ElevCar_CallsStatistics> GetElevCarCallsStatistics(string workstationNo)
        {
            var list = new List<View_ElevCar_CallsStatistics>();
            // Here the workstation is sent as a VarChar(20) parameter, so no quote doubling is
            // needed.
            IDataParameter[] arrParameters =         
               {
                   new System.Data.SqlClient.SqlParameter("@workstationNo", SqlDbType.VarChar,20){Value=workstationNo}
               };
            try
            {
                // Only the first result table of ElevCar_P_CallsStatistics is read. A null DataSet
                // or one with no tables leaves the list empty.
                DataSet dataSet = DbHelperMSSQL.RunProcedure(@"ElevCar_P_CallsStatistics", arrParameters, "ds");
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    DataTable dataTable = dataSet.Tables[0];
                    View_ElevCar_CallsStatistics tempObj;
                    foreach (DataRow item in dataTable.Rows)
                    {
                        tempObj = new View_ElevCar_CallsStatistics();
                        tempObj.SetFieldsValue(item);
                        list.Add(tempObj);
                    }

                }
            }catch(Exception)
            {

            }
            return list;
        }
    }
}
