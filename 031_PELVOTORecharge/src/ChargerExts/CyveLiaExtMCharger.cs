/*
 * After a monthly-card charge, queues an upload entry for the charged card. When app settings turn
 * uploading on and name a customer, Handle inserts a Pub_Upload row keyed on Park_CardInfo.CardNo,
 * with action '1' and status 0.
 */
using TordeNia.Common.Data;
using System;
using System.Configuration;

namespace PELVOTO.Recharge.ChargerExts
{
    public class CyveLiaExtMCharger : ExtCharger<Chargers.MChargeRecord>
    {
        private DbContext _db;
        private bool _enabled = false;
        private string _customer = null;
        /// <summary>
        /// The OBJECT_ID guard turns the insert into a no-op where Pub_Upload does not exist; {0}
        /// receives the customer and {1} the card number.
        /// </summary>
        private static readonly string SQL_TEMPLATE_INSERT = @"if OBJECT_ID('Pub_Upload', 'U') IS NOT NULL
                insert into Pub_Upload(Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)
                select '{0}','Park_CardInfo','CardNo','{1}','1',0,GetDate(),''";

        public CyveLiaExtMCharger(DbContext db)
        {
            _db = db;

            // Only the exact lowercase string "true" turns uploading on; "True" or a missing key
            // leaves it off, and Handle then does nothing.
            _enabled = ConfigurationManager.AppSettings["Upload.Enable"] != null &&
                ConfigurationManager.AppSettings["Upload.Enable"] == "true";
            if (_enabled)
            {
                _customer = ConfigurationManager.AppSettings["Upload.Customer"];
            }
        }

        public override void Handle(Chargers.MChargeRecord record)
        {
            if(_enabled && !string.IsNullOrWhiteSpace(_customer))
            {
                var sql = string.Format(SQL_TEMPLATE_INSERT, EscapeSql(_customer), EscapeSql(record.CardNo));
                _db.Excute(sql);
            }
        }

        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
