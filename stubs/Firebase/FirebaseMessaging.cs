// Stands in for Firebase Cloud Messaging (Firebase.Messaging): a token once, and messages the start program delivers.
using System;
using UnityEngine;

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        /// <summary>Each subscription gets this device's token on the next frame.</summary>
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add { Engine.Post(() => value(null, new TokenReceivedEventArgs("local-device-token"))); }
            remove { }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        /// <summary>Host side: a push message arrives on the next frame.</summary>
        public static void Deliver(string from, string body)
        {
            Engine.Post(() =>
            {
                if (MessageReceived != null) MessageReceived(null, new MessageReceivedEventArgs(new FirebaseMessage(from, body)));
            });
        }
    }

    public class FirebaseMessage
    {
        private readonly string from, body;

        internal FirebaseMessage(string from, string body)
        {
            this.from = from;
            this.body = body;
        }

        /// <summary>The game logs the message itself, so it reads as its sender and text.</summary>
        public override string ToString()
        {
            return from + ": " + body;
        }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        internal MessageReceivedEventArgs(FirebaseMessage message)
        {
            Message = message;
        }

        public FirebaseMessage Message { get; private set; }
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        internal TokenReceivedEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
    }
}
