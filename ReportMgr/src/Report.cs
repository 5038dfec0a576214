/*
 * Builds reports from a DataSession by giving a report code, an output filename and four highlight
 * colours to a ReportGenerator. Every createReport overload fills in defaults and calls the
 * five-argument version, which does nothing when code is null. In separate-workbook mode, each
 * call creates, fills and closes its own generator. In same-workbook mode, the first call creates
 * a shared generator and later calls add to it until Close releases it.
 */
using System.Drawing;
using System.Windows.Forms;
using ShowSessionMgr;

namespace ReportMgr
{
    public class Report
    {
        private Color topColor = Color.FromArgb(255, 153, 0);
        private Color centerColor = Color.FromArgb(255, 255, 0);
        private Color rightColor = Color.FromArgb(0, 255, 0);
        private Color wrongColor = Color.FromArgb(255, 0, 0);

        /// <summary>
        /// Shared across createReport calls in same-workbook mode. It is null until the first such
        /// call, and null again after Close.
        /// </summary>
        private ReportGenerator sameWorkbookGenerator;

        public int createReport(DataSession data)
        {
            return createReport(data, null);
        }

        public int createReport(DataSession data, string code)
        {
            return createReport(data, code, null);
        }

        public int createReport(DataSession data, string code, string filename)
        {
            return createReport(data, code, filename, true, false);
        }

        public int createReport(DataSession data, string code, string filename, bool sameWorkbook)
        {
            return createReport(data, code, filename, true, sameWorkbook);
        }

        public int createReport(DataSession data, string code, string filename, bool checkSecurity, bool sameWorkbook)
        {
            if (code != null)
            {
                if (sameWorkbook)
                {
                    // Only the first same-workbook call sets the filename and colours. Later calls
                    // ignore their filename until Close ends the workbook.
                    if (sameWorkbookGenerator == null)
                    {
                        sameWorkbookGenerator = new ReportGenerator();
                        sameWorkbookGenerator.SetFilename(filename);
                        setColors(sameWorkbookGenerator);
                        // The third argument to generate is false for the first report and true
                        // for each later one.
                        sameWorkbookGenerator.generate(code, data, false);
                    }
                    else
                    {
                        sameWorkbookGenerator.generate(code, data, true);
                    }
                }
                else
                {
                    ReportGenerator gen = new ReportGenerator();
                    gen.SetFilename(filename);
                    setColors(gen);
                    gen.generate(code, data);
                    // Closed straight away, so each of these calls produces a separate finished
                    // output.
                    gen.Close();
                }
            }

            return -1;
        }

        public void Close()
        {
            if (sameWorkbookGenerator != null)
            {
                sameWorkbookGenerator.Close();
                sameWorkbookGenerator = null;
            }
        }

        /// <summary>
        /// The colours are copied when a generator is created. Changing a colour property later
        /// does not affect the shared generator that is already open.
        /// </summary>
        private void setColors(ReportGenerator gen)
        {
            gen.TopColor = topColor;
            gen.CenterColor = centerColor;
            gen.RightColor = rightColor;
            gen.WrongColor = wrongColor;
        }

        public Color TopColor
        {
            set { topColor = value; }
            get { return topColor; }
        }

        public Color CenterColor
        {
            set { centerColor = value; }
            get { return centerColor; }
        }

        public Color RightColor
        {
            set { rightColor = value; }
            get { return rightColor; }
        }

        public Color WrongColor
        {
            set { wrongColor = value; }
            get { return wrongColor; }
        }
    }
}
