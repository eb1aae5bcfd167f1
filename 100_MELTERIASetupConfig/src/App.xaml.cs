using System.Windows;

namespace MELTERIA.Setup.Config
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
  }
}
