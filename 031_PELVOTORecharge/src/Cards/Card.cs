/*
 * Abstract card holding card number, person number, card ID and an integer material value in
 * private fields, each exposed through an unchecked get/set property; derived card types can
 * override all but the material property.
 */
namespace PELVOTO.Recharge.Cards
{
    /// <summary>
    /// 卡片抽象类，可以作为IC，ID，条形码等不同卡片的基类
    /// </summary>
    public abstract class Card
    {
        /// <summary>
        /// 卡片编号
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 人员编号
        /// </summary>
        private string _numNo;

        /// <summary>
        /// Backs CardId and stays null until assigned.
        /// </summary>
        private string _cardId;


        /// <summary>
        /// Starts at zero until assigned.
        /// </summary>
        private int _cardMaterial;
      
        /// <summary>
        /// 卡片编号
        /// </summary>
        public virtual string CardNo
        {
            get { return this._cardNo; }
            set { this._cardNo = value; }
        }
       /// <summary>
        /// 人员编号
       /// </summary>
        public virtual string NumNo
        {
            get { return this._numNo; }
            set { this._numNo = value; }
        }

        /// <summary>
        /// 卡ID
        /// </summary>
        public virtual string CardId
        {
            get { return this._cardId; }
            set { this._cardId = value; }
        }

        /// <summary>
        /// Not virtual, unlike the other three properties.
        /// </summary>
        public int CardMaterial
        {
            get { return _cardMaterial; }
            set { _cardMaterial = value; }
        }
    }

    
}
