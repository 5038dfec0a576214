/*
 * Declares the PowerPoint object model as both sides see it, as a chain of interfaces: a
 * PowerPointMgr gives out PowerPointSlide objects, a slide's Shapes collection creates and looks
 * up PowerPointShape objects, and a shape leads on to its Tags, GroupItems, AnimationSettings and
 * chart ChartDataSheet with its Cells, while SlideShowWindows lists the running show's ShowWindow
 * objects. The enums pass animation, anchor, legend and chart choices across as plain values, and
 * several of their members are aliases sharing one number.
 */
using System;

// The contract between the renderer (PowerPointRenderer) and the PowerPoint wrapper (PowerPointMgr): every class of PowerPointMgr
// implements the type of the same name here, with the members both sides use.
namespace PowerPointMgrInterface
{
    /// <summary>
    /// Members are numbered 0 to 2 in declaration order, as are EntryEffect's two members 0 and 1.
    /// Nothing in these declarations ties those numbers to PowerPoint's own constants, so an
    /// implementation has to map them member by member rather than by a cast.
    /// </summary>
    public enum AdvanceMode { ppAdvanceOnClick, ppAdvanceOnTime, ppAdvanceModeMixed }

    public enum EntryEffect { ppEffectAppear, ppEffectMixed }

    // The renderer's names stand for the same anchors as PowerPointMgr's.
    public enum VerticalAnchor { ANCHOR_MIDDLE, ANCHOR_TOP, ANCHOR_BOTTOM, MIDDLE = ANCHOR_MIDDLE, TOP = ANCHOR_TOP, BOTTOM = ANCHOR_BOTTOM }

    /// <summary>
    /// BOT is 0 and RIGHT is 1, and xlLegendPositionBottom and LegendPositionRight are those same
    /// two values, so a switch may list only one name of each pair, and ToString on an aliased
    /// value may give either name.
    /// </summary>
    public enum ShapeLegendPosition { BOT, RIGHT, xlLegendPositionBottom = BOT, LegendPositionRight = RIGHT }

    // The renderer's names (Xl*, xl*, ChartType*, _LineMarkers) stand for the chart types PowerPointMgr maps
    // (PowerPointMgr draws ColumnStacked as clustered columns).
    public enum ShapeChartType
    {
        /// <summary>
        /// The first nineteen names get 0 to 18 in order, so PIE (2) and Pie (9) are different
        /// members, as are COLUMN_CLUSTERED (0) and ColumnStacked (8), and BAR_CLUSTERED (1) and
        /// BarClustered (5). Code testing for one of each pair does not match the other.
        /// </summary>
        COLUMN_CLUSTERED, BAR_CLUSTERED, PIE, BarStacked3D, BarClustered3D, BarClustered, BarStacked, ColumnStacked3D,
        ColumnStacked, Pie, PieExploded, Bubble, Scatter, Line, CylinderBarStacked, CylinderClu, CylinderStacked, Area3D, ConeColClus,
        /// <summary>
        /// Each alias takes its target's number: ChartTypeColumnClustered and XlColumnByClass are 8
        /// like ColumnStacked, not 0 like COLUMN_CLUSTERED, XlBarByClass is 5 and _LineMarkers is
        /// 13. Because names share values, compare values rather than the text ToString returns.
        /// </summary>
        ChartTypeColumnClustered = ColumnStacked, XlColumnByClass = ColumnStacked,
        ChartTypeBarClustered = BarClustered, XlBarClustered = BarClustered, XlBarByClass = BarClustered,
        ChartTypeStackedBarClustered = BarStacked, XlPie = Pie, XlPieExploded = PieExploded,
        XlBubble = Bubble, xlBubble = Bubble, xlXYScatter = Scatter, _LineMarkers = Line
    }

