/*
 * Declares an empty class with no members.
 */
namespace TordeNia.Touch.Services
{
    public class UserSelect
    {
    }
}
