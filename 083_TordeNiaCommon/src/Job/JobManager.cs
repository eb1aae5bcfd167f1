/*
 * Holds the process-wide list of jobs. When the class is first used, the Instance field reads the
 * job configuration section and creates each enabled entry from its type name and argument string.
 * Run later starts the jobs in list order, and Dispose stops and disposes them. Jobs can also be
 * added or removed by hand.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace TordeNia.Common.Job
{
    public class JobManager:IDisposable
    {
        private JobManager()
        {
            this.jobs = new List<IJob>();

            JobSection jobSection = ConfigurationManager.GetSection("job") as JobSection;
            // Nothing is loaded when the section is missing or its enable flag is false; the
            // per-job enable flag then filters the entries.
            if (jobSection != null && jobSection.Enable)
            {
                IEnumerable<JobElement> query = jobSection.Jobs.Where(i => i.Enable);
                foreach (var item in query)
                {
                    // Type.GetType needs an assembly-qualified name for types outside this
                    // assembly or mscorlib; a name that does not resolve is skipped silently.
                    Type type = Type.GetType(item.Type);
                    if(type==null)continue;
                    // The type needs a public constructor that takes one string. Without one,
                    // CreateInstance throws, and the static Instance initialization fails.
                    IJob job = Activator.CreateInstance(type, item.Args)as IJob;

                    this.jobs.Add(job);
                }
            }
        }

        private List<IJob> jobs;

        public static readonly JobManager Instance = new JobManager();

        public void RegistJob(IJob job) {
            this.jobs.Add(job); 
        }

        public void RemoveJob(IJob job)
        {
            this.jobs.Remove(job);
        }

        public void Run() {
            foreach (IJob job in this.jobs)
            {
                // Jobs run synchronously in list order, so a job that blocks delays those after
                // it.
                job.Run();
            }
        }

        public IEnumerable<IJob> GetJobs() { return this.jobs; }

        public void Dispose()
        {
            if (this.jobs != null)
            {
                foreach (IJob job in this.jobs)
                {
                    // Stop runs before Dispose for each job.
                    job.Stop();
                    if (job is IDisposable)
                        (job as IDisposable).Dispose();
                }
            }
        }
    }

    
}
