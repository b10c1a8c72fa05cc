// Part of the Excel stand-in: callers release Excel's COM objects in their finally blocks with
// Marshal.ReleaseComObject. This Marshal (global namespace, so it is found before the callers'
// "using System.Runtime.InteropServices") answers 0 for the stand-in's own objects, which hold no
// COM reference, and hands every other object to the runtime's Marshal.
using Microsoft.Office.Interop.Excel;

public static class Marshal
{
    public static int ReleaseComObject(object o)
    {
        if (o != null && o.GetType().Assembly == typeof(Range).Assembly) return 0;
        return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
    }

    public static int FinalReleaseComObject(object o)
    {
        if (o != null && o.GetType().Assembly == typeof(Range).Assembly) return 0;
        return System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o);
    }
}
