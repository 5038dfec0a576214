namespace JaldaDex
{
    /// <summary>
    /// The renderer the program uses: the slide contract plus the EdiVote type of the slide.
    /// </summary>
    public interface EdiVoteRendererInterface : SolteMexRendererInterface
    {
        EdiVoteSlideType EdiVoteSlideType { get; set; }
    }

    /// <summary>
    /// Receives the slide changes of a PowerPoint presentation and of its slide show.
    /// </summary>
    public interface PPTEventListen
    {
        void SlideShowNextSlide(string slideName);
        void SlideSelectionChanged(string slideName);
        void SlideShowNextBuild(string slideName);
    }

    /// <summary>
    /// Listens to the keyboard while a slide show runs.
    /// </summary>
    public interface PPTKeyEventListen
    {
        void startPPTKeyEventListen();
        void stopPPTKeyEventListen();
    }

    /// <summary>
    /// Runs a program action named by a PowerPoint event or a hot key.
    /// </summary>
    public interface IEdiVoteActionListener
    {
        int DoAction(string action);
    }

    public interface ILogger
    {
        string Name { get; }
        void Debug(string message);
        void Info(string message);
        void Error(string message);
        void DebugException(string message, System.Exception exception);
        void InfoException(string message, System.Exception exception);
        void ErrorException(string message, System.Exception exception);
    }

    /// <summary>
    /// A spreadsheet application holding one workbook, addressed by sheet name, row and column.
    /// </summary>
    public interface ExcelInterface
    {
        void createNewApplication();
        void openApplication(string filename);
        void loadFile(string filename);
        void saveFile();
        void saveFile(string filename);
        void closeApplication();
        bool getVisible();
        void setVisible(bool visible);
        void startWriteSession();
        void stopWriteSession();
        string[] GetSheetList();
        void createNewSheet(string sheetName);
        void clearSheet(string sheetName);
        void deleteAllButThis(string sheetName);
        string getCellInfo(string sheetName, int row, int col);
        void setCellInfo(string sheetName, int row, int col, string value);
        string[,] getSheetInfo(string sheetName, int row1, int col1, int row2, int col2);
        void setSheetInfo(string sheetName, string[,] values, int row, int col);
        void setSheetInfo(string sheetName, string[,] values, int row, int col, CellStyle style);
    }
}
