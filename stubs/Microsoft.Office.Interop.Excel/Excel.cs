// Stand-in for Microsoft.Office.Interop.Excel (the Excel host program's COM interop), which cannot
// run here. Only the types and members that 001, 005 and 008 call, doing the work on the workbook
// files themselves through NPOI (.xls and .xlsx). Written from the callers, not from the real API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Imitates the Excel interop objects by reading and writing workbook files through NPOI, with
    /// no Excel process behind them. Workbooks.Open loads a whole file into memory, Sheets and
    /// Worksheet wrap NPOI sheets, and every Range is a 1-based rectangle on one sheet that reads
    /// and writes NPOI cells when asked. Changes reach disk only through Save, SaveAs, or Close
    /// with SaveChanges true, and each of these rewrites the whole file.
    /// </summary>
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlEnableSelection { xlNoRestrictions = 0, xlUnlockedCells = 1, xlNoSelection = -4142 }
    public enum XlInsertShiftDirection { xlShiftToRight = -4161, xlShiftDown = -4121 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
    public enum XlHAlign { xlHAlignLeft = -4131, xlHAlignCenter = -4108, xlHAlignRight = -4152 }

    public class Application
    {
        public bool DisplayAlerts { get; set; }
        public bool EnableEvents { get; set; }
        public bool Visible { get; set; }
        /// <summary>No window exists: 0, as for a hidden instance with no window.</summary>
        public int Hwnd { get { return 0; } }
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Evaluates a formula (with or without "=") and returns its value, or its error text.</summary>
        public object Evaluate(object Name)
        {
            // The formula is evaluated in a new empty workbook, so references see no data from the
            // opened workbooks, unlike Excel, which evaluates against the active sheet. Errors
            // come back as text such as "#DIV/0!" rather than the Int32 error codes Excel returns.
            IWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            ICell cell = book.CreateSheet().CreateRow(0).CreateCell(0);
            cell.SetCellFormula(Name.ToString().TrimStart('='));
            CellValue v = book.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
            switch (v.CellType)
            {
                case CellType.Numeric: return v.NumberValue;
                case CellType.Boolean: return v.BooleanValue;
                case CellType.Error: return FormulaError.ForInt(v.ErrorValue).String;
                default: return v.StringValue;
            }
        }

        public void Quit()
        {
            Workbooks.Clear();
        }
    }

    public class ApplicationClass : Application { }

    public class Workbooks : IEnumerable
    {
        private readonly List<Workbook> books = new List<Workbook>();

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Only Filename is used here. ReadOnly, Password and the other arguments are ignored,
            // unlike Excel, which honours them.
            Workbook book = new Workbook(Filename, WorkbookFactory.Create(new MemoryStream(File.ReadAllBytes(Filename))));
            books.Add(book);
            return book;
        }

        public int Count { get { return books.Count; } }
        internal void Clear() { books.Clear(); }
        public IEnumerator GetEnumerator() { return books.GetEnumerator(); }
    }

    public class Workbook
    {
        internal readonly IWorkbook Book;
        private string path;

        internal Workbook(string path, IWorkbook book)
        {
            this.path = path;
            Book = book;
        }

        public Sheets Worksheets { get { return new Sheets(this); } }
        public Sheets Sheets { get { return new Sheets(this); } }

        public void Save()
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                Book.Write(fs, false);
        }

        public void SaveAs(object Filename = null, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            if (Filename is string name) path = name;
            Save();
        }

        /// <summary>
        /// Closing here leaves the workbook in Workbooks, unlike Excel, where a closed workbook
        /// leaves the collection. When SaveChanges is omitted, nothing is saved.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges is bool save && save)
                SaveAs(Filename);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook book;
        internal Sheets(Workbook book) { this.book = book; }

        public int Count { get { return book.Book.NumberOfSheets; } }

        /// <summary>By name, or by 1-based position.</summary>
        public dynamic this[object Index]
        {
            get
            {
                int i = Index is string name ? book.Book.GetSheetIndex(name) : Convert.ToInt32(Index) - 1;
                // An unknown name or out-of-range position throws ArgumentException here, where
                // Excel raises a COMException.
                if (i < 0 || i >= Count) throw new ArgumentException("No sheet " + Index);
                return new Worksheet(book, book.Book.GetSheetAt(i));
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return new Worksheet(book, book.Book.GetSheetAt(i));
        }
    }

    public class Worksheet
    {
        internal readonly Workbook Parent;
        internal readonly ISheet Sheet;

        internal Worksheet(Workbook parent, ISheet sheet)
        {
            Parent = parent;
            Sheet = sheet;
        }

        private int Index { get { return Parent.Book.GetSheetIndex(Sheet); } }

        public string Name { get { return Sheet.SheetName; } set { Parent.Book.SetSheetName(Index, value); } }

        public XlSheetVisibility Visible
        {
            get
            {
                if (Parent.Book.IsSheetVeryHidden(Index)) return XlSheetVisibility.xlSheetVeryHidden;
                return Parent.Book.IsSheetHidden(Index) ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVisible;
            }
            set
            {
                Parent.Book.SetSheetHidden(Index, value == XlSheetVisibility.xlSheetVisible ? SheetState.Visible
                    : value == XlSheetVisibility.xlSheetHidden ? SheetState.Hidden : SheetState.VeryHidden);
            }
        }

        public XlEnableSelection EnableSelection { get; set; }

        public void Select(object Replace = null) { Activate(); }

        public void Activate()
        {
            Parent.Book.SetActiveSheet(Index);
        }

        /// <summary>As Excel: a protected sheet opens only to its own password.</summary>
        public void Unprotect(object Password = null)
        {
            string password = Password as string ?? "";
            bool matches = Sheet is NPOI.XSSF.UserModel.XSSFSheet x ? !x.IsSheetLocked || x.ValidateSheetPassword(password)
                : !Sheet.Protect || ((NPOI.HSSF.UserModel.HSSFSheet)Sheet).Password == (short)NPOI.POIFS.Crypt.CryptoFunctions.CreateXorVerifier1(password);
            if (!matches)
                throw new System.Runtime.InteropServices.COMException("The password you supplied is not correct.");
            Sheet.ProtectSheet(null);
        }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null,
            object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null,
            object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null,
            object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null,
            object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
            // Only the password is applied. The Allow options, DrawingObjects and
            // UserInterfaceOnly are ignored, unlike Excel.
            Sheet.ProtectSheet(Password as string ?? "");
        }

        internal int MaxRows { get { return Parent.Book.SpreadsheetVersion.MaxRows; } }
        internal int MaxColumns { get { return Parent.Book.SpreadsheetVersion.MaxColumns; } }

        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }
        public Range Rows { get { return new Range(this, 1, 1, MaxRows, MaxColumns, true); } }

        /// <summary>From the first to the last row and column that hold cells; A1 on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                if (Sheet.PhysicalNumberOfRows == 0) return new Range(this, 1, 1, 1, 1);
                int firstCol = int.MaxValue, lastCol = 0;
                for (int r = Sheet.FirstRowNum; r <= Sheet.LastRowNum; r++)
                {
                    IRow row = Sheet.GetRow(r);
                    if (row == null || row.FirstCellNum < 0) continue;
                    firstCol = Math.Min(firstCol, row.FirstCellNum);
                    lastCol = Math.Max(lastCol, row.LastCellNum);
                }
                return lastCol == 0 ? new Range(this, Sheet.FirstRowNum + 1, 1, Sheet.LastRowNum + 1, 1)
                    : new Range(this, Sheet.FirstRowNum + 1, firstCol + 1, Sheet.LastRowNum + 1, lastCol);
            }
        }

        /// <summary>"C4", "C4:D7", or the two corners of the range.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            string[] parts = Cell1.ToString().Split(':');
            CellReference a = new CellReference(parts[0]);
            string other = Cell2 is string s ? s : parts.Length > 1 ? parts[1] : parts[0];
            CellReference b = new CellReference(other);
            return new Range(this, Math.Min(a.Row, b.Row) + 1, Math.Min(a.Col, b.Col) + 1,
                Math.Max(a.Row, b.Row) + 1, Math.Max(a.Col, b.Col) + 1);
        }
    }

    public class Interior
    {
        private readonly Range range;
        internal Interior(Range range) { this.range = range; }

        /// <summary>The fill's palette index, or xlColorIndexNone when the cell has no fill.</summary>
        public object ColorIndex
        {
            get
            {
                ICell cell = range.GetCell(range.Row, range.Column, false);
                if (cell == null || cell.CellStyle.FillPattern == FillPattern.NoFill)
                    return (int)XlColorIndex.xlColorIndexNone;
                // This returns NPOI's palette index, which is Excel's ColorIndex plus 7: black is
                // 8 here and 1 in Excel.
                return (int)cell.CellStyle.FillForegroundColor;
            }
        }
    }

    /// <summary>A block of cells; row and column numbers are 1-based as in Excel.</summary>
    public class Range : IEnumerable
    {
        private readonly Worksheet sheet;
        private readonly int row1, col1, row2, col2;
        private readonly bool rows;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2, bool rows = false)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.col1 = col1;
            this.row2 = row2;
            this.col2 = col2;
            this.rows = rows;
        }

        public int Row { get { return row1; } }
        public int Column { get { return col1; } }
        public Worksheet Worksheet { get { return sheet; } }
        public Range Cells { get { return new Range(sheet, row1, col1, row2, col2); } }
        public Range Rows { get { return new Range(sheet, row1, col1, row2, col2, true); } }
        public Range EntireRow { get { return new Range(sheet, row1, 1, row2, sheet.MaxColumns, true); } }
        public Interior Interior { get { return new Interior(this); } }

        /// <summary>Cells, or rows when the range was taken through Rows.</summary>
        public int Count { get { return rows ? row2 - row1 + 1 : (row2 - row1 + 1) * (col2 - col1 + 1); } }

        /// <summary>The cell at (row, column) counted from this range's top-left; the column may be letters.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return Cell(RowIndex, ColumnIndex); }
            set { Cell(RowIndex, ColumnIndex).Value2 = value is Range r ? r.Value2 : (object)value; }
        }

        private Range Cell(object rowIndex, object columnIndex)
        {
            int c = columnIndex is string letters ? CellReference.ConvertColStringToIndex(letters) + 1 : Convert.ToInt32(columnIndex);
            int r = row1 + Convert.ToInt32(rowIndex) - 1;
            c = col1 + c - 1;
            return new Range(sheet, r, c, r, c);
        }

        internal ICell GetCell(int r, int c, bool create)
        {
            IRow row = sheet.Sheet.GetRow(r - 1) ?? (create ? sheet.Sheet.CreateRow(r - 1) : null);
            if (row == null) return null;
            return row.GetCell(c - 1) ?? (create ? row.CreateCell(c - 1) : null);
        }

        private static object Read(ICell cell, bool dates)
        {
            if (cell == null) return null;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    if (dates && DateUtil.IsCellDateFormatted(cell)) return DateUtil.GetJavaDate(cell.NumericCellValue);
                    return cell.NumericCellValue;
                case CellType.String:
                    string s = cell.StringCellValue;
                    return s.Length == 0 && cell.CellType != CellType.Formula ? null : s;
                case CellType.Boolean: return cell.BooleanCellValue;
                // This gives NPOI's error code, 7 for #DIV/0!, not the Int32 value Excel returns
                // for an error cell, -2146826281 for #DIV/0!.
                case CellType.Error: return (int)cell.ErrorCellValue;
                default: return null;
            }
        }

        /// <summary>A scalar for one cell, else a 1-based object[rows, columns].</summary>
        private object ReadAll(bool dates)
        {
            if (row1 == row2 && col1 == col2) return Read(GetCell(row1, col1, false), dates);
            Array values = Array.CreateInstance(typeof(object), new[] { row2 - row1 + 1, col2 - col1 + 1 }, new[] { 1, 1 });
            for (int r = row1; r <= row2; r++)
            {
                if (sheet.Sheet.GetRow(r - 1) == null) continue;
                for (int c = col1; c <= col2; c++)
                    values.SetValue(Read(GetCell(r, c, false), dates), r - row1 + 1, c - col1 + 1);
            }
            return values;
        }

        /// <summary>Text that looks like a number is stored as a number, and text starting with "=" as a formula, as Excel does.</summary>
        private void WriteAll(object value)
        {
            for (int r = row1; r <= row2; r++)
                for (int c = col1; c <= col2; c++)
                {
                    ICell cell = GetCell(r, c, value != null);
                    if (cell == null) continue;
                    double d;
                    if (value == null) cell.SetBlank();
                    else if (value is bool b) cell.SetCellValue(b);
                    else if (value is DateTime t) cell.SetCellValue(t);
                    else if (value is string s && s.StartsWith("=") && s.Length > 1) cell.SetCellFormula(s.Substring(1));
                    else if (value is string s2 && !double.TryParse(s2, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) cell.SetCellValue(s2);
                    else cell.SetCellValue(Convert.ToDouble(value, CultureInfo.CurrentCulture));
                }
        }

        public object Value2 { get { return ReadAll(false); } set { WriteAll(value); } }
        public object Value { get { return ReadAll(true); } set { WriteAll(value); } }
        public object get_Value(object RangeValueDataType = null) { return ReadAll(true); }

        public object Text
        {
            get
            {
                ICell cell = GetCell(row1, col1, false);
                return cell == null ? "" : new DataFormatter().FormatCellValue(cell, sheet.Parent.Book.GetCreationHelper().CreateFormulaEvaluator());
            }
        }

        public object HasFormula
        {
            get
            {
                ICell cell = GetCell(row1, col1, false);
                return cell != null && cell.CellType == CellType.Formula;
            }
        }

        /// <summary>Cells without a style of their own are locked, as in a new workbook.</summary>
        public object Locked
        {
            get
            {
                ICell cell = GetCell(row1, col1, false);
                return cell == null || cell.CellStyle.IsLocked;
            }
        }

        public object Select() { sheet.Activate(); return true; }

        /// <summary>Inserts as many rows as this range has above it; only whole rows shift down.</summary>
        public object Insert(object Shift = null, object CopyOrigin = null)
        {
            int last = sheet.Sheet.LastRowNum;
            if (row1 - 1 <= last)
                sheet.Sheet.ShiftRows(row1 - 1, last, row2 - row1 + 1, true, false);
            return true;
        }

        /// <summary>Copies values, formulas and styles to the block that starts at Destination's top-left.</summary>
        public object Copy(object Destination = null)
        {
            // A null Destination fails here, unlike Excel, which copies to the clipboard when no
            // destination is given.
            Range dest = (Range)Destination;
            for (int r = row1; r <= row2; r++)
                for (int c = col1; c <= col2; c++)
                {
                    ICell from = GetCell(r, c, false);
                    ICell to = dest.GetCell(dest.row1 + r - row1, dest.col1 + c - col1, from != null);
                    if (from == null) { if (to != null) to.SetBlank(); continue; }
                    to.CellStyle = from.CellStyle;
                    if (from.CellType == CellType.Formula) to.SetCellFormula(from.CellFormula);
                    else dest.GetCellRange(to).WriteAll(Read(from, false));
                }
            return true;
        }

        private Range GetCellRange(ICell cell)
        {
            return new Range(sheet, cell.RowIndex + 1, cell.ColumnIndex + 1, cell.RowIndex + 1, cell.ColumnIndex + 1);
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = row1; r <= row2; r++)
                for (int c = col1; c <= col2; c++)
                    yield return new Range(sheet, r, c, r, c);
        }
    }
}
