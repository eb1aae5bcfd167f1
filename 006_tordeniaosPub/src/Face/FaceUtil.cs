/*
 * Declares an empty FaceUtil class with no members or behavior.
 */
namespace tordenia.os.Pub.Face
{
    public class FaceUtil
    {
    }
}
