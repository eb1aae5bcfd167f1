/*
 * Maps rows of camera and video settings for a workstation, keyed by workstation number and video
 * set name, between database results and an in-memory entity, and then into a VideoSetDto. Each
 * data-source constructor and DtToList feed a Hashtable or DataRow into ToEntity, which reads the
 * columns by name and hands the same source to the base class. The integer flag columns
 * LicensePlate and DisableVideo become booleans on the way in and integers again in ToDto.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using BELRANOR.Dto;
using BELRANOR.Util.Exceptions;

namespace BELRANOR.Entity
{	
    /// <summary>
    /// One instance holds the camera settings of one elevator and floor; the numeric ids are kept
    /// as read, without lookups.
    /// </summary>
    public class ElevCar_VideoSet:Entity
    {
        /// <summary>
        /// 构造
        /// </summary>
        public ElevCar_VideoSet()
        {    
            // Defaults apply only to new instances; the data constructors overwrite every field
            // from the source.
            NetCamPort=80;
	        NetCamUserName="admin";
	        NetCamPassword="admin";
            IsLicensePlate=true;
        }	      

        /// <summary>
        /// DataReader转为Entity
        /// </summary>        
        public ElevCar_VideoSet(IDataReader dr)
        {
            var ht = new Hashtable();
            for (int j = 0; j < dr.FieldCount; j++)
            {
                // Column names become Hashtable keys, so a result with two columns of the same
                // name makes Add throw before any mapping runs.
                ht.Add(dr.GetName(j), dr[j]);
            }
            ToEntity(ht);
        }

        /// <summary>
        /// DataRow转为Entity
        /// </summary>
        public ElevCar_VideoSet(DataRow dr)
        {
            ToEntity(dr);
        }

        /// <summary>
        /// hashtable数据转为entity
        /// </summary>
        /// <param name="ht"></param>
        public ElevCar_VideoSet(Hashtable ht)
        {
            ToEntity(ht);
        }
		
        /// <summary>
        /// 工号(pk01)
        /// </summary>
        public string WorkStationNo { get; set; }
		
        /// <summary>
        /// 视频配置名(pk02)
        /// </summary>
        public string VideoSetName { get; set; }

        /// <summary>
        /// 电梯ID
        /// </summary>
        public int ElevId { get; set; }

        /// <summary>
        /// 楼层ID
        /// </summary>
        public int FloorId { get; set; }

        /// <summary>
        /// 网络摄像头类别
        /// </summary>
        public int NetCamType { get; set; }

        /// <summary>
        /// 网络摄像头IP
        /// </summary>
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-1][0-9]|22[0-3])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        public string NetCamIp { get; set; }

        /// <summary>
        /// 网络摄像头Port
        /// </summary>
        public int NetCamPort { get; set; }

        /// <summary>
        /// 网络摄像头登录用户名
        /// </summary>
        public string NetCamUserName { get; set; }

        /// <summary>
        /// 网络摄像头登录密码
        /// </summary>
        public string NetCamPassword { get; set; }

        /// <summary>
        /// 同时识别牌照
        /// </summary>
        public bool IsLicensePlate { get; set; }

        /// <summary>
        /// 无摄像头，视频不可出协议
        /// </summary>
        public bool IsDisableVideo { get; set; }

        

        /// <summary>
        /// 转为实体类
        /// </summary>
        /// <param name="data">只能是HashTable或DataRow对象</param>
        private void ToEntity(dynamic data)
        {
            // data is dynamic, so the indexer binds at run time: a Hashtable yields null for a
            // missing key, while a DataRow throws for a missing column.
            try
            {
                // A DBNull text column becomes an empty string; a null from a missing Hashtable
                // key reaches ToString and fails, which the catch wraps.
                WorkStationNo = data["WorkStationNo"] is DBNull ? "" : data["WorkStationNo"].ToString();
                ElevId = NetCamPort = Convert.ToInt32(data["ElevId"]);
                FloorId = NetCamPort = Convert.ToInt32(data["FloorId"]);
                NetCamType = Convert.ToInt32(data["NetCamType"]);
                NetCamIp = data["NetCamIp"] is DBNull ? "" : data["NetCamIp"].ToString();
                // Runs after the ElevId and FloorId lines, so the value kept is the one from the
                // NetCamPort column.
                NetCamPort = Convert.ToInt32(data["NetCamPort"]);
                NetCamUserName = data["NetCamUserName"] is DBNull ? "" : data["NetCamUserName"].ToString();
                NetCamPassword = data["NetCamPassword"] is DBNull ? "" : data["NetCamPassword"].ToString();
                // The flag goes through an int first, so 0 gives false and any other number gives
                // true; a DBNull flag makes the int conversion throw.
                IsLicensePlate = Convert.ToBoolean(Convert.ToInt32(data["LicensePlate"]));
                IsDisableVideo = Convert.ToBoolean(Convert.ToInt32(data["DisableVideo"]));

                // Receives the same source object, so base columns must be present under the names
                // the base class reads.
                ToBaseEntity(data);
            }
            catch (Exception ex)
            {
                // Any mapping failure is rethrown as ConvertToEntityException, which keeps the
                // inner message but not the original exception or stack.
                throw new ConvertToEntityException(ex.Message);
            }
        }
	        	
        /// <summary>
        /// 转换为列表
        /// </summary>
        public static IList<ElevCar_VideoSet> DtToList(DataTable dt)
        {
            IList<ElevCar_VideoSet> volist = new List<ElevCar_VideoSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var ht = new Hashtable();
                foreach (DataColumn myDataColumn in dt.Columns)
                {
                    // Each row is copied into a fresh Hashtable so the same Hashtable constructor
                    // path and its missing-key behaviour apply per row.
                    ht.Add(myDataColumn.ColumnName, dt.Rows[i][myDataColumn.ColumnName]);
                }
                volist.Add(new ElevCar_VideoSet(ht));
            }
            return volist;
        }

        /// <summary>
        /// Copies the fields across one to one and turns the two booleans back into 0 or 1, so a
        /// true IsLicensePlate becomes LicensePlate 1; VideoSetName is not copied.
        /// </summary>
        public VideoSetDto ToDto()
        {
            var videoSetDto = new VideoSetDto
                                  {
                                      AutoId = AutoId,
                                      WorkStationNo = WorkStationNo,
                                      ElevId = ElevId,
                                      FloorId = FloorId,
                                      NetCamType = NetCamType,
                                      NetCamIp = NetCamIp,
                                      NetCamPort = NetCamPort,
                                      NetCamUserName = NetCamUserName,
                                      NetCamPassword = NetCamPassword,
                                      LicensePlate = Convert.ToInt32(IsLicensePlate),
                                      DisableVideo = Convert.ToInt32(IsDisableVideo)
                                  };
            return videoSetDto;
        }
    }     
}
