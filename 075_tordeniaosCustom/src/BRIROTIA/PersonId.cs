/*
 * Extends RetModel with a single personId string held in an auto-implemented property.
 */
namespace tordenia.os.Custom.BRIROTIA
{
    public class PersonId : RetModel
    {
        public string personId { get; set; }

    }
}
