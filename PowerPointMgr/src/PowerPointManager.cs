/*
 * Drives a PowerPoint application through COM interop for a host program: it edits slides and
 * shapes, and it turns clicks in a running slide show into vote start and stop actions.
 * Initialization either attaches to an application object it is given or starts a new one. It then
 * takes the active presentation and first slide and calls startPPTEventListen. The event handlers
 * keep objPres, selectedSlide and showSlide current and pass slide names on to the JaldaDex
 * listeners. When the show enters a slide, GetEffectList finds where effects named EdiVoteStart
 * and EdiVoteStop fall among its on-click effects, and SlideShowNextClick sends StartVotePPT or
 * StopVotePPT when its click count reaches those positions. Methods that move the show themselves
 * set internalClick or internal14Click, so the handlers ignore the events raised by that movement.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.PowerPoint;
using System.ComponentModel;
using PowerPointMgrInterface;
using System.Threading;

namespace PowerPointMgr
{
    public partial class PowerPointManager : PowerPointMgrInterface.PowerPointMgr
    {
        /// <summary>
        /// COM application object that every call goes through; it is assigned once, in
        /// Initialization.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application ppApp;
        /// <summary>
        /// Presentation that most operations act on. PresentationOpen, NewPresentation and
        /// SlideSelectionChanged replace it with the application's active presentation, and
        /// PresentationClose does so when more than one presentation is open.
        /// </summary>
        private _Presentation objPres;
        /// <summary>
        /// Slide selected in the edit view. It stays null until Initialization finds a slide or a
        /// selection change arrives, and the copy, paste, delete and shape methods return early
        /// while it is null.
        /// </summary>
        private _Slide selectedSlide;
        /// <summary>
        /// Slide shown by the running show. SlideShowBegin sets it to the selected slide,
        /// SlideShowNextSlide and SlideShowNextBuild set it to the slide in view, and SlideShowEnd
        /// sets it back to null.
        /// </summary>
        private _Slide showSlide;
        /// <summary>
        /// This field and eventListen are cast from the same object in Initialization, so that
        /// object must implement both listener types.
        /// </summary>
        private JaldaDex.PPTKeyEventListen keyEventListen;
        private JaldaDex.PPTEventListen eventListen;
        private JaldaDex.IEdiVoteActionListener ediVoteActionListener;
        /// <summary>
        /// While true, SlideShowNextClick and SlideShowNextBuild return at once. Code that moves
        /// the show by click or Next sets it before the move and clears it after.
        /// </summary>
        private bool internalClick;
        /// <summary>
        /// Set by ForceCurrentAnimationPosition and cleared on the background thread after a delay,
        /// so events that arrive late from GotoClick are still ignored.
        /// </summary>
        private bool internal14Click;
        /// <summary>
        /// Set by ForceSlideShowRefresh so that the SlideShowNextSlide raised by its GotoSlide only
        /// clears the flag, and click counters and vote positions are kept.
        /// </summary>
        private bool forceRefreshFlag;

		/// <summary>
		/// Created at most once, on the first ForceCurrentAnimationPosition, and kept running
		/// afterwards.
		/// </summary>
		private Thread tempThread;
		/// <summary>
		/// Request from ForceCurrentAnimationPosition to the background loop to clear
		/// internal14Click.
		/// </summary>
		private bool reset14Flag;

        private int startIndex = -1;
        /// <summary>
        /// On-click position of the EdiVoteStart effect on the show slide, or -1 when there is
        /// none. It becomes -2 once a slide with only a stop marker has started its vote, and no
        /// click count can match -2.
        /// </summary>
        private int startVoteIndex = -1;
        /// <summary>
        /// On-click position of the EdiVoteStop effect on the show slide, or -1 when there is none.
        /// </summary>
        private int stopVoteIndex = -1;
        /// <summary>
        /// Copy of the last start position found. GetEffectList sets it but does not reset it to
        /// -1, so it keeps its value across slides that have no start marker.
        /// </summary>
        private int startVoteIndex1 = -1;
        /// <summary>
        /// On-click count reached at the last effect read on the show slide. It is -1 when the
        /// slide has no readable effects, because SlideShowNextSlide resets it before the scan.
        /// </summary>
        private int maxIndex = -1;

        /// <summary>
        /// Static, so it is shared by every instance. It is cleared when the application version
        /// starts with 14, and nothing here sets it back to true.
        /// </summary>
        internal static bool NEW_GRAPH = true;

        /// <summary>
        /// Does nothing; Initialization must run before any other member is used.
        /// </summary>
        public PowerPointManager()
        {
            
        }

        /// <summary>
        /// With a null obj, starts a visible new application with an empty presentation. Otherwise
        /// obj must be an Application and is cast to it. In both cases objPres becomes the active
        /// presentation.
        /// </summary>
        public void Initialization(Object listen, Object obj)
        {
            this.keyEventListen = (JaldaDex.PPTKeyEventListen)listen;
            this.eventListen = (JaldaDex.PPTEventListen)listen;
            if (obj == null)
            {
                this.ppApp = new Microsoft.Office.Interop.PowerPoint.Application();
                this.ppApp.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                this.objPres = ppApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            else
            {
                this.ppApp = (Microsoft.Office.Interop.PowerPoint.Application)obj;
            }
            // Replaces the presentation just added with the active one. For an attached
            // application, this is the only place objPres is set.
            objPres = ppApp.ActivePresentation;

            if (ppApp.Version.StartsWith("14"))
            {
                System.Diagnostics.Trace.WriteLine("Initialization for 14 : NEW_GRPH False");
                NEW_GRAPH = false;
            }

            if (objPres != null)
            {
                // Slides is 1-based, so index 1 is the first slide. An empty presentation leaves
                // selectedSlide null.
                if (objPres.Slides.Count > 0)
                {
                    objPres.Slides[1].Select();
                    this.selectedSlide = objPres.Slides[1];
                }
            }
            else
            {
                // Thrown before startPPTEventListen, so a failed Initialization leaves no event
                // handlers attached.
                throw new Exception("Active Presentation not present");
            }
            // Subscribes last, after objPres and selectedSlide are set, because the handlers read
            // both.
            startPPTEventListen();
        }

        public String Version 
        {
            get { return ppApp.Version; }
        }

        /// <summary>
        /// Reads the application's active presentation, which can differ from objPres.
        /// </summary>
        public String PresentationName 
        {
            get { return ppApp.ActivePresentation.Name;  }
        }

        public void AddTag(String name, String value)
        {
            // Tags are stored on objPres and saved with it.
            objPres.Tags.Add(name, value);
        }

        public String GetTag(String name)
        {
            // Reads a tag from objPres by its name.
            return objPres.Tags[name];
        }

        public void test()
        {
        }

        /// <summary>
        /// Jumps the running show to click currentIndex while internal14Click is set, so
        /// SlideShowNextClick and SlideShowNextBuild ignore the events from the jump. The flag is
        /// set before GotoClick, and reset14Flag is raised only after GotoClick returns. The
        /// background loop then clears the flag after its next poll plus 200 ms.
        /// </summary>
        public void ForceCurrentAnimationPosition()
        {
            System.Diagnostics.Trace.WriteLine("ForceCurrentAnimationPosition " + currentIndex);
            internal14Click = true;
            objPres.SlideShowWindow.View.GotoClick(currentIndex);

			// A single polling thread serves every later call; later calls only raise reset14Flag.
			if (tempThread == null) {
				tempThread = new Thread (EndInternal14Click);
				tempThread.IsBackground = true;
				tempThread.Start ();
			}
			reset14Flag = true;

            System.Diagnostics.Trace.WriteLine("ForceCurrentAnimationPosition end " + startVoteIndex1);
        }

		/// <summary>
		/// Polls every 100 ms. When asked, it waits another 200 ms and then clears internal14Click,
		/// so events raised by GotoClick within roughly 200 to 300 ms are ignored. The loop never
		/// exits on its own; as a background thread it does not keep the process alive.
		/// </summary>
		public void EndInternal14Click()
		{
			try
			{
				while (true)
				{
					Thread.Sleep(100);
					if (reset14Flag) {
						System.Diagnostics.Trace.WriteLine("StartInternal14Click");
						Thread.Sleep(200);
						internal14Click = false;
						reset14Flag = false;
						System.Diagnostics.Trace.WriteLine("EndInternal14Click");
					}
				}
			}
			catch (Exception)
			{
				// Any exception ends the polling loop.
				System.Diagnostics.Trace.WriteLine("EndInternal14Click error");
			}
		}

        /// <summary>
        /// Saves objPres as a template under fileName, and the third argument embeds TrueType
        /// fonts. COM errors propagate to the caller; otherwise the result is true.
        /// </summary>
        public bool SaveAsModel(String fileName)
        {
            objPres.SaveAs(fileName, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsTemplate, Microsoft.Office.Core.MsoTriState.msoTrue);
            return true;
        }

        /// <summary>
        /// Puts the selected slide on the clipboard; PasteSlide and SaveSlide(path) read it from
        /// there.
        /// </summary>
        public bool CopySlide()
        {
            if (this.selectedSlide == null) { return false; }
            this.selectedSlide.Copy();
            return true;
        }

        /// <summary>
        /// Pastes the clipboard after the selected slide and moves the selection to the pasted
        /// slide. For example, with slide 3 selected, the paste lands at 4, and slide 4 becomes
        /// selected.
        /// </summary>
        public bool PasteSlide()
        {
            if (this.selectedSlide == null) { return false; }
            int next = selectedSlide.SlideIndex + 1;
            this.objPres.Slides.Paste(next);
            this.selectedSlide = objPres.Slides[next];
            selectedSlide.Select();
            return true;
        }

        /// <summary>
        /// Copies the selected slide into a new presentation and saves that presentation twice to
        /// the same path, once as a presentation and once as JPG, then closes it. Any exception
        /// gives false.
        /// </summary>
        public bool SaveSlide(String path)
        {
            try
            {
               CopySlide();

               // msoFalse creates the presentation without a window.
               Presentation pres2 = ppApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoFalse);
               pres2.Slides.Paste(1);
               pres2.SaveCopyAs(path, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsPresentation, Microsoft.Office.Core.MsoTriState.msoTrue);
               pres2.SaveCopyAs(path, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsJPG, Microsoft.Office.Core.MsoTriState.msoTrue);
               pres2.Close();
               return true;
            }
            catch (Exception)
            {
                
            }
            return false;
        }

        /// <summary>
        /// Exports the show slide, not the selected one, through Slide.Export with the given
        /// graphics filter name and pixel size. It returns false when no show slide is known or the
        /// export throws.
        /// </summary>
        public bool SaveSlide(String path, String filter, int width, int height)
        {
            try
            {
                if (showSlide == null) { return false; }
                showSlide.Export(path, filter, width, height);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        } 

        /// <summary>
        /// Writes copies of objPres to path as a presentation and as JPG; objPres keeps its own
        /// file name.
        /// </summary>
        public bool SavePresentation(String path)
        {
            try
            {
                objPres.SaveCopyAs(path, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsPresentation, Microsoft.Office.Core.MsoTriState.msoTrue);
                objPres.SaveCopyAs(path, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsJPG, Microsoft.Office.Core.MsoTriState.msoTrue);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        } 

        public int GetNumberOfSlide()
        {
            return this.objPres.Slides.Count;
        }

        /// <summary>
        /// Reading SlideShowWindow throws when no show is running, and the catch turns that into
        /// false.
        /// </summary>
        public bool PresIsFullScreen()
        {
            try
            {
                if (objPres.SlideShowWindow.IsFullScreen == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Reports the presentation's presenter view setting, not whether presenter view is on
        /// screen now.
        /// </summary>
        public bool ShowPresenterView()
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("?? ShowPresenterView " + (objPres.SlideShowSettings));
                System.Diagnostics.Trace.WriteLine("?? ShowPresenterView " + (objPres.SlideShowSettings.ShowPresenterView));
                if (objPres.SlideShowSettings.ShowPresenterView == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("?? ShowPresenterView error "+e.Message);
            }
            return false;
        }

        /// <summary>
        /// Same test as SlideShowActive but without stopping key listening; it returns false when
        /// no show is running.
        /// </summary>
        private bool isShowSlideActivate()
        {
            try
            {
                if (objPres.SlideShowWindow != null)
                {
                    if (objPres.SlideShowWindow.Active == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns 1 when the show window is active. It returns 0 when a show exists but is not
        /// active, and in that case also stops key listening. It returns -1 when no show is running
        /// or the query fails.
        /// </summary>
        public int SlideShowActive()
        {
            try
            {
                if (objPres.SlideShowWindow != null)
                {
                    if (objPres.SlideShowWindow.Active == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        return 1;
                    }
                    else
                    {
                        if (keyEventListen != null)
                        {
                            keyEventListen.stopPPTKeyEventListen();
                        }
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }

        /// <summary>
        /// Brings the show window to the front and resumes key listening; it does nothing when no
        /// show is running.
        /// </summary>
        public void SlideShowActivate()
        {
            try
            {
                if (objPres.SlideShowWindow != null)
                {
                    System.Diagnostics.Trace.WriteLine("SlideShowActivate " + ppApp.Windows.Count);
                    objPres.SlideShowWindow.Activate();
                    if (keyEventListen != null)
                    {
                        keyEventListen.startPPTKeyEventListen();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Activates the main application window and stops key listening, as the counterpart of
        /// SlideShowActivate.
        /// </summary>
        public void SlideShowDesactivate()
        {
            try
            {
                if (objPres.SlideShowWindow != null)
                {
                    System.Diagnostics.Trace.WriteLine("SlideShowDesactivate " + ppApp.Windows.Count);
                    ppApp.Activate();
                    if (keyEventListen != null)
                    {
                        keyEventListen.stopPPTKeyEventListen();
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowDesactivate error : "+e.Message);
            }
        }

        public void UpdateChart()
        {
        }

        /// <summary>
        /// Goes to a 1-based slide index only when name is null; any other name leaves the show
        /// where it is. msoTrue restarts the slide's animations.
        /// </summary>
        public void SlideShowGotoSlide(int index, String name)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("> SlideShowGotoSlide " + index);
                if (objPres.SlideShowWindow != null && name == null)
                {
                    objPres.SlideShowWindow.View.GotoSlide(index, Microsoft.Office.Core.MsoTriState.msoTrue);
                }
            }
            catch (Exception)
            {
            }
        }

        public void SlideShowViewPrevious()
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("> SlideShowViewPrevious");
                objPres.SlideShowWindow.View.Previous();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On version 12, moves the show up to click currentIndex - 1 with internalClick set, so
        /// those steps are not counted again. It then clears the flag and makes one more Next,
        /// which SlideShowNextClick handles as a real click. Other versions make a single Next.
        /// </summary>
        public void SlideShowViewNext()
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("> PowerPointmgr11 SlideShowViewNext");
                    if (ppApp.Version.StartsWith("12"))
                    {
                        System.Diagnostics.Trace.WriteLine("Next ??" + objPres.SlideShowWindow.View.GetClickIndex() + "," + objPres.SlideShowWindow.View.GetClickCount() + "," + currentIndex);
                        internalClick = true;
                        int i = 0;
                        // For example, with currentIndex 4 and the view at click 1, Next runs
                        // twice to reach 3. Then 3 < 4, so the final Next below goes to 4.
                        while (objPres.SlideShowWindow.View.GetClickIndex() < currentIndex - 1)
                        {
                            System.Diagnostics.Trace.WriteLine("Next " + objPres.SlideShowWindow.View.GetClickIndex() + "," + currentIndex);
                            objPres.SlideShowWindow.View.Next();
                            i++;
                            // Stops after 21 Next calls if the click index does not reach the
                            // target.
                            if (i > 20) { break; }
                        }
                        internalClick = false;
                        if (objPres.SlideShowWindow.View.GetClickIndex() < currentIndex)
                        {
                            objPres.SlideShowWindow.View.Next();
                        }
                    }
                    else
                    {
                        objPres.SlideShowWindow.View.Next();
                    }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restarts the slide timer and puts the click state back to how it is at the start of a
        /// slide.
        /// </summary>
        public void SlideShowResetSlideTime()
        {
            try
            {
                internalClick = false;
                System.Diagnostics.Trace.WriteLine("> SlideShowResetSlideTime");
                objPres.SlideShowWindow.View.ResetSlideTime();
                this.startIndex = -1;
                this.currentIndex = 0;
                this.clickIndex = 0;
                System.Diagnostics.Trace.WriteLine("> SlideShowResetSlideTime currentIndex to 0");
                this.nextClickDisplay = "";
                this.startDone = false;
                //set to 1 because first click generate nothing 
                if (ppApp.Version.StartsWith("14") || ppApp.Version.StartsWith("15") || ppApp.Version.StartsWith("16"))
                {
                    currentIndex = 1;
                    clickIndex = 1;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowResetSlideTime " + e.Message);
            }
        }

        /// <summary>
        /// Returns the click index of the show view, or -1 when no show is running.
        /// </summary>
        public int SlideShowClickIndex()
        {
            try
            {
                return objPres.SlideShowWindow.View.GetClickIndex();
            }
            catch (Exception)
            {
            }
            return -1;
        }

        /// <summary>
        /// Returns the number of clicks on the show slide, or -1 when no show is running.
        /// </summary>
        public int SlideShowClickCount()
        {
            try
            {
                return objPres.SlideShowWindow.View.GetClickCount();
            }
            catch (Exception)
            {
            }
            return -1;
        }

        /// <summary>
        /// Moves to the EdiVoteStart click when startVoteIndex is positive, and otherwise to click
        /// 0. A value of -1 or -2 therefore goes to the start of the slide. Both counters are set
        /// to the target, so the next real click continues from there.
        /// </summary>
        public void SlideShowGotoStartClick() 
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!! SlideShowGotoStartClick " + startVoteIndex);
                this.internalClick = true;
                int index = 0;
                if (startVoteIndex > 0)
                {
                    index = startVoteIndex;
                }
                // internalClick is set around this call, so the click events it raises are not
                // counted.
                objPres.SlideShowWindow.View.GotoClick(index);
                this.currentIndex = index;
                this.clickIndex = index;
                this.internalClick = false;
                System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!! SlideShowGotoStartClick end");
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowGotoClickCount Error" +e.Message);
            }
        }

        /// <summary>
        /// -1 means one click before currentIndex and -2 means currentIndex; other values are used
        /// as they are. For example, with currentIndex 5, -1 goes to click 4. currentIndex itself
        /// is not changed.
        /// </summary>
        public void SlideShowGotoClickCount(int index)
        {
            try
            {
                internalClick = true;
                System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!! slideShowGotoClickCount " + index + "," + currentIndex + "," + objPres.SlideShowWindow.View.GetClickIndex());
                if (index == -1)
                {
                    index = currentIndex - 1;
                }
                if (index == -2)
                {
                    index = currentIndex;
                }
                objPres.SlideShowWindow.View.GotoClick(index);
                // Ends with internalClick false, even when the caller had set it, as
                // ForceSlideShowRefresh and SlideShowNextClick do.
                internalClick = false;
                System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!! slideShowGotoClickCount end");
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowGotoClickCount Error" + e.Message);
            }
        }

        /// <summary>
        /// Re-enters the current slide without resetting its animations, then jumps to its last
        /// click so every build is on screen. forceRefreshFlag keeps the SlideShowNextSlide event
        /// raised by GotoSlide from resetting counters and vote positions.
        /// </summary>
        public void ForceSlideShowRefresh()
        {
            try
            {
                forceRefreshFlag = true;
                System.Diagnostics.Trace.WriteLine("!!!!!!!!!!! ForceSlideShowRefresh " + objPres.SlideShowWindow.View.GetClickIndex() + "," + objPres.SlideShowWindow.View.GetClickCount());
                int pos = objPres.SlideShowWindow.View.CurrentShowPosition;
                objPres.SlideShowWindow.View.GotoSlide(pos, Microsoft.Office.Core.MsoTriState.msoFalse);
                System.Diagnostics.Trace.WriteLine("ForceSlideShowRefresh before repositionning " + objPres.SlideShowWindow.View.GetClickIndex() + "," + objPres.SlideShowWindow.View.GetClickCount());
                this.internalClick = true;
                // This local shadows the clickIndex field, which is not changed here; the value is
                // only logged.
                int clickIndex = objPres.SlideShowWindow.View.GetClickIndex();
                System.Diagnostics.Trace.WriteLine("ForceSlideShowRefresh " + clickIndex);
                // GetClickCount gives the last click position, so the show ends up with all
                // animations done.
                SlideShowGotoClickCount(objPres.SlideShowWindow.View.GetClickCount());
                internalClick = false;
                System.Diagnostics.Trace.WriteLine("ForceSlideShowRefresh end " + objPres.SlideShowWindow.View.GetClickIndex() +"," + objPres.SlideShowWindow.View.GetClickCount());
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("ForceSlideShowRefresh " + e.Message);
            }
        }


        public PowerPointMgrInterface.PowerPointSlide GetSlide(int index)
        {
            // index is 1-based, as in the Slides collection.
            return new PowerPointMgr.PowerPointSlide(objPres.Slides[index]);
        }

        public PowerPointMgrInterface.PowerPointSlide GetCurrentSlide()
        {
            if (this.selectedSlide == null) { return null; }
            return new PowerPointMgr.PowerPointSlide(selectedSlide);
        }

        public PowerPointMgrInterface.PowerPointSlide GetShowSlide()
        {
            if (this.showSlide == null) { return null; }
            return new PowerPointMgr.PowerPointSlide(showSlide);
        }

        /// <summary>
        /// Fills a 0-based array from the 1-based Slides collection, so slides[0] wraps slide 1.
        /// </summary>
        public PowerPointMgrInterface.PowerPointSlide[] GetSlides()
        {
            PowerPointSlide[] slides = new PowerPointSlide[objPres.Slides.Count];
            for (int i = 0; i < objPres.Slides.Count; i++)
            {
                slides[i] = new PowerPointMgr.PowerPointSlide(objPres.Slides[i + 1]);
            }
            return slides;
        }


        public PowerPointMgrInterface.SlideShowWindows SlideShowWindows
        {
            // Builds a new wrapper on every read.
            get { return new PowerPointMgr.SlideShowWindows(ppApp); }
        }

        /// <summary>
        /// For each selected shape, copies its Top and Left to every shape with the same name on
        /// every slide. The selected shape matches itself. When the selection holds no shapes,
        /// reading ShapeRange throws, sheR stays null and nothing changes.
        /// </summary>
        public void UpdateSelectedShapeInThePresentation()
        {
            if (this.selectedSlide == null) { return; }
            Microsoft.Office.Interop.PowerPoint.ShapeRange sheR = null;
            try
            {
                sheR = ppApp.ActiveWindow.Selection.ShapeRange;
            }
            catch (Exception)
            {
                
            }
            if (sheR == null) { return; }
            for (int i=1;i<sheR.Count+1;i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape sh = sheR[i];
                String name = sh.Name;
                for (int j = 1; j < objPres.Slides.Count + 1; j++)
                {
                    Microsoft.Office.Interop.PowerPoint._Slide sl = objPres.Slides[j];
                    for (int z=1;z<sl.Shapes.Count+1;z++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape sh1 = sl.Shapes[z];
                        if (sh1.Name.Equals(name))
                        {
                            sh1.Top = sh.Top;
                            sh1.Left = sh.Left;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spreads each selected shape to every shape with the same name on all slides. A shape
        /// named MSGraph only takes over position and size. Any other match is deleted and replaced
        /// by a paste of the selected shape, and keeps its own text and OldText tag.
        /// </summary>
        public void UpdateSelectedShapeInThePresentationNew()
        {
            if (this.selectedSlide == null) { return; }
            Microsoft.Office.Interop.PowerPoint.ShapeRange sheR = null;
            try
            {
                sheR = ppApp.ActiveWindow.Selection.ShapeRange;
            }
            catch (Exception)
            {

            }
            if (sheR == null) { return; }
            for (int i = 1; i < sheR.Count + 1; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape sh1 = sheR[i];
                String name = sh1.Name;
                // Copied once per selected shape; every paste for that shape in the loops below
                // reuses this clipboard content.
                sh1.Copy();
                for (int j = 1; j < objPres.Slides.Count + 1; j++)
                {
                    
                    Microsoft.Office.Interop.PowerPoint._Slide sl = objPres.Slides[j];
                    for (int z = 1; z < sl.Shapes.Count + 1; z++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape sh2 = sl.Shapes[z];
                        if (sh2.Name.Equals(name))
                        {
                            if (sh2.Name.Equals( "MSGraph"))
                            {
                                sh2.Top = sh1.Top;
                                sh2.Left = sh1.Left;
                                sh2.Width = sh1.Width;
                                sh2.Height = sh1.Height;
                            }
                            else
                            {
				String textFrame1=null;
				String textFrame2=null;
				// Text and the OldText tag are read only from shapes that have a text frame;
				// otherwise both stay null and the pasted shape keeps the copied text.
				if (sh2.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
				{
				  textFrame1 = sh2.TextFrame.TextRange.Text;
				  try {
				  textFrame2 = sh2.Tags["OldText"];
				  }catch (Exception) {
				  }
				}
                                // The match is deleted before the paste, so the slide never holds
                                // two shapes with the name at once.
                                sh2.Delete();
                                Microsoft.Office.Interop.PowerPoint.ShapeRange shN = sl.Shapes.Paste();
                                // A pasted shape named Timer does not get the text back. Its old
                                // text goes into the OldText, INTERNALTIMERMAX and
                                // INTERNALTIMERDYNVALUE tags instead.
                                if (!shN[1].Name.Equals("Timer")) {
                                  if (textFrame1 != null) {
                                  shN[1].TextFrame.TextRange.Text = textFrame1;
                                  }		
                                  if (textFrame2 != null) {
                                    shN[1].Tags.Add("OldText",textFrame2);
                                  }
                                } else {
				  if (textFrame1 != null){
                                    shN[1].Tags.Add("OldText",textFrame1);
				    }
                                    shN[1].Tags.Add("INTERNALTIMERMAX",textFrame1);
                                    shN[1].Tags.Add("INTERNALTIMERDYNVALUE",textFrame1);
                               	}
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces one token per selected shape in the form "slideName%SOLTEMEXCOPY%shapeName".
        /// PasteSelectedShapeInThePresentation and DeleteSelectedShapeInThePresentation parse this
        /// format back.
        /// </summary>
        public string[] CopySelectedShapeInThePresentation()
        {
            if (this.selectedSlide == null) { return new string[0]; }
            Microsoft.Office.Interop.PowerPoint.ShapeRange sheR = null;
            try
            {
                sheR = ppApp.ActiveWindow.Selection.ShapeRange;
            }
            catch (Exception)
            {

            }
            // Returns an empty array when the selection holds no shapes, because reading
            // ShapeRange throws in that case.
            if (sheR == null) { return new string[0]; }
            String[] list = new String[sheR.Count];
            for (int i = 1; i < sheR.Count + 1; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape sh = sheR[i];
                String name = sh.Name;
                // For example, slide "Slide3" with shape "Title 1" gives
                // "Slide3%SOLTEMEXCOPY%Title 1".
                list[i-1] = this.selectedSlide.Name + "%SOLTEMEXCOPY%" + name;
            }
            return list;
        }

        /// <summary>
        /// Pastes each referenced shape onto the show slide or the selected slide and names it
        /// "slideName-shapeName". Tokens that do not split into exactly three parts around
        /// "SOLTEMEXCOPY" are skipped, so names containing '%' are skipped.
        /// </summary>
        public bool PasteSelectedShapeInThePresentation(string[] list, bool show)
        {
            // Returns false only when the target slide, chosen by show, is not known.
            if (show)
            {
                if (this.showSlide == null) { return false; }
            }
            else
            {
                if (this.selectedSlide == null) { return false; }
            }
            for (int i = 0; i < list.Length; i++)
            {
                String line = list[i];
                // "Slide3%SOLTEMEXCOPY%Title 1" splits into three parts, and the copy will be
                // named "Slide3-Title 1".
                String[] parseLine = line.Split('%');
                if (parseLine.Length == 3 && parseLine[1].Equals("SOLTEMEXCOPY"))
                {
                    try
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape test = null;
                        try
                        {
                            // A shape that already has the combined name is not pasted again. A
                            // lookup that throws leaves test null, which leads to the paste.
                            test = showSlide.Shapes[parseLine[0] + "-" + parseLine[2]];
                        }
                        catch (Exception) {
                        }
                        if (test == null)
                        {
                            // The source slide and shape are found by name; a missing name throws
                            // and goes to the outer catch, which logs it and moves to the next
                            // token.
                            Microsoft.Office.Interop.PowerPoint._Slide sl = objPres.Slides[parseLine[0]];
                            Microsoft.Office.Interop.PowerPoint.Shape sh = sl.Shapes[parseLine[2]];
                            sh.Copy();
                            Microsoft.Office.Interop.PowerPoint.ShapeRange shL = null;
                            if (show)
                            {
                                shL = showSlide.Shapes.Paste();
                            }
                            else
                            {
                                shL = selectedSlide.Shapes.Paste();
                            }
                            // Paste returns a range, and its first item takes the combined name
                            // that DeleteSelectedShapeInThePresentation looks up.
                            shL[1].Name = parseLine[0] + "-" + parseLine[2];
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine("Alreday exist >> " + parseLine[0] + "-" + parseLine[2]);
                        }
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine("PasteSelected Exception >> "+e.Message+e.StackTrace);
                    }
                }
            }
            // True even when every token was skipped or failed.
            return true;
        }

        /// <summary>
        /// Deletes, from the selected slide only, the shapes named "slideName-shapeName" for each
        /// well-formed token. A missing name throws inside the try and is ignored.
        /// </summary>
        public void DeleteSelectedShapeInThePresentation(string[] list)
        {
            if (this.selectedSlide == null) { return; }
            for (int i = 0; i < list.Length; i++)
            {
                String line = list[i];
                String[] parseLine = line.Split('%');
                if (parseLine.Length == 3 && parseLine[1].Equals("SOLTEMEXCOPY"))
                {
                    try
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape sh = selectedSlide.Shapes[parseLine[0] + "-" + parseLine[2]];
                        sh.Delete();
                    }
                    catch (Exception) {
                    }
                }
            }
        }

        /// <summary>
        /// Selects the slide in PowerPoint through the wrapper, then keeps its underlying slide.
        /// The cast needs this assembly's PowerPointSlide; any other implementation throws.
        /// </summary>
        public bool SelectSlide(PowerPointMgrInterface.PowerPointSlide slide)
        {
            slide.Select();
            this.selectedSlide = ((PowerPointSlide)slide).GetSlide();
            return true;
        }

        /// <summary>
        /// Moves the selection one slide forward; on the last slide the index passes Count, so
        /// nothing changes.
        /// </summary>
        public void selectNextSlide()
        {
            int index = this.selectedSlide.SlideIndex;
            index += 1;
            if (index <= objPres.Slides.Count)
            {
                this.selectedSlide = objPres.Slides[index];
                this.selectedSlide.Select();
            }
        }

        /// <summary>
        /// Adds a blank slide after the selected slide, or at the end when none is selected or its
        /// index cannot be read. It selects the new slide and applies the design of filename when
        /// one is given. For example, with no selection in 8 slides, the new slide is number 9.
        /// </summary>
        public PowerPointMgrInterface.PowerPointSlide InsertSlide(String filename)
        {
            if (objPres == null) { return null; }
            int index = -1;
            if (this.selectedSlide != null)
            {
                try
                {
                    index = this.selectedSlide.SlideIndex + 1;
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("InsertSlide(String filename) >> " + e.Message);
                    index = objPres.Slides.Count + 1;
                }
            }
            else
            {
                index = objPres.Slides.Count + 1;
            }
            // Slides.Add inserts at index, so the slide after it moves down by one.
            Microsoft.Office.Interop.PowerPoint._Slide slide = objPres.Slides.Add(index, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
            try
            {
                slide.Select();
                selectedSlide = slide;
            }
            catch (Exception)
            {
            }
            if (filename != null)
            {
                // Applies the design template in filename to the new slide; a failure here
                // propagates to the caller.
                slide.ApplyTemplate(filename);
            }
            return new PowerPointSlide(slide);
        }

        /// <summary>
        /// Inserts every slide of the file at path after the selected slide, or after the last
        /// slide when none is selected. SlideStart 1 with SlideEnd -1 takes the whole file. It
        /// returns false only when no presentation is set.
        /// </summary>
        public bool InsertSlideFile(String path)
        {
            if (objPres == null) { return false; }
            int index = 0;
            if (this.selectedSlide != null)
            {
                try
                {
                    index = this.selectedSlide.SlideIndex;
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("InsertSlideFile(String path) >> " + e.Message);
                    index = objPres.Slides.Count;
                }
            }
            else
            {
                index = objPres.Slides.Count;
            }
            objPres.Slides.InsertFromFile(path, index, 1, -1);
            return true;
        }

        /// <summary>
        /// Returns the first item in the group whose name matches exactly, or null when none does.
        /// The cast needs this assembly's PowerPointShape.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape getShapeFromGroup(PowerPointMgrInterface.PowerPointShape sha, String name)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shape = ((PowerPointShape)sha).getShape();
            for (int i = 1; i < shape.GroupItems.Count + 1; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape2 = shape.GroupItems[i];
                if (shape2.Name.Equals(name))
                {
                    return new PowerPointMgr.PowerPointShape(shape2);
                }
            }
            return null;
        }

        public void SetEdiVoteActionListener(JaldaDex.IEdiVoteActionListener listener)
        {
            // Receives the action strings such as StartVotePPT, StopVotePPT, BeginShowPPT and
            // ClosePPT; a null listener makes those handlers end in their catch.
            this.ediVoteActionListener = listener;
        }

        /// <summary>
        /// Handlers kept as fields so that the same delegate objects can be removed again in
        /// stopPPTEventListen.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.EApplication_ColorSchemeChangedEventHandler _ColorSchemeChangedEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_NewPresentationEventHandler _NewPresentationEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_PresentationBeforeSaveEventHandler _PresentationBeforeSaveEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_PresentationCloseEventHandler _PresentationCloseEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_PresentationNewSlideEventHandler _PresentationNewSlideEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_PresentationOpenEventHandler _PresentationOpenEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_PresentationPrintEventHandler _PresentationPrintEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_PresentationSaveEventHandler _PresentationSaveEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_SlideSelectionChangedEventHandler _SlideSelectionChangedEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowBeginEventHandler _SlideShowBeginEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowEndEventHandler _SlideShowEndEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowNextBuildEventHandler _SlideShowNextBuildEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowNextClickEventHandler _SlideShowNextClickEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowNextSlideEventHandler _SlideShowNextSlideEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_WindowActivateEventHandler _WindowActivateEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_WindowBeforeDoubleClickEventHandler _WindowBeforeDoubleClickEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_WindowBeforeRightClickEventHandler _WindowBeforeRightClickEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_WindowDeactivateEventHandler _WindowDeactivateEventHandler;
        Microsoft.Office.Interop.PowerPoint.EApplication_WindowSelectionChangeEventHandler _WindowSelectionChangeEventHandler;
        
        /// <summary>
        /// Each handler is removed with the same delegate instance that was stored in these
        /// fields. A different delegate instance would not detach the one
        /// PowerPoint holds.
        /// </summary>
        private void stopPPTEventListen()
        {
            ppApp.ColorSchemeChanged -= _ColorSchemeChangedEventHandler;
            ppApp.PresentationBeforeSave -= _PresentationBeforeSaveEventHandler;
            ppApp.PresentationClose -= _PresentationCloseEventHandler;
            ppApp.PresentationNewSlide -= _PresentationNewSlideEventHandler;
            ppApp.PresentationOpen -= _PresentationOpenEventHandler;
            ppApp.PresentationPrint -= _PresentationPrintEventHandler;
            ppApp.PresentationSave -= _PresentationSaveEventHandler;
            ppApp.SlideSelectionChanged -= _SlideSelectionChangedEventHandler;
            ppApp.SlideShowBegin -= _SlideShowBeginEventHandler;
            ppApp.SlideShowEnd -= _SlideShowEndEventHandler;
            ppApp.SlideShowNextBuild -= _SlideShowNextBuildEventHandler;
            ppApp.SlideShowNextClick -= _SlideShowNextClickEventHandler;
            ppApp.SlideShowNextSlide -= _SlideShowNextSlideEventHandler;
            ppApp.WindowActivate -= _WindowActivateEventHandler;
            ppApp.WindowBeforeDoubleClick -= _WindowBeforeDoubleClickEventHandler;
            ppApp.WindowBeforeRightClick -= _WindowBeforeRightClickEventHandler;
            ppApp.WindowDeactivate -= _WindowDeactivateEventHandler;
            ppApp.WindowSelectionChange -= _WindowSelectionChangeEventHandler;
        }

        /// <summary>
        /// Clicks counted on the show slide. It is 0 at the start of a slide, and 1 after
        /// SlideShowResetSlideTime on versions 14 to 16. ForceCurrentAnimationPosition and the
        /// version 12 paths in SlideShowViewNext and SlideShowNextClick use it as the show's
        /// position.
        /// </summary>
        private int currentIndex = 0;
        private bool startDone = false;
        /// <summary>
        /// On versions other than 12, counts page-click effects seen on the show slide, so it can
        /// be compared with GetEffectList's positions.
        /// </summary>
        private int clickIndex = 0;
        private String nextClickDisplay = "";

        /// <summary>
        /// Shape of the previous counted effect and of the first one on the slide. Outside versions
        /// 14 to 16, they let SlideShowNextClick drop a repeated event for the same shape.
        /// </summary>
        private String oldEffectName = "";
        private String firstEffectName = "";

        public void ActiveForm_Activated(Object obj, EventArgs args)
        {
            System.Diagnostics.Trace.WriteLine("ActiveForm_Activated");
        }

        public void ActiveForm_GotFocus(Object obj, EventArgs args)
        {
            System.Diagnostics.Trace.WriteLine("ActiveForm_GotFocus");
        }

        public void WindowSelectionChange(Microsoft.Office.Interop.PowerPoint.Selection Sel)
        {
            // Occurs when the selection is changed in any open presentation window
            System.Diagnostics.Trace.WriteLine("WindowSelectionChange");
        }

        public void WindowBeforeRightClick(Microsoft.Office.Interop.PowerPoint.Selection Sel, ref Boolean Cancel)
        {
            System.Diagnostics.Trace.WriteLine("WindowBeforeRightClick");
        }

        public void WindowBeforeDoubleClick(Microsoft.Office.Interop.PowerPoint.Selection Sel, ref Boolean Cancel)
        {
            System.Diagnostics.Trace.WriteLine("WindowBeforeDoubleClick");
        }

        /// <summary>
        /// With more than one presentation open, switches objPres to the active one before telling
        /// the listener ClosePPT. A failure anywhere, such as a null listener, is ignored.
        /// </summary>
        public void PresentationClose(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("PresentationClose");
                int nbOfPres = ppApp.Presentations.Count;
                if (nbOfPres > 1)
                {
                    this.objPres = ppApp.ActivePresentation;
                }
                ediVoteActionListener.DoAction("ClosePPT");
            }
            catch (Exception)
            {
            }
        }

        public void PresentationSave(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            System.Diagnostics.Trace.WriteLine("PresentationSave");
        }

        /// <summary>
        /// Points objPres at the active presentation after one is opened.
        /// </summary>
        public void PresentationOpen(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            System.Diagnostics.Trace.WriteLine("PresentationOpen");
            try
            {
                this.objPres = ppApp.ActivePresentation;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Points objPres at the active presentation after one is created.
        /// </summary>
        public void NewPresentation(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            System.Diagnostics.Trace.WriteLine("NewPresentation");
            try
            {
                this.objPres = ppApp.ActivePresentation;
            }
            catch (Exception)
            {
            }
        }

        public void PresentationNewSlide(Microsoft.Office.Interop.PowerPoint.Slide Sld)
        {
            // Occurs when a new slide is created
            System.Diagnostics.Trace.WriteLine("PresentationNewSlide");
        }

        /// <summary>
        /// An edit window has gained focus, so key listening stops; WindowDeactivate starts it
        /// again.
        /// </summary>
        public void WindowActivate(Microsoft.Office.Interop.PowerPoint.Presentation Pres,
                                 Microsoft.Office.Interop.PowerPoint.DocumentWindow Wn)
        {
            // Occurs when any open presentation is activated
            System.Diagnostics.Trace.WriteLine("WindowActivate");
            keyEventListen.stopPPTKeyEventListen();
        }

        public void WindowDeactivate(Microsoft.Office.Interop.PowerPoint.Presentation Pres,
                                     Microsoft.Office.Interop.PowerPoint.DocumentWindow Wn)
        {
            System.Diagnostics.Trace.WriteLine("WindowDeactivate");
            try
            {

                // Resumes key listening when a window loses focus; a failure is only logged.
                keyEventListen.startPPTKeyEventListen();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("WindowDeactivate Error " + e.Message);
            }
        }

        /// <summary>
        /// Uses the selected slide as the show slide until SlideShowNextSlide reports the slide in
        /// view. It then tells the listener BeginShowPPT and starts key listening.
        /// </summary>
        public void SlideShowBegin(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn)
        {
            // Occurs when a slide show begins
            System.Diagnostics.Trace.WriteLine("SlideShowBegin");
            try
            {
                this.showSlide = this.selectedSlide;
                ediVoteActionListener.DoAction("BeginShowPPT");
                keyEventListen.startPPTKeyEventListen();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowBegin Error " + e.Message);
            }
        }

        /// <summary>
        /// Ignored during moves made by this class. Otherwise it records the show slide and passes
        /// its name on. It sends StopVotePPT when the stop marker is on the slide's last on-click
        /// position and clickIndex has reached it. For example, with three on-click effects and
        /// EdiVoteStop on the third, maxIndex and stopVoteIndex are both 3, and a build at
        /// clickIndex 3 stops the vote.
        /// </summary>
        public void SlideShowNextBuild(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn)
        {
            System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!!!!! SlideShowNextBuild " + internalClick + "," + maxIndex + "," + clickIndex + "," + stopVoteIndex + "," + internal14Click);
            if (internal14Click)
            {
                return;
            }
            if (internalClick)
            {
                return;
            }
            try
            {
                keyEventListen.startPPTKeyEventListen();
                showSlide = Wn.View.Slide;
                eventListen.SlideShowNextBuild(showSlide.Name);

                if (maxIndex == clickIndex
                    && maxIndex == stopVoteIndex
)
                {
                    System.Diagnostics.Trace.WriteLine("stopVote in last index");
                    ediVoteActionListener.DoAction("StopVotePPT");
                }
		
                System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!!!!! SlideShowNextBuild "+maxIndex+","+clickIndex+"," +stopVoteIndex);

            }
            catch(Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowNextBuild error "+e.Message);
            }
        }

        /// <summary>
        /// Runs on every slide change in the show. After a forced refresh, it only clears the flag
        /// and returns, so counters and vote positions stay as they were. Otherwise it rescans the
        /// new slide's effects, resets the click state and tells both listeners.
        /// </summary>
        public void SlideShowNextSlide(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn)
        {
            System.Diagnostics.Trace.WriteLine("SlideShowNextSlide " + forceRefreshFlag);
            try
            {
                keyEventListen.startPPTKeyEventListen();
                if (forceRefreshFlag)
                {
                    forceRefreshFlag = false;
                    if (ppApp.Version.StartsWith("12"))
                    {
                        System.Diagnostics.Trace.WriteLine("SlideShowNextSlide " + objPres.SlideShowWindow.View.GetClickIndex() + "," + objPres.SlideShowWindow.View.GetClickCount());
                    }
                    return;
                }
                // showSlide must be set before GetEffectList, which reads its timeline.
                showSlide = Wn.View.Slide;
                System.Diagnostics.Trace.WriteLine("SlideShowNextSlide showSlide ?? " + showSlide.Name);
                // Reset before the scan, so that a slide with no effects leaves maxIndex at -1.
                this.maxIndex = -1;
                GetEffectList(); 
                this.startIndex = -1;
                this.currentIndex = 0;
                this.clickIndex = 0;
                System.Diagnostics.Trace.WriteLine("> SlideShowNextSlide currentIndex to 0");
                this.nextClickDisplay = "";
                this.startDone = false;
                this.internalClick = false;
                eventListen.SlideShowNextSlide(showSlide.Name);
                
                ediVoteActionListener.DoAction("ShowNextSlidePPT");
                
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowNextSlide Error " + e.Message);
            }
        }

        /// <summary>
        /// Stops key listening, forgets the show slide and sends the listener a null slide name
        /// before ShowEndPPT.
        /// </summary>
        public void SlideShowEnd(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            // Occurs when a slide show ends
            try
            {
                System.Diagnostics.Trace.WriteLine("SlideShowEnd");
                keyEventListen.stopPPTKeyEventListen();
                showSlide = null;
                eventListen.SlideShowNextSlide(null);
                ediVoteActionListener.DoAction("ShowEndPPT");
            }
            catch (Exception)
            {
            }
        }

        public void PresentationPrint(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
            // Occurs before the presentation is printed
            System.Diagnostics.Trace.WriteLine("PresentationPrint");
        }

        /// <summary>
        /// The first slide of the range becomes selectedSlide. objPres is refreshed first so that
        /// later calls act on the presentation that holds the selection. An empty range throws and
        /// leaves everything as it was.
        /// </summary>
        public void SlideSelectionChanged(Microsoft.Office.Interop.PowerPoint.SlideRange SldRange)
        {
            System.Diagnostics.Trace.WriteLine("SlideSelectionChanged");
            try
            {
                this.objPres = ppApp.ActivePresentation;
                this.selectedSlide = SldRange[1];
                eventListen.SlideSelectionChanged(this.selectedSlide.Name);
            }
            catch (Exception)
            {
            }
        }

        public void ColorSchemeChanged(Microsoft.Office.Interop.PowerPoint.SlideRange SldRange)
        {
            System.Diagnostics.Trace.WriteLine("ColorSchemeChanged");
        }

        public void PresentationBeforeSave(Microsoft.Office.Interop.PowerPoint.Presentation Pres, ref Boolean Cancel)
        {
            // Occurs before any open presentation is saved
            System.Diagnostics.Trace.WriteLine("PresentationBeforeSave");
        }

        /// <summary>
        /// Turns each click event of the show into vote actions. Events are ignored during internal
        /// moves, and outside versions 14 to 16 a repeated event for the same shape is also
        /// ignored. The click position is then found and compared with startVoteIndex and
        /// stopVoteIndex, and currentIndex advances on versions 12 and 14 to 16.
        /// </summary>
        public void SlideShowNextClick(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn, Effect nEffect)
        {
            System.Diagnostics.Trace.WriteLine(">>>>>>>>>>>>>>>>>>>>>>>>> SlideShowNextClick " + internalClick + " , " + internal14Click);
            if (internal14Click)
            {
                return;
            }
            try
            {
                if (nEffect != null)
                {
                    System.Diagnostics.Trace.WriteLine("SlideShowNextClick " + nEffect.DisplayName + "," + nEffect.Index + "current : " + nextClickDisplay + "," + currentIndex + "," + startDone);
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("SlideShowNextClick current : " + nextClickDisplay + "," + currentIndex + "," + startDone);
                }
                // Clicks are ignored while this flag is set; whoever sets it clears it after its
                // own steps, so every step of a replay is suppressed.
                if (internalClick)
                {
                    return;
                }
                // currentIndex 0 marks the first counted click on the slide, so its shape is
                // remembered and the previous-shape filter starts empty.
                if (currentIndex == 0)
                {
                    if (nEffect != null)
                    {
                        firstEffectName = nEffect.Shape.Name;
                    }
                    this.oldEffectName = "";
                    System.Diagnostics.Trace.WriteLine("!! firstEffectName " + firstEffectName);
                }
                // For example, with effects on shapes A, B and then B again, the second B event
                // returns here unless B was the slide's first shape.
                if (!ppApp.Version.StartsWith("14") && !ppApp.Version.StartsWith("15") && !ppApp.Version.StartsWith("16"))
                {
                    if (nEffect != null)
                    {
                        System.Diagnostics.Trace.WriteLine("!! oldEffectName " + oldEffectName + "," + nEffect.Shape.Name);
                        if (!firstEffectName.Equals(nEffect.Shape.Name) && oldEffectName.Equals(nEffect.Shape.Name))
                        {
                            return;
                        }
                    }
                }
                if (nEffect != null)
                {
                    // Updated only after the event has passed the filter above.
                    oldEffectName = nEffect.Shape.Name;
                }
                int clickIndexForShape = 0;
                // Version 12 reads the position from the view. Other versions take clickIndex
                // before adding one, and only for page-click triggers; other triggers keep 0. For
                // example, after SlideShowResetSlideTime on version 14, the first click gets 1,
                // the same number GetEffectList gives to the first on-click effect.
                if (ppApp.Version.StartsWith("12"))
                {
                    clickIndexForShape = objPres.SlideShowWindow.View.GetClickIndex();
                }
                else
                {
                    if (nEffect != null)
                    {
                        System.Diagnostics.Trace.WriteLine("SlideShowNextClick " + nEffect.Timing.TriggerType + " , " + clickIndex);
                        if (nEffect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnPageClick)
                        {
                            clickIndexForShape = clickIndex;
                            clickIndex++;
                        }
                    }

                }
                System.Diagnostics.Trace.WriteLine("Get index " + clickIndexForShape + currentIndex);
                if (ppApp.Version.StartsWith("12"))
                {
                    // When the view is behind the count, for example after the slide restarted,
                    // the show is moved back to click currentIndex - 1 without counting this
                    // event.
                    if (objPres.SlideShowWindow.View.GetClickIndex() < currentIndex - 1)
                    {
                        System.Diagnostics.Trace.WriteLine("GetClickIndex() process " + objPres.SlideShowWindow.View.GetClickIndex());
                        this.SlideShowGotoClickCount(currentIndex - 1);
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("SlideShowNextClick process " + nextClickDisplay + "  ,  " + currentIndex + "," + startVoteIndex);
                        // A stop marker with no start marker starts the vote on the first counted
                        // click. startVoteIndex then becomes -2 so the start is not sent again,
                        // and this return leaves currentIndex unchanged.
                        if (startVoteIndex == -1 && stopVoteIndex != -1)
                        {
                            ediVoteActionListener.DoAction("StartVotePPT");
                            System.Diagnostics.Trace.WriteLine("SlideShowNextClick startVoteIndex == -1");
                            this.startVoteIndex = -2;
                            return;
                        }
                        else if (clickIndexForShape == startVoteIndex)
                        {
                            System.Diagnostics.Trace.WriteLine("SlideShowNextClick currentIndex == startVoteIndex");
                            ediVoteActionListener.DoAction("StartVotePPT");
                        }
                        else if (clickIndexForShape == stopVoteIndex)
                        {
                            System.Diagnostics.Trace.WriteLine("SlideShowNextClick currentIndex == stopVoteIndex");
                            ediVoteActionListener.DoAction("StopVotePPT");
                        }
                        // Every click that gets past the checks above adds one on version 12.
                        currentIndex++;
                    }
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("SlideShowNextClick (!= 12) " + clickIndexForShape + "," + startVoteIndex + "," + stopVoteIndex);
                    // As on version 12, a stop marker without any start marker starts the vote on
                    // the first processed click, once per slide (-2).
                    if (startVoteIndex == -1 && stopVoteIndex != -1)
                    {
                        ediVoteActionListener.DoAction("StartVotePPT");
                        this.startVoteIndex = -2;
                    }
                    else if (clickIndexForShape == startVoteIndex)
                    {
                        ediVoteActionListener.DoAction("StartVotePPT");
                    }
                    else if (clickIndexForShape == stopVoteIndex)
                    {
                        ediVoteActionListener.DoAction("StopVotePPT");
                    }
                    // Only versions 14 to 16 advance currentIndex here, and they read it back in
                    // ForceCurrentAnimationPosition.
                    if (ppApp.Version.StartsWith("14") || ppApp.Version.StartsWith("15") || ppApp.Version.StartsWith("16"))
                    {
                        currentIndex++;
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("SlideShowNextClick exception : " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Walks the slide's main sequence, which is 1-based, and counts on-click effects. Each
        /// effect takes the count reached so far, so an effect that runs with or after the previous
        /// one shares its number. For example, [click A, with-previous EdiVoteStart, click B, click
        /// EdiVoteStop] gives A 1, start 1, B 2 and stop 3, so startVoteIndex is 1, stopVoteIndex 3
        /// and maxIndex 3.
        /// </summary>
        private void GetEffectList()
        {
            // Reset before the scan, so a slide without markers gives -1. When a marker name
            // appears twice, the later effect wins.
            startVoteIndex = -1;
            stopVoteIndex = -1;
            System.Diagnostics.Trace.WriteLine("EffectList ");
            int mIndex = 0;
            for (int i = 0; i < showSlide.TimeLine.MainSequence.Count; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = showSlide.TimeLine.MainSequence[i + 1];
                try
                {

                    System.Diagnostics.Trace.WriteLine("EffectList " + i + "," + effect.Index + "," + effect.DisplayName + "," + effect.EffectInformation.AfterEffect + "," + effect.EffectType + "," + effect.Timing.TriggerType);

                    if (effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnPageClick)
                    {
                        mIndex++;
                    }
                    if (effect.DisplayName.Equals("EdiVoteStart"))
                    {
                        startVoteIndex = mIndex;
                        startVoteIndex1 = startVoteIndex;
                    }
                    else if (effect.DisplayName.Equals("EdiVoteStop"))
                    {
                        stopVoteIndex = mIndex;
                    }

                    // Skipped when reading the effect throws, so maxIndex keeps the value from the
                    // last effect that could be read.
                    maxIndex = mIndex;
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("EffectList error for " + i + " , " + e.Message);
                }
            }
            System.Diagnostics.Trace.WriteLine("EffectList !!!! " + startVoteIndex + "," + stopVoteIndex);
        }
        
    }

}//end of namespace PowerPointMgr
