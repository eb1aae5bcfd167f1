/*
 * Runs an export of monitor devices inside one database transaction. Export opens a connection,
 * stores it and its transaction on the shared ExportContext, and calls ExportDevice, committing
 * only if that whole call succeeds. ExportDevice builds one exporter for each configured device
 * type that appears in the context's DeviceType map and runs it with the same context, so all
 * exporters share the connection and transaction.
 */
namespace MELTERIA.Monitor
{
    using System;

    using MELTERIA.Monitor.Configuration;
    using System.Data.SqlClient;
    using System.Configuration;
    /// <summary>
    /// 模板类
    /// </summary>
    public class ExportTemplate : MELTERIA.Monitor.IExportable
    {
        private ExportContext _Context ;        
        protected ExportContext Context
        {
            get { return _Context; }
            private set { _Context = value; }
        }
        public ExportTemplate(ExportContext context)
        {
            // A null context is replaced by a new, empty one.
            if (context == null) context = new ExportContext();
            Context = context;            
        }
        public virtual void Export()
        {
            var context = Context;
            using(var conn = new SqlConnection(TordeNia.CardSystem.Function.XMLHelp.RoleConnectionString))
            {
                conn.Open();
                context.Connection = conn;
                // Any exception from ExportDevice rolls back everything written under this
                // transaction and is thrown again.
                var tran = conn.BeginTransaction();
                Context.Transaction = tran;
                try
                {                    
                    ExportDevice();                   
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
           
        }
        protected virtual void  ExportDevice()
        {
            // Nothing is exported unless both the Map and the DeviceType maps are present.
            if (!Context.Maps.ContainsKey(MapType.Map) || !Context.Maps.ContainsKey(MapType.DeviceType)) return;

            ExportSection exportSection = ConfigurationManager.GetSection("export") as ExportSection;
            Type type;
            IExportable exprotable;
            foreach (TypeElement element in exportSection.Types)
            {
                if (!Context.Maps[MapType.DeviceType].ContainsKey(element.Key.ToString())) continue;
                // Each configured type name is loaded by reflection and built with the context and
                // the element's key, so the type needs a matching constructor such as
                // DoorDeviceExport(ExportContext, int).
                type = Type.GetType(element.Type);
                exprotable = Activator.CreateInstance(type, new object[] { Context, element.Key }) as IExportable;
                exprotable.Export();
            }
        }
    }
}
