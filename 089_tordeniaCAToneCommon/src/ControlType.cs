/*
 * Enumerates seven control kinds, each with an explicit value from 0 to 6.
 */
namespace tordenia.CATone.Common
{
    public enum ControlType
    {
        Text = 0,
        Number = 1,
        Date = 2,
        DropdownList = 3,
        Radio = 4,
        Line = 5,
        Table= 6

    }
}
