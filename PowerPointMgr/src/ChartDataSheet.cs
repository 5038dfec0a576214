/*
 * Wraps a chart's data sheet, from either Microsoft Graph or an Excel worksheet, behind
 * PowerPointMgrInterface.ChartDataSheet. It hands out Cells wrappers over the same backing sheet,
 * clears the sheet and reads single values as strings, switching the thread to en-US culture
 * around each COM call in the same way Cells does.
 */
using PowerPointMgrInterface;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace PowerPointMgr
{
  public class ChartDataSheet : PowerPointMgrInterface.ChartDataSheet
  {
    Microsoft.Office.Interop.Graph.DataSheet data;
    Microsoft.Office.Interop.Excel.Worksheet worksheet;
    CultureInfo oldCi;

    public ChartDataSheet(Microsoft.Office.Interop.Graph.DataSheet data)
    {
      this.data = data;
    }

    public ChartDataSheet(Microsoft.Office.Interop.Excel.Worksheet worksheet)
    {
      this.worksheet = worksheet;
    }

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

    /// <summary>
    /// A new wrapper is built on each access, but each one points at this same backing sheet, so
    /// writes through one are seen by the others.
    /// </summary>
    public PowerPointMgrInterface.Cells Cells
    {
      get
      {
        if (worksheet != null)
          return new Cells(worksheet);
        else
          return new Cells(data);
      }
    }

    public void Clear()
    {
      CultureInfoIn();

      Trace.WriteLine(">> ChartDataSheet Clear()");
      try
      {
        if (worksheet != null)
        {
          // The Excel path clears every cell of the worksheet, while the Graph path clears its
          // rows; any failure is only traced.
          worksheet.Cells.Clear();
        }
        else
        {
          data.Rows.Clear();
        }
      }
      catch (Exception)
      {
        Trace.WriteLine(">> ChartDataSheet Clear() error");
      }
      CultureInfoOut();
    }

    public string GetValue(int rowIndex, int columnIndex)
    {
      CultureInfoIn();
      string res = null;
      try
      {
        // An empty cell has a null Value2, so ToString throws, the exception is caught and null is
        // returned; a stored 2.5 comes back as "2.5" under en-US.
        if (worksheet != null)
        {
          res = ((Microsoft.Office.Interop.Excel.Range)
            worksheet.Cells[columnIndex, rowIndex]).Value2.ToString();
          Trace.WriteLine("Cells GetValue " + res);
        }
        else
        {
          res = data.Cells[rowIndex, columnIndex].Value2;
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine("GetValue error " + ex.Message);
      }
      CultureInfoOut();
      return res;
    }
  }
}
