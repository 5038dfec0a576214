// Plays the presenter's and PowerPoint's part through the PowerPoint stand-in, against the real
// program classes: a deck with three voting slides made by the renderer (bars, a chart, yes/no/abstain),
// the slide show, the clicks to each slide's vote markers while the Random station votes, the end of
// the show; then prints, per question, the values the saved deck shows and the counts the session recorded.
// Run: xvfb-run -a mono examples/PresenterExample/bin/Debug/net48/PresenterExample.exe [deck.xml]
using System;
using System.Threading;
using System.Xml;
using JaldaDex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ShowSessionMgr;
using WelvoNia;

class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string deckFile = args.Length > 0 ? args[0] : System.IO.Path.GetFullPath("deck.xml");
        Microsoft.Office.Interop.PowerPoint.Application ppt = new Microsoft.Office.Interop.PowerPoint.Application();
        Presentation deck = ppt.Presentations.Add(MsoTriState.msoTrue);
        deck.Slides.Add(1, PpSlideLayout.ppLayoutBlank);

        EdiVote edivote = new EdiVote(ppt);
        IntPtr handle = edivote.Form.Handle;
        SlideCreation creation = new SlideCreation();
        creation.CreateSlide(creation.GetSlideQABV(), 4, "Q1", false);
        creation.CreateSlide(creation.GetSlideQAMSVGraph(), 3, "Q2", false);
        creation.CreateSlide(creation.GetSlideYesNoAbs(), 3, "Q3", false);

        SlideShowView view = deck.SlideShowSettings.Run().View;   // the show begins: a session opens
        Wait(1);
        string counters = "";
        foreach (string name in new string[] { "Q1", "Q2", "Q3" })
        {
            while (view.Slide.Name != name) view.Next();          // clicks on to the voting slide
            view.Next();                                          // click on its start marker: the vote starts
            Wait(4);                                              // the Random station votes
            if (name == "Q2")
            {
                edivote.Revote();                                 // Ctrl+R: the vote starts again
                Wait(4);
            }
            view.Next();                                          // click on its stop marker: the vote stops, the results show
            Wait(1);
            counters += " " + name + ": " + view.Slide.Shapes["Counter"].TextFrame.TextRange.Text;
            if (name == "Q1")
            {
                edivote.ToggleResult();                           // F7: the results hide
                edivote.ToggleResult();                           // F7: and show again
                edivote.SwitchResponderTable();                   // Ctrl+F2: the non-responder table opens
                edivote.SwitchResponderTable();                   // and closes
            }
        }
        string sessionFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(deckFile), "session.xml");
        edivote.Session.exportData(DataConvertType.XML, sessionFile);
        view.Exit();                                              // the show ends
        deck.SaveAs(deckFile, PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoFalse);
        Console.WriteLine("Deck saved: " + deckFile);
        Console.WriteLine("Session saved: " + sessionFile);
        // Per question: the values the saved deck shows (the stand-in saves no chart data: the chart's
        // cells are read from the deck in memory) and the votes the session file holds.
        XmlDocument saved = new XmlDocument(), session = new XmlDocument();
        saved.Load(deckFile);
        session.Load(sessionFile);
        XmlNamespaceManager ns = new XmlNamespaceManager(session.NameTable);
        ns.AddNamespace("s", "http://schemas.datacontract.org/2004/07/ShowSessionMgr");
        foreach (string name in new string[] { "Q1", "Q2", "Q3" })
        {
            XmlNode slide = saved.SelectSingleNode("//Slide[@Name='" + name + "']");
            XmlNode question = session.SelectSingleNode("//s:Question[s:SlideName='" + name + "']", ns);
            int answers = int.Parse(slide.SelectSingleNode("Tag[@Name='ANSWERNUMBER']/@Value").Value);
            Console.Write(name + " (" + slide.SelectSingleNode("Tag[@Name='SLIDETYPE']/@Value").Value + ") session votes:");
            for (int i = 1; i <= answers; i++) Console.Write(" " + question.SelectSingleNode("s:K" + i, ns).InnerText);
            Console.Write(" of " + question.SelectNodes("s:Votes/s:Vote", ns).Count + "; deck:");
            foreach (XmlNode text in slide.SelectNodes(".//Shape[contains(@Name,'-value') or starts-with(@Name,'YESNOABS')]/Text"))
                Console.Write(" " + text.InnerText.Trim());
            if (slide.SelectSingleNode("Shape[@Name='MSGraph']") != null)
                for (int i = 1; i <= answers; i++)
                    Console.Write(" " + deck.Slides[name].Shapes["MSGraph"].Chart.ChartData.Workbook.Worksheets[1].Cells[i + 1, 2].Value2);
            Console.WriteLine();
        }
        Console.WriteLine("Counters at each vote's stop:" + counters);
        deck.Close();                                             // PowerPoint closes the deck: the session is closed
    }

    /// <summary>Lets the program's form handle what the session sends it meanwhile.</summary>
    static void Wait(int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(20);
        }
    }
}
