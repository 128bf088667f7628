// Stand-in for the Excel 8.0 driver of Microsoft Jet (OLE DB on .xls books), which Mono does not have.
// Runs on the book named by the connection's Data Source the three statement forms that
// ExcelOperate.cls_Excel sends; the books are read and written by NPOI (HSSF).
using System;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

internal static class ExcelJet
{
    static readonly Regex CreateTable = new Regex(@"^CREATE TABLE\s*(.+?)\s*\((.*)\)$", RegexOptions.IgnoreCase);
    static readonly Regex SelectInto = new Regex(@"^SELECT \* INTO \[Excel 8\.0;Database=(.+)\]\.\[(.+)\] FROM \[(.+)\]$", RegexOptions.IgnoreCase);
    static readonly Regex Select = new Regex(@"^SELECT \* FROM (.+)$", RegexOptions.IgnoreCase);

    public static int ExecuteNonQuery(string dataSource, string sql)
    {
        Match m = CreateTable.Match(sql);
        if (m.Success)
        {
            // 新しいシートの1行目に列名を書く（ブックが無ければ作る）
            HSSFWorkbook book = OpenBook(dataSource, true);
            IRow head = book.CreateSheet(m.Groups[1].Value.Trim('[', ']')).CreateRow(0);
            string[] columns = m.Groups[2].Value.Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                string column = columns[i].Trim();
                head.CreateCell(i).SetCellValue(column.Substring(0, column.LastIndexOf(' ')).Trim().Trim('[', ']'));
            }
            SaveBook(book, dataSource);
            return -1;
        }
        m = SelectInto.Match(sql);
        if (m.Success)
        {
            // シートのセルを別のブック（無ければ作る）の新しいシートへ写す
            HSSFSheet from = (HSSFSheet)SheetOf(OpenBook(dataSource, false), m.Groups[3].Value);
            string path = JetSql.FilePath(m.Groups[1].Value);
            IWorkbook to = Path.GetFullPath(path) == Path.GetFullPath(dataSource) ? from.Workbook : OpenBook(path, true);
            from.CopyTo(to, m.Groups[2].Value, false, false);
            to.SetSelectedTab(to.ActiveSheetIndex);
            SaveBook(to, path);
            return from.LastRowNum;
        }
        m = Select.Match(sql);
        if (m.Success)
        {
            SheetOf(OpenBook(dataSource, false), m.Groups[1].Value.Trim('[', ']'));
            return -1;
        }
        // Any other statement throws here, where Jet's Excel driver also runs others, such as
        // INSERT INTO a sheet.
        throw new NotSupportedException(sql);
    }

    internal static HSSFWorkbook OpenBook(string path, bool create)
    {
        if (create && !File.Exists(path)) return new HSSFWorkbook();
        using (FileStream fs = File.OpenRead(path)) return new HSSFWorkbook(fs);
    }

    internal static void SaveBook(IWorkbook book, string path)
    {
        using (FileStream fs = File.Create(path)) book.Write(fs);
    }

    internal static ISheet SheetOf(IWorkbook book, string name)
    {
        return book.GetSheet(name) ?? throw new ArgumentException("シート '" + name + "' が見つかりません。");
    }
}
