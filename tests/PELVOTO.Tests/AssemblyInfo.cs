using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;

// the DAL keeps its connection in a static field (DbHelperMSSQL.connectionString) that the database tests point at
// their stand-in, so the tests of this assembly run one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PELVOTO.Tests
{
    internal static class MonoWebConfig
    {
        /// <summary>
        /// On Mono, the first touch of System.Web's HttpRuntime (the DAL's DataCache uses HttpRuntime.Cache) swaps
        /// the process's configuration system for the web one, and App.config's appSettings are no longer read.
        /// Done here once, before any test, with the application's configuration system put back afterwards.
        /// </summary>
        [ModuleInitializer]
        internal static void KeepAppConfig()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            if (field == null) return;
            ConfigurationManager.AppSettings.Get(0);
            object appConfig = field.GetValue(null);
            var cache = System.Web.HttpRuntime.Cache;
            field.SetValue(null, appConfig);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
