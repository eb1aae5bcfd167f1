/*
 * This is an empty interface: implementing it requires no members and only marks a type.
 */
namespace tordenia.os.Communicator.Packages
{
	public interface IPackage
	{
	}
}
