/*
 * Holds one control group: a numeric ID, a name, the IDs of the creator and the last modifier with
 * their times, and a list of device numbers. It has no mapping code of its own, so every value
 * arrives through its properties, and Serializable lets the runtime's serializers copy whole
 * instances.
 */
using System;
using System.Collections.Generic;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_ACtrlGroup
    {
        private int id;

        public int AutoID
        {
            get { return id; }
            set { id = value; }
        }

        private string name;

        public string GroupName
        {
            get { return name; }
            set { name = value; }
        }

        private int operid;

        public int COperID
        {
            get { return operid; }
            set { operid = value; }
        }

        private DateTime cdatetime;

        public DateTime CDateTime
        {
            get { return cdatetime; }
            set { cdatetime = value; }
        }

        private int lmoperid;

        public int LMOperID
        {
            get { return lmoperid; }
            set { lmoperid = value; }
        }

        private DateTime lmdatetime;

        public DateTime LMDateTime
        {
            get { return lmdatetime; }
            set { lmdatetime = value; }
        }
        /// <summary>
        /// 设备编号集合
        /// </summary>
        List<String> ctrlids;

        /// <summary>
        /// The list starts as null, and nothing here creates one, so a caller must assign a list
        /// before adding device numbers.
        /// </summary>
        public List<String> CtrlNos
        {
            get { return ctrlids; }
            set { ctrlids = value; }
        }
    }
}
