/*
 * Drives the 初期設定, 年度更新, 再ＬＩＮＫ, データ一覧 and DB最適化 screens through their buttons. Show creates and
 * shows a form with any boxes closed, Click presses a button found anywhere in a form's control
 * tree and returns the box texts, and Opened picks the latest open form of a type, so a screen
 * opened by a button can be reached. Data is seeded through SlipTests.Seed and SQL, then checked
 * against t_日報入力. Dispose closes every open form; xUnit creates a new instance per test and calls
 * Dispose after each.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace flower_assist_05.Tests
{
    /// <summary>初期設定, 年度更新, 再ＬＩＮＫ, データ一覧 and DB最適化 through the menus and buttons that start them.</summary>
    public class ScreenTests : IDisposable
    {
        /// <summary>
        /// Index 1 is the back-end holding t_日報入力, whose bytes the year-end test compares with its
        /// backup.
        /// </summary>
        static readonly string[] BackEnds = { "JA_Flower21_be.mdb", "JA_Flower22_be.mdb" };
        static readonly string Bak = Path.Combine("BAK", "2025");   // 対象年度 2026 from April: the year before
        /// <summary>
        /// Built with a backslash like the other test paths, since the program's DB classes take
        /// paths in that form.
        /// </summary>
        static readonly string MainDb = Directory.GetCurrentDirectory() + @"\flower_main.mdb";

        /// <summary>
        /// OpenForms is copied first because closing a form removes it from that collection during
        /// the loop.
        /// </summary>
        public void Dispose() { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); }

        /// <summary>
        /// Searches nested controls too; indexing [0] throws if no control has the name.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        static List<string> Click(Form form, string button) { return TestUi.CloseBoxes(() => Find<Button>(form, button).PerformClick()); }

        /// <summary>
        /// Show runs inside CloseBoxes because loading a form can raise message boxes.
        /// </summary>
        static T Show<T>() where T : Form, new() { T form = new T(); TestUi.CloseBoxes(form.Show); return form; }

        /// <summary>
        /// Last picks the most recently opened form of the type and throws
        /// InvalidOperationException if none is open.
        /// </summary>
        static T Opened<T>() where T : Form { return Application.OpenForms.OfType<T>().Last(); }

        /// <summary>マスター → 初期設定.</summary>
        static Frm_Initial Initial() { Click(Show<Frm_Master>(), "btnIniSet"); return Opened<Frm_Initial>(); }

        /// <summary>
        /// Ordered by ID so the result compares directly with an expected array.
        /// </summary>
        static string[] SavedIds() { return SlipTests.Rows(new cls_AccDbAdo().GetDataTable("SELECT ID FROM t_日報入力 ORDER BY ID")); }

        /// <summary>IDs of the rows in the table the grid shows.</summary>
        static string[] Listed(Form list) { return SlipTests.Grid(list).Rows.Cast<DataRow>().Select(r => r["ID"].ToString()).ToArray(); }

        static void Exec(params string[] sqls) { foreach (string sql in sqls) Assert.True(new cls_AccDbDao().ExecSQL(MainDb, sql), sql); }

        /// <summary>
        /// Both dates are in 2026, the seeded 対象年度.
        /// </summary>
        static void Dates(Form list, int month1, int day1, int month2, int day2)
        {
            Find<DateTimePicker>(list, "dateTimePicker1").Value = new DateTime(2026, month1, day1);
            Find<DateTimePicker>(list, "dateTimePicker2").Value = new DateTime(2026, month2, day2);
        }

        /// <summary>
        /// Removing the backup folder first means any BAK\2025 seen afterwards was made by this
        /// test.
        /// </summary>
        static void NoBackup() { if (Directory.Exists(Bak)) Directory.Delete(Bak, true); }

        [Fact]
        public void InitialValuesUpdateSavesATextAYesNoCellAndAFlowerPickedInTheCombo()
        {
            SlipTests.Seed();
            // A second t_Initial row for 2025 is added so the grid has a row to delete.
            Exec("INSERT INTO t_花マスター VALUES (3, 'カーネーション')", "INSERT INTO t_花マスター VALUES (4, '百合')", "INSERT INTO t_Initial (ID, 花CD, 生産者CD, 対象年度, 年度開始月) VALUES (2, 1, 1, 2025, 4)");
            Frm_Initial form = Initial();
            DataGridView grid = Find<DataGridView>(form, "dataGridView1");
            // From column 8 on, the grid shows the three fields the setup added.
            Assert.Equal(new[] { "複数市場使用", "伝票タイトル", "備考使用" }, grid.Columns.Cast<DataGridViewColumn>().Skip(8).Select(c => c.HeaderText));

            TestUi.DeleteKey(grid, 1);
            grid[5, 0].Value = "12345";   // 口座NO, in the row being edited
            grid[8, 0].Value = true;      // 複数市場使用
            // Two updates: the deleted 2025 row and the edited first row; the saved 2026 shows the
            // remaining row is the original one.
            Assert.Equal(new[] { "DB更新しました。更新数=2" }, Click(form, "button1"));
            cls_Db_Com saved = new cls_Db_Com();
            Assert.Equal(new object[] { "12345", true, 2026 }, new object[] { saved._口座NO, saved._b複数市場使用, saved._n対象年度 });

            // a click on 花CD makes it a combo of the flowers
            typeof(Frm_Initial).GetMethod("dataGridView1_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(1, 0) });
            // The cast proves the handler put a combo cell in column 1, not only changed its
            // style.
            DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)grid[1, 0];
            Assert.Equal(grid.ColumnCount, grid.Rows[0].Cells.Count);   // in the place of the cell, not beside it
            // The combo lists each flower with "ID:name" as its display text.
            Assert.Equal(new[] { "3 3:カーネーション", "4 4:百合" }, SlipTests.Rows((DataTable)combo.DataSource));

            // the second flower picked in the combo, the cell left: a text cell holds its ID again, and 更新 saves it
            grid.CurrentCell = combo;
            grid.BeginEdit(true);
            ((ComboBox)grid.EditingControl).SelectedIndex = 1;
            // Leaving the cell turns it back into a text cell holding the picked ID 4, and the
            // focus moves to column 2.
            grid.CurrentCell = grid[2, 0];
            Assert.Equal(new object[] { 4, true, 2 }, new object[] { grid[1, 0].Value, grid[1, 0] is DataGridViewTextBoxCell, grid.CurrentCell.ColumnIndex });
            Assert.Equal(new[] { "DB更新しました。更新数=1" }, Click(form, "button1"));
            Assert.Equal(4, new cls_Db_Com()._n花CD);
        }

        [Fact]
        public void YearEndBacksUpIntoBakMovesTheLogsAndDeletesAllSlips()
        {
            // Two slips, one on each side of the April start of the fiscal year.
            SlipTests.Seed("1, #2026/03/31#, 1, 2, 10, 50", "2, #2026/04/01#, 2, 1, 10, 30");
            NoBackup();
            // Back-end two is read before the year end, so its backup must match these bytes.
            byte[] slips = File.ReadAllBytes(BackEnds[1]);
            // The backup copies from Application.StartupPath, under the test host the SDK's TestHostNetFramework
            // folder, not the working folder: the back-ends and a log go there, and are removed after the test.
            string host = Application.StartupPath;
            // Only folders not already there are recorded, so the finally block deletes nothing
            // that existed before.
            string[] made = new[] { "log", "output" }.Select(d => Path.Combine(host, d)).Where(d => !Directory.Exists(d)).ToArray();
            // put holds the two back-end copies and, at index 2, the log file.
            string[] put = BackEnds.Concat(new[] { Path.Combine("log", "year.log") }).Select(f => Path.Combine(host, f)).ToArray();
            try
            {
                foreach (string d in made) Directory.CreateDirectory(d);
                for (int i = 0; i < BackEnds.Length; i++) File.Copy(BackEnds[i], put[i], true);
                // An empty log file is enough for the year end to move it into the backup.
                File.WriteAllText(put[2], "");

                // The last box reports both the backup and the deletion of every slip.
                Assert.Equal("ファイルのバックアップに成功しました。\r\n\r\n「日報データ」を全削除しました。", Click(Initial(), "btn_YearUpDate").Last());
                Assert.Equal(slips, File.ReadAllBytes(Path.Combine(Bak, BackEnds[1])));
                Assert.True(File.Exists(Path.Combine(Bak, BackEnds[0])) && File.Exists(Path.Combine(Bak, "log", "year.log")));
                // The log is moved into the backup, not copied.
                Assert.False(File.Exists(put[2]));
                Assert.Empty(SavedIds());
            }
            finally
            {
                foreach (string f in put) File.Delete(f);
                foreach (string d in made) Directory.Delete(d, true);
            }
        }

        [Fact]
        public void YearEndWithoutSlipsStopsBeforeTheBackup()
        {
            SlipTests.Seed();
            NoBackup();
            // With no slips the year end stops with this message and never creates the backup
            // folder.
            Assert.Equal("t_日報入力にデータがありません。\r\n 処理を中断します。", Click(Initial(), "btn_YearUpDate").Last());
            Assert.False(Directory.Exists(Bak));
        }

        /// <summary>cls_File's old open of a file that is not there says it failed to start.</summary>
        [Fact]
        public void OldOpenOfAMissingFileSaysItFailedToStart()
        {
            Assert.Equal(new[] { "起動に失敗しました。" }, TestUi.CloseBoxes(() => new cls_File().DispFile_old("無い.xls")));
        }

        [Fact]
        public void ReLinkShownAfterAScreenFailsLinksTheBackEndsAgain()
        {
            SlipTests.Seed();
            dao.Database db = new dao.DBEngine().Workspaces[0].OpenDatabase(MainDb, null, null, null);
            // Links are the tables with a non-empty Connect; they are copied to a list first
            // because deleting changes TableDefs.
            foreach (dao.TableDef link in db.TableDefs.Where(t => t.Connect != "").ToList()) db.TableDefs.Delete(link.Name);   // the links are lost
            db.Close();

            Frm_Master master = Show<Frm_Master>();
            Button relink = Find<Button>(master, "btnReLink");
            // The relink button stays hidden until a screen fails on the database.
            Assert.False(relink.Visible);
            Assert.Equal("DB_エラーが発生しました。「再LINK」ボタンを押してください。", Click(master, "btnIniSet").Last());
            Assert.True(relink.Visible);
            Assert.Equal(new[] { @"[\flower_main.mdb]リンク変更が無事終了しました！" }, Click(master, "btnReLink"));
            // After the relink, 初期設定 opens without any box and reads 2026 from t_Initial.
            Assert.Empty(Click(master, "btnIniSet"));
            Assert.Equal(new[] { "2026" }, SlipTests.Rows((DataTable)Find<DataGridView>(Opened<Frm_Initial>(), "dataGridView1").DataSource, "対象年度"));
        }

        [Fact]
        public void DataListDeletesARowAndADateRangeAndFiltersByDates()
        {
            // Four slips from April 1 to May 2, IDs 1 to 4.
            SlipTests.Seed("1, #2026/04/01#, 1, 1, 10, 5", "2, #2026/04/10#, 1, 2, 10, 5", "3, #2026/04/20#, 2, 3, 10, 5", "4, #2026/05/02#, 2, 4, 10, 5");
            Click(Show<Frm_Main>(), "btnDataList");
            Frm_DataList list = Opened<Frm_DataList>();
            Assert.Equal(new[] { "1", "2", "3", "4" }, Listed(list));

            DataGridView grid = Find<DataGridView>(list, "dataGridView1");
            // Column -1 is the row header; calling the handler fills menu.ContextMenuStrip, whose
            // first item deletes.
            var menu = new DataGridViewCellContextMenuStripNeededEventArgs(-1, 1);   // a right click on the row header
            typeof(Frm_DataList).GetMethod("dataGridView1_CellContextMenuStripNeeded", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { grid, menu });
            grid.CurrentCell = grid[1, grid.NewRowIndex];   // on the new-row line: no ID to delete
            // On the new-row line the ID in the question is empty, and nothing is deleted.
            Assert.Equal(new[] { "本当に　ID=【】を 削除しますか？" }, TestUi.CloseBoxes(() => menu.ContextMenuStrip.Items[0].PerformClick()));
            Assert.Equal(new[] { "1", "2", "3", "4" }, SavedIds());
            Assert.Equal(5, grid.Rows.Count);   // all four still listed, with the new-row line

            grid.CurrentCell = grid[1, 1];
            // Row 1 holds ID 2, which is deleted once the question box is closed.
            Assert.Equal(new[] { "本当に　ID=【2】を 削除しますか？" }, TestUi.CloseBoxes(() => menu.ContextMenuStrip.Items[0].PerformClick()));
            Assert.Equal(new[] { "1", "3", "4" }, SavedIds());

            Dates(list, 4, 1, 4, 10);
            // April 1 to 10 takes slip 1, slip 2 being already gone, and the list is refreshed to
            // match the table.
            Assert.Equal(new[] { "【削除条件】 2026/04/01～2026/04/10\r\n本当に削除しますか？" }, Click(list, "btn_DbDell"));
            Assert.Equal(new[] { "3", "4" }, SavedIds());
            Assert.Equal(new[] { "3", "4" }, Listed(list));

            Dates(list, 4, 5, 4, 30);
            Click(list, "btn_DbFilter");
            // The filter only narrows the list: April 5 to 30 leaves slip 3, and slip 4 of May 2
            // drops out while staying in the table.
            Assert.Equal(new[] { "3" }, Listed(list));
        }

        /// <summary>Mono adds blank rows when the first cell is put on the new-row line: none stay in a master opened on its empty table, nor in the list emptied by データ削除.</summary>
        [Fact]
        public void EmptyMasterAndEmptiedListShowNoBlankRows()
        {
            SlipTests.Seed("1, #2026/04/01#, 1, 1, 10, 5");
            Click(Show<Frm_Master>(), "button4");
            Frm_MsHana master = Opened<Frm_MsHana>();
            // A master opened on an empty table shows only the new-row line.
            Assert.Equal(1, Find<DataGridView>(master, "dataGridView1").Rows.Count);   // the new-row line alone
            Assert.Empty(Click(master, "button1"));   // DB更新 has nothing to write

            Click(Show<Frm_Main>(), "btnDataList");
            Frm_DataList list = Opened<Frm_DataList>();
            Dates(list, 4, 1, 4, 1);
            Click(list, "btn_DbDell");
            // Deleting the only slip, of April 1, leaves the list with only its new-row line.
            Assert.Equal(1, Find<DataGridView>(list, "dataGridView1").Rows.Count);
            Assert.Empty(Listed(list));
        }

        [Fact]
        public void DbCompactShrinksTheMainDbAndTheSlipListStillOpens()
        {
            SlipTests.Seed("1, #2026/05/01#, 1, 2, 10, 50");
            Exec("CREATE TABLE t_pad (x VARCHAR(50))", "DROP TABLE t_pad");   // leaves a free page
            // The size before compacting, which has to shrink once the freed page is gone.
            long size = new FileInfo("flower_main.mdb").Length;

            Frm_Main form = Show<Frm_Main>();
            Assert.Equal(new[] { "【flower_main.mdb】のDB最適化が終了しました。" }, Click(form, "btnCompact"));
            Assert.True(new FileInfo("flower_main.mdb").Length < size);
            Assert.False(File.Exists("tmp.mdb"));
            Click(form, "btnDataList");
            // The slip list still opens on the compacted file and shows the seeded slip.
            Assert.Equal(new[] { "1" }, Listed(Opened<Frm_DataList>()));
        }
    }
}
