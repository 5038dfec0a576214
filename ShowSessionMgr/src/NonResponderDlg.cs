/*
 * Tracks which voters have not yet answered and shows up to twenty of their names in fixed label
 * slots, plus a remaining/total count. StartVote loads the list and starts a two-second timer.
 * AddVote removes a name and sets a flag without redrawing, and the timer redraws only when that
 * flag is set. StopVote halts the timer and redraws once more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ShowSessionMgr
{
    public partial class NonResponderDlg : Form
    {
        List<string> nonResponders = new List<string>();
        Timer refreshTimer = null;
        /// <summary>
        /// Set by AddVote and cleared by the tick that redraws, so several votes between ticks cost
        /// one redraw.
        /// </summary>
        bool needUpdate = false;
        int numberOfVoters = 0;
        public NonResponderDlg()
        {
            InitializeComponent();
        }
        public void StartVote(List<string> voters)
        {
            try
            {

                // A copy: AddVote removes names from it, and the caller's list stays whole.
                nonResponders = new List<string>(voters);
                numberOfVoters = voters.Count;
                refresh();
                // The timer is created once and reused, so repeated StartVote calls don't attach
                // duplicate Tick handlers.
                if (refreshTimer == null)
                {
                    refreshTimer = new Timer();
                    refreshTimer.Interval = 2000; // 2 sec
                    refreshTimer.Tick += new EventHandler(OnRefreshTimerEvent);
                }
                refreshTimer.Start();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("NonResponderDlg StartVote exception " + e.Message);
            }
        }
        public void StopVote()
        {
            try
            {
                if (refreshTimer != null)
                {
                    refreshTimer.Stop();
                }
                refresh();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("NonResponderDlg StopVote exception " + e.Message);
            }
        }
        
        public void AddVote(String voter)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("AddVote" + voter);

                // Only the first matching name is removed; an unknown name leaves the list
                // unchanged but still sets the flag.
                nonResponders.Remove(voter);
                needUpdate = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("NonResponderDlg AddVote exception " + e.Message);
            }
        }


        private void OnRefreshTimerEvent(Object source, EventArgs e)
        {
            if (needUpdate)
            {
                System.Diagnostics.Trace.WriteLine("OnRefresh");
                needUpdate = false;

                // BeginInvoke queues the redraw on the form's owning thread when the tick arrives
                // on another thread.
                if (this.InvokeRequired)
                {
                    MethodInvoker method = delegate
                    {
                        refresh();
                    };
                    this.BeginInvoke(method);
                }
                else
                {
                    refresh();
                }
            }
        }
        private void refresh()
        {
            int index = 1;
            // Names beyond the twentieth are not shown: with 25 names, index reaches 21 and
            // breaks, so the blanking loop below runs zero times; with 3 names, slots 4 to 20 get
            // "-".
            foreach (String name in nonResponders.ToArray<string>())
            {
                Control crtl = this.Controls["NonResponder"+ index];
                crtl.Text = name;
                index++;
                if(index > 20)
                {
                    break;
                }
            }
            for (int i = index; i < 21; i++)
            {
                Control crtl = this.Controls["NonResponder" + i];
                crtl.Text = "-";
            }
            // Remaining over total, e.g. "3/10".
            labelTotal.Text = nonResponders.Count + "/" + numberOfVoters;
        }
	}
}
