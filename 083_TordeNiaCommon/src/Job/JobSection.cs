/*
 * Defines the job configuration section that JobManager reads: a required collection of job
 * elements, a required master enable switch and a logPath attribute. Type names in the entries are
 * resolved only when JobManager loads them, not when the section is parsed.
 */
using TordeNia.Common.Configuration;
using System.Configuration;

namespace TordeNia.Common.Job
{
    public class JobSection:ConfigurationSection
    {
        [ConfigurationProperty("jobs", IsRequired = true)]
        [ConfigurationCollection(typeof(JobElement))]
        public CommonElementCollection<JobElement> Jobs
        {
            get { return (CommonElementCollection<JobElement>)this["jobs"]; }
            set { this["jobs"] = value; }
        }

        [ConfigurationProperty("enable", IsRequired = true)]
        public bool Enable
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        [ConfigurationProperty("logPath",DefaultValue=null)]
        public bool LogPath
        {
            get { return (bool)this["logPath"]; }
            set { this["logPath"] = value; }
        }
    }
}
