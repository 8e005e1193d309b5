using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static SyleNo.clsAskBen;

namespace SyleNo.Tests
{
    /// <summary>
    /// The bot calls, through the stand-in chat service started in this process at the tests'
    /// settings.
    /// </summary>
    public class BotTests
    {
        private const string NoSource = "I hold no source on that.";
        /// <summary>
        /// Started with the same client secret the client reads from GetConfig, so token requests
        /// succeed. Only ServiceFailuresReturnErrorTextsWithEmptyIds swaps it for one with a
        /// different secret.
        /// </summary>
        private static ChatService.Service service = StartService(GetConfig().clientSecret);

        // Makes the service start before the first test, not whenever the field is first read.
        static BotTests() { }

        private static ChatService.Service StartService(string clientSecret)
        {
            var conf = GetConfig();
            var started = new ChatService.Service(new Uri(conf.baseUrl).GetLeftPart(UriPartial.Authority) + "/", conf.clientId, clientSecret, Guid.Parse(conf.botId));
            started.Start();
            return started;
        }

        /// <summary>
        /// The unused arguments are passed as empty values, the same way ChatForm does for a
        /// question.
        /// </summary>
        private static Task<Tuple<string, Guid, Guid>> Ask(string text)
        {
            return ProcessBotInteraction(BotOperation.AddMessage, text, Guid.Empty, MessageRating.None, string.Empty, false);
        }

        private static Task<Tuple<string, Guid, Guid>> Upload(string filepath, bool uploadFlag)
        {
            return ProcessBotInteraction(BotOperation.UploadSourceDocument, "", Guid.Empty, MessageRating.None, filepath, uploadFlag);
        }

        private static Task<Tuple<string, Guid, Guid>> Rate(Guid messageId)
        {
            return ProcessBotInteraction(BotOperation.RateMessage, "", messageId, MessageRating.Positive, string.Empty, false);
        }

        [Fact]
        public async Task AskBenReturnsTheReplyText()
        {
            Assert.Equal(NoSource, await AskBen("qwzx plorf?"));
        }

        [Fact]
        public async Task AddMessageReturnsTheReplyItsIdAndAThreadThatLasts()
        {
            // These questions share no word with any chunk the upload test stores, so they get
            // NoSource whatever order the tests run in.
            var first = await Ask("qwzx plorf?");
            var second = await Ask("plorf again?");

            Assert.Equal(NoSource, first.Item1);
            Assert.NotEqual(Guid.Empty, first.Item2);
            Assert.NotEqual(first.Item2, second.Item2);
            Assert.NotEqual(Guid.Empty, first.Item3);
            Assert.Equal(first.Item3, second.Item3);
        }

        [Fact]
        public void ThumbsUpRatesTheReplyAndShowsTheStatus()
        {
#pragma warning disable xUnit1031 // Blocks rather than awaits, so that the window stays on this thread.
            var reply = Ask("qwzx plorf?").Result;
#pragma warning restore xUnit1031
            // Shown puts the bubble in a window so its icons' Visible reflects them; the reply's
            // id lets the rating reach the service.
            var item = ChatItemTests.Shown(new ChatItem(new TextChatModel { Body = reply.Item1, Inbound = true, Time = DateTime.Now, messId = reply.Item2, threadId = reply.Item3 }));
            Assert.Equal(string.Format("Message {0} rated as Positive.", reply.Item2), ShownAfterClicking(item.imgThumbsUp));

            // The placeholder has no model, yet its icons show: it gets the missing id error.
            Assert.Equal("Error: Message ID is required for rating.", ShownAfterClicking(ChatItemTests.Shown(new ChatItem()).imgThumbsUp));
        }

        private static string ShownAfterClicking(Control icon)
        {
            // Clicked off the window's thread, so the reply comes back on another one, which shows
            // the box; its text (Mono's msgbox_text) is read and the box closed from here.
            new Thread(() => ChatItemTests.Click(icon)).Start();
            string shown = null;
            // Polls every 10 ms for up to 10 seconds. If no box with that caption appears, shown
            // stays null and the caller's Equal fails.
            for (var waited = 0; shown == null && waited < 10000; waited += 10)
            {
                Thread.Sleep(10);
                foreach (Form form in Application.OpenForms)
                {
                    // The caption must match the one the box is shown with, letter for letter.
                    if (form.Text != "Answer Respose") continue;
                    shown = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // Invoke closes the box on the thread that owns it.
                    form.Invoke(new Action(form.Close));
                    break;
                }
            }
            return shown;
        }

        [Fact]
        public async Task UploadedDocumentAnswersAQuestionOnItsWordsAndASplitOneIsNotStored()
        {
            var path = Path.GetTempFileName();
            // The line holding only spaces is taken into one blank-line split, because \s* also
            // matches its newlines, so two chunks come out.
            File.WriteAllText(path, "Glimmerfish glow at night.\n\n  \nZorbatrons hum in spring.\n");
            try
            {
                Assert.Equal("Glimmerfish glow at night." + Environment.NewLine + Environment.NewLine + "Zorbatrons hum in spring.", (await Upload(path, false)).Item1);
                // With the upload flag off the chunks are only returned, so the service still
                // holds no source on zorbatrons.
                Assert.Equal(NoSource, await AskBen("When do zorbatrons hum?"));

                Assert.Equal("Source document uploaded successfully.", (await Upload(path, true)).Item1);
                // Once stored, the second chunk shares "zorbatrons" and "hum" with the question,
                // two words against none for the first chunk, so it wins.
                Assert.Equal("Zorbatrons hum in spring.", await AskBen("When do zorbatrons hum?"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task ChecksBeforeTheServiceReturnErrorTexts()
        {
            // These three fail in clsAskBen before any request: an empty id, an empty path and a
            // file that does not exist.
            Assert.Equal("Error: Message ID is required for rating.", (await Rate(Guid.Empty)).Item1);
            Assert.Equal("Error: Source document is required for upload.", (await Upload("", true)).Item1);
            Assert.StartsWith("Error: ", (await Upload(Path.Combine(Path.GetTempPath(), "no-such-source.txt"), false)).Item1);
        }

        [Fact]
        public async Task ServiceFailuresReturnErrorTextsWithEmptyIds()
        {
            Assert.Contains("404", (await Rate(Guid.NewGuid())).Item1);

            // Closing the listener makes the next request fail to connect, which must give empty
            // ids.
            service.Stop();
            try
            {
                var unreached = await Ask("anyone there?");
                Assert.StartsWith("Error: ", unreached.Item1);
                Assert.Equal(Guid.Empty, unreached.Item2);
                Assert.Equal(Guid.Empty, unreached.Item3);

                // The new service holds a different secret, so the token request is refused with
                // 401.
                service = StartService("another secret");
                var refused = await Ask("anyone there?");
                Assert.StartsWith("Error: ", refused.Item1);
                Assert.Contains("401", refused.Item1);
                Assert.Equal(Guid.Empty, refused.Item3);
            }
            finally
            {
                service.Stop();
                // Restores a service with the right secret on the shared field, so later tests can
                // reach it.
                service = StartService(GetConfig().clientSecret);
            }
        }
    }
}
