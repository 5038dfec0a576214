/*
 * Checks how the PowerPoint manager turns slide show events into vote actions. Each test builds
 * slides whose appear effects act on named marker shapes, runs the show, and compares the actions
 * sent to the listener with what is expected at each click. One Listener object serves as the key
 * and slide event listener passed to Initialization and also as the action listener, so slide
 * events and actions land in two lists in arrival order. Step isolates the actions a single click
 * produces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JaldaDex;
using Microsoft.Office.Core;
using PowerPointMgr;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using PowerPointShape = PowerPointMgrInterface.PowerPointShape;
using PowerPointSlide = PowerPointMgrInterface.PowerPointSlide;

namespace EdiVote.Tests
{
    public class PowerPointMgrTests
    {
        // Stands where the renderer (PowerPointRenderer) and EdiVote's action listener (WelvoNia) stand: records what reaches them.
        class Listener : PPTKeyEventListen, PPTEventListen, IEdiVoteActionListener
        {
            /// <summary>
            /// Action names in the order DoAction received them.
            /// </summary>
            public readonly List<string> Actions = new List<string>();
            /// <summary>
            /// Slide events as "kind:slideName"; an empty name follows "next:" when the show ends.
            /// </summary>
            public readonly List<string> Slides = new List<string>();
            public void startPPTKeyEventListen() { }
            public void stopPPTKeyEventListen() { }
            public void SlideShowNextSlide(string slideName) { Slides.Add("next:" + slideName); }
            public void SlideSelectionChanged(string slideName) { Slides.Add("selected:" + slideName); }
            public void SlideShowNextBuild(string slideName) { Slides.Add("build:" + slideName); }
            /// <summary>
            /// Records the action and returns 0 for every action.
            /// </summary>
            public int DoAction(string action) { Actions.Add(action); return 0; }
        }

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// application, manager and listener.
        /// </summary>
        readonly PowerPoint.Application app = new PowerPoint.Application();
        readonly PowerPointManager mgr = new PowerPointManager();
        readonly Listener listener = new Listener();

        public PowerPointMgrTests()
        {
            // The presentation is added before Initialization, so the manager has one to work on
            // from the start.
            app.Presentations.Add(MsoTriState.msoTrue);
            mgr.Initialization(listener, app);
            mgr.SetEdiVoteActionListener(listener);
        }

        // A slide as the renderer builds it: an appear effect per named marker shape, on click
        // when added past the last effect; "+name" is added at the last one's place, to run with it.
        PowerPointSlide AddSlide(string name, params string[] effects)
        {
            // The new slide is inserted with null.
            PowerPointSlide slide = mgr.InsertSlide(null);
            slide.Name = name;
            for (int i = 0; i < effects.Length; i++)
            {
                PowerPointShape shape = slide.Shapes.AddTextboxTextOrientationHorizontal(200, -20, 100, 50);
                // The '+' only marks the effect as sharing a click, so the shape's name and text
                // drop it.
                shape.Name = effects[i].TrimStart('+');
                shape.setText(shape.Name, 1);
                // For "Intro", "EdiVoteStart", "+Timer", "EdiVoteStop", "Results" the positions
                // are 1, 2, 2, 4, 5, so Timer goes in at position 2 beside the start marker.
                slide.AddAppearEffect(shape, effects[i].StartsWith("+") ? i : i + 1, "");
            }
            return slide;
        }

        PowerPoint.SlideShowView RunShow()
        {
            // Starting the show raises the first slide's events before the view is returned.
            app.ActivePresentation.SlideShowSettings.Run();
            return app.ActivePresentation.SlideShowWindow.View;
        }

        List<string> Step(Action click)
        {
            int before = listener.Actions.Count;
            click();
            // Only the actions added during the click are returned, using the count taken before
            // it.
            return listener.Actions.GetRange(before, listener.Actions.Count - before);
        }

        [Fact]
        public void ShowEventsBecomeVoteActions()
        {
            AddSlide("Question1", "Intro", "EdiVoteStart", "EdiVoteStop", "Results");
            // Clearing the lists drops anything recorded while the slide was built, so only show
            // events are compared.
            listener.Actions.Clear();
            listener.Slides.Clear();

            PowerPoint.SlideShowView view = RunShow();
            // Four clicks, one for each effect.
            for (int i = 0; i < 4; i++) view.Next();
            view.Exit();

            // The intro click sends nothing, the marker clicks send start and stop, and the
            // results click sends nothing.
            Assert.Equal(new[] { "BeginShowPPT", "ShowNextSlidePPT", "StartVotePPT", "StopVotePPT", "ShowEndPPT" }, listener.Actions);
            // Each click gives one build event on the slide, and leaving the show gives a next
            // event with an empty name.
            Assert.Equal(new[] { "next:Question1", "build:Question1", "build:Question1", "build:Question1", "build:Question1", "next:" }, listener.Slides);
            // No show slide is reported once the show has ended.
            Assert.Null(mgr.GetShowSlide());
        }

        [Fact]
        public void ClickCountingDecidesStartAndStop()
        {
            AddSlide("Plain", "EdiVoteStart", "EdiVoteStop");
            AddSlide("WithPrevious", "Intro", "EdiVoteStart", "+Timer", "EdiVoteStop", "Results");
            AddSlide("StopOnly", "Intro", "EdiVoteStop");
            PowerPoint.SlideShowView view = RunShow();

            // Start on its click; a stop on the slide's last click is sent (by the build and the click).
            Assert.Equal(new[] { "StartVotePPT" }, Step(view.Next));
            // The set collapses duplicates, so the check holds whether stop arrives once or twice.
            Assert.Equal(new[] { "StopVotePPT" }, new HashSet<string>(Step(view.Next)));
            // An effect with the previous one shares its click: start on click 2, stop on click 3.
            Assert.Equal(new[] { "ShowNextSlidePPT" }, Step(view.Next));
            // Click 1 shows Intro.
            Assert.Empty(Step(view.Next));
            Assert.Equal(new[] { "StartVotePPT" }, Step(view.Next));
            Assert.Equal(new[] { "StopVotePPT" }, Step(view.Next));
            // Click 4 shows Results and sends nothing.
            Assert.Empty(Step(view.Next));
            // A stop marker without a start marker starts the vote on the slide's first click event.
            Assert.Equal(new[] { "ShowNextSlidePPT", "StartVotePPT" }, Step(view.Next));
            // Click 1 shows Intro on the slide with only a stop marker.
            Assert.Empty(Step(view.Next));
            // Click 2 is that slide's last click and carries the stop marker.
            Assert.Equal(new[] { "StopVotePPT" }, new HashSet<string>(Step(view.Next)));
        }

        [Fact]
        public void ShowDrivenFromTheManager()
        {
            PowerPointSlide first = AddSlide("Title");
            // A missing tag is expected to read as an empty string (see below), so this one is set
            // explicitly.
            first.Tags["SLIDETYPE"] = "Title";
            PowerPointShape text = first.Shapes.AddShapeRectangle(10, 20, 300, 40);
            text.Name = "Question";
            text.setText("Score ##", 24, true);
            // "##" becomes "12" in the shape's text, and the original "Score ##" is expected to be
            // kept in its OldText tag.
            text.UpdateSpecialText("12");
            text.SetBackgroundColor(0x00FF00);
            AddSlide("Vote", "EdiVoteStart", "EdiVoteStop", "Results");
            RunShow();

            // The manager jumps to the second slide, with null as the second argument.
            mgr.SlideShowGotoSlide(2, null);
            Assert.Equal("Vote", mgr.GetShowSlide().Name);
            Assert.Equal(new[] { "StartVotePPT" }, Step(mgr.SlideShowViewNext));
            // After one click the index is 1 of the slide's 3 effect clicks.
            Assert.Equal(1, mgr.SlideShowClickIndex());
            Assert.Equal(3, mgr.SlideShowClickCount());
            Assert.Equal(new[] { "StopVotePPT" }, Step(mgr.SlideShowViewNext));
            // Resetting the slide re-arms its start marker; clicks the manager replays start nothing.
            mgr.SlideShowResetSlideTime();
            // Resetting sets the click index back to 0.
            Assert.Equal(0, mgr.SlideShowClickIndex());
            Assert.Equal(new[] { "StartVotePPT" }, Step(mgr.SlideShowViewNext));
            // Moving to click count -1 sends no action.
            Assert.Empty(Step(() => mgr.SlideShowGotoClickCount(-1)));
            // Re-applying the current animation position sends no action.
            Assert.Empty(Step(mgr.ForceCurrentAnimationPosition));
            // The show is still running, so SlideShowActive returns 1.
            Assert.Equal(1, mgr.SlideShowActive());

            // Shapes and tags read back through fresh wrappers, and through a saved file.
            string file = Path.Combine(Path.GetTempPath(), "edivote-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The presentation is saved to the file and then inserted back.
                Assert.True(mgr.SaveAsModel(file));
                Assert.True(mgr.InsertSlideFile(file));
                // Two slides were already there, so zero-based index 2 is the inserted copy.
                PowerPointSlide copy = mgr.GetSlides()[2];
                // GetSlide is given 1 for the title slide, while GetSlides is indexed from 0.
                foreach (PowerPointSlide slide in new[] { mgr.GetSlide(1), copy })
                {
                    Assert.Equal("Title", slide.Tags["SLIDETYPE"]);
                    // A tag that was never set reads as "".
                    Assert.Equal("", slide.Tags["MISSING"]);
                    Assert.Equal("Score 12", slide.getPageText("Question"));
                    PowerPointShape shape = slide.GetShape("Question");
                    Assert.Equal("Score ##", shape.Tags["OldText"]);
                    Assert.Equal(0x00FF00, shape.GetBackgroundColor());
                    // Position and size survive the save as the same floats given to
                    // AddShapeRectangle.
                    Assert.Equal(new[] { 10f, 20f, 300f, 40f }, new[] { shape.Left, shape.Top, shape.Width, shape.Height });
                }
                // A name with no matching shape gives null.
                Assert.Null(copy.GetShape("Absent"));
            }
            finally
            {
                // The saved file is deleted even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
