/*
 * Runs a window that hosts a signature pad above Save and Clear buttons. Clear wipes the pad. Save
 * writes the pad's bitmap to signature.bmp in the current working directory, using the pad's own
 * file format, but only once the pad reports a valid signature; otherwise it shows a prompt.
 */
using System;
using System.Windows.Forms;
using WinSign;

namespace SignPad
{
    /// <summary>
    /// A host form with a signature pad, a Save button and a Clear button
    /// </summary>
    public class Program : Form
    {
        private Sign sign = new Sign();

        public Program()
        {
            this.Text = "SignPad";
            this.ClientSize = new System.Drawing.Size(449, 300);
            this.sign.Location = new System.Drawing.Point(10, 10);
            Button save = new Button { Text = "Save", Location = new System.Drawing.Point(10, 264) };
            Button clear = new Button { Text = "Clear", Location = new System.Drawing.Point(100, 264) };
            save.Click += new EventHandler(this.SaveClick);
            clear.Click += (sender, e) => this.sign.ClearSignature();
            this.Controls.AddRange(new Control[] { this.sign, save, clear });
        }

        private void SaveClick(Object sender, EventArgs e)
        {
            // Checking IsValid first keeps Save from writing a file when the pad holds no
            // acceptable signature.
            if (!this.sign.IsValid)
            {
                MessageBox.Show("Please sign first.", this.Text);
                return;
            }
            this.sign.SignatureBitmap.Save("signature.bmp", this.sign.FileFormat);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Program());
        }
    }
}
