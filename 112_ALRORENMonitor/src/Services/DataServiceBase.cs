/*
 * Base for data services that reads the "DBConnection" connection string from appSettings at
 * construction. Subclasses must supply controller and unit creation and Init. The class provides
 * WriteNotice, which inserts one notice row per call.
 */
using ALROREN.Monitor.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using TordeNia.Common.Data;

namespace ALROREN.Monitor.Services
{
    public  abstract class DataServiceBase:IDataService
    {
        public abstract IEnumerable<Controller> CreateControllers();
        public abstract IEnumerable<Unit> CreateUnits();

        public virtual void WriteNotice(string description)
        {
            string sql = "INSERT INTO Pub_MonNotice (Description,Flag,CDateTime,[Type],SourceType) VALUES('{0}',0,'{1}',1,1)";
            // Doubling single quotes keeps the description inside its quoted SQL literal. A null
            // description formats as an empty string.
            string safeDescription = description == null ? null : description.Replace("'", "''");
            // DateTime.Now is formatted with the current culture's default format.
            string insertSql = string.Format(sql, safeDescription, DateTime.Now);
            using (DbContext c = new DbContext(Conn))
            {
                c.Excute(insertSql);
            }
        }

        public abstract void Init(IEnumerable<Unit> us);

        protected string Conn { get; private set; }
       
        public DataServiceBase()
        {
            
            Conn = System.Configuration.ConfigurationManager.AppSettings["DBConnection"];
        }
    }
}
