/*
 * Writes monitoring-device changes straight to SQL Server. Each public method builds one
 * multi-statement batch and runs it with a single DbHelperMSSQL.ExecuteSql call. The batch changes
 * Pub_MonDeviceInfo and Pub_MonDeviceDynamicState, then appends a Pub_Upload row built from
 * uploadInfo. The ushort overloads split a packed station address into node and address parts and
 * pass them to the int overloads. String values pass through SqlText before they go into the text;
 * numbers and flags are formatted directly. uploadInfo is dereferenced without a check, so it must
 * not be null.
 */
using System;
using System.Linq;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;

namespace PELVOTO.BLL
{
    /// <summary>
    /// MonDevice 的摘要说明
    /// </summary>
    public class MonDeviceService
    {
        public static MonDeviceService Instance()
        {
            return new MonDeviceService();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. Null stays
        /// null, and string.Format writes a null argument as an empty string, so '{0}' becomes ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 添加JDDevice
        /// </summary>
        /// <param name="no">设备编码</param>
        /// <param name="devType">设备类型</param>
        /// <param name="addr">串口站号</param>
        /// <param name="status">状态,监控类型标识</param>
        public int AddMonDevice(string no, int devType, ushort addr, int status, Pub_Upload uploadInfo)
        {
            // Values above 255 carry a node in the low byte and an address in bits 12 and up. For
            // example, 12549 (0x3105) gives node 5 and address 3. Values up to 255 are the address
            // alone with node 0, so 7 gives node 0 and address 7.
            int nodeAddress = addr > 255 ? addr & 0xff : 0;
            int address = addr > 255 ? addr >> 12 : addr;
            return AddMonDevice(no, devType, nodeAddress, address, status, uploadInfo);
        }

        public int AddMonDevice(string no, int devType, int nodeAddress, int address, int status, Pub_Upload uploadInfo)
        {
            // Creates the device row only when that DevNo is absent, using DevNo as the name as
            // well. It then swaps any existing dynamic state for one primary row holding status
            // and appends the upload record. A null Data becomes an empty literal, and
            // UploadStatus is written as 1 or 0.
            string sqlStr = string.Format(@"insert into Pub_MonDeviceInfo (DevNo,DevName,TypeID,NodeAddress,[Address],ModuleID)
                  select '{0}','{0}',{1},{2},{3},53
                  where not exists (select 1 from Pub_MonDeviceInfo where DevNo='{0}');
                  delete from Pub_MonDeviceDynamicState where DevNo='{0}';
                  insert into Pub_MonDeviceDynamicState(DevNo,StateID,LMDateTime,IsPrimary) 
                  values('{0}',{4},getdate(),1);
                  insert into Pub_Upload(Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)
                  values('{5}','{6}','{7}','{8}','{9}',{10},GetDate(),'{11}');",
                SqlText(no), devType, nodeAddress, address, status, SqlText(uploadInfo.Customer), SqlText(uploadInfo.TableName), SqlText(uploadInfo.PK), SqlText(uploadInfo.PKV), SqlText(uploadInfo.Action), (uploadInfo.UploadStatus ? 1 : 0), uploadInfo.Data == null ? string.Empty : SqlText(uploadInfo.Data));

            return DbHelperMSSQL.ExecuteSql(sqlStr);
        }

        public int UpdateMonDevice(string no, ushort addr, Pub_Upload uploadInfo)
        {
            // Splits the address the same way as the add overload, so 12549 again yields node 5
            // and address 3.
            int nodeAddress = addr > 255?addr & 0xff:0;
            int address = addr > 255?addr >> 12:addr;
            return UpdateMonDevice(no, nodeAddress, address, uploadInfo);
        }

        public int UpdateMonDevice(string no, int nodeAddress, int address, Pub_Upload uploadInfo)
        {
            // The update changes the row only when one of the two address columns differs. The
            // upload record is inserted either way.
            string sqlStr = string.Format(@"update pub_mondeviceinfo set NodeAddress={1},Address={2} Where DevNo='{0}' and (NodeAddress<>{1} or Address<>{2});
                  insert into Pub_Upload(Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)
                  values('{3}','{4}','{5}','{6}','{7}',{8},GetDate(),'{9}');",
                SqlText(no), nodeAddress, address, SqlText(uploadInfo.Customer), SqlText(uploadInfo.TableName), SqlText(uploadInfo.PK), SqlText(uploadInfo.PKV), SqlText(uploadInfo.Action), (uploadInfo.UploadStatus ? 1 : 0), uploadInfo.Data == null ? string.Empty : SqlText(uploadInfo.Data));

            return DbHelperMSSQL.ExecuteSql(sqlStr);
        }

        /// <summary>
        /// 删除监控组合设备
        /// </summary>
        public int DeleteMonDevice(string no, Pub_Upload uploadInfo)
        {
            // Removes the device and its dynamic state in one batch, then logs the upload row.
            string sqlStr = string.Format(@"delete Pub_MonDeviceInfo where DevNo='{0}';
                  delete Pub_MonDeviceDynamicState where DevNo='{0}';
                  insert into Pub_Upload(Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)
                  values('{1}','{2}','{3}','{4}','{5}',{6},GetDate(),'{7}');",
                 SqlText(no), SqlText(uploadInfo.Customer), SqlText(uploadInfo.TableName), SqlText(uploadInfo.PK), SqlText(uploadInfo.PKV), SqlText(uploadInfo.Action), (uploadInfo.UploadStatus ? 1 : 0), uploadInfo.Data == null ? string.Empty : SqlText(uploadInfo.Data));
            return DbHelperMSSQL.ExecuteSql(sqlStr);
        }
    }
}
