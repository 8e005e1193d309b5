// The library's one short example: a chat window that does the host program's part, showing the
// user's questions and the bot's replies as ChatItem bubbles.
using System;
using System.Drawing;
using System.Windows.Forms;
using Melvinix;
using SyleNo;
using static SyleNo.clsAskBen;

namespace Example
{
    public class ChatForm : Form
    {
        /// <summary>
        /// Holds the bubbles one under another with a vertical scroll bar. Every child is a
        /// ChatItem, and Send_Click relies on that when it casts the first one.
        /// </summary>
        private readonly FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly TextBox input = new TextBox { Dock = DockStyle.Fill };
        private readonly Button send = new Button { Text = "Send", Dock = DockStyle.Right };

        public ChatForm()
        {
            Text = "Ask Ben";
            Size = new Size(760, 560);
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            // Send is added after the text box, so it docks first at the right and the Fill text
            // box takes the width left over.
            bottom.Controls.Add(input);
            bottom.Controls.Add(send);
            // The list is added before the bottom strip by the same docking rule: the strip docks
            // first, and the Fill list gets only the height above it.
            Controls.Add(list);
            Controls.Add(bottom);
            // Pressing Enter in the text box clicks Send.
            AcceptButton = send;
            send.Click += Send_Click;
            // A bubble with no model stands in while the list is empty. The first send removes it.
            Add(new ChatItem());
        }

        private async void Send_Click(object sender, EventArgs e)
        {
            var text = input.Text;
            if (string.IsNullOrWhiteSpace(text)) return;
            // Only the placeholder has a null ChatModel, so this clears the list once, before the
            // first question. The constructor's Add makes sure index 0 exists.
            if (((ChatItem)list.Controls[0]).ChatModel == null) list.Controls.Clear();

            Add(new ChatItem(new TextChatModel { Body = text, Author = Users.GetPubClassUserName(), Time = DateTime.Now, Inbound = false }));
            input.Clear();
            // The await resumes on the window's thread, so the reply bubble is added there. Item1
            // is the reply text or an error text, Item2 the reply's id and Item3 its thread id.
            var reply = await ProcessBotInteraction(BotOperation.AddMessage, text, Guid.Empty, MessageRating.None, string.Empty, false);
            Add(new ChatItem(new TextChatModel { Body = reply.Item1, Author = "Ben", Time = DateTime.Now, Inbound = true, messId = reply.Item2, threadId = reply.Item3 }));
        }

        private void Add(ChatItem item)
        {
            // Keeps the bubble inside the list without a horizontal scroll bar. For example, a 744
            // px client area, a 17 px scroll bar and 3 px margins on each side give 718 px.
            item.Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - item.Margin.Horizontal;
            list.Controls.Add(item);
            // Bubbles are capped at two thirds of the item: 718 * 2 / 3 gives 478 by integer
            // division.
            item.ResizeBubbles(item.Width * 2 / 3);
            list.ScrollControlIntoView(item);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ChatForm());
        }
    }
}
