using tordenia.os.Util;
using log4net;

namespace tordenia.os.Custom.Bravovex
{
}
