// Written for the build: the kind (CID) of a Pub_UptownStruct node; a room is 5, as the room models of the
// park services set it.
namespace ALROREN.Pub.Room
{
    public enum UptownStructEnum
    {
        Room = 5
    }
}
