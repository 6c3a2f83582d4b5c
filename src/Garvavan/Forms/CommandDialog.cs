using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using System.Windows.Forms;

namespace Garvavan.Forms
{
    /// <summary>
    /// A modal dialog that sends one command on its own link, with polling paused meanwhile, and
    /// shows how it went.
    /// </summary>
    public class CommandDialog : Form
    {
        public enum outMsgLevel
        {
            MSG_LEV_MINIMAL_COMM
        }

        private readonly Command command;
        private readonly Label status = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private readonly Button close = new Button { Text = "OK", Dock = DockStyle.Bottom, Enabled = false, DialogResult = DialogResult.OK };

        public CommandDialog(Command cmd, outMsgLevel level)
        {
            command = cmd;
            Text = cmd.GetType().Name;
            Width = 320;
            Height = 140;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(status);
            Controls.Add(close);
        }

        /// <summary>Sends the command; the dialog shows its result when it completes.</summary>
        public void exec()
        {
            status.Text = "Sending...";
            ConnectionManager.Instance.WritingMode();
            command.Completed += (sender, e) =>
            {
                status.Text = e.Error != null ? e.Error.Message : e.Result.Outcome.ToString();
                close.Enabled = true;
                ConnectionManager.Instance.Start();
            };
            command.send();
        }
    }
}
