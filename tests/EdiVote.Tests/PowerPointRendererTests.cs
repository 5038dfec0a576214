/*
 * Tests the PowerPoint renderer PowerPointCtl over a PowerPoint Application object. Each test
 * creates slides by family code, feeds the renderer results, counters, scores or properties, and
 * reads shapes, chart cells, tags or the saved file back through the Application's object model.
 * The constructor registers the renderer in Config before any test runs, and Dispose clears that
 * registration and deletes the temp directory. The helpers read the last slide, which is always
 * the one just created.
 */
using System;
using System.IO;
using JaldaDex;
using Microsoft.Office.Core;
using PowerPointRenderer;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace EdiVote.Tests
{
    // The renderer as the program creates it: over a PowerPoint Application (the stand-in), with
    // PowerPointMgr's PowerPointManager inside, registered in Config.
    public class PowerPointRendererTests : IDisposable
    {
        class Listener : IEdiVoteActionListener
        {
            /// <summary>
            /// Vote actions are not checked here, so every action returns 0.
            /// </summary>
            public int DoAction(string action) { return 0; }
        }

        static readonly string[] Answers = { "A", "B", "C" };
        /// <summary>
        /// A unique directory per test for files the renderer saves.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "edivote-" + Guid.NewGuid().ToString("N"));
        readonly PowerPoint.Application app = new PowerPoint.Application();
        readonly PowerPointCtl ctl;

        public PowerPointRendererTests()
        {
            Directory.CreateDirectory(dir);
            app.Presentations.Add(MsoTriState.msoTrue);
            // The presentation exists before the renderer is created over the application.
            ctl = new PowerPointCtl(app, new Listener());
            Config.setRenderer(ctl);
        }

        public void Dispose()
        {
            // The registration is cleared first so no other test finds this renderer.
            Config.setRenderer(null);
            Directory.Delete(dir, true);
        }

        // The slide just made: each new slide goes after the selected one, so it is the last.
        PowerPoint.Slide Slide()
        {
            // Slides are indexed from 1, so Count is the last slide.
            return app.ActivePresentation.Slides[app.ActivePresentation.Slides.Count];
        }

        PowerPoint.Shape Shape(string name)
        {
            // Shapes are looked up by name on the last slide.
            return Slide().Shapes[name];
        }

        string Text(string name)
        {
            return Shape(name).TextFrame.TextRange.Text;
        }

        // The chart's data sheet holds one answer per row, its value in column 2.
        string[] ChartValues()
        {
            PowerPoint.Shape chart = Shape("MSGraph");
            string[] values = new string[Answers.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Row i + 2 holds answer i + 1, so answer 1 sits in row 2; the cell values are
                // read as strings.
                values[i] = (string)chart.Chart.ChartData.Workbook.Worksheets[1].Cells[i + 2, 2].Value2;
            }
            return values;
        }

        void ShowVotes(double[] votes, int voters, int max)
        {
            for (int i = 0; i < votes.Length; i++)
            {
                // Answers are numbered from 1; each call passes one answer's votes together with
                // the voter total and the largest count.
                Assert.True(ctl.showResult(null, i + 1, votes[i], voters, max, null, -1));
            }
        }

        [Fact]
        public void CreateSlideMakesEachVotingFamily()
        {
            // Each slide code is paired with a shape that its family's slide has to contain.
            string[][] families = {
                new[] { "QABH", "bar3" }, new[] { "QABV", "bar3" }, new[] { "QAMSVGraph", "MSGraph" }, new[] { "QAMSPie", "MSGraph" },
                new[] { "YesNo", "ANSWER2" }, new[] { "MTMBar", "barBad" }, new[] { "Indiv50", "keypad50" }, new[] { "TestPage", "keypad250" } };
            foreach (string[] family in families)
            {
                Assert.True(ctl.createSlide(family[0], "Question " + family[0], 1, Answers, null, null, null, false));
                Assert.Equal(family[0], ctl.getSlideCode());
                Assert.Equal("Question " + family[0], ctl.getQuestion());
                // Looking up the shape by name is the check that the family's key shape exists.
                Shape(family[1]);
                if (family[0] == "QABH")
                {
                    // Answer boxes are numbered "n: text".
                    Assert.Equal("1: A", Text("ANSWER1"));
                    Assert.Equal("3: C", Text("ANSWER3"));
                    Assert.Equal(3, ctl.getAnswerNumber());
                }
            }

            // A scoring slide for 3 players fills its Score3 box with "Score 3".
            Assert.True(ctl.createScoringSlide("ScoreHit", 3, null, null));
            Assert.Equal("ScoreHit", ctl.getSlideCode());
            Assert.Equal("Score 3", Text("Score3"));

            Assert.True(ctl.createDemographicSlide("DemoSex", null, new[] { "F", "M" }, null));
            Assert.Equal("DemoSex", ctl.getSlideCode());
            Assert.Equal("1 = FEMALE", Text("female"));
            // Eight family slides plus the scoring and demographic slides make 10.
            Assert.Equal(10, app.ActivePresentation.Slides.Count);
        }

        [Fact]
        public void ShowResultDrawsBarsAndResetResultClearsThem()
        {
            ctl.createSlide("QABH", "Bars", 1, Answers, null, null, null, false);
            // 1, 2 and 1 votes from 4 voters with a maximum of 2.
            ShowVotes(new double[] { 1, 2, 1 }, 4, 2);
            Assert.Equal(new[] { "25%", "50%", "25%" }, new[] { Text("bar1-value"), Text("bar2-value"), Text("bar3-value") });
            // Width is the full 250 times votes over maximum: 1/2 × 250 = 125 and 2/2 × 250 = 250.
            Assert.Equal(new[] { 125f, 250f, 125f }, new[] { Shape("bar1").Width, Shape("bar2").Width, Shape("bar3").Width });

            Assert.True(ctl.resetResult(true));
            // After a reset each of the three answers shows an equal share, 100/3 rounded to 33%,
            // and the bar goes back to full width.
            Assert.Equal("33%", Text("bar1-value"));
            Assert.Equal(250f, Shape("bar1").Width);

            ctl.createSlide("YesNo", "Yes or no", 1, null, null, null, null, false);
            // 3 of 4 voters answered yes, which shows as 75%.
            ShowVotes(new double[] { 3, 1 }, 4, 3);
            Assert.Equal("75%", Text("ANSWER1"));
            ctl.resetResult(true);
            // After a reset the box shows "---%".
            Assert.Equal("---%", Text("ANSWER1"));
        }

        [Fact]
        public void ChairmanSlideColoursEachKeypadByItsVote()
        {
            // No Agenda property: keypad n is drawn on box n, yes green, no red, abstain yellow.
            Assert.True(ctl.createSlide("ChairmanYesNo", "Resolution?", 1, new[] { "1", "2", "3" }, null, null, null, false));
            // Keypads 1, 2 and 3 voted 1, 2 and 3 respectively.
            Assert.True(ctl.UpdateChairmansSlide(1, 3, new[] { "1", "2", "3" }, new[] { "1", "2", "3" }, new[] { "1", "1", "1" }));
            // PowerPoint keeps red in the low byte, so 0x0000FF is red and 0x00FFFF is yellow.
            Assert.Equal(new[] { 0x00FF00, 0x0000FF, 0x00FFFF }, new[] { Shape("keypad1").Fill.ForeColor.RGB, Shape("keypad2").Fill.ForeColor.RGB, Shape("keypad3").Fill.ForeColor.RGB });
        }

        [Fact]
        public void ShowResultFillsChartCellsAsPercentOrCount()
        {
            ctl.createSlide("QAMSVGraph", "Chart", 1, Answers, null, null, null, false);
            ShowVotes(new double[] { 1, 2, 1 }, 4, 2);
            // Chart cells hold the shares as fractions: 1 of 4 is 0.25.
            Assert.Equal(new[] { "0.25", "0.5", "0.25" }, ChartValues());

            // After toggling, results have to be shown again before the cells hold counts.
            ctl.toggleBarType();
            ShowVotes(new double[] { 1, 2, 1 }, 4, 2);
            Assert.Equal(new[] { "1", "2", "1" }, ChartValues());
        }

        [Fact]
        public void BarTextIsPercentOrCountByBarType()
        {
            ctl.createSlide("QABH", "Bars", 1, Answers, null, null, null, false);
            // 1 of 8 is 12.5% and 3 of 8 is 37.5%: an exact half rounds down.
            ShowVotes(new double[] { 1, 3, 4 }, 8, 4);
            Assert.Equal(new[] { "12%", "37%", "50%" }, new[] { Text("bar1-value"), Text("bar2-value"), Text("bar3-value") });

            ctl.toggleBarType();
            ShowVotes(new double[] { 1, 3, 4 }, 8, 4);
            // The count text may carry padding, so it is trimmed before comparing.
            Assert.Equal("3", Text("bar2-value").Trim());
        }

        [Fact]
        public void BarsScaleAgainstTheirResetSize()
        {
            ctl.createSlide("QABV", "Vertical", 1, Answers, null, null, null, false);
            // The starting geometry the later sizes are measured against.
            float top = Shape("bar1").Top, height = Shape("bar1").Height;
            // 1 vote against a maximum of 4.
            ShowVotes(new double[] { 1, 0, 0 }, 4, 4);
            // The bar shrinks to a quarter of its height.
            Assert.Equal(height / 4, Shape("bar1").Height);
            // The top moves down by three quarters of the height, so the bottom stays where it
            // was.
            Assert.Equal(top + height * 3 / 4, Shape("bar1").Top);
            // A bar with no votes is expected at height 2, not 0.
            Assert.Equal(2f, Shape("bar2").Height);

            // A later update scales from the size saved before the first one, not from the current size.
            ShowVotes(new double[] { 2, 0, 0 }, 4, 4);
            // 2 of 4 gives half the saved height.
            Assert.Equal(height / 2, Shape("bar1").Height);
            Assert.Equal(top + height / 2, Shape("bar1").Top);
        }

        [Fact]
        public void ShowScoresFillsTheLeaderboard()
        {
            // The question slide is created first, and the scoring slide follows it.
            ctl.createSlide("Q", "Who wins?", 1, null, null, null, null, false);
            Assert.True(ctl.createScoringSlide("ScoreHit", 3, null, null));
            ctl.showScores(new[] { "Ann", "Bob", "Cid" }, new double[] { 5, 9, 7 }, new[] { "1", "2", "3" }, null, -1, 0, false);
            // Scores 5, 9 and 7 rank Bob, Cid, Ann, each shown with a "rank. name" prefix.
            Assert.Equal(new[] { "1. Bob", "2. Cid", "3. Ann" }, new[] { Text("Element1"), Text("Element2"), Text("Element3") });
            // The scores follow the same descending order.
            Assert.Equal(new[] { "9", "7", "5" }, new[] { Text("Score1"), Text("Score2"), Text("Score3") });
        }

        [Fact]
        public void CounterTimerAndNonResponderBoxesShowTheValuesSet()
        {
            ctl.createSlide("QABH", "Bars", 1, Answers, null, null, null, false);
            Assert.True(ctl.addCounter("Num", 10));
            Assert.True(ctl.addTimer("Num", 30, false));
            Assert.True(ctl.addNotRespond("Num", 10));

            // The counter shows 4.
            Assert.True(ctl.setCounter(4, 0));
            // 75 seconds shows as mm:ss, 01:15.
            Assert.True(ctl.setTimer(75));
            // Keypads 2 and 3 are given null and empty values, and the box is expected to read
            // "-01-".
            Assert.True(ctl.setNotRespond(new[] { 1, 2, 3 }, new[] { "1", null, "" }));
            Assert.Equal("4", Text("Counter"));
            Assert.Equal("01:15", Text("Timer"));
            Assert.Equal("-01-", Text("NotRespond"));

            ctl.resetResult(true);
            // A reset shows the counter as three zeros and the timer as 00:00.
            Assert.Equal("000", Text("Counter"));
            Assert.Equal("00:00", Text("Timer"));
        }

        [Fact]
        public void PropertiesAreKeptAsSlideTags()
        {
            ctl.createSlide("QABH", "Bars", 1, Answers, null, null, null, false);
            ctl.setProperty(RendererProperty.SpeedScoringTime, "42");
            ctl.setProperty(RendererProperty.ProRosterData, "roster");
            Assert.Equal("42", ctl.getProperty(RendererProperty.SpeedScoringTime));
            Assert.Equal("roster", ctl.getProperty(RendererProperty.ProRosterData));
            // ProRosterData is kept as the presentation's first tag, not on the slide.
            Assert.Equal("roster", app.ActivePresentation.Tags.Value(1));

            PowerPoint.Tags tags = Slide().Tags;
            bool found = false;
            // Tags are indexed from 1; the loop only looks for the slide tag that holds "42".
            for (int i = 1; i <= tags.Count; i++)
            {
                found |= tags.Value(i) == "42";
            }
            Assert.True(found);

            ctl.createSlide("QABH", "Other", 1, Answers, null, null, null, false);
            // The new slide has no SpeedScoringTime tag, so it reads as "".
            Assert.Equal("", ctl.getProperty(RendererProperty.SpeedScoringTime));
        }

        [Fact]
        public void SaveAsWritesTheDeck()
        {
            ctl.createSlide("QABH", "Saved question", 1, Answers, null, null, null, false);
            ShowVotes(new double[] { 1, 2, 1 }, 4, 2);
            string file = Path.Combine(dir, "deck.pptx");
            // The file is saved with false as the second argument.
            Assert.True(ctl.saveAs(file, false));
            // The saved deck is read back as text, so plain string checks can find the question, a
            // bar's 50% text and the slide code tag.
            string saved = File.ReadAllText(file);
            Assert.Contains("Saved question", saved);
            Assert.Contains("<Text>50%</Text>", saved);
            Assert.Contains("Value=\"QABH\"", saved);
        }
    }
}
