/*
 * Maps rows of a table named Pub_ProtocolTransfer for LINQ to SQL, with one pass-through property
 * per column.
 */
using System;
using System.Data.Linq.Mapping;
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    [Table]
    public class Pub_ProtocolTransfer
    {
        private string transferno;
        private short deviceid;
        private string ipaddress;
        private string remark;
        private Nullable<short> coperid;
        private Nullable<System.DateTime> cdatetime;
        private Nullable<short> lmoperid;
        private Nullable<System.DateTime> lmdatetime;
        private string comip;
        private Nullable<short> complort;
        private Nullable<short> comno;

        /// <summary>
        /// TransferNo is the key and no member here is database-generated, so the caller must
        /// supply it before insert. Inserting a second entity whose key is already tracked in the
        /// same DataContext raises a DuplicateKeyException.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string TransferNo { get => transferno; set => transferno = value; }

        [Column]
        public short DeviceID { get => deviceid; set => deviceid = value; }
        [Column]
        public string IPAddress { get => ipaddress; set => ipaddress = value; }

        [Column]
        public string Remark { get => remark; set => remark = value; }

        [Column]
        public Nullable<short> COperID { get => coperid; set => coperid = value; }

        [Column]
        public Nullable<System.DateTime> CDateTime { get => cdatetime; set => cdatetime = value; }

        [Column]
        public Nullable<short> LMOperID { get => lmoperid; set => lmoperid = value; }

        [Column]
        public Nullable<System.DateTime> LMDateTime { get => lmdatetime; set => lmdatetime = value; }

        [Column]
        public string COMIP { get => comip; set => comip = value; }

        /// <summary>
        /// COMPort reads and writes the field complort. The names differ, but the column maps by
        /// the property name, COMPort.
        /// </summary>
        [Column]
        public Nullable<short> COMPort { get => complort; set => complort = value; }
        [Column]
        public Nullable<short> COMNo { get => comno; set => comno = value; }
    }
}
