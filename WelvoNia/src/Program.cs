using System;
using System.Windows.Forms;

namespace WelvoNia
{
    static class Program
    {
        /// <summary>
        /// Starts the controller and runs the message loop on its form, where the PowerPoint
        /// events and hot keys are handled.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            EdiVote edivote = new EdiVote();
            Application.Run(edivote.Form);
        }
    }
}
