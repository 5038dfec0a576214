namespace ReportMgr
{
    /// <summary>
    /// One entry of the report-type list (ReportTypes): the code passed to Report.createReport
    /// and the name shown for it.
    /// </summary>
    public class ReportType
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
