/*
 * Checks how a ChatItem lays out its bubble, author line and icons for inbound, outbound, null and
 * missing models, how ResizeBubbles sizes the bubble panel, and what the copy icon puts on the
 * clipboard. Find, Shown and Click are shared helpers that BotTests also uses to show a bubble and
 * click its rating icon. The assembly attribute turns off parallel runs for every test class,
 * which BotTests needs because it replaces a shared service and scans Application.OpenForms.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyleNo.Tests
{
    public class ChatItemTests
    {
        internal static Control Find(ChatItem item, string name)
        {
            // Searches all nested children. The [0] throws if no control has that name.
            return item.Controls.Find(name, true)[0];
        }

        /// <summary>Shows the bubble in a window, as a host does, so that Visible tells.</summary>
        internal static ChatItem Shown(ChatItem item)
        {
            // A control reads as not Visible while its parent is hidden, so the icons of a bubble
            // that is never shown would all read false.
            var form = new Form();
            form.Controls.Add(item);
            form.Show();
            return item;
        }

        internal static void Click(Control control)
        {
            // OnClick is protected, so reflection raises Click the way a mouse click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void InboundReplyDocksLeftWithIconsAndTodaysTime()
        {
            var time = DateTime.Now;
            var item = Shown(new ChatItem(new TextChatModel { Author = "Ben", Body = " Hello there ", Inbound = true, Time = time }));

            Assert.Equal(DockStyle.Left, Find(item, "bodyPanel").Dock);
            Assert.Equal(Color.OldLace, Find(item, "bodyPanel").BackColor);
            Assert.True(item.imgThumbsUp.Visible && item.imgThumbsDown.Visible && Find(item, "picCopy").Visible);
            // A time from today is shown as a short time after the author.
            Assert.Equal("Ben, " + time.ToShortTimeString(), Find(item, "authorLabel").Text);
            // The body's surrounding spaces are trimmed in the text box.
            Assert.Equal("Hello there", Find(item, "bodyTextBox").Text);
        }

        [Fact]
        public void OutboundMessageDocksRightWithoutIconsAndShowsAnEarlierDate()
        {
            // Midnight today, which ChatItem shows as a short date rather than a time; a null
            // Author becomes "System".
            var time = DateTime.Today;
            var item = Shown(new ChatItem(new TextChatModel { Body = "Question", Inbound = false, Time = time }));

            Assert.Equal(DockStyle.Right, Find(item, "bodyPanel").Dock);
            Assert.False(item.imgThumbsUp.Visible || item.imgThumbsDown.Visible || Find(item, "picCopy").Visible);
            Assert.Equal("System, " + time.ToShortDateString(), Find(item, "authorLabel").Text);
        }

        [Fact]
        public void NullModelBecomesASystemNoticeNullBodyAnEmptyBubbleAndNoModelThePlaceholder()
        {
            // A null model is replaced by an inbound System notice carrying that text.
            var notice = Shown(new ChatItem(null));
            Assert.True(notice.ChatModel.Inbound);
            Assert.True(notice.imgThumbsUp.Visible);
            Assert.Equal("No chat messages were found regarding this client.", Find(notice, "bodyTextBox").Text);
            Assert.StartsWith("System, ", Find(notice, "authorLabel").Text);

            var empty = new ChatItem(new TextChatModel { Inbound = false, Time = DateTime.Now });
            Assert.Equal(string.Empty, Find(empty, "bodyTextBox").Text);

            // The no-argument constructor gives the placeholder, whose bubble width ResizeBubbles
            // leaves alone.
            var placeholder = new ChatItem();
            Assert.Null(placeholder.ChatModel);
            Assert.Equal("No messages were found.", Find(placeholder, "bodyTextBox").Text);
            var width = Find(placeholder, "bodyPanel").Width;
            placeholder.ResizeBubbles(100);
            Assert.Equal(width, Find(placeholder, "bodyPanel").Width);
        }

        [Fact]
        public void ResizeBubblesFitsShortTextAndCapsLongText()
        {
            var shortItem = Shown(new ChatItem(new TextChatModel { Body = "Hi there", Inbound = true, Time = DateTime.Now }));
            var textBox = Find(shortItem, "bodyTextBox");
            var pixels = textBox.CreateGraphics().MeasureString("Hi there", textBox.Font).Width;
            shortItem.ResizeBubbles(400);
            // A short text gets its measured width plus 4 and 5 px, for example 47.3 px becomes
            // (int)56.3, which is 56.
            Assert.Equal((int)(pixels + 4 + 5), Find(shortItem, "bodyPanel").Width);

            // The array holds 30 nulls, so Join gives 29 spaces, and each becomes "many words ",
            // giving 29 repeats.
            var line = string.Join(" ", new string[30]).Replace(" ", "many words ");
            var longItem = Shown(new ChatItem(new TextChatModel { Body = line + "\n" + line + "\n" + line, Inbound = true, Time = DateTime.Now }));
            longItem.ResizeBubbles(400);
            // A long text is capped: a limit of 400 comes out as a 404 px panel.
            Assert.Equal(404, Find(longItem, "bodyPanel").Width);
            // Each of the three lines wraps in the 404 px panel, and every wrapped line must fit.
            var wrapped = 3 * (int)Math.Ceiling(textBox.CreateGraphics().MeasureString(line, textBox.Font).Width / 404);
            // For example, a line measuring 1300 px wraps into 4 lines at 404 px, giving 12 in
            // all, so the item must be at least 11 font heights taller than the one-line item.
            Assert.True(longItem.Height - shortItem.Height >= (wrapped - 1) * textBox.Font.Height);
        }

        [Fact]
        public void CopyIconPutsTheTextOnTheClipboardAndSkipsAnEmptyText()
        {
            Click(Find(Shown(new ChatItem(new TextChatModel { Body = "Copy me", Inbound = true, Time = DateTime.Now })), "picCopy"));
            Assert.Equal("Copy me", Clipboard.GetText());

            // A body of only spaces copies nothing, so the clipboard still holds "Copy me" from
            // the click before; the two clicks must stay in this order.
            Click(Find(Shown(new ChatItem(new TextChatModel { Body = "  ", Inbound = true, Time = DateTime.Now })), "picCopy"));
            Assert.Equal("Copy me", Clipboard.GetText());
        }
    }
}
