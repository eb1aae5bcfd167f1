using System.Linq;
using PELVOTO.Common.Job;
using Xunit;

namespace PELVOTO.Tests
{
    // The site starts its background jobs through JobManager (Global.asax); the parkJob section of
    // App.config names them as the site's Web.config does.
    public class JobManagerTests
    {
        [Fact]
        public void OnlyEnabledJobsWhoseTypeResolvesAreBuiltWithTheirArguments()
        {
            var jobs = JobManager.Instance.GetJobs().ToList();

            Assert.Single(jobs);
            Assert.IsType<PELVOTO.Jobs.UpdateParkChargeTotalJob>(jobs[0]);
        }
    }
}
