using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Tests.Shared
{
    /// <summary>
    /// Lays settings a test run only knows at run time (a stand-in's port, a local platform's address) over the
    /// config file's appSettings, through the configuration system's own hook, so ConfigurationManager.AppSettings
    /// answers them to the project's code. Linked into each test project that needs it.
    /// </summary>
    public static class AppSettings
    {
        public static void Set(string key, string value)
        {
            // Mono may still be running the test assembly's module initializer (ClientConfig) on another thread, which
            // puts the web configuration system in for a moment and then its own back: a key set meanwhile was lost
            RuntimeHelpers.RunModuleConstructor(typeof(AppSettings).Module.ModuleHandle);
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var over = field.GetValue(null) as OverridingConfigSystem;
            if (over == null)
            {
                ConfigurationManager.GetSection("appSettings");
                over = new OverridingConfigSystem((IInternalConfigSystem)field.GetValue(null));
                field.SetValue(null, over);
            }
            over.Settings[key] = value;
        }

        sealed class OverridingConfigSystem : IInternalConfigSystem
        {
            readonly IInternalConfigSystem inner;
            public readonly NameValueCollection Settings;
            public OverridingConfigSystem(IInternalConfigSystem inner)
            {
                this.inner = inner;
                Settings = new NameValueCollection((NameValueCollection)inner.GetSection("appSettings"));
            }
            public object GetSection(string configKey) => configKey == "appSettings" ? Settings : inner.GetSection(configKey);
            public void RefreshConfig(string sectionName) => inner.RefreshConfig(sectionName);
            public bool SupportsUserConfig => inner.SupportsUserConfig;
        }
    }
}
