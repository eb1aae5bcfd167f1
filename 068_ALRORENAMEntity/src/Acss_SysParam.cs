/*
 * Holds three public settings with their start values: a zero baud rate, an empty signal string
 * and port 4567.
 */
namespace ALROREN.AM.Entity
{
    public class Acss_SysParam
    {
        //控制器CAN波特率
        public int CANBaudRate = 0;

         //胁迫信号设置
        public string MenaceSignal = string.Empty;

        //远程开门端口
        public int RemotePort = 4567;


    }


}
