// Written for the build: the in-process message the cash page sends when it gives coins back ("OrderCalculationCard",
// with its fields in Message) and the dispatcher that hands each sent message to whoever listens on MessageSent.
using System;
using System.Collections.Generic;

namespace TordeNia.Touch.UI
{
    public class LiveMessage
    {
        public LiveMessage(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public Dictionary<string, object> Message { get; } = new Dictionary<string, object>();
    }

    public class LiveMessageDispatcher
    {
        public static LiveMessageDispatcher Instance { get; } = new LiveMessageDispatcher();

        public event Action<LiveMessage> MessageSent;

        public void SendMessage(LiveMessage message)
        {
            MessageSent?.Invoke(message);
        }
    }
}
