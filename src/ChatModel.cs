/*
 * Holds the message data a ChatItem reads: direction, read flag, time, author, and message and
 * thread ids. TextChatModel adds the Body that ChatItem shows as its text.
 */
using System;
using SyleNo;

namespace SyleNo
{
    public interface IChatModel
    {
        string Type { get; }
        bool Inbound { get; set; }
        bool Read { get; set; }
        DateTime Time { get; set; }
        string Author { get; set; }
        Guid messId { get; set; }
        Guid threadId { get; set; }
    }

    public class TextChatModel : IChatModel
    {
        /// <summary>
        /// Fixed to "text"; it has no setter.
        /// </summary>
        public string Type { get; } = "text";

        public bool Inbound { get; set; }
        public bool Read { get; set; }
        public DateTime Time { get; set; }

        public string Author { get; set; }

        public string Body { get; set; }

        public Guid messId { get; set; }
        public Guid threadId { get; set; }
    }
}
