/*
 * Shows a ZalbezoProgressBar on its own thread so the form keeps running its modal loop while the
 * caller works. The constructor starts that thread, which calls ShowDialog, and blocks until the
 * form's handle exists or its creation has thrown; a failure is rethrown wrapped in
 * InvalidOperationException. Later calls from the caller's thread reach the form through Invoke.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace BaseStationMgr
{
	internal class ZalbezoProgressSpecialDlg
	{
        private readonly Thread m_thread;
        private ZalbezoProgressBar m_form;
        private readonly ManualResetEvent m_eventFormCreated = new ManualResetEvent(false);
        /// <summary>
        /// Volatile because it is written on the dialog thread and read by the constructor's thread
        /// once the event is set.
        /// </summary>
        private volatile Exception m_threadException;
		
		private readonly int stepNumber = 100;
		private readonly string title = "Progress...";
		
		public ZalbezoProgressSpecialDlg(string title, int stepNumber)
        {
			this.title = title;
			this.stepNumber = stepNumber;

            m_thread = new Thread(ThreadFunction);
            m_thread.Start();
            // Invoke on m_form needs a created handle, so the constructor waits; the event is set
            // either by HandleCreated or by the catch in ThreadFunction.
            m_eventFormCreated.WaitOne();
            if (m_threadException != null)
                throw new InvalidOperationException("The progress form could not be shown.", m_threadException);
        }

		public void IncrementStep(string label)
		{
            m_form.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
            {
                this.m_form.IncrementStep(label);
            }));
		}
        public void CloseStep(string label)
        {
            m_form.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
            {
                this.m_form.CloseStep(label);
            }));
        }
      /// <summary>
      /// Closing the form ends ShowDialog, which lets the dialog thread finish.
      /// </summary>
      public void Close()
        {
                    m_form.Invoke(new MethodInvoker(m_form.Close));
        }
        public void Hide()
        {
            m_form.Invoke(new MethodInvoker(m_form.Hide));
        }
		
        private void ThreadFunction()
        {
            try
            {

                m_form = new ZalbezoProgressBar(title, stepNumber);
                m_form.HandleCreated += m_form_HandleCreated;
                m_form.ShowDialog();


            }
            catch (Exception ex)
            {
                m_threadException = ex;
                m_eventFormCreated.Set();
            }
        }

        private void m_form_HandleCreated(object sender, System.EventArgs args)
        {
            m_eventFormCreated.Set();
        }
	}
}
