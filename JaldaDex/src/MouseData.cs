/*
 * Two small read-only holders that pair a MouseMessages value with an action string: MouseData as
 * a plain object, and MouseArgs for passing the same pair to event handlers.
 */
using System;

namespace JaldaDex
{
    public class MouseData
    {
        private MouseMessages mouseMsg;
        private string action;

        public MouseData(MouseMessages mouseMsg, string action)
        {
            this.mouseMsg = mouseMsg;
            this.action = action;
        }

        public MouseMessages MouseMsg {
            get { return mouseMsg; }
        }

        public string Action {
            get { return action; }
        }
    }

    /// <summary>
    /// The same pair as MouseData, but derived from EventArgs so it can serve as an event's
    /// argument.
    /// </summary>
    public class MouseArgs : EventArgs
    {
        private MouseMessages mouseMsg;
        private string action;

        public MouseArgs(MouseMessages mouseMsg, string action)
        {
            this.mouseMsg = mouseMsg;
            this.action = action;
        }

        public MouseMessages MouseMsg
        {
            get { return mouseMsg; }
        }

        public string Action
        {
            get { return action; }
        }
    }
}
