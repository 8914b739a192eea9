using System;
using System.Windows.Forms;

namespace elmeRo
{
    static class Program
    {
        /// <summary>
        /// Puts one zennoNor on a form. Its own right-click menu switches the language.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "zennoNor";
            zennoNor box = new zennoNor();
            box.Multiline = true;
            box.Dock = DockStyle.Fill;
            form.Controls.Add(box);
            Application.Run(form);
        }
    }
}
