/*
 * Checks the Excel reports made from a voted session and the saved list of report types. The first
 * test votes on a three-answer question through a plugged G3 base, writes a report workbook and
 * reads its cells and colours back. It then writes two reports into one shared workbook. The
 * second test saves and reloads report types and picks one in the selection dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ExcelMgr;
using JaldaDex;
using ReplyPlusAPI;
using ReportMgr;
using ShowSessionMgr;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace EdiVote.Tests
{
    public class ReportMgrTests
    {
        [Fact]
        public void ReportOfAVotedSessionHoldsItsQuestionsCountsAndColours()
        {
            string dir = RosterTests.NewProgramFolder();
            // A serial used by no other test: Plug stores bases in one static table keyed by
            // serial and replaces an existing entry, so a shared serial would let tests take each
            // other's base.
            ReplyPlusAPIControl.Base device = ReplyPlusAPIControl.Plug("G3-0201", 7);
            Session session = RosterTests.NewSession(device, "QABV", new[] { "A", "B", "C" });
            try
            {
                // Keypads 1 to 4 vote 1, 2, 1, 1, so A has 3 of 4 votes (75%), B has 1 (25%) and C
                // none.
                RosterTests.Votes(session, device, "1", "2", "1", "1");
                string file = Path.Combine(dir, "report.xls");
                new Report().createReport(session.Data, "Votes", file);

                ExcelManager excel = new ExcelManager();
                excel.openApplication(file);
                Assert.Equal(new[] { "Votes" }, excel.GetSheetList());
                // A 4 by 4 block from row 3, column 1: the question row with its total of 4, then
                // one row per answer with its count and share.
                string[,] cells = excel.getSheetInfo("Votes", 3, 1, 4, 4);
                excel.closeApplication();
                Assert.Equal(new[,] {
                    { "Best?", "", "4", "" },
                    { "", "A", "3", "75%" },
                    { "", "B", "1", "25%" },
                    { "", "C", "0", "0%" } }, cells);
                Excel.Worksheet sheet = (Excel.Worksheet)new Excel.Application().Workbooks.Open(file).Worksheets["Votes"];
                // Answer A was marked correct when the slide was made, so its cell is green; B,
                // not correct, is red.
                Assert.Equal(ColorTranslator.ToOle(Color.FromArgb(0, 255, 0)), sheet.Cells[4, 2].Interior.Color);
                Assert.Equal(ColorTranslator.ToOle(Color.FromArgb(255, 0, 0)), sheet.Cells[5, 2].Interior.Color);

                // Reports into one workbook: a sheet per code, saved when the report is closed.
                Report shared = new Report();
                // The shared workbook is saved as Reports/S.xls, S being the session name given to
                // startSession, and the sheet made last comes first, so Second precedes First.
                shared.createReport(session.Data, "First", null, true);
                shared.createReport(session.Data, "Second", null, true);
                shared.Close();
                excel.openApplication(Path.Combine(dir, "Reports", "S.xls"));
                Assert.Equal(new[] { "Second", "First" }, excel.GetSheetList());
                Assert.Equal("Best?", excel.getCellInfo("Second", 3, 1));
                excel.closeApplication();
            }
            finally
            {
                // The session is stopped before it is closed, then the whole temporary program
                // folder is removed.
                session.stopSession();
                session.Close();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ReportTypesAreSavedAndLoadedAndOneIsPicked()
        {
            string dir = RosterTests.NewProgramFolder();
            try
            {
                ReportTypes types = new ReportTypes();
                types.ReportTypeList = new[] { new ReportType { Code = "Votes", Name = "Votes per question" }, new ReportType { Code = "Scores", Name = "Scores" } };
                // No report-type file exists in the fresh program folder before the first save.
                Assert.False(ReportTypes.Exists());
                Assert.True(ReportTypes.SaveXml(types));
                ReportType[] back = ReportTypes.LoadXml().ReportTypeList;
                Assert.Equal(new[] { "Votes", "Scores" }, Array.ConvertAll(back, t => t.Code));
                Assert.Equal("Votes per question", back[0].Name);

                using (SelectComboDlg dlg = new SelectComboDlg(Array.ConvertAll(back, t => t.Code)))
                {
                    dlg.Show();
                    ((Button)dlg.Controls["buttonOk"]).PerformClick();
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                    Assert.Equal("Votes", dlg.getSelectedValue());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
