/*
 * Renders one chat message as a bubble: a body panel holding a read-only rich text box, and an
 * author row with copy and rating icons. The model constructor picks the side, colour, icon
 * visibility and author label. The owner then calls ResizeBubbles with a maximum width, which
 * measures the text and sets the panel width and the control height. The rating icons send the
 * model's message id to clsAskBen.ProcessBotInteraction and show the returned text in a message
 * box.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyleNo;

namespace SyleNo
{
    public partial class ChatItem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Placeholder bubble with no model, so ResizeBubbles does nothing until ChatModel is set.
        /// </summary>
        public ChatItem()
        {
            InitializeComponent();
            bodyTextBox.Text = "No messages were found.";
            authorLabel.Text = "System " + DateTime.Now.ToShortTimeString();
        }

        public ChatItem(IChatModel chatModel)
        {
            InitializeComponent();
            // A null model becomes a system notice, so the rest of the constructor and later
            // ResizeBubbles always have a model.
            if (chatModel == null)
            {
                chatModel = new TextChatModel() { Author = "System", Body = "No chat messages were found regarding this client.", Inbound = true, Time = DateTime.Now };
            }
            ChatModel = chatModel;

            // Inbound messages sit on the left with copy and rating icons; outbound ones sit on
            // the right with the icons hidden.
            if (chatModel.Inbound)
            {
                bodyPanel.Dock = DockStyle.Left;
                authorLabel.Dock = DockStyle.Left;
                bodyPanel.BackColor = Color.OldLace;
                bodyTextBox.BackColor = Color.OldLace;
                
                picCopy.Visible = true;
                imgThumbsUp.Visible = true;
                imgThumbsDown.Visible = true;
            }
            else
            {
                bodyPanel.Dock = DockStyle.Right;
                authorLabel.Dock = DockStyle.Right;
                picCopy.Visible = false;
                imgThumbsUp.Visible = false;
                imgThumbsDown.Visible = false;
            }

            // Times after midnight today show the clock time only; earlier times, including
            // exactly midnight today, show the date only.
            if (chatModel.Time > DateTime.Today)
            {
                authorLabel.Text = string.Format("{0}, {1}", chatModel.Author ?? "System", chatModel.Time.ToShortTimeString());
            }
            else
            {
                authorLabel.Text = string.Format("{0}, {1}", chatModel.Author ?? "System", chatModel.Time.ToShortDateString());
            }

            // The body text is read only from TextChatModel. Any other IChatModel, or a null Body,
            // leaves the text box empty.
            var txt = chatModel as TextChatModel;
            bodyTextBox.Text = txt?.Body?.Trim();
        }

        public IChatModel ChatModel { get; set; }

        /// <summary>
        /// Layout is suspended so the width and height changes in TextChange apply in one pass.
        /// </summary>
        public void ResizeBubbles(int maxwidth)
        {
            if (ChatModel == null) return;
            this.SuspendLayout();
            TextChange(bodyTextBox.Text, maxwidth);
            this.ResumeLayout();
        }

        /// <summary>
        /// The extra width around the text is bodyPanel.Width - bodyTextBox.Width, which is 4 with
        /// the designer sizes. If the one-line width fits, the panel becomes text + 4 + 5.
        /// Otherwise the panel becomes maxwidth + 4, and lines counts how many panel widths the
        /// text fills with its breaks removed: 1000 px in a 404 px panel gives 1000, 596, 192,
        /// -212, so 3 lines.
        /// </summary>
        private void TextChange(string body, int maxwidth)
        {
            var bodyFontHeight = bodyTextBox.Font.Height;

            Graphics g = this.CreateGraphics();

            int lines = 1;
            double pixels = g.MeasureString(body, bodyTextBox.Font).Width;

            /* If pixels total is less than MAX Width, size bubble to fit
            */
            if (pixels < (maxwidth + bodyPanel.Width - bodyTextBox.Width))
            {
                bodyPanel.Width = (int)(pixels + bodyPanel.Width - bodyTextBox.Width + 5);
            }
            else
            {
                lines = 0;
                bodyPanel.Width = maxwidth + bodyPanel.Width - bodyTextBox.Width;

                string withoutLineBreaks = body.Replace("\r\n", string.Empty).Replace("\n", string.Empty);
                pixels = g.MeasureString(withoutLineBreaks, bodyTextBox.Font).Width;

                while (pixels > 0)
                {
                    pixels -= bodyPanel.Width;
                    lines++;
                }
            }
            g.Dispose();

            // Each line break adds one line in the loops below, plus 0.7 of a line rounded over
            // all breaks. For example, two '\n' in a short text give 1 + 2 + 1 = 4 lines.
            var lineBreakCount = body.Count(f => f == '\n');

            if (body.Contains("\n"))
            {
                // "\r\n" pairs are removed first so each one counts once and not again as a bare
                // "\n".
                while (body.Contains("\r\n"))
                {
                    body = body.Remove(body.IndexOf("\r\n"), "\r\n".Length);
                    lines++;
                }

                while (body.Contains("\n"))
                {
                    body = body.Remove(body.IndexOf("\n"), "\n".Length);
                    lines++;
                }
            }

            // this.Height - bodyTextBox.Height keeps the padding and author row around the text,
            // 47 px with the designer sizes.
            this.Height = ((lines + Convert.ToInt32(lineBreakCount * 0.7)) * bodyFontHeight) + (this.Height - bodyTextBox.Height);
        }

        private async void imgThumbsUp_Click(object sender, EventArgs e)
        {
            // ProcessBotInteraction catches its own errors, so the box shows either the status or
            // an "Error:" text. A bubble without a message id, or without a model (the
            // placeholder), gets the "Message ID is required" error.
            var result = await clsAskBen.ProcessBotInteraction(clsAskBen.BotOperation.RateMessage, "", ChatModel?.messId ?? Guid.Empty, clsAskBen.MessageRating.Positive, string.Empty, false);
            DevExpress.XtraEditors.XtraMessageBox.Show(result.Item1, @"Answer Respose", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void picCopy_Click(object sender, EventArgs e)
        {
            // Empty text is skipped because Clipboard.SetText rejects an empty string.
            if (bodyTextBox.Text != string.Empty)
            { Clipboard.SetText(bodyTextBox.Text); }
        }

        private async void imgThumbsDown_Click(object sender, EventArgs e)
        {
            // Same call as thumbs up with a Negative rating, so the same status or error text is
            // shown.
            var result = await clsAskBen.ProcessBotInteraction(clsAskBen.BotOperation.RateMessage, "", ChatModel?.messId ?? Guid.Empty, clsAskBen.MessageRating.Negative, string.Empty, false);
            DevExpress.XtraEditors.XtraMessageBox.Show(result.Item1, @"Answer Respose", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
