/*
 * Picks the begin-time computer that matches the runtime type of the request's card.
 */
using System;

namespace PELVOTO.Charge.BeginTimeComputers
{
    /// <summary>
    /// 计费开始时间计算工厂
    /// </summary>
    public class TimeComputerFactory
    {
        public BeginTimeComputer Create(RequestContext context)
        {

            // Tests run top to bottom, so a card matching more than one type gets the first
            // match's computer. A null card fails every is test and reaches the exception.
            if (context.IOContext.Card is Cards.TCard)
            { 
             return new TCardBeginTimeComputer(context);
            }else if (context.IOContext.Card is Cards.GMCard)
            {
                return new GMCardBeginTimeComputer(context);
            }else if (context.IOContext.Card is Cards.MCard)
            {
                return new MCardBeginTimeComputer(context);
            }else if (context.IOContext.Card is Cards.SCard)
            {
                return new SCardBeginTimeComputer(context);
            }else if (context.IOContext.Card is Cards.HCard)
            {
                return new HCardBeginTimeComputer(context);
            }
            throw new Exception("计费开始时间计算错误:暂不支持的卡类型");
        }
    }
}
