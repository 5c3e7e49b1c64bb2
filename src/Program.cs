/*
 * Starts the calculator by running the Main form's message loop.
 */
using System;
using System.Windows.Forms;

namespace Calculator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }
}
