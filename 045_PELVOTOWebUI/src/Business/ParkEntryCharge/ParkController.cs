/*
 * Fills a controller record from the current row of an IDataReader. The constructor copies each
 * column into a Hashtable keyed by column name and hands it to ConvertEntity, which reads
 * ControllerNo and FullName from it. Result is a separate holder for success, message and data
 * values.
 */
using System.Data;
using System.Web;
using PELVOTO.BLL;
using PELVOTO.Common;
using PELVOTO.Entity;
using System.Collections;

namespace PELVOTO.WebUI.Business.ParkEntryCharge
{
    public class Result
    {
        public bool IsSuccess = false;
        public string Msg = "";
        public string Data = "";
    }

    public class ParkController
    {
        public ParkController(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Duplicate column names make Add throw, which fails construction.
                ht.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(ht);
        }

        private string _ControllerNo;
        public string ControllerNo
        {
            get { return _ControllerNo; }
            set { _ControllerNo = value; }
        }

        private string _FullName;
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

     

        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A missing column yields null, so ToString throws and the empty catch leaves the
                // property null. A database NULL comes back as DBNull and becomes an empty string.
                ControllerNo = dr["ControllerNo"].ToString();
            }
            catch
            {
            }
            try
            {
                FullName = dr["FullName"].ToString();
            }
            catch
            {
            }


        }
    }
}
