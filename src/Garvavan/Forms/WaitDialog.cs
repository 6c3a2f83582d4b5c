using System.Windows.Forms;

namespace Garvavan.Forms
{
    /// <summary>A modeless "please wait" box showing a message.</summary>
    public class WaitDialog : Form
    {
        private readonly Label message = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public WaitDialog()
        {
            Width = 320;
            Height = 120;
            // The fixed border and missing control box keep the user from resizing or closing it;
            // the code that shows it must close it.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            Controls.Add(message);
        }

        public string Message
        {
            get { return message.Text; }
            set { message.Text = value; }
        }
    }
}
