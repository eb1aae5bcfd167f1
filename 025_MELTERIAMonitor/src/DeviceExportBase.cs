/*
 * Copies the rows of one device type from a source database into the Pub_MonDeviceInfo table.
 * Export first calls NeedExport, which requires the context to hold a map table, a device-type
 * table and an entry for this type ID. ExportCore then deletes the rows stored for the mapped type
 * ID and runs the subclass's SqlTemplate. The template is filled with the mapped type ID, the
 * module ID and the quoted map keys. Each row gets its device number prefixed and its MapNo
 * mapped, and the rows are written back through the base class's INSERT builder.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using MELTERIA.Monitor.Configuration;

namespace MELTERIA.Monitor
{
   public abstract class DeviceExportBase:ExportBase
    {
       /// <summary>
       /// A null value means the prefix has not been loaded yet. The Prefix getter fills it on
       /// first use.
       /// </summary>
       private string _prefix = null;
       private int _TypeID;
       /// <summary>
        /// 根据设备类型设定不同的sql语句模板
        /// </summary>
       protected abstract string SqlTemplate { get; }
        public DeviceExportBase(ExportContext context, int typeID)
            : base(context)
        {
            this.TypeID = typeID;
        }
        /// <summary>
        /// 设备类型
        /// </summary>
        protected virtual int TypeID
        {
            get { return _TypeID; }
            private set { _TypeID = value; }
        }
        /// <summary>
        /// 设备编号的前缀
        /// </summary>
        protected virtual string Prefix {
            get {
                // The getter checks for null, not for an empty string, so a type with no
                // configured element is cached as string.Empty and the configuration is not read
                // again.
                if (_prefix == null)
                {
                    ExportSection exportSection = ConfigurationManager.GetSection("export") as ExportSection;
                    TypeElement ele = exportSection.Types.FirstOrDefault(i=>i.Key==TypeID);
                    if (ele != null) _prefix = ele.Prefix;
                    else _prefix = string.Empty;
                }
                return _prefix;
            }
        }
        /// <summary>
        /// 执行导出操作
        /// </summary>
        protected virtual void ExportCore()
        { 
            // Each map key is wrapped in single quotes with embedded quotes doubled, so a key A'1
            // becomes 'A''1'. The joined list fills the IN clause of the template.
            string[] mapNos= Context.Maps[MapType.Map].Select(i => string.Format("'{0}'", i.Key.Replace("'", "''"))).ToArray();
            string maps = string.Join(",",mapNos);
            // The indexer needs the DeviceType table and this type's key to be present. NeedExport
            // checks both, which is why ExportCore runs only behind it in Export.
            string typeID = Context.Maps[MapType.DeviceType][TypeID.ToString()];
            string sql = string.Format(SqlTemplate, typeID, Context.ModuleID, maps);
            // The delete runs before the query, so the rows of this type are replaced on each
            // export rather than merged.
            string sqlDel = string.Format("DELETE Pub_MonDeviceInfo WHERE TypeID ={0}", typeID);
            this.ExcuteSql(sqlDel);
            DataSet ds = Query(sql);
            if (ds!=null&&ds.Tables!=null&&ds.Tables.Count>0&&ds.Tables[0].Rows!= null)
            {
                string number =null;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    number = row["DevNo"].ToString();
                    // The prefix is added only if the result stays within 20 characters. With
                    // prefix "LED" (3 characters), a 17-character number becomes 20 characters,
                    // while an 18-character number is kept without the prefix.
                    if (number.Length <= 20 - Prefix.Length)
                    {
                        row["DevNo"] = Prefix + number;
                    }
                    //数据映射
                    Map(row, MapType.Map, "MapNo", i => i);
                }
                // BuildInsertSql uses the table name as the INSERT target and the template's
                // column aliases as the column list, so the aliases must match the columns of
                // Pub_MonDeviceInfo.
                ds.Tables[0].TableName = "Pub_MonDeviceInfo";
                string sqlInsert = BuildInsertSql(ds.Tables[0]);
                ExcuteSql(sqlInsert);
            }
        }
        /// <summary>
        /// 是否需要导出该设备
        /// </summary>
        /// <returns></returns>
        protected virtual bool NeedExport()
        {
            // Each missing lookup skips the whole export for this type, and nothing is deleted.
            if (!Context.Maps.ContainsKey(MapType.Map)) return false;
            else if (!Context.Maps.ContainsKey(MapType.DeviceType)) return false;
            else if (!Context.Maps[MapType.DeviceType].ContainsKey(TypeID.ToString())) return false;
            else return true;
        }
        /// <summary>
        /// 执行导出操作
        /// </summary>
        public override void Export()
        {
            if (NeedExport())
            { 
                ExportCore();
            }
        }
    }
}
