/*
 * Gives CardConditionModel its parameterless constructor, which sets nothing.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Card
{
    public partial class CardConditionModel:CardBase
    {
        public CardConditionModel()
        {
        }
    }
}
