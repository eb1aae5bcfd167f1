/*
 * Holds the two result codes used with the Botong facility API: SUCCESS is 1001 and FAIL is 1002.
 */
using tordenia.os.Util;
using tordenia.os.CATone.Car;
using tordenia.os.Park.BerthStatus;
using tordenia.os.CATone;

namespace tordenia.os.CATone.Botong
{
    /// <summary>
    /// 博通设施相关API的配置
    /// </summary>
    public class BotongConfig
    {
        public const int SUCCESS = 1001;
        public const int FAIL = 1002;
    }
}
