/*
 * Exposes a chart data sheet as a two-index cell grid, backed either by a Microsoft Graph
 * DataSheet or by an Excel Worksheet. Each indexer access switches the thread to en-US culture
 * around the COM call and then restores the saved culture, so values turned into text during the
 * call use en-US number formatting.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointMgrInterface;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace PowerPointMgr
{
  public class Cells: PowerPointMgrInterface.Cells
  {
    Microsoft.Office.Interop.Graph.DataSheet data;
    Microsoft.Office.Interop.Excel.Worksheet worksheet;
    CultureInfo oldCi;

    public Cells (Microsoft.Office.Interop.Graph.DataSheet data)
    {
      this.data = data;
    }

    public Cells(Microsoft.Office.Interop.Excel.Worksheet worksheet)
    {
      this.worksheet = worksheet;
    }

    /// <summary>
    /// The caller's culture is saved only if none is pending, so a second call before
    /// CultureInfoOut keeps the original culture rather than en-US.
    /// </summary>
    private void CultureInfoIn()
    {
      if (oldCi == null)
        oldCi = Thread.CurrentThread.CurrentCulture;
      CultureInfo ci = new CultureInfo("en-US");
      Thread.CurrentThread.CurrentCulture = ci;
    }

    private void CultureInfoOut()
    {
      if (oldCi != null)
      {
        Thread.CurrentThread.CurrentCulture = oldCi;
        oldCi = null;
      }
    }

    public Object this[int rowIndex, int columnIndex]
    {
      get
      {
        CultureInfoIn();
        object o = null;
        // The worksheet path returns the Range object itself rather than its value; on the Graph
        // path any exception is swallowed and null is returned.
        if (worksheet != null)
          o = worksheet.Cells[columnIndex, rowIndex];
        else
          try
          {
            o = data.Cells[rowIndex, columnIndex];
          }
          catch (Exception) { }
        CultureInfoOut();
        return o;
      }
      set
      {
        CultureInfoIn();
        try
        {
          if (worksheet != null)
          {
            Microsoft.Office.Interop.Excel.Range cell =
              worksheet.Cells[columnIndex, rowIndex];
            // The stored value is read back and traced, so writing 1.5 traces "Cells SetValue 1.5"
            // under en-US.
            cell.Value2 = value;
            string val =
              ((Microsoft.Office.Interop.Excel.Range)
              worksheet.Cells[columnIndex, rowIndex]).Value2.ToString();
            Trace.WriteLine("Cells SetValue " + val);
          }
          else
            data.Cells[rowIndex, columnIndex] = value;
        }
        catch (Exception ex)
        {
          Trace.WriteLine("SetValue error " + ex.Message);
        }
        CultureInfoOut();
      }
    }
  }
}
