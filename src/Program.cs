/*
 * Runs StiOptionsHelperForm as the main window on an STA thread until the window closes.
 */
using System;
using System.Windows.Forms;

namespace OptionsHelper
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new StiOptionsHelperForm());
        }
    }
}
