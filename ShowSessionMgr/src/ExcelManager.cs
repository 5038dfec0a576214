/*
 * Wraps one Excel application and one workbook, held in two fields. createNewApplication or
 * openApplication starts both, and loadFile opens a workbook in the running application, starting
 * one if needed. The other methods then work on them until closeApplication closes the workbook
 * without saving and quits Excel. Cells are addressed by sheet name and 1-based row and column.
 * Block reads and writes each go through one Range of the block's size rather than cell by cell.
 */
using System;
using System.Drawing;
using JaldaDex;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelMgr
{
    /// <summary>
    /// Drives one Excel workbook through the Excel object model: the session store and the
    /// roster files. Rows and columns are counted from 1; a block read or written is given by its
    /// first cell and its size in rows and columns.
    /// </summary>
    public class ExcelManager : ExcelInterface
    {
        private Excel.Application app;
        private Excel.Workbook workbook;

        public void createNewApplication()
        {
            app = new Excel.Application();
            // Without this, deleting sheets or saving over an existing file would stop at an Excel
            // confirmation dialog.
            app.DisplayAlerts = false;
            workbook = app.Workbooks.Add();
        }

        public void openApplication(string filename)
        {
            app = new Excel.Application();
            app.DisplayAlerts = false;
            workbook = app.Workbooks.Open(filename);
        }

        public void loadFile(string filename)
        {
            if (app == null)
            {
                app = new Excel.Application();
                app.DisplayAlerts = false;
            }
            // A running application is reused, so a second file opens in the same Excel instance
            // as the first.
            workbook = app.Workbooks.Open(filename);
        }

        public void saveFile()
        {
            workbook.Save();
        }

        public void saveFile(string filename)
        {
            workbook.SaveAs(filename);
        }

        public void closeApplication()
        {
            if (workbook != null)
            {
                // false discards unsaved changes, so callers must save first; both fields are
                // reset so that a repeated call skips what is already closed.
                workbook.Close(false);
                workbook = null;
            }
            if (app != null)
            {
                app.Quit();
                app = null;
            }
        }

        public bool getVisible()
        {
            return app.Visible;
        }

        public void setVisible(bool visible)
        {
            app.Visible = visible;
        }

        public void startWriteSession()
        {
            // Screen updating stays off until stopWriteSession, so the two calls belong in pairs
            // around a batch of writes.
            app.ScreenUpdating = false;
        }

        public void stopWriteSession()
        {
            app.ScreenUpdating = true;
        }

        public string[] GetSheetList()
        {
            string[] names = new string[workbook.Worksheets.Count];
            int i = 0;
            foreach (Excel.Worksheet sheet in workbook.Worksheets)
            {
                names[i++] = sheet.Name;
            }
            return names;
        }

        public void createNewSheet(string sheetName)
        {
            Excel.Worksheet sheet = workbook.Worksheets.Add();
            sheet.Name = sheetName;
        }

        public void clearSheet(string sheetName)
        {
            workbook.Worksheets[sheetName].Cells.Clear();
        }

        public void deleteAllButThis(string sheetName)
        {
            foreach (Excel.Worksheet sheet in workbook.Worksheets)
            {
                if (sheet.Name != sheetName)
                {
                    sheet.Delete();
                }
            }
        }

        public string getCellInfo(string sheetName, int row, int col)
        {
            // Value2 gives numbers as double with no date conversion; an empty cell gives null,
            // which is returned as "".
            object value = workbook.Worksheets[sheetName].Cells[row, col].Value2;
            return value == null ? "" : Convert.ToString(value);
        }

        public void setCellInfo(string sheetName, int row, int col, string value)
        {
            workbook.Worksheets[sheetName].Cells[row, col].Value2 = value;
        }

        /// <summary>
        /// The fill colour of one cell (reports colour their header, question and answer cells).
        /// </summary>
        public void setCellColor(string sheetName, int row, int col, Color color)
        {
            // Interior.Color takes an OLE colour value, which ColorTranslator.ToOle produces from
            // the System.Drawing colour.
            workbook.Worksheets[sheetName].Cells[row, col].Interior.Color = ColorTranslator.ToOle(color);
        }

        /// <summary>
        /// The rows x cols block whose first cell is (row, col), counted from 0; empty cells give "".
        /// </summary>
        public string[,] getSheetInfo(string sheetName, int row, int col, int rows, int cols)
        {
            string[,] result = new string[rows, cols];
            Excel.Worksheet sheet = workbook.Worksheets[sheetName];
            // Cells takes a 1-based row and column, so (1, 1) is A1; for example row 2, col 1,
            // rows 3, cols 2 reads A2:B4.
            object value = sheet.get_Range(sheet.Cells[row, col], sheet.Cells[row + rows - 1, col + cols - 1]).Value2;
            // A block of several cells gives an object[,], but a single cell gives its bare value,
            // so values is null for a 1x1 block.
            object[,] values = value as object[,];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Indexing starts from the array's own lower bounds, which are 1 for Excel
                    // arrays, so result[0, 0] is the block's first cell.
                    object v = values == null ? value : values[values.GetLowerBound(0) + i, values.GetLowerBound(1) + j];
                    result[i, j] = v == null ? "" : Convert.ToString(v);
                }
            }
            return result;
        }

        public void setSheetInfo(string sheetName, string[,] values, int row, int col)
        {
            setSheetInfo(sheetName, values, row, col, CellStyle.NONE);
        }

        public void setSheetInfo(string sheetName, string[,] values, int row, int col, CellStyle style)
        {
            // With zero rows or columns the range's end would fall before its start, so nothing is
            // written.
            if (values.GetLength(0) == 0 || values.GetLength(1) == 0) return;
            Excel.Worksheet sheet = workbook.Worksheets[sheetName];
            // The whole array is written in one Range assignment; for example a 2x4 array at (1,
            // 1) fills A1:D2.
            sheet.get_Range(sheet.Cells[row, col], sheet.Cells[row + values.GetLength(0) - 1, col + values.GetLength(1) - 1]).Value2 = values;
        }
    }
}
