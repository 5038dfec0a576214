// Stand-in for PowerPoint's object model (Microsoft.Office.Interop.PowerPoint): PowerPoint cannot run
// here. Only the members the wrapper PowerPointMgr calls. Presentations, slides, shapes (name,
// text, geometry, colours, tags) and animation effects live in memory; the application raises its
// events where PowerPoint raises them; Presentation.SaveAs writes slides, shapes and tags as plain XML
// and Slides.InsertFromFile reads such a file back. Nothing is drawn: image exports fail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpAdvanceMode { ppAdvanceModeMixed = -2, ppAdvanceOnClick = 1, ppAdvanceOnTime = 2 }
    public enum PpEntryEffect { ppEffectMixed = -2, ppEffectNone = 0, ppEffectAppear = 3844 }
    public enum PpSaveAsFileType { ppSaveAsPresentation = 1, ppSaveAsTemplate = 5, ppSaveAsJPG = 17 }
    public enum PpSlideLayout { ppLayoutBlank = 12 }
    public enum PpMouseActivation { ppMouseClick = 1, ppMouseOver = 2 }
    public enum PpActionType { ppActionNone = 0, ppActionRunMacro = 8 }
    public enum PpBulletType { ppBulletNone = 0, ppBulletUnnumbered = 1, ppBulletNumbered = 2 }
    public enum PpAutoSize { ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }
    public enum PpParagraphAlignment { ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3 }
    public enum MsoAnimEffect { msoAnimEffectAppear = 1 }
    public enum MsoAnimateByLevel { msoAnimateLevelNone = 0 }
    public enum MsoAnimTriggerType { msoAnimTriggerOnPageClick = 1, msoAnimTriggerWithPrevious = 2, msoAnimTriggerAfterPrevious = 3 }
    public enum MsoAnimAfterEffect { msoAnimAfterEffectNone = 0 }
    public enum XlDataLabelsType { xlDataLabelsShowValue = 2, xlDataLabelsShowLabel = 4, xlDataLabelsShowLabelAndPercent = 5 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2 }
    public enum XlLegendPosition { xlLegendPositionBottom = -4107, xlLegendPositionRight = -4152 }

    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);
    public delegate void EApplication_WindowBeforeRightClickEventHandler(Selection Sel, ref bool Cancel);
    public delegate void EApplication_WindowBeforeDoubleClickEventHandler(Selection Sel, ref bool Cancel);
    public delegate void EApplication_PresentationCloseEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationSaveEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationOpenEventHandler(Presentation Pres);
    public delegate void EApplication_NewPresentationEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationNewSlideEventHandler(Slide Sld);
    public delegate void EApplication_WindowActivateEventHandler(Presentation Pres, DocumentWindow Wn);
    public delegate void EApplication_WindowDeactivateEventHandler(Presentation Pres, DocumentWindow Wn);
    public delegate void EApplication_SlideShowBeginEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowNextBuildEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowNextSlideEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowEndEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationPrintEventHandler(Presentation Pres);
    public delegate void EApplication_SlideSelectionChangedEventHandler(SlideRange SldRange);
    public delegate void EApplication_ColorSchemeChangedEventHandler(SlideRange SldRange);
    public delegate void EApplication_PresentationBeforeSaveEventHandler(Presentation Pres, ref bool Cancel);
    public delegate void EApplication_SlideShowNextClickEventHandler(SlideShowWindow Wn, Effect nEffect);

    public interface EApplication_Event
    {
        event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        event EApplication_WindowBeforeRightClickEventHandler WindowBeforeRightClick;
        event EApplication_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
        event EApplication_PresentationCloseEventHandler PresentationClose;
        event EApplication_PresentationSaveEventHandler PresentationSave;
        event EApplication_PresentationOpenEventHandler PresentationOpen;
        event EApplication_NewPresentationEventHandler NewPresentation;
        event EApplication_PresentationNewSlideEventHandler PresentationNewSlide;
        event EApplication_WindowActivateEventHandler WindowActivate;
        event EApplication_WindowDeactivateEventHandler WindowDeactivate;
        event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        event EApplication_SlideShowNextBuildEventHandler SlideShowNextBuild;
        event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        event EApplication_SlideShowEndEventHandler SlideShowEnd;
        event EApplication_PresentationPrintEventHandler PresentationPrint;
        event EApplication_SlideSelectionChangedEventHandler SlideSelectionChanged;
        event EApplication_ColorSchemeChangedEventHandler ColorSchemeChanged;
        event EApplication_PresentationBeforeSaveEventHandler PresentationBeforeSave;
        event EApplication_SlideShowNextClickEventHandler SlideShowNextClick;
    }

    public class Application : EApplication_Event
    {
        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        public event EApplication_WindowBeforeRightClickEventHandler WindowBeforeRightClick;
        public event EApplication_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
        public event EApplication_PresentationCloseEventHandler PresentationClose;
        public event EApplication_PresentationSaveEventHandler PresentationSave;
        public event EApplication_PresentationOpenEventHandler PresentationOpen;
        public event EApplication_NewPresentationEventHandler NewPresentation;
        public event EApplication_PresentationNewSlideEventHandler PresentationNewSlide;
        public event EApplication_WindowActivateEventHandler WindowActivate;
        public event EApplication_WindowDeactivateEventHandler WindowDeactivate;
        public event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        public event EApplication_SlideShowNextBuildEventHandler SlideShowNextBuild;
        public event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        public event EApplication_SlideShowEndEventHandler SlideShowEnd;
        public event EApplication_PresentationPrintEventHandler PresentationPrint;
        public event EApplication_SlideSelectionChangedEventHandler SlideSelectionChanged;
        public event EApplication_ColorSchemeChangedEventHandler ColorSchemeChanged;
        public event EApplication_PresentationBeforeSaveEventHandler PresentationBeforeSave;
        public event EApplication_SlideShowNextClickEventHandler SlideShowNextClick;

        internal readonly List<Presentation> presentations = new List<Presentation>();
        /// <summary>
        /// An in-process clipboard shared by the application's presentations: slide and shape
        /// copies go here, not to the Windows clipboard PowerPoint uses, so other programs neither
        /// see nor fill it.
        /// </summary>
        internal object clipboard;

        public Application()
        {
            Presentations = new Presentations(this);
            SlideShowWindows = new SlideShowWindows();
        }

        public MsoTriState Visible { get; set; }
        /// <summary>
        /// Fixed in this stub; PowerPoint reports its own installed version.
        /// </summary>
        public string Version { get { return "16.0"; } }
        public Presentations Presentations { get; private set; }
        public SlideShowWindows SlideShowWindows { get; private set; }
        public DocumentWindows Windows { get { return new DocumentWindows(this); } }

        /// <summary>The last opened presentation that has a window, as PowerPoint's active window.</summary>
        public Presentation ActivePresentation
        {
            get
            {
                for (int i = presentations.Count - 1; i >= 0; i--)
                    if (presentations[i].window != null) return presentations[i];
                throw new COMException("No presentation is currently open");
            }
        }

        public DocumentWindow ActiveWindow { get { return ActivePresentation.window; } }

        /// <summary>Brings the editing window to the front: the slide show window loses focus.</summary>
        public void Activate()
        {
            foreach (SlideShowWindow w in SlideShowWindows.windows) w.active = false;
            Presentation p = ActivePresentation;
            if (WindowActivate != null) WindowActivate(p, p.window);
        }

        internal void OnNewPresentation(Presentation p) { if (NewPresentation != null) NewPresentation(p); }
        internal void OnPresentationClose(Presentation p) { if (PresentationClose != null) PresentationClose(p); }
        internal void OnNewSlide(Slide s) { if (PresentationNewSlide != null) PresentationNewSlide(s); }
        internal void OnSlideSelectionChanged(SlideRange r) { if (SlideSelectionChanged != null) SlideSelectionChanged(r); }
        internal void OnSlideShowBegin(SlideShowWindow w) { if (SlideShowBegin != null) SlideShowBegin(w); }
        internal void OnSlideShowNextSlide(SlideShowWindow w) { if (SlideShowNextSlide != null) SlideShowNextSlide(w); }
        internal void OnSlideShowNextBuild(SlideShowWindow w) { if (SlideShowNextBuild != null) SlideShowNextBuild(w); }
        internal void OnSlideShowNextClick(SlideShowWindow w, Effect e) { if (SlideShowNextClick != null) SlideShowNextClick(w, e); }
        internal void OnSlideShowEnd(Presentation p) { if (SlideShowEnd != null) SlideShowEnd(p); }
        internal void OnWindowDeactivate(Presentation p) { if (WindowDeactivate != null) WindowDeactivate(p, p.window); }

        internal void OnSave(Presentation p)
        {
            bool cancel = false;
            // A Cancel set by a PresentationBeforeSave handler is ignored, and when called from
            // SaveAs the file is already written; in PowerPoint a true Cancel stops the save.
            if (PresentationBeforeSave != null) PresentationBeforeSave(p, ref cancel);
            if (PresentationSave != null) PresentationSave(p);
        }
    }

    public class Presentations
    {
        private readonly Application app;
        private int created;

        internal Presentations(Application app) { this.app = app; }

        public int Count { get { return app.presentations.Count; } }

        public Presentation Add(MsoTriState WithWindow)
        {
            Presentation p = new Presentation(app, "Presentation" + (++created), WithWindow == MsoTriState.msoTrue);
            app.presentations.Add(p);
            app.OnNewPresentation(p);
            return p;
        }
    }

    public class DocumentWindows
    {
        private readonly Application app;
        internal DocumentWindows(Application app) { this.app = app; }

        public int Count { get { return app.presentations.FindAll(p => p.window != null).Count; } }
    }

    public class DocumentWindow
    {
        public Selection Selection { get; } = new Selection();
    }

    /// <summary>Nothing here selects shapes (the user does that in PowerPoint), so the range is empty.</summary>
    public class Selection
    {
        internal readonly List<Shape> shapes = new List<Shape>();

        public ShapeRange ShapeRange
        {
            get
            {
                if (shapes.Count == 0) throw new COMException("Nothing appropriate is currently selected");
                return new ShapeRange(shapes);
            }
        }
    }

    public class _Presentation
    {
        internal readonly Application app;
        internal DocumentWindow window;
        internal Slide selected;

        internal _Presentation(Application app, string name, bool withWindow)
        {
            this.app = app;
            Name = name;
            if (withWindow) window = new DocumentWindow();
            Slides = new Slides((Presentation)this);
            SlideShowSettings = new SlideShowSettings((Presentation)this);
        }

        public string Name { get; private set; }
        public Slides Slides { get; private set; }
        public Tags Tags { get; } = new Tags();
        public SlideShowSettings SlideShowSettings { get; private set; }
        /// <summary>The running show's window, null when no show runs.</summary>
        public SlideShowWindow SlideShowWindow { get; internal set; }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            SaveCopyAs(FileName, FileFormat, EmbedTrueTypeFonts);
            Name = Path.GetFileName(FileName);
            app.OnSave((Presentation)this);
        }

        public void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            if (FileFormat == PpSaveAsFileType.ppSaveAsJPG) throw new COMException("The PowerPoint stand-in draws no images");
            // Every other format, template or presentation alike, is written as this stub's XML,
            // and EmbedTrueTypeFonts is ignored; PowerPoint writes its own file formats.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(FileName, settings))
            {
                w.WriteStartElement("Presentation");
                w.WriteAttributeString("Name", Name);
                Tags.Write(w);
                foreach (Slide s in Slides.list) s.Write(w);
                w.WriteEndElement();
            }
        }

        public void Close()
        {
            app.OnPresentationClose((Presentation)this);
            app.presentations.Remove((Presentation)this);
        }
    }

    public class Presentation : _Presentation
    {
        internal Presentation(Application app, string name, bool withWindow) : base(app, name, withWindow) { }
    }

    public class SlideShowSettings
    {
        private readonly Presentation pres;
        internal SlideShowSettings(Presentation pres) { this.pres = pres; }

        public MsoTriState ShowPresenterView { get; set; } = MsoTriState.msoFalse;

        /// <summary>Starts the show on the first slide: SlideShowBegin, then the first slide's events.</summary>
        public SlideShowWindow Run()
        {
            SlideShowWindow w = new SlideShowWindow(pres);
            pres.SlideShowWindow = w;
            pres.app.SlideShowWindows.windows.Add(w);
            pres.app.OnSlideShowBegin(w);
            w.View.Enter(1);
            return w;
        }
    }

    public class SlideShowWindows
    {
        internal readonly List<SlideShowWindow> windows = new List<SlideShowWindow>();

        public int Count { get { return windows.Count; } }
        public SlideShowWindow this[int index] { get { return windows[index - 1]; } }
    }

    public class SlideShowWindow
    {
        internal readonly Presentation pres;
        internal bool active = true;

        internal SlideShowWindow(Presentation pres)
        {
            this.pres = pres;
            View = new SlideShowView(this);
        }

        public SlideShowView View { get; private set; }
        public MsoTriState Active { get { return active ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        /// <summary>
        /// Always true here; PowerPoint reports false for a show run in a window.
        /// </summary>
        public MsoTriState IsFullScreen { get { return MsoTriState.msoTrue; } }

        public void Activate()
        {
            active = true;
            pres.app.OnWindowDeactivate(pres);
        }
    }

    /// <summary>
    /// The running show. On entering a slide PowerPoint raises SlideShowNextSlide and then
    /// SlideShowNextClick with the slide's first effect (null when it has none); each click that runs
    /// an on-click effect raises SlideShowNextBuild (before the effect shows) and SlideShowNextClick
    /// with that effect. A click after the last effect goes to the next slide; after the last slide it ends the show.
    /// </summary>
    public class SlideShowView
    {
        private readonly SlideShowWindow wnd;
        private int clickIndex;

        internal SlideShowView(SlideShowWindow wnd) { this.wnd = wnd; }

        public Slide Slide { get; private set; }
        public int CurrentShowPosition { get { return Slide.SlideIndex; } }

        public int GetClickIndex() { return clickIndex; }
        public int GetClickCount() { return Slide.TimeLine.MainSequence.ClickEffects().Count; }

        internal void Enter(int index)
        {
            Slide = wnd.pres.Slides.list[index - 1];
            clickIndex = 0;
            wnd.pres.app.OnSlideShowNextSlide(wnd);
            Sequence seq = Slide.TimeLine.MainSequence;
            wnd.pres.app.OnSlideShowNextClick(wnd, seq.Count > 0 ? seq[1] : null);
        }

        private void Click(int index)
        {
            clickIndex = index;
            wnd.pres.app.OnSlideShowNextBuild(wnd);
            wnd.pres.app.OnSlideShowNextClick(wnd, Slide.TimeLine.MainSequence.ClickEffects()[index - 1]);
        }

        public void Next()
        {
            if (clickIndex < GetClickCount()) Click(clickIndex + 1);
            else if (Slide.SlideIndex < wnd.pres.Slides.Count) Enter(Slide.SlideIndex + 1);
            else Exit();
        }

        public void Previous()
        {
            if (clickIndex > 0) clickIndex--;
            else if (Slide.SlideIndex > 1)
            {
                Enter(Slide.SlideIndex - 1);
                clickIndex = GetClickCount();
            }
        }

        public void GotoSlide(int Index, MsoTriState ResetSlide)
        {
            int clicks = clickIndex;
            bool same = Index == Slide.SlideIndex;
            Enter(Index);
            if (same && ResetSlide == MsoTriState.msoFalse) clickIndex = clicks;
        }

        /// <summary>Shows the slide as it is after that many clicks; going forward raises the click's events.</summary>
        public void GotoClick(int Index)
        {
            if (Index > 0 && Index <= GetClickCount()) Click(Index);
            else clickIndex = 0;
        }

        public void ResetSlideTime() { clickIndex = 0; }

        public void Exit()
        {
            Presentation p = wnd.pres;
            p.app.OnSlideShowEnd(p);
            p.SlideShowWindow = null;
            p.app.SlideShowWindows.windows.Remove(wnd);
        }
    }

    public class Slides
    {
        private readonly Presentation pres;
        internal readonly List<Slide> list = new List<Slide>();
        private int created;

        internal Slides(Presentation pres) { this.pres = pres; }

        public int Count { get { return list.Count; } }

        /// <summary>By position from 1 or by name.</summary>
        public Slide this[object index]
        {
            get
            {
                if (index is int) return list[(int)index - 1];
                foreach (Slide s in list) if (s.Name == (string)index) return s;
                throw new ArgumentException("Item " + index + " not found in the Slides collection");
            }
        }

        internal Slide Insert(int index, Slide s)
        {
            s.pres = pres;
            while (s.Name == null || list.Exists(o => o.Name == s.Name)) s.Name = "Slide" + (++created);
            // An index past the end appends the slide; PowerPoint rejects an index above Count +
            // 1.
            list.Insert(Math.Min(index, list.Count + 1) - 1, s);
            return s;
        }

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            // Layout is ignored and the slide starts with no shapes; PowerPoint adds the
            // placeholders of the layout asked for.
            Slide s = Insert(Index, new Slide());
            pres.app.OnNewSlide(s);
            return s;
        }

        public SlideRange Paste(int Index)
        {
            Slide copy = pres.app.clipboard as Slide;
            if (copy == null) throw new COMException("The clipboard holds no slide");
            return new SlideRange(Insert(Index, copy.Clone()));
        }

        /// <summary>Inserts slides SlideStart..SlideEnd (-1: to the last) of a file written by SaveAs after Index.</summary>
        public int InsertFromFile(string FileName, int Index, int SlideStart, int SlideEnd)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            XmlNodeList slides = doc.DocumentElement.SelectNodes("Slide");
            if (SlideEnd == -1) SlideEnd = slides.Count;
            for (int i = SlideStart; i <= SlideEnd; i++)
                Insert(Index + i - SlideStart + 1, Slide.Read((XmlElement)slides[i - 1]));
            return SlideEnd - SlideStart + 1;
        }
    }

    public class SlideRange
    {
        private readonly Slide slide;
        internal SlideRange(Slide slide) { this.slide = slide; }

        /// <summary>
        /// Whatever the index, the one slide comes back; PowerPoint raises an error for an index
        /// past the range.
        /// </summary>
        public Slide this[object index] { get { return slide; } }
    }

    public class _Slide
    {
        internal Presentation pres;
        internal int nextId;

        internal _Slide()
        {
            Shapes = new Shapes((Slide)this);
            TimeLine = new TimeLine();
        }

        public string Name { get; set; }
        public Shapes Shapes { get; private set; }
        public Tags Tags { get; private set; } = new Tags();
        public TimeLine TimeLine { get; private set; }
        internal string Design { get; private set; }
        public int SlideIndex { get { return pres.Slides.list.IndexOf((Slide)this) + 1; } }

        /// <summary>Selects the slide in the editor; a change of selection raises SlideSelectionChanged.</summary>
        public void Select()
        {
            if (pres.selected == this) return;
            pres.selected = (Slide)this;
            pres.app.OnSlideSelectionChanged(new SlideRange((Slide)this));
        }

        public void Copy() { pres.app.clipboard = ((Slide)this).Clone(); }

        public void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight)
        {
            throw new COMException("The PowerPoint stand-in draws no images");
        }

        /// <summary>
        /// Only the file name is kept: the file is neither read nor checked, where PowerPoint loads
        /// its design onto the slide.
        /// </summary>
        public void ApplyTemplate(string FileName) { Design = FileName; }

        internal Slide Clone()
        {
            Slide s = new Slide();
            s.Name = Name;
            s.Design = Design;
            s.Tags = Tags.Clone();
            s.nextId = nextId;
            foreach (Shape sh in Shapes.list)
            {
                Shape c = sh.Clone(s);
                c.Id = sh.Id;
                s.Shapes.list.Add(c);
            }
            foreach (Effect e in TimeLine.MainSequence.list)
                s.TimeLine.MainSequence.Add(s.Shapes.Find(e.Shape.Name), e.Timing.TriggerType, -1);
            return s;
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Slide");
            w.WriteAttributeString("Name", Name);
            if (Design != null) w.WriteAttributeString("Design", Design);
            Tags.Write(w);
            foreach (Shape sh in Shapes.list) sh.Write(w);
            foreach (Effect e in TimeLine.MainSequence.list)
            {
                w.WriteStartElement("Effect");
                w.WriteAttributeString("Shape", e.Shape.Name);
                w.WriteAttributeString("Trigger", e.Timing.TriggerType.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        internal static Slide Read(XmlElement e)
        {
            Slide s = new Slide();
            s.Name = e.GetAttribute("Name");
            if (e.HasAttribute("Design")) s.Design = e.GetAttribute("Design");
            s.Tags.Read(e);
            foreach (XmlElement x in e.SelectNodes("Shape")) s.Shapes.list.Add(Shape.Read(x, s));
            foreach (XmlElement x in e.SelectNodes("Effect"))
                s.TimeLine.MainSequence.Add(s.Shapes.Find(x.GetAttribute("Shape")),
                    (MsoAnimTriggerType)Enum.Parse(typeof(MsoAnimTriggerType), x.GetAttribute("Trigger")), -1);
            return s;
        }
    }

    public class Slide : _Slide
    {
    }

    public class Tags
    {
        private readonly List<string[]> list = new List<string[]>();

        public int Count { get { return list.Count; } }

        /// <summary>A tag that is not there reads "", as in PowerPoint. Names are kept upper case.</summary>
        public string this[string Name]
        {
            get
            {
                string[] t = list.Find(o => o[0] == Name.ToUpperInvariant());
                return t == null ? "" : t[1];
            }
        }

        public void Add(string Name, string Value)
        {
            Delete(Name);
            list.Add(new string[] { Name.ToUpperInvariant(), Value });
        }

        public void Delete(string Name) { list.RemoveAll(o => o[0] == Name.ToUpperInvariant()); }
        public string Name(int Index) { return list[Index - 1][0]; }
        public string Value(int Index) { return list[Index - 1][1]; }

        internal Tags Clone()
        {
            Tags t = new Tags();
            foreach (string[] o in list) t.list.Add((string[])o.Clone());
            return t;
        }

        internal void Write(XmlWriter w)
        {
            foreach (string[] o in list)
            {
                w.WriteStartElement("Tag");
                w.WriteAttributeString("Name", o[0]);
                w.WriteAttributeString("Value", o[1]);
                w.WriteEndElement();
            }
        }

        internal void Read(XmlElement e)
        {
            foreach (XmlElement x in e.SelectNodes("Tag")) Add(x.GetAttribute("Name"), x.GetAttribute("Value"));
        }
    }

    public class TimeLine
    {
        public Sequence MainSequence { get; } = new Sequence();
    }

    public class Sequence
    {
        internal readonly List<Effect> list = new List<Effect>();

        public int Count { get { return list.Count; } }
        public Effect this[int Index] { get { return list[Index - 1]; } }

        public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level, MsoAnimTriggerType trigger, int Index)
        {
            // effectId and Level are ignored: each effect behaves as Appear, and EffectType always
            // reports it, where PowerPoint applies the effect asked for.
            return Add(Shape, trigger, Index);
        }

        internal Effect Add(Shape shape, MsoAnimTriggerType trigger, int index)
        {
            Effect e = new Effect(this, shape, trigger);
            list.Insert(index < 1 || index > list.Count ? list.Count : index - 1, e);
            return e;
        }

        internal List<Effect> ClickEffects() { return list.FindAll(e => e.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnPageClick); }
    }

    public class Effect
    {
        private readonly Sequence seq;

        internal Effect(Sequence seq, Shape shape, MsoAnimTriggerType trigger)
        {
            this.seq = seq;
            Shape = shape;
            Timing = new Timing { TriggerType = trigger };
        }

        public Shape Shape { get; private set; }
        public Timing Timing { get; private set; }
        /// <summary>PowerPoint shows an effect under the name of its shape.</summary>
        public string DisplayName { get { return Shape.Name; } }
        public int Index { get { return seq.list.IndexOf(this) + 1; } }
        public MsoAnimEffect EffectType { get { return MsoAnimEffect.msoAnimEffectAppear; } }
        public EffectInformation EffectInformation { get; } = new EffectInformation();

        public void MoveTo(int toPos)
        {
            seq.list.Remove(this);
            seq.list.Insert(Math.Min(toPos, seq.list.Count + 1) - 1, this);
        }

        public void Delete() { seq.list.Remove(this); }
    }

    public class Timing
    {
        public MsoAnimTriggerType TriggerType { get; set; }
    }

    public class EffectInformation
    {
        /// <summary>
        /// Always none in this stub; PowerPoint reports the after effect set for the effect.
        /// </summary>
        public MsoAnimAfterEffect AfterEffect { get { return MsoAnimAfterEffect.msoAnimAfterEffectNone; } }
    }

    public class Shapes
    {
        private readonly Slide slide;
        internal readonly List<Shape> list = new List<Shape>();

        internal Shapes(Slide slide) { this.slide = slide; }

        public int Count { get { return list.Count; } }

        /// <summary>By position from 1 or by name; an unknown name throws, as in PowerPoint.</summary>
        public Shape this[object Index]
        {
            get
            {
                if (Index is int) return list[(int)Index - 1];
                Shape s = Find((string)Index);
                if (s == null) throw new ArgumentException("Item " + Index + " not found in the Shapes collection");
                return s;
            }
        }

        internal Shape Find(string name) { return list.Find(s => s.Name == name); }

        internal Shape New(MsoShapeType type, string kind, float left, float top, float width, float height)
        {
            Shape s = new Shape(slide, type, ++slide.nextId);
            s.Name = kind + " " + s.Id;
            s.Left = left; s.Top = top; s.Width = width; s.Height = height;
            list.Add(s);
            return s;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape s = New(MsoShapeType.msoTextBox, "TextBox", Left, Top, Width, Height);
            s.text = new TextState();
            s.text.Orientation = Orientation;
            s.fill.Visible = MsoTriState.msoFalse;
            return s;
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            Shape s = New(MsoShapeType.msoAutoShape, Type.ToString().Substring(8), Left, Top, Width, Height);
            s.text = new TextState();
            return s;
        }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            // LinkToFile and SaveWithDocument are ignored and the image is not read: Width and
            // Height are stored as given, so -1 does not take the picture's own size as it does in
            // PowerPoint.
            if (!File.Exists(FileName)) throw new FileNotFoundException("The specified file wasn't found", FileName);
            Shape s = New(MsoShapeType.msoPicture, "Picture", Left, Top, Width, Height);
            s.file = FileName;
            return s;
        }

        public Shape AddMediaObject(string FileName, float Left, float Top, float Width, float Height)
        {
            // The file is only checked for existence and its path kept; nothing is embedded or
            // played, unlike PowerPoint.
            if (!File.Exists(FileName)) throw new FileNotFoundException("The specified file wasn't found", FileName);
            Shape s = New(MsoShapeType.msoMedia, "Media", Left, Top, Width, Height);
            s.file = FileName;
            return s;
        }

        public Shape AddChart(Microsoft.Office.Core.XlChartType Type, float Left, float Top, float Width, float Height)
        {
            Shape s = New(MsoShapeType.msoChart, "Chart", Left, Top, Width, Height);
            s.Chart = new Chart(Type);
            return s;
        }

        /// <summary>Only MS Graph ("MSGraph.Chart") is there to embed.</summary>
        public Shape AddOLEObject(float Left, float Top, float Width, float Height, string ClassName, string FileName, MsoTriState DisplayAsIcon, string IconFileName, int IconIndex, string IconLabel, MsoTriState Link)
        {
            if (ClassName != "MSGraph.Chart") throw new COMException("No OLE server for " + ClassName);
            // FileName, the icon arguments and Link are ignored: the object is always a new empty
            // Graph chart, where PowerPoint would embed or link the given file.
            Shape s = New(MsoShapeType.msoEmbeddedOLEObject, "Object", Left, Top, Width, Height);
            s.ole = new Microsoft.Office.Interop.Graph.Chart();
            return s;
        }

        public ShapeRange Range(object Index)
        {
            List<Shape> r = new List<Shape>();
            // Index must be an array here; PowerPoint also takes a single name or position.
            foreach (object o in (object[])Index) r.Add(this[o]);
            return new ShapeRange(r);
        }

        /// <summary>Pastes the copied shapes (names kept) onto this slide.</summary>
        public ShapeRange Paste()
        {
            List<Shape> copied = slide.pres.app.clipboard as List<Shape>;
            if (copied == null) throw new COMException("The clipboard holds no shape");
            List<Shape> r = new List<Shape>();
            foreach (Shape s in copied)
            {
                Shape c = s.Clone(slide);
                c.Id = ++slide.nextId;
                list.Add(c);
                r.Add(c);
            }
            return new ShapeRange(r);
        }
    }

    public class ShapeRange
    {
        private readonly List<Shape> shapes;
        internal ShapeRange(List<Shape> shapes) { this.shapes = shapes; }

        public int Count { get { return shapes.Count; } }
        public Shape this[object Index] { get { return shapes[(int)Index - 1]; } }
        public AnimationSettings AnimationSettings { get { return new AnimationSettings(shapes); } }

        /// <summary>Makes one group shape of the range, in place of its shapes on the slide.</summary>
        public Shape Group()
        {
            Slide slide = shapes[0].slide;
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (Shape s in shapes)
            {
                left = Math.Min(left, s.Left); top = Math.Min(top, s.Top);
                right = Math.Max(right, s.Left + s.Width); bottom = Math.Max(bottom, s.Top + s.Height);
            }
            Shape g = slide.Shapes.New(MsoShapeType.msoGroup, "Group", left, top, right - left, bottom - top);
            foreach (Shape s in shapes)
            {
                slide.Shapes.list.Remove(s);
                g.items.Add(s);
            }
            return g;
        }
    }

    /// <summary>
    /// One set of formatting per shape: font, colour, bullet and paragraph settings made through
    /// any TextRange apply to the whole text, whereas PowerPoint keeps them per run and per
    /// paragraph.
    /// </summary>
    internal class TextState
    {
        public string Text = "";
        public float Size = 18;
        public MsoTriState Bold = MsoTriState.msoFalse;
        public string FontName = "Calibri";
        public int Color;
        public PpBulletType Bullet = PpBulletType.ppBulletNone;
        public MsoTriState LineRuleAfter = MsoTriState.msoTrue;
        public float SpaceAfter;
        public PpParagraphAlignment Alignment = PpParagraphAlignment.ppAlignLeft;
        public PpAutoSize AutoSize = PpAutoSize.ppAutoSizeNone;
        public MsoVerticalAnchor VerticalAnchor = MsoVerticalAnchor.msoAnchorTop;
        public MsoTextOrientation Orientation = MsoTextOrientation.msoTextOrientationHorizontal;

        public TextState Clone() { return (TextState)MemberwiseClone(); }
    }

    public class Shape
    {
        internal Slide slide;
        internal TextState text;
        internal FillFormat fill = new FillFormat();
        internal List<Shape> items = new List<Shape>();
        internal string file;
        internal object ole;
        internal Dictionary<PpMouseActivation, ActionSetting> actions = new Dictionary<PpMouseActivation, ActionSetting>();
        internal float advanceTime;
        internal PpAdvanceMode advanceMode = PpAdvanceMode.ppAdvanceOnClick;
        internal MsoTriState playOnEntry = MsoTriState.msoFalse;

        internal Shape(Slide slide, MsoShapeType type, int id)
        {
            this.slide = slide;
            Type = type;
            Id = id;
        }

        public string Name { get; set; }
        public int Id { get; internal set; }
        public MsoShapeType Type { get; private set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public Tags Tags { get; private set; } = new Tags();
        public LineFormat Line { get; private set; } = new LineFormat();
        public FillFormat Fill { get { return fill; } }
        public Chart Chart { get; internal set; }
        public MsoTriState HasChart { get { return Chart != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public MsoTriState HasTextFrame { get { return text != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public GroupShapes GroupItems { get { return new GroupShapes(items); } }
        public AnimationSettings AnimationSettings { get { return new AnimationSettings(new List<Shape> { this }); } }
        public OLEFormat OLEFormat { get { return new OLEFormat(ole); } }

        public TextFrame TextFrame
        {
            get
            {
                if (text == null) throw new COMException("This shape has no text frame");
                return new TextFrame(text);
            }
        }

        public ActionSettings ActionSettings { get { return new ActionSettings(actions); } }

        public void Copy() { slide.pres.app.clipboard = new List<Shape> { Clone(slide) }; }

        public ShapeRange Duplicate()
        {
            Shape c = Clone(slide);
            c.Id = ++slide.nextId;
            c.Left += 10; c.Top += 10;
            slide.Shapes.list.Add(c);
            return new ShapeRange(new List<Shape> { c });
        }

        public void Delete()
        {
            slide.Shapes.list.Remove(this);
            slide.TimeLine.MainSequence.list.RemoveAll(e => e.Shape == this);
        }

        internal Shape Clone(Slide to)
        {
            Shape c = (Shape)MemberwiseClone();
            c.slide = to;
            c.Tags = Tags.Clone();
            c.Line = new LineFormat { Weight = Line.Weight };
            c.fill = (FillFormat)fill.Clone();
            if (text != null) c.text = text.Clone();
            c.items = items.ConvertAll(s => s.Clone(to));
            c.actions = new Dictionary<PpMouseActivation, ActionSetting>(actions);
            if (Chart != null) c.Chart = Chart.Clone();
            return c;
        }

        /// <summary>
        /// Only these properties reach the file: rotation, line, bold, paragraph and frame
        /// settings, actions, media or picture paths and OLE contents are not written, so
        /// InsertFromFile brings them back at their defaults.
        /// </summary>
        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Shape");
            w.WriteAttributeString("Name", Name);
            w.WriteAttributeString("Type", Type.ToString());
            w.WriteAttributeString("Left", XmlConvert.ToString(Left));
            w.WriteAttributeString("Top", XmlConvert.ToString(Top));
            w.WriteAttributeString("Width", XmlConvert.ToString(Width));
            w.WriteAttributeString("Height", XmlConvert.ToString(Height));
            w.WriteAttributeString("Visible", (Visible == MsoTriState.msoTrue).ToString());
            w.WriteAttributeString("FillColor", fill.ForeColor.RGB.ToString());
            if (Chart != null) w.WriteAttributeString("ChartType", Chart.ChartType.ToString());
            if (text != null)
            {
                w.WriteAttributeString("FontColor", text.Color.ToString());
                w.WriteAttributeString("FontSize", XmlConvert.ToString(text.Size));
                w.WriteElementString("Text", text.Text);
            }
            Tags.Write(w);
            foreach (Shape s in items) s.Write(w);
            w.WriteEndElement();
        }

        internal static Shape Read(XmlElement e, Slide slide)
        {
            Shape s = new Shape(slide, (MsoShapeType)Enum.Parse(typeof(MsoShapeType), e.GetAttribute("Type")), ++slide.nextId);
            s.Name = e.GetAttribute("Name");
            s.Left = XmlConvert.ToSingle(e.GetAttribute("Left"));
            s.Top = XmlConvert.ToSingle(e.GetAttribute("Top"));
            s.Width = XmlConvert.ToSingle(e.GetAttribute("Width"));
            s.Height = XmlConvert.ToSingle(e.GetAttribute("Height"));
            s.Visible = bool.Parse(e.GetAttribute("Visible")) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            s.fill.ForeColor.RGB = int.Parse(e.GetAttribute("FillColor"));
            if (e.HasAttribute("ChartType"))
                s.Chart = new Chart((Microsoft.Office.Core.XlChartType)Enum.Parse(typeof(Microsoft.Office.Core.XlChartType), e.GetAttribute("ChartType")));
            XmlElement t = (XmlElement)e.SelectSingleNode("Text");
            if (t != null)
            {
                s.text = new TextState();
                s.text.Text = t.InnerText;
                s.text.Color = int.Parse(e.GetAttribute("FontColor"));
                s.text.Size = XmlConvert.ToSingle(e.GetAttribute("FontSize"));
            }
            s.Tags.Read(e);
            foreach (XmlElement x in e.SelectNodes("Shape")) s.items.Add(Read(x, slide));
            return s;
        }
    }

    public class GroupShapes
    {
        private readonly List<Shape> items;
        internal GroupShapes(List<Shape> items) { this.items = items; }

        public int Count { get { return items.Count; } }
        public Shape this[object Index] { get { return items[(int)Index - 1]; } }
    }

    public class OLEFormat
    {
        internal OLEFormat(object o) { Object = o; }
        public object Object { get; private set; }
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public float Transparency { get; set; }
        public ColorFormat ForeColor { get; private set; } = new ColorFormat { RGB = 0xFFFFFF };

        internal object Clone()
        {
            FillFormat f = (FillFormat)MemberwiseClone();
            f.ForeColor = new ColorFormat { RGB = ForeColor.RGB };
            return f;
        }
    }

    public class LineFormat
    {
        public float Weight { get; set; } = 0.75f;
        /// <summary>
        /// Fixed and read-only here; PowerPoint lets the dash style be set.
        /// </summary>
        public MsoLineDashStyle DashStyle { get { return MsoLineDashStyle.msoLineSolid; } }
    }

    public class ActionSettings
    {
        private readonly Dictionary<PpMouseActivation, ActionSetting> actions;
        internal ActionSettings(Dictionary<PpMouseActivation, ActionSetting> actions) { this.actions = actions; }

        public ActionSetting this[PpMouseActivation Index]
        {
            get
            {
                if (!actions.ContainsKey(Index)) actions[Index] = new ActionSetting();
                return actions[Index];
            }
        }
    }

    public class ActionSetting
    {
        public PpActionType Action { get; set; }
        public string Run { get; set; }
    }

    /// <summary>The old animation settings of shapes: Animate tells (or sets) whether they have an effect in the slide's main sequence.</summary>
    public class AnimationSettings
    {
        private readonly List<Shape> shapes;
        internal AnimationSettings(List<Shape> shapes) { this.shapes = shapes; }

        public MsoTriState Animate
        {
            get
            {
                foreach (Shape s in shapes)
                    if (!s.slide.TimeLine.MainSequence.list.Exists(e => e.Shape == s)) return MsoTriState.msoFalse;
                return MsoTriState.msoTrue;
            }
            set
            {
                foreach (Shape s in shapes)
                {
                    Sequence seq = s.slide.TimeLine.MainSequence;
                    if (value == MsoTriState.msoTrue && !seq.list.Exists(e => e.Shape == s)) seq.Add(s, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    if (value == MsoTriState.msoFalse) seq.list.RemoveAll(e => e.Shape == s);
                }
            }
        }

        /// <summary>Position among the slide's animated shapes, from 1; 0 when not animated.</summary>
        public int AnimationOrder
        {
            get { Shape s = shapes[0]; return s.slide.TimeLine.MainSequence.list.FindIndex(e => e.Shape == s) + 1; }
            set
            {
                foreach (Shape s in shapes)
                {
                    Effect e = s.slide.TimeLine.MainSequence.list.Find(o => o.Shape == s);
                    if (e != null) e.MoveTo(value);
                }
            }
        }

        public PpAdvanceMode AdvanceMode
        {
            get { return shapes[0].advanceMode; }
            set { foreach (Shape s in shapes) s.advanceMode = value; }
        }

        public float AdvanceTime
        {
            get { return shapes[0].advanceTime; }
            set { foreach (Shape s in shapes) s.advanceTime = value; }
        }

        public PpEntryEffect EntryEffect
        {
            get { return Animate == MsoTriState.msoTrue ? PpEntryEffect.ppEffectAppear : PpEntryEffect.ppEffectNone; }
            set { if (value == PpEntryEffect.ppEffectAppear) Animate = MsoTriState.msoTrue; }
        }

        public PlaySettings PlaySettings { get { return new PlaySettings(shapes[0]); } }
    }

    public class PlaySettings
    {
        private readonly Shape shape;
        internal PlaySettings(Shape shape) { this.shape = shape; }

        public MsoTriState PlayOnEntry { get { return shape.playOnEntry; } set { shape.playOnEntry = value; } }
    }

    public class TextFrame
    {
        private readonly TextState t;
        internal TextFrame(TextState t) { this.t = t; }

        public TextRange TextRange { get { return new TextRange(t); } }
        public MsoTriState HasText { get { return t.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public PpAutoSize AutoSize { get { return t.AutoSize; } set { t.AutoSize = value; } }
        public MsoVerticalAnchor VerticalAnchor { get { return t.VerticalAnchor; } set { t.VerticalAnchor = value; } }
        public MsoTextOrientation Orientation { get { return t.Orientation; } set { t.Orientation = value; } }
    }

    public class TextRange
    {
        private readonly TextState t;
        internal TextRange(TextState t) { this.t = t; }

        public string Text { get { return t.Text; } set { t.Text = value ?? ""; } }
        public Font Font { get { return new Font(t); } }
        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat(t); } }

        public TextRange InsertAfter(string NewText)
        {
            // Returns the whole text range; PowerPoint returns a range covering only the inserted
            // text.
            t.Text += NewText;
            return this;
        }
    }

    public class Font
    {
        private readonly TextState t;
        internal Font(TextState t) { this.t = t; }

        public float Size { get { return t.Size; } set { t.Size = value; } }
        public MsoTriState Bold { get { return t.Bold; } set { t.Bold = value; } }
        /// <summary>
        /// Read-only and always the default font here; PowerPoint lets the font name be set.
        /// </summary>
        public string Name { get { return t.FontName; } }
        public FontColor Color { get { return new FontColor(t); } }
    }

    public class FontColor
    {
        private readonly TextState t;
        internal FontColor(TextState t) { this.t = t; }

        public int RGB { get { return t.Color; } set { t.Color = value; } }
    }

    public class ParagraphFormat
    {
        private readonly TextState t;
        internal ParagraphFormat(TextState t) { this.t = t; }

        public BulletFormat Bullet { get { return new BulletFormat(t); } }
        public MsoTriState LineRuleAfter { get { return t.LineRuleAfter; } set { t.LineRuleAfter = value; } }
        public float SpaceAfter { get { return t.SpaceAfter; } set { t.SpaceAfter = value; } }
        public PpParagraphAlignment Alignment { get { return t.Alignment; } set { t.Alignment = value; } }
    }

    public class BulletFormat
    {
        private readonly TextState t;
        internal BulletFormat(TextState t) { this.t = t; }

        public PpBulletType Type { get { return t.Bullet; } set { t.Bullet = value; } }
    }
}
