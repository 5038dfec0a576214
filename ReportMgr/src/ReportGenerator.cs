using System;
using System.Drawing;
using System.IO;
using ExcelMgr;
using JaldaDex;
using ShowSessionMgr;

namespace ReportMgr
{
    /// <summary>
    /// Writes a report workbook of a session through Excel: one sheet per report code, with
    /// each question, its answers, their vote counts and percentages. The header rows take the
    /// top colour, the question rows the center colour, right answers the right colour and the
    /// other answers of a question that has right answers the wrong colour. The workbook is
    /// saved when the generator is closed.
    /// </summary>
    public class ReportGenerator
    {
        private string filename;
        private ExcelManager excel;

        public Color TopColor { get; set; }
        public Color CenterColor { get; set; }
        public Color RightColor { get; set; }
        public Color WrongColor { get; set; }

        /// <summary>
        /// null: the session's name in the Reports folder of the program.
        /// </summary>
        public void SetFilename(string filename)
        {
            this.filename = filename;
        }

        public bool generate(string code, DataSession data)
        {
            return generate(code, data, false);
        }

        /// <summary>
        /// append false starts a new workbook; true adds the sheet to the open one.
        /// </summary>
        public bool generate(string code, DataSession data, bool append)
        {
            if (filename == null)
            {
                string dir = Path.Combine(Config.PersonalDirectory, "Reports");
                Directory.CreateDirectory(dir);
                filename = Path.Combine(dir, data.getSessionName() + ".xls");
            }
            if (!append || excel == null)
            {
                excel = new ExcelManager();
                excel.createNewApplication();
                excel.createNewSheet(code);
                excel.deleteAllButThis(code);
            }
            else
            {
                excel.createNewSheet(code);
            }

            excel.setSheetInfo(code, new string[,] { { data.getSessionName(), code, "", "" }, { "Question", "Answer", "Votes", "%" } }, 1, 1);
            setRowColor(code, 1, TopColor);
            setRowColor(code, 2, TopColor);
            int row = 3;
            for (int n = 1; n <= data.getVoteNumber(); n++)
            {
                QuestionEntry entry = data.GetVote(n);
                if (entry == null || entry.getQuestion() == null) continue;
                Question question = entry.getQuestion();
                int total = entry.getValidVoteNumber();
                excel.setSheetInfo(code, new string[,] { { question.getText(), "", "" + total, "" } }, row, 1);
                setRowColor(code, row, CenterColor);
                row++;
                bool withRight = question.getRightAnswerNumbers().Length > 0;
                for (int a = 1; a <= question.getAnswerCount(); a++)
                {
                    Answer answer = question.getAnswer(a);
                    int count = entry.getValidVote("" + a);
                    int percent = total == 0 ? 0 : (int)Math.Round(100.0 * count / total);
                    excel.setSheetInfo(code, new string[,] { { "", answer.getText(), "" + count, percent + "%" } }, row, 1);
                    if (answer.isRight())
                        excel.setCellColor(code, row, 2, RightColor);
                    else if (withRight)
                        excel.setCellColor(code, row, 2, WrongColor);
                    row++;
                }
            }
            return true;
        }

        public void Close()
        {
            if (excel == null) return;
            excel.saveFile(filename);
            excel.closeApplication();
            excel = null;
        }

        private void setRowColor(string sheet, int row, Color color)
        {
            for (int col = 1; col <= 4; col++)
                excel.setCellColor(sheet, row, col, color);
        }
    }
}