    public interface PowerPointMgr
    {
        /// <summary>
        /// Both parameters are typed Object, so the compiler checks nothing about what is passed,
        /// and the implementing class decides which types it accepts.
        /// </summary>
        void Initialization(Object listen, Object obj);
        String Version { get; }
        String PresentationName { get; }
        void AddTag(String name, String value);
        String GetTag(String name);
        void test();
        void ForceCurrentAnimationPosition();
        bool SaveAsModel(String fileName);
        bool CopySlide();
        bool PasteSlide();
        bool SaveSlide(String path);
        bool SaveSlide(String path, String filter, int width, int height);
        bool SavePresentation(String path);
        int GetNumberOfSlide();
        bool PresIsFullScreen();
        bool ShowPresenterView();
        int SlideShowActive();
        void SlideShowActivate();
        void SlideShowDesactivate();
        void UpdateChart();
        void SlideShowGotoSlide(int index, String name);
        void SlideShowViewPrevious();
        void SlideShowViewNext();
        void SlideShowResetSlideTime();
        int SlideShowClickIndex();
        int SlideShowClickCount();
        void SlideShowGotoStartClick();
        void SlideShowGotoClickCount(int index);
        void ForceSlideShowRefresh();
        PowerPointSlide GetSlide(int index);
        PowerPointSlide GetCurrentSlide();
        PowerPointSlide GetShowSlide();
        PowerPointSlide[] GetSlides();
        SlideShowWindows SlideShowWindows { get; }
        void UpdateSelectedShapeInThePresentation();
        void UpdateSelectedShapeInThePresentationNew();
        string[] CopySelectedShapeInThePresentation();
        bool PasteSelectedShapeInThePresentation(string[] list, bool show);
        void DeleteSelectedShapeInThePresentation(string[] list);
        bool SelectSlide(PowerPointSlide slide);
        void selectNextSlide();
        PowerPointSlide InsertSlide(String filename);
        bool InsertSlideFile(String path);
        PowerPointShape getShapeFromGroup(PowerPointShape sha, String name);
        /// <summary>
        /// The only member here that names a JaldaDex type: the listener's DoAction takes an action
        /// name and returns an int, so this assembly depends on JaldaDex's.
        /// </summary>
        void SetEdiVoteActionListener(JaldaDex.IEdiVoteActionListener listener);
    }

    /// <summary>
    /// A slide reaches its shapes through the Shapes collection, which also creates them, or by
    /// name through GetShape and getPageShape. Its text can be read and set by shape name without
    /// fetching the shape first.
    /// </summary>
    public interface PowerPointSlide
    {
        Shapes Shapes { get; }
        PowerPointShape GetShape(string name);
        void AddTag(String name, String value);
        Tags Tags { get; }
        string Name { get; set; }
        void AddAppearEffect(PowerPointShape shape, int index, string name);
        void DeleteAllEffets();
        void Select();
        void DeleteEffet(int index);
        string GetPageInfo();
        string getPageText(string shapeName);
        bool setPageText(string shapeName, string text);
        PowerPointShape getPageShape(string shapeName);
        bool SaveSlide(string path, string filter, int width, int height);
    }

    /// <summary>
    /// Every Add method takes left, top, width and height in that order and returns the new shape,
    /// so the caller can name or format it straight away. Group and Range take the shapes to
    /// combine as an object array.
    /// </summary>
    public interface Shapes
    {
        PowerPointShape this[string key] { get; }
        PowerPointShape this[int index] { get; }
        int Count { get; }
        PowerPointShape AddTextboxTextOrientationHorizontal(float left, float top, float width, float height);
        PowerPointShape AddTextboxTextOrientationVerticalFarEast(float left, float top, float width, float height);
        PowerPointShape AddShapeOval(float left, float top, float width, float height);
        PowerPointShape AddPicture(string picturePath, float left, float top, float width, float height);
        PowerPointShape AddChart(float left, float top, float width, float height);
        PowerPointShape AddNewChart(ShapeChartType type, float left, float top, float width, float height);
        PowerPointShape AddOLEObject(string className, float left, float top, float width, float height);
        PowerPointShape AddShapeRectangle(float left, float top, float width, float height);
        PowerPointShape AddShapeFlowChartDelay(float left, float top, float width, float height);
        PowerPointShape AddMediaObject(string path, float left, float top, float width, float height);
        PowerPointShape AddButtonActionObject(string macroName, float left, float top, float width, float height);
        PowerPointShape Group(object[] objs);
        PowerPointShapeRange Range(object[] objs);
    }

