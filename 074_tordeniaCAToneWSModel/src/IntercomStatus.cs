/*
 * Names integer intercom call status codes as constants numbered 1 through 6, then 99.
 */
namespace tordenia.CATone.WSModel
{
    public class IntercomStatus
    {
        public const int OK = 1;
        public const int Calling = 2;
        public const int Connecting = 3;
        public const int Saying = 4;
        public const int CallFailed = 5;
        public const int Ignore = 6;
      /// <summary>
      /// Timeout stands apart from the 1 to 6 sequence.
      /// </summary>
      public const int Timeout = 99;
    }
}
