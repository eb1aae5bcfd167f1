/*
 * Queues an upload entry for a charged card's number when an app setting enables it, by calling a
 * stored procedure by name through the database context passed to the constructor.
 */
using PELVOTO.Recharge.Chargers;
using TordeNia.Common.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace PELVOTO.Recharge.ChargerExts
{
	public class QuaviRexExtMCharger : ExtCharger<MChargeRecord>
	{
		private static readonly string SQL_TEMPLATE_INSERT = "if OBJECT_ID('Pub_Upload', 'U') IS NOT NULL\r\n                insert into Pub_Upload(Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)\r\n                select '{0}','Park_CardInfo','CardNo','{1}','1',0,GetDate(),''";

		private DbContext _db;

		private bool _enabled;
		private string _customer;

		public QuaviRexExtMCharger(DbContext db)
		{
			_db = db;
			// Only the exact text "true" turns this on; a missing key or any other value,
			// including "True", leaves uploads off.
			_enabled = ConfigurationManager.AppSettings["Upload.GARNOLOR.Enable"] != null &&
				ConfigurationManager.AppSettings["Upload.GARNOLOR.Enable"] == "true";
		}

		public override void Handle(MChargeRecord record)
		{
			// 未打开表示不需要上传记录
			if (!_enabled)
				return;

			// The table name, key column, card number as key value, action 1 and empty data go to
			// the Pub_UploadSync_ADD procedure.
			var sql = new SqlParameter[]
			{
				new SqlParameter
				{
					ParameterName = "@TableName",
					Value = "Pub_CardInfo",
				},
				new SqlParameter
				{
					ParameterName = "@PK",
					Value = "CardNo",
				},
				new SqlParameter
				{
					ParameterName = "@PKV",
					Value = record.CardNo,
				},
				new SqlParameter
				{
					ParameterName = "@Action",
					Value = 1,
				},
				new SqlParameter
				{
					ParameterName = "@Data",
					Value = "",
				},
			};

			_db.Query("Pub_UploadSync_ADD", sql);
		}
	}
}
