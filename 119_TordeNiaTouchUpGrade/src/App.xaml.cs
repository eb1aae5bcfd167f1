using System.Reflection;
using System.Windows;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// Opens the menu window MainLogon; Version is this program's assembly version, shown in its title.
    /// </summary>
    public partial class App : Application
    {
        public static string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
