// Stand-in for Microsoft.VisualBasic.Interaction, which Mono here does not ship: the input box only,
// a plain WinForms dialog. OK returns the text, Cancel or closing returns "".
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public static class Interaction
    {
        public static string InputBox(string Prompt, string Title = "", string DefaultResponse = "", int XPos = -1, int YPos = -1)
        {
            using (var form = new Form { Name = "InputBox", Text = Title, ClientSize = new Size(360, 110), FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                var label = new Label { Name = "Prompt", Text = Prompt, Location = new Point(10, 10), Size = new Size(260, 50) };
                var response = new TextBox { Name = "Response", Text = DefaultResponse, Location = new Point(10, 75), Size = new Size(340, 20) };
                var ok = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(280, 10) };
                var cancel = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(280, 40) };
                form.Controls.AddRange(new Control[] { label, response, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (XPos >= 0 && YPos >= 0)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(XPos, YPos);
                }
                return form.ShowDialog() == DialogResult.OK ? response.Text : string.Empty;
            }
        }
    }
}
