/*
 * Email pusher implementing IPusher that keeps the attachment file path given at construction in a
 * readonly field.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using tordenia.os.Util;

namespace tordenia.os.CATone.Push
{
    public partial class EmailPusher : IPusher
    {
        private readonly string _attachmentFilePath;

        public EmailPusher(string attachmentFilePath)
        {
            _attachmentFilePath = attachmentFilePath;
        }
    }
}
