using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.Shared
{
    /// <summary>
    /// On Mono the first use of System.Web's HttpRuntime (083's Logger, 060's DataCache, ...) swaps in the web
    /// configuration system, which in a test runner's AppDomain reads the runner's config instead of the test
    /// assembly's: a section first read after that (the monitor's "monitor", a factory's appSettings key) is missing,
    /// so the result hung on which test touched HttpRuntime first. Before any test runs, HttpRuntime is started and
    /// the test assembly's own configuration system put back. Linked into each test project that needs it.
    /// </summary>
    static class ClientConfig
    {
        [ModuleInitializer]
        internal static void Keep()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            ConfigurationManager.GetSection("appSettings");
            object client = field.GetValue(null);
            System.Web.HttpRuntime.Cache.Get("");
            field.SetValue(null, client);
        }
    }
}
