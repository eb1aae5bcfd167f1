using System.Configuration;
using System.Windows;

namespace ALROREN.AM.Setup.Setting
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        
    }


}
