/*
 * Decides whether a QR code opens a given door. Null or expired codes are rejected, and so is a
 * controller and door pair with no door record. Otherwise the person rows joined to card rows for
 * the code's card number are queried. The code is accepted when any row's DeviceID equals the
 * door's OtherID. The connection string is read from app settings on every access.
 */
using System;
using System.Linq;
using ALROREN.Monitor;
using System.ServiceModel;
using ALROREN.AM.BLL;
using TordeNia.Common.Data;
using System.Configuration;

namespace ALROREN.Monitor.TorbeVio
{
    public class TorbeVioService : ITorbeVioService
    {
        private const string SQL_GET = @"
                        select a.PersonID,a.DeviceID,a.Identification,a.Name,a.CDateTime,a.LMDateTime,b.CardNo
                        from Torbevio_PersonInfo a left join Torbevio_CardInfo b on a.PersonID=b.PersonID";

        protected string Conn
        {
            get { return ConfigurationManager.AppSettings["DBConnection"]; }
        }

        [OperationContract]
        public bool ValidateQRCode(TorbeVioQRCode qrCode, string controllerNo, int doorno)
        {
            // ExpireDate is compared with local time, so a code that expires exactly now still
            // passes this check.
            if (qrCode == null || qrCode.ExpireDate < DateTime.Now)
                return false;

            var door = Acss_DoorSet.Instance().GetModelByDoorNo(controllerNo, doorno);
            if (door == null)
                return false;

            using (var db = new DbContext(Conn))
            {
                var items = db.Query(String.Format("{0} where b.cardNo=@p0", SQL_GET), qrCode.CardNo);
                foreach (var item in items)
                {
                    string deviceID = item.DeviceID;
                    // Because of the left join, a row can have an empty DeviceID; such rows are
                    // skipped, and the first matching row returns true.
                    if (!string.IsNullOrEmpty(deviceID) && deviceID.Equals(door.OtherID))
                    {
                       return true;
                    }
                }
            }
            return false;
        }
    }
}
