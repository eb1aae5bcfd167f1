/*
 * Groups the settings for a RocketMQ client: broker address, access and secret keys, producer and
 * consumer ids, and the subscriptions to make.
 */
using System.Collections.Generic;

namespace tordenia.os.Util.RocketMQ
{
    public class MQParameter
    {
        private string mqAddr;
        private string mqAccessKey;
        private string mqSecretKey;
        private string producerId;
        private string consumerId;
        private List<SubscribeInfo> subscribeInfos;

        public string MqAddr { get => mqAddr; set => mqAddr = value; }
        public string MqAccessKey { get => mqAccessKey; set => mqAccessKey = value; }
        /// <summary>
        /// The secret key is exposed as SecretKey, without the Mq prefix that its field and
        /// constructor parameter use.
        /// </summary>
        public string SecretKey { get => mqSecretKey; set => mqSecretKey = value; }
        public string ProducerId { get => producerId; set => producerId = value; }
        public string ConsumerId { get => consumerId; set => consumerId = value; }
        public List<SubscribeInfo> SubscribeInfos { get => subscribeInfos; set => subscribeInfos = value; }

        public MQParameter()
        {
        }

        /// <summary>
        /// Each argument goes to its matching property, whatever the parameter order. The
        /// subscribeInfos list is stored by reference, so later changes by the caller show up here.
        /// </summary>
        public MQParameter(string mqAddr, string mqAccessKey, string mqSecretKey, string producerId, string consumerId, List<SubscribeInfo> subscribeInfos)
        {
            this.MqAddr = mqAddr;
            this.ProducerId = producerId;
            this.MqAccessKey = mqAccessKey;
            this.SecretKey = mqSecretKey;
            this.ConsumerId = consumerId;
            this.SubscribeInfos = subscribeInfos;
        }

    }
}
