/*
 * Turns dynamic query rows into localizer and road-vertex models, reads a self-service setting for
 * this workstation with a fallback to the default, and records the workstation's current and
 * previous program versions. The workstation is identified by the "wsNo" app setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

using TordeNia.Common.Data;
using TordeNia.Touch.Models;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        private Localizer ConvertToLocalizer(dynamic item)
        {
            var localizer = new Localizer();

            localizer.No = item.No;
            localizer.Name = item.No;
            localizer.AreaName = item.AreaName;
            localizer.LogicX = item.X;
            localizer.LogicY = item.Y;
            localizer.MapNo = item.MapNo;

            return localizer;
        }
        protected IEnumerable<Vertex> ConvertToRoadPoints(IEnumerable<object> list)
        {
            var points = new List<Vertex>();

            foreach (dynamic item in list)
            {
                points.Add(ConvertToRoadPoint(item));
            }

            return points;
        }
        protected Vertex ConvertToRoadPoint(dynamic item)
        {
            // XY holds two integers joined by an underscore, e.g. "12_34" gives Vertex(12, 34); a
            // non-numeric part or a missing underscore makes this throw.
            string[] nos = item.XY.ToString().Split('_');

            var point = new Vertex(int.Parse(nos[0]), int.Parse(nos[1]));

            // When EndXY is present, it is added as a neighbor, making a road segment from XY to
            // EndXY. Rows without it yield a lone point.
            if (item.EndXY != null)
            {
                if (point.Neighbors == null)
                {
                    point.Neighbors = new List<Vertex>();
                }

                nos = item.EndXY.ToString().Split('_');

                point.Neighbors.Add(new Vertex(int.Parse(nos[0]), int.Parse(nos[1])));
            }

            return point;            
        }          
        

        public string GetTouchAppSetting(string key)
        {
            var value = "";
            string wsNo = ConfigurationManager.AppSettings["wsNo"];
            
            // The subquery looks for a 'SelfService_<wsNo>' row with the same item name, and
            // ISNULL falls back to the default value when that row is absent. Single quotes are
            // doubled so the values stay inside the SQL literals.
            var qry = string.Format(@"
SELECT ISNULL((SELECT ItemValue FROM Sys_InfoSet WHERE SysType = 'SelfService_{0}' and ItemName = df.ItemName),df.ItemValue) AS ItemValue
FROM Sys_InfoSet df
WHERE SysType = 'SelfService_default' and ItemName = '{1}'  ",
wsNo.Replace("'", "''"),
key.Replace("'", "''"));

            using (DbContext db = CreateDbContext())
            {
                DataTable dt = db.QueryTable(qry);

                // A default row must exist for the key; otherwise the table is empty and Rows[0]
                // throws.
                value =dt.Rows[0]["ItemValue"].ToString();              
            }

            return value;
        }


        /// <summary> 
        /// 更新窗口之前的程序版本号
        /// </summary>
        public bool UpdateTouchPreviousVersion(string verNumber)
        {  
            string wsNo = ConfigurationManager.AppSettings["wsNo"];

            // A missing wsNo becomes an empty string, so the update targets WorkStationNo ''.
            var qry = string.Format("update Park_SelfServiceWorkStation set VerPrevious='{0}' where WorkStationNo='{1}'", verNumber.Replace("'", "''"), (wsNo ?? "").Replace("'", "''"));

            using (DbContext db = CreateDbContext())
            {
                db.Excute(qry);
            }

            // Returns true whether or not any row was updated.
            return true;
        }

        /// <summary>
        /// 更新窗口程序版本号
        /// </summary>
        public bool UpdateTouchVersion(string verNumber)
        {
            string wsNo = ConfigurationManager.AppSettings["wsNo"];

            // upgradeTime takes the database server's clock through getdate(), not the local
            // machine's.
            var qry = string.Format("update Park_SelfServiceWorkStation set verNumber='{0}',upgradeTime=getdate() where WorkStationNo='{1}'", verNumber.Replace("'", "''"), (wsNo ?? "").Replace("'", "''"));

            using (DbContext db = CreateDbContext())
            {
                db.Excute(qry);
            }

            return true;
        }           
    }
}
