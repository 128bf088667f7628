/*
 * Tests cls_Excel on real .xls files in a fresh temporary folder. A sheet with a two-column header
 * row is created in one book, looked up by name, then copied within and between books. Each book
 * is read back with NPOI to check the sheet order and that every sheet kept the header. A missing
 * sheet gives -1 and a message box, whose text is captured by TestUi.CloseBoxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExcelOperate;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace flower_assist_05.Tests
{
    public class ExcelTests
    {
        [Fact]
        public void SheetIsMadeCheckedAndCopiedIntoOtherBooks()
        {
            // The GUID in "N" format is 32 hex digits without hyphens, so each run writes into its
            // own folder and never meets books left by another run.
            string dir = Path.Combine(Path.GetTempPath(), "excel" + Guid.NewGuid().ToString("N"));
            string book1 = Path.Combine(dir, "出荷.xls"), book2 = Path.Combine(dir, "控え.xls");
            cls_Excel excel = new cls_Excel(dir);
            excel.ConnectExcelData(book1);
            excel.CreateSheet("伝票", new[] { "品名", "本数" });
            Assert.Equal(1, excel.CheckSheet("伝票"));
            int missing = 0;
            Assert.Equal(new[] { "シート '無い' が見つかりません。" }, TestUi.CloseBoxes(() => missing = excel.CheckSheet("無い")));
            Assert.Equal(-1, missing);

            Assert.Equal(1, excel.CopySheet(book2, "伝票", "写し"));
            Assert.Equal(1, excel.CopySheet2(book1, "伝票", book2, "控え"));

            Assert.Equal(new[] { "伝票" }, Sheets(book1));
            Assert.Equal(new[] { "控え", "写し" }, Sheets(book2));

            // コピー先の最後のシートと同名なら、それを消して置き換える
            int copied = 0;
            Assert.Empty(TestUi.CloseBoxes(() => copied = excel.CopySheet2(book1, "伝票", book2, "写し")));
            Assert.Equal(1, copied);
            Assert.Equal(new[] { "写し", "控え" }, Sheets(book2));
        }

        // シート名を順に返す（どのシートも1行目が列名であること）
        static List<string> Sheets(string path)
        {
            IWorkbook book;
            // HSSFWorkbook reads the whole stream in its constructor, so the file can be closed
            // before the sheets are walked.
            using (FileStream fs = File.OpenRead(path)) book = new HSSFWorkbook(fs);
            List<string> names = new List<string>();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                IRow head = book.GetSheetAt(i).GetRow(0);
                // Copies must carry the header row too, so a copy that lost row 0 fails here
                // rather than only in the name list.
                Assert.Equal(new[] { "品名", "本数" }, new[] { head.GetCell(0).StringCellValue, head.GetCell(1).StringCellValue });
                names.Add(book.GetSheetAt(i).SheetName);
            }
            return names;
        }
    }
}
