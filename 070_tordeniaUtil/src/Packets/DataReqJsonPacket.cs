/*
 * Request packet for a database operation, adding a target table and keys to the common signed
 * request fields. Create reads each field from a JSON object, and ToJObject writes them back under
 * the same keys, with the table under "dt".
 */
using Newtonsoft.Json.Linq;
using System.Linq;

using tordenia.os.Util.CaCenter;

namespace tordenia.Util.Packets
{
    /// <summary>
    /// 数据库操作数据报文
    /// </summary>
	public class DataReqJsonPacket : ReqJsonPacket
    {
        /// <summary>
        /// 操作的表
        /// </summary>
		private string _dataTable;
        /// <summary>
        /// 修改所用的键
        /// </summary>
		private string _keys;
        /// <summary>
        /// 获取或设置操作的表
        /// </summary>
		public string DataTable
		{
			get { return _dataTable; }
			set { _dataTable = value; }
		}
        /// <summary>
        /// 获取或设置修改所用的键
        /// </summary>
		public string Keys
		{
			get { return _keys; }
			set { _keys = value; }
		}
        /// <summary>
        /// 从一个 JSON 对象创建数据库操作请求报文对象
        /// </summary>
        /// <param name="jObject">原始 JSON 对象</param>
        /// <returns></returns>
		public static DataReqJsonPacket Create(JObject jObject)
		{
			DataReqJsonPacket packet = new DataReqJsonPacket();
			// Every key must be present: the JObject indexer yields null for a missing key and
			// ToString then throws, so input lacking any field, keys and dt included, cannot be
			// turned into a packet.
			packet.From = jObject["from"].ToString();
			packet.Nonce = jObject["nonce"].ToString();
			packet.Sign = jObject["sign"].ToString();
			packet.BranchNo = jObject["branchno"].ToString();
			packet.Timestamp = jObject["timestamp"].ToString();
			packet.Keys = jObject["keys"].ToString();
			packet.DataTable = jObject["dt"].ToString();
			// An empty data object or array has no values and is stored as null, so ToJObject
			// later writes null rather than the empty container.
			if (jObject["data"].HasValues)
				packet.Data = jObject["data"];
			else
				packet.Data = null;
			return packet;
		}
		/// <summary>
		/// 将当前对象转换为一个 JSON 对象
		/// </summary>
		/// <returns></returns>
		public override JObject ToJObject()
		{
			JObject jObject = new JObject();
			jObject["from"] = From;
			jObject["sign"] = Sign;
			jObject["nonce"] = Nonce;
			jObject["branchno"] = BranchNo;
			jObject["timestamp"] = Timestamp;
			jObject["data"] = Data;
			jObject["keys"] = Keys;
			jObject["dt"] = DataTable;
			return jObject;
		}
    }
}
