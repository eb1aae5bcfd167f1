/*
 * An exception for discount checks that carries a description and a validity flag. The
 * one-argument constructor always marks it invalid. The message goes only into Description and is
 * not passed to the base Exception, so read Description rather than Message.
 */
using System;
namespace PELVOTO.Charge.Discount
{
    public class DiscountValidException : Exception
    {

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// 是否是合法的
        /// </summary>
        public bool Valid { get; private set; }

        public DiscountValidException(string message)
        {
            this.Description = message;
            this.Valid = false;
        }

        public DiscountValidException(string message, bool valid)
        {
            this.Description = message;
            this.Valid = valid;
        }
    }
}
