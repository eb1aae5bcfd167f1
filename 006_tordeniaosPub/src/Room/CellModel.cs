/*
 * Defines the cell (小区) level of the uptown structure. It can be built three ways: with the
 * default CID, by copying a general UptownStructModel field by field, or from a JSON token.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// 小区
    /// </summary>
    [DataContract]
    public class CellModel : UptownStructModel
    {
        public CellModel()
        {
            // A new cell gets CID 4, while the copy constructor takes CID from its source instead.
            this.CID = 4;
        }

        public CellModel(UptownStructModel uptownStruct)
        {
            this.AutoID = uptownStruct.AutoID;
            this.FullName = uptownStruct.FullName;
            this.PID = uptownStruct.PID;
            this.CID = uptownStruct.CID;
            this.Code = uptownStruct.Code;
            this.ObjectID = uptownStruct.ObjectID;
            this.Longitude = uptownStruct.Longitude;
            this.Latitude = uptownStruct.Latitude;
            this.StructType = uptownStruct.StructType;
            this.Remark = uptownStruct.Remark;
        }

        /// <summary>
        /// 根据ETC快捷充值服务器返回的Json字符串构建小区数据对象。
        /// </summary>
        /// <param name="jToken">ETC快捷充值服务器返回的Json字符串</param>
        /// <returns>返回构建好的小区数据对象。</returns>
        public static CellModel From(JToken jToken)
        {
            CellModel cell = new CellModel();

            // "CellID" is required and must be an integer string; a missing token or non-numeric
            // text throws. "Cells" is optional, and FullName stays unset when it is absent.
            cell.AutoID = Convert.ToInt32(jToken["CellID"].ToString());
            if (jToken["Cells"] != null)
            {
                cell.FullName = jToken["Cells"].ToString();
            }

            return cell;
        }
    }
}
