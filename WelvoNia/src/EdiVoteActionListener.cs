/*
 * Turns action strings into calls on the one EdiVote object passed in at construction, so
 * presentation control, voting and hotkey handling all go through it. DoAction checks the string
 * against fixed names in order, calls the matching method, and does nothing for names it does not
 * know. Any exception from the called method is caught, shown to the user in a message box and
 * written to the shared log, so callers never see it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JaldaDex;

namespace WelvoNia
{
    public class EdiVoteActionListener : IEdiVoteActionListener
    {
        /// <summary>
        /// Shared by all instances and used only when a dispatched action throws.
        /// </summary>
        private static readonly EdiLogger logger = new EdiLogger(typeof(EdiVoteActionListener).Namespace, "EdiVote20");

        private EdiVote edivote;
        public EdiVoteActionListener(EdiVote edivote) 
        {
            this.edivote = edivote;
        }

        /// <summary>
        /// Matching uses string.Equals, which is exact and case-sensitive, so "startvoteppt" does
        /// nothing. The result is always 0, whether the action matched, was unknown or failed.
        /// </summary>
        public int DoAction(string action)
        {
            Trace.WriteLine(" !!! DoAction >> " + action);

            try
            {
                if (action.Equals("StartVotePPT"))
                {
                    edivote.StartVote();
                }
                else if (action.Equals("StopVotePPT"))
                {
                    edivote.StopVote();
                }
                else if (action.Equals("ShowEndPPT"))
                {
                    edivote.EndShow();
                }
                else if (action.Equals("ShowNextSlidePPT"))
                {
                    edivote.ShowNextSlide();
                }
                else if (action.Equals("BeginShowPPT"))
                {
                    edivote.StartShow();
                }
                else if (action.Equals("ClosePPT"))
                {
                    edivote.ClosePowerPoint();
                }
                else if (action.Equals("SpaceBarHotKey"))
                {
                    edivote.PressSpaceBarForSimulation();
                }
                else if (action.Equals("ToggleHotKey"))
                {
                    edivote.ToggleResult();
                }
                else if (action.Equals("ReVoteHotKey"))
                {
                    edivote.Revote();
                }
                else if (action.Equals("ToggleDemoHotKey"))
                {
                    edivote.ToggleDemographicInfo();
                }
                else if (action.Equals("F9HotKey"))
                {
                    edivote.PressF9();
                }
                else if (action.Equals("NonResponderTableHotKey"))
                {
                    edivote.SwitchResponderTable();
                }
            }
            catch (Exception ex)
            {
                // MessageBox.Show blocks until the user dismisses the box, so the log entry below
                // is written only after that.
                MessageBox.Show("Action '"+action+"' Error. See details in the log file.");
                logger.ErrorException("New Slide Creation", ex);
            }
            return 0;
        }
    }
}
