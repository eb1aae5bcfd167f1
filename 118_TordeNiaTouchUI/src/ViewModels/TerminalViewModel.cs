/*
 * Declares TerminalViewModel, a public class with no members.
 */
namespace TordeNia.Touch.UI.ViewModels
{
    public class TerminalViewModel
    {
    }
}
