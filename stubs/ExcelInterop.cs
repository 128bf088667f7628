// Stand-in for Microsoft.Office.Interop.Excel (Excel's COM interop, which only drives an installed Excel).
// Only the members that ExcelOperate.cls_Excel.CopySheet2 calls; the books are .xls files read and
// written by NPOI (HSSF) through ExcelJet's helpers.
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        /// <summary>
        /// Only stored in this stub; Excel uses it to turn off its prompts.
        /// </summary>
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        /// <summary>
        /// Does nothing here, where Excel quits the application.
        /// </summary>
        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Workbooks
    {
        /// <summary>
        /// Every argument after the file name is ignored here, such as a password or read-only flag
        /// that Excel applies when opening.
        /// </summary>
        public Workbook Open(string fileName, params object[] unused)
        {
            return new Workbook(fileName);
        }
    }

    public class Workbook
    {
        readonly string _path;
        readonly HSSFWorkbook _book;

        internal Workbook(string path)
        {
            _path = path;
            _book = ExcelJet.OpenBook(path, false);
            Worksheets = new Sheets(_book);
        }

        public Sheets Worksheets { get; }
        public object ActiveSheet { get { return new Worksheet(_book.GetSheetAt(_book.ActiveSheetIndex)); } }
        public void Save() { ExcelJet.SaveBook(_book, _path); }
        // ブックはメモリに読んであるだけなので、閉じるときにすることはない（cls_Excelは保存なしで閉じる）
        public void Close(object saveChanges, object fileName, object routeWorkbook) { }
    }

    public class Sheets
    {
        readonly IWorkbook _book;
        internal Sheets(IWorkbook book) { _book = book; }
        public int Count { get { return _book.NumberOfSheets; } }
        public object this[object index]
        {
            get { return new Worksheet(index is string name ? ExcelJet.SheetOf(_book, name) : _book.GetSheetAt((int)index - 1)); }
        }
    }

    public class Worksheet
    {
        readonly ISheet _sheet;
        internal Worksheet(ISheet sheet) { _sheet = sheet; }
        IWorkbook Book { get { return _sheet.Workbook; } }
        int Index { get { return Book.GetSheetIndex(_sheet); } }

        public string Name
        {
            get { return _sheet.SheetName; }
            set { Book.SetSheetName(Index, value); }
        }

        public void Delete() { Book.RemoveSheetAt(Index); }

        // 写しはbeforeのブックのbeforeの前に入り、そのブックのアクティブシートになる
        public void Copy(object before, object after)
        {
            Worksheet at = (Worksheet)before;
            string name = _sheet.SheetName;
            for (int i = 2; at.Book.GetSheet(name) != null; i++) name = _sheet.SheetName + " (" + i + ")";
            ((HSSFSheet)_sheet).CopyTo(at.Book, name, true, true);
            int index = at.Index;
            at.Book.SetSheetOrder(name, index);
            at.Book.SetActiveSheet(index);
            at.Book.SetSelectedTab(index);
        }
    }
}
