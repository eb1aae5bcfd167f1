/*
 * A parameter record of int and string properties: an ID, an sm value, the eb_ group, the root and
 * per-card cpu_ group and the psam_ pair, each reading and writing a private field in the Model
 * region. It has no logic, so no format, length or relation between the string values is enforced
 * here; any such rule is up to the code that fills and reads the record.
 */
using System;

namespace ELVENIX.Entity
{
    /// <summary>
    /// OCS_EBPARAM
    /// </summary>
    [Serializable]
    public class OCS_EBPARAM
    {
        public OCS_EBPARAM()
        { }
        /// <summary>
        /// 
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string sm
        {
            set { _sm = value; }
            get { return _sm; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string old_eb_key
        {
            // Held independently of eb_key; assigning one never changes the other.
            set { _old_eb_key = value; }
            get { return _old_eb_key; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int eb_sector
        {
            // eb_sector, eb_type, cpu_km and cpu_flen are plain ints stored without a range check.
            set { _eb_sector = value; }
            get { return _eb_sector; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int eb_type
        {
            set { _eb_type = value; }
            get { return _eb_type; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string eb_key
        {
            set { _eb_key = value; }
            get { return _eb_key; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string root_cpu_keys
        {
            // root_cpu_keys and cpu_keys are separate strings; nothing here copies or compares
            // them.
            set { _root_cpu_keys = value; }
            get { return _root_cpu_keys; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int cpu_km
        {
            set { _cpu_km = value; }
            get { return _cpu_km; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int cpu_flen
        {
            set { _cpu_flen = value; }
            get { return _cpu_flen; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string cpu_aid
        {
            set { _cpu_aid = value; }
            get { return _cpu_aid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string cpu_fid
        {
            set { _cpu_fid = value; }
            get { return _cpu_fid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string cpu_keys
        {
            set { _cpu_keys = value; }
            get { return _cpu_keys; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string psam_aid
        {
            // psam_aid and psam_fid are kept apart from cpu_aid and cpu_fid, with no check tying
            // them together.
            set { _psam_aid = value; }
            get { return _psam_aid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string psam_fid
        {
            set { _psam_fid = value; }
            get { return _psam_fid; }
        }
        #region Model
        /// <summary>
        /// In a new instance the int fields hold 0 and the string fields null, so a
        /// default-constructed record carries no usable values until filled.
        /// </summary>
        private int _id;
        private string _sm;
        private string _old_eb_key;
        private int _eb_sector;
        private int _eb_type;
        private string _eb_key;
        private string _root_cpu_keys;
        private int _cpu_km;
        private int _cpu_flen;
        private string _cpu_aid;
        private string _cpu_fid;
        private string _cpu_keys;
        private string _psam_aid;
        private string _psam_fid;
        #endregion

    }
}
