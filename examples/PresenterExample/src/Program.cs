// Plays the presenter's and PowerPoint's part through the PowerPoint stand-in, against the real
// program classes: a deck with a voting slide made by the renderer, the slide show, the clicks to
// the vote markers while the Random station votes, the end of the show.
// Run: xvfb-run -a mono examples/PresenterExample/bin/Debug/net48/PresenterExample.exe [deck.xml]
using System;
using System.Threading;
using System.Windows.Forms;
using JaldaDex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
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

        SlideShowView view = deck.SlideShowSettings.Run().View;   // the show begins: a session opens
        Wait(1);
        view.Next();                                              // the voting slide
        view.Next();                                              // click on its start marker: the vote starts
        Wait(5);                                                  // the Random station votes
        view.Next();                                              // click: the vote stops on its stop marker
        Wait(1);
        edivote.ToggleResult();                                   // F7: the results show
        Wait(1);
        string sessionFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(deckFile), "session.xml");
        edivote.Session.exportData(ShowSessionMgr.DataConvertType.XML, sessionFile);
        view.Exit();                                              // the show ends
        deck.SaveAs(deckFile, PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoFalse);
        Console.WriteLine("Deck saved: " + deckFile);
        Console.WriteLine("Session saved: " + sessionFile);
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
