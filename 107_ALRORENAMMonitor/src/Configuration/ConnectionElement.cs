/*
 * Configuration element with the required connectionString attribute. ServiceFactory and Settings
 * read it from the "monitor" section to reach the database.
 */
using System.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    /// <summary>
    /// 数据库连接串
    /// </summary>
    public class ConnectionElement:ConfigurationElement
    {
        [ConfigurationProperty("connectionString", IsRequired = true)]
        public string ConnectionString
        {
            get { return (string)this["connectionString"]; }
            set { this["connectionString"] = value; }
        } 
    }
}
