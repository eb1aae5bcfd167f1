using TordeNia.CardSystem.Role.Entity;


namespace TordeNia.CardSystem.Role.Interface
{
   /// <summary>
   /// Declares no members.
   /// </summary>
   internal class IPub_UptownStruct
    {
    }
}
