/*
 * Replaces rows sent in a RowsReqPackage. Each row is written to the table named by DataType: any
 * row with the same key field and source ParkCode is deleted, then the row is inserted. For
 * Park_InOutData, related records in three in-data tables are first deleted by the row's
 * Park_InDataID. The reply is one SimpleResPackage with status 200 or 500. Other packages are
 * passed to Next, and null is returned if there is none.
 */
using TordeNia.Center.Transport.Pakcages;
using System;
using System.Collections.Generic;
using System.IO;

namespace TordeNia.Center.Transport.Handlers
{
    /// <summary>
    /// 单个数据插入或替换
    /// </summary>
    public class OneRowsHandler : RowsHandler
    {
        public OneRowsHandler(string dbconn):base(dbconn) { }
        public override IEnumerable<Package> HandleCore(Package package)
        {
            IEnumerable<Package> packages = null;
            if (package is RowsReqPackage)
            {
                var pgs = new List<Package>();
                var rows = package as RowsReqPackage;
                var name = rows.DataType;
                // This starts true and turns false on a failed insert or an exception. A failed
                // insert does not stop the loop, so later rows are still written.
                bool succeeded = true;
                SimpleResPackage res = new SimpleResPackage();
                try
                {
                    foreach (dynamic row in rows.Data)
                    {
                        if (name == "Park_InOutData")
                        {
                            dynamic key = new System.Dynamic.ExpandoObject();
                            key.CardInID = row.Park_InDataID;
                            key.ParkCode = rows.Src;

                            Db.Delete(key, new string[] { "CardInID", "ParkCode" }, table: "Park_InData");
                            Db.Delete(key, new string[] { "CardInID", "ParkCode" }, table: "Park_InDataDetail");
                            Db.Delete(key, new string[] { "CardInID", "ParkCode" }, table: "Park_InChargeCenter");
                        }
                        // ParkCode is set from the packet's source before the delete, so the
                        // delete key and the inserted row both carry it.
                        row["ParkCode"] = rows.Src;
                        // Deleting by key before inserting makes a resent row replace its earlier
                        // copy.
                        Db.Delete(row, new string[] { rows.KeyField, "ParkCode" }, table: name);
                        if (!Db.Insert(row, table: name)) succeeded = false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop, so rows before it stay written and later rows
                    // are skipped.
                    succeeded = false;
                    if (_debug && !string.IsNullOrWhiteSpace(_path))
                    {
                        File.AppendAllText(_path, ex.Message + "\r\n");
                    }
                    res.Message = ex.Message;                    
                }
                // The status does not show which rows were written.
                res.Status = succeeded ? 200 : 500;
                res.DataType = rows.DataType;
                pgs.Add(res);
                packages = pgs;
            }
            else if (Next != null)
            {
                packages = Next.Handle(package);
            }
            return packages;
        }
    }
}
