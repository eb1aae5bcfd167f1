using System.Windows;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// The dialog the route windows' test button (btnCeShi) opens. Its content is missing from the sources and
    /// nothing says what it edits, so it opens empty.
    /// </summary>
    public class ModifyPath : Window
    {
        public ModifyPath()
        {
            Title = "修改路径";
            Width = 400;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
