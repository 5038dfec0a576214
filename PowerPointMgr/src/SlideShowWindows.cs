/*
 * Adapts the PowerPoint application's live collection of slide show windows to the interface,
 * wrapping each looked-up window in a ShowWindow; nothing is cached, so each access asks the
 * application again.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointMgrInterface;

namespace PowerPointMgr {
    public class SlideShowWindows : PowerPointMgrInterface.SlideShowWindows {
        private Application ppApp;

        public SlideShowWindows(Application ppApp) {
            this.ppApp = ppApp;
        }

        public PowerPointMgrInterface.ShowWindow this[int index] {
            get {
                try {
                    // The index goes straight to PowerPoint's collection, which counts from 1; any
                    // exception from the lookup, such as an out-of-range index, yields null, so
                    // callers must check for it.
                    return new ShowWindow(ppApp.SlideShowWindows[index]);
                }
                catch (Exception) { }
                return null;
            }
        }

        public int Count {
            get {
                // Read afresh on each call, so the count can change between reading it and
                // indexing.
                return ppApp.SlideShowWindows.Count;
            }
        }
    }
}
