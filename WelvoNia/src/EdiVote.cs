using System;
using System.Windows.Forms;
using JaldaDex;
using PowerPointRenderer;
using ShowSessionMgr;

namespace WelvoNia
{
    /// <summary>
    /// The program's controller: it sets the shared configuration, attaches the renderer to
    /// PowerPoint, opens the session engine and runs the actions that PowerPoint events and hot
    /// keys send through EdiVoteActionListener. Those arrive on other threads, so each action
    /// runs on the thread of the controller's form.
    /// </summary>
    public class EdiVote
    {
        private readonly Form form;
        private readonly Session session;
        private readonly PowerPointCtl renderer;

        /// <summary>
        /// Starts its own PowerPoint with an empty presentation (the renderer does this for a null
        /// application).
        /// </summary>
        public EdiVote()
            : this(null)
        {
        }

        /// <summary>
        /// Attaches to a running PowerPoint, which must have an active presentation.
        /// </summary>
        public EdiVote(Microsoft.Office.Interop.PowerPoint.Application app)
        {
            Language.Apply();
            form = new Form();
            form.Text = "EdiVote";
            renderer = new PowerPointCtl(app, new EdiVoteActionListener(this));
            Config.setRenderer(renderer);
            session = new Session();
            session.Init(form);
            renderer.setPPTEventListen(session);
        }

        public Form Form
        {
            get { return form; }
        }

        public Session Session
        {
            get { return session; }
        }

        private void Run(Action action)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The slide show begins: a session named after the presentation, with the stations of the
        /// data source.
        /// </summary>
        public void StartShow()
        {
            Run(() => session.ediVoteStartSession());
        }

        public void StartVote()
        {
            Run(() => session.startVote(false, false));
        }

        public void StopVote()
        {
            Run(() => session.stopVote());
        }

        /// <summary>
        /// The session has already been told of the new slide (PPTEventListen.SlideShowNextSlide);
        /// the code gives no further step for this action.
        /// </summary>
        public void ShowNextSlide()
        {
        }

        /// <summary>
        /// The slide show ends: the session is stopped and saved as its mode says.
        /// </summary>
        public void EndShow()
        {
            Run(() => session.stopSession());
        }

        /// <summary>
        /// The presentation closes: the session data is cleared for the next presentation.
        /// </summary>
        public void ClosePowerPoint()
        {
            Run(() => session.Close());
        }

        public void PressSpaceBarForSimulation()
        {
            Run(() => session.InternalVoteSimulation(true));
        }

        public void ToggleResult()
        {
            Run(() => session.showHideResult());
        }

        public void Revote()
        {
            Run(() => session.startVote(false, true));
        }

        /// <summary>
        /// The code gives no Session step for this hot key.
        /// </summary>
        public void ToggleDemographicInfo()
        {
        }

        /// <summary>
        /// The code gives no Session step for this hot key.
        /// </summary>
        public void PressF9()
        {
        }

        public void SwitchResponderTable()
        {
            Run(() => session.OpenNonResponderBox());
        }
    }
}
