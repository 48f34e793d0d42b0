/*
 * Starts the label editor: it sets visual styles and the text rendering default before any window
 * exists, then runs LabelForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace bltlabel
{
    static class Program
    {
        /// <summary>
        /// 标签编辑器的入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LabelForm());
        }
    }
}
