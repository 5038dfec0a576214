/*
 * Wraps a PowerPoint slide show window behind the interface type and exposes only whether that
 * window is active, as a plain bool.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointMgrInterface;

namespace PowerPointMgr {
    public class ShowWindow :PowerPointMgrInterface.ShowWindow {
        private SlideShowWindow window;

        public ShowWindow(SlideShowWindow window) {
            this.window = window;
        }

        public bool Active {
            get {
                // Any tri-state value other than msoTrue, including the mixed states, reads as
                // inactive.
                if (window.Active == MsoTriState.msoTrue) {
                    return true;
                }
                return false;
            }
        }

    }
}
