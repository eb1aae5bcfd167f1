/*
 * Two data contracts. ValvotorCarInResponseData maps four int fields, serialized as isCreditCar,
 * departurePay, isWhite and Prevent, plus a long creditLimit. ValvotorCarOutResponseData holds one
 * uuid string. The empty constructors set nothing, so the numbers start at 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor
{
    [DataContract]
    public class ValvotorCarInResponseData
    {
        public ValvotorCarInResponseData()
        {
        }

        /**
         * 是否记账车
         */
        private int isCreditCar;

        [DataMember(Name = "isCreditCar")]
        public int IsCreditCar
        {
            set { isCreditCar = value; }
            get { return isCreditCar; }
        }



        /**
         * 授信额度(分)
         */
        private long creditLimit;

        /// <summary>
        /// A long amount in fen, per the comment above, so a limit of 50 yuan arrives as 5000.
        /// </summary>
        [DataMember(Name = "creditLimit")]
        public long CreditLimit
        {
            set { creditLimit = value; }
            get { return creditLimit; }
        }

        /**
         * 是否离场缴费（0：离场不用缴费；1：离场需要缴费
         */
        private int departurePay;

        [DataMember(Name = "departurePay")]
        public int DeparturePay
        {
            set { departurePay = value; }
            get { return departurePay; }
        }

        /**
         * 是否白名单（0：否；1：是）
         */
        private int isWhite;

        [DataMember(Name = "isWhite")]
        public int IsWhite
        {
            set { isWhite = value; }
            get { return isWhite; }
        }

        /**
         * 阻止（0：允许；1：阻止）
         */
        private int prevent;

        /// <summary>
        /// The wire name is Prevent with a capital P, unlike the other members. Member names are
        /// matched case-sensitively, so input must use that exact spelling.
        /// </summary>
        [DataMember(Name = "Prevent")]
        public int Prevent
        {
            set { prevent = value; }
            get { return prevent; }
        }
    }

    public class ValvotorCarOutResponseData
    {
        public ValvotorCarOutResponseData()
        {
        }

        private string uuid;

        [DataMember(Name = "uuid")]
        public string Uuid
        {
            set { uuid = value; }
            get { return uuid; }
        }
    }
}