    public interface PowerPointShape
    {
        Boolean Visible { get; set; }
        String Name { get; set; }
        int Id { get; }
        float FillTransparency { get; set; }
        float LineWeight { get; set; }
        Boolean FillVisible { get; set; }
        Boolean HasTextFrame { get; }
        Boolean HasText { get; }
        Boolean HasBullet { get; }
        Boolean AutoSize { get; set; }
        float Top { get; set; }
        float Left { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        GroupItems GroupItems { get; }
        Tags Tags { get; }
        AnimationSettings AnimationSettings { get; }
        Boolean isGroup();
        float getFontSize();
        /// <summary>
        /// setText has four overloads: a single string or a list of lines, optionally with a size
        /// and a bold flag. The string-and-size overload leaves bold to the implementation.
        /// </summary>
        void setText(String[] textList, int size, Boolean bold);
        void setText(String text, int size, Boolean bold);
        void setText(String text, int size);
        void setText(String[] textList);
        void setBulletType(Boolean numbered);
        void setLineSpace(float space);
        String replaceText(String oldText, String newText);
        String getText();
        void setTextAlignCenter();
        void setTextAlignLeft();
        void setTextAlignRight();
        void SetVerticalAnchor(VerticalAnchor type);
        void SetTextOrientationVerticalFarEast();
        void Delete();
        void SetBackgroundColor(Int32 color);
        int GetBackgroundColor();
        void SetFontColor(Int32 color);
        int GetFontColor();
        void SetRotation(float rotation);
        void UpdateSpecialText(String value);
        void UpdateSpecialText(String value, String baseStr);
        Boolean setActionMacro(String macroName);
        ChartDataSheet getDataSheet();
        void SetDefaultChart();
        void SetChartType(ShapeChartType type);
        void QuitChart();
        void UpdateChart();
        void DeleteLegend();
        void SetLegend(Boolean b);
        Boolean HasLegend();
        void SetLegendPosition(ShapeLegendPosition pos);
        void SetGraphTitles(String title, String axisX, String axisY);
        int GetGraphColor(int rightAnsNum);
        void SetGraphColor(int rightAnsNum, int color);
        void SetPercentageValue(Boolean b);
        void ApplyDataLabel(bool percent, int pointCount, int seriesCount, int decimals, bool flag1, bool flag2);
        void PlaySound();
        PowerPointShape CopyShape();
        void SpecialChartDuplicate();
    }

    /// <summary>
    /// Tags hold string values by string key. Count together with Name(index) lets a caller walk
    /// every key without knowing them in advance, then read each value through the indexer.
    /// </summary>
    public interface Tags
    {
        string this[string key] { get; set; }
        void Add(string key, string value);
        int Count { get; }
        void Delete(string name);
        string Name(int index);
    }

    /// <summary>
    /// Cells gives Object access to the chart data by row and column, while GetValue returns a
    /// cell's content as a string.
    /// </summary>
    public interface ChartDataSheet
    {
        Cells Cells { get; }
        void Clear();
        string GetValue(int rowIndex, int columnIndex);
    }

    public interface Cells
    {
        Object this[int rowIndex, int columnIndex] { get; set; }
    }

    public interface GroupItems
    {
        PowerPointShape this[int index] { get; }
        int Count { get; }
    }

    public interface PowerPointShapeRange
    {
        float Count { get; }
        AnimationSettings AnimationSettings { get; }
    }

    public interface AnimationSettings
    {
        bool Animate { get; set; }
        int AnimationOrder { get; set; }
        AdvanceMode AdvanceMode { get; set; }
        float AdvanceTime { get; set; }
        EntryEffect EntryEffect { get; set; }
    }

    /// <summary>
    /// Windows are reached through the int indexer up to Count, and a ShowWindow reports only
    /// whether it is Active, so finding the active show window means checking them one by one.
    /// </summary>
    public interface SlideShowWindows
    {
        ShowWindow this[int index] { get; }
        int Count { get; }
    }

    public interface ShowWindow
    {
        bool Active { get; }
    }
}
