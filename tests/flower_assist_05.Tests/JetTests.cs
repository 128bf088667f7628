/*
 * Exercises the program's Access DB classes end to end. Most tests reset the files with
 * TestDb.Reset and run cls_Db_SetUp.Check_SetUp(0, 0) first. Rows go in as SQL through
 * cls_AccDbDao.ExecSQL on flower_main.mdb, and results come back as DataTables from
 * cls_AccDbAdo.GetDataTable, flattened by Rows into strings. Message boxes are captured by
 * TestUi.CloseBoxes, so their texts are part of each assertion.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace flower_assist_05.Tests
{
    /// <summary>The Access files on the Jet stand-in, through the program's DB classes.</summary>
    public class JetTests
    {
        static void Exec(params string[] sqls)
        {
            string main = Directory.GetCurrentDirectory() + @"\flower_main.mdb";
            // The SQL text is the assertion message, so a failing insert names the statement that
            // failed.
            foreach (string sql in sqls) Assert.True(new cls_AccDbDao().ExecSQL(main, sql), sql);
        }

        /// <summary>Set up, then items with 坪数 4, 0 and none, and six slips from March to May 2026.</summary>
        static void Seed()
        {
            TestDb.Reset();
            TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0));
            Exec("INSERT INTO t_品名マスター VALUES (1, 'バラ', 4)", "INSERT INTO t_品名マスター VALUES (2, '菊', 0)",
                 "INSERT INTO t_品名マスター VALUES (3, '百合', null)", "INSERT INTO t_規格名マスター (Standerd_ID, 規格名) VALUES (1, '秀')");
            // ID, 日付, 品名コード, 入数, 数量, 金額, 箱ＮＯ
            foreach (string slip in new[] { "1, #2026/03/31#, 1, 10, 1, 99, 1", "2, #2026/04/01#, 1, 10, 1, 24, 3", "3, #2026/04/20#, 1, 10, 1, 25, 2",
                                            "4, #2026/04/05#, 2, 5, 2, 10, 4", "5, #2026/04/06#, 3, 1, 1, 7, 5", "6, #2026/05/10#, 1, 10, 3, 30, 6" })
                Exec("INSERT INTO t_日報入力 (ID, 日付, 品名コード, 入数, 数量, 金額, 箱ＮＯ, 生産者コード, 規格コード) VALUES (" + slip + ", 1, 1)");
        }

        static string[] Rows(DataTable t, params string[] columns)
        {
            // Each row becomes its named columns joined by spaces; a DBNull gives an empty string,
            // so a whole table compares as one string array.
            return t.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Select(c => r[c]))).ToArray();
        }

        [Fact]
        public void SetUpLinksAndStoresTheQueriesOnce()
        {
            TestDb.Reset();
            // The first setup reports completion; a second run shows no box at all, and
            // Check_SetUp(1, 1) takes the relink path and reports it.
            Assert.Equal(new[] { "DB初期設定が完了しました。" }, TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0)));
            Assert.Empty(TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0)));
            Assert.Equal(new[] { @"[\flower_main.mdb]リンク変更が無事終了しました！" }, TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(1, 1)));

            Assert.True(new cls_AccDbDao().Check_Query_ALL());
            Assert.True(new cls_AccDbAdo().Check_ViewExist("q_日報入力_月報EXCEL"));
            cls_Db_Com com = new cls_Db_Com();   // t_Initial through its link, with the three added fields
            // The values the setup stores in t_Initial: year 2026 starting in April, both flags
            // off.
            Assert.Equal(new object[] { 2026, 4, false, false }, new object[] { com._n対象年度, com._n年度開始月, com._b複数市場使用, com._b備考使用 });
        }

        [Fact]
        public void MonthAndFiscalTotalsRoundHalfToEvenAndGiveZeroWithoutArea()
        {
            Seed();
            cls_query q = new cls_query();
            cls_AccDbAdo ado = new cls_AccDbAdo();
            string[] cols = { "品名", "本数", "集計金額", "平均単価", "坪本数", "坪金額" };

            // A slip from April 2025 must not count in April 2026 even though the month matches.
            Exec("INSERT INTO t_日報入力 (ID, 日付, 品名コード, 入数, 数量, 金額, 生産者コード, 規格コード) VALUES (7, #2025/04/15#, 1, 10, 9, 99, 1, 1)");
            // バラ in April is slips 2 and 3: 本数 = 10×1 + 10×1 = 20, 集計金額 = 240 + 250 = 490, 平均単価 =
            // 490 / 20 = 24.5 → 24, 坪本数 = 20 / 4 = 5, 坪金額 = 490 / 4 = 122.5 → 122, halves going to
            // the even number. 菊 has 坪数 0 and 百合 none, both giving 0.
            Assert.Equal(new[] { "バラ 20 490 24 5 122", "菊 10 100 10 0 0", "百合 1 7 7 0 0" }, Rows(ado.GetDataTable(q.q_日報入力_月報１(2026, 4)), cols));
            // cls_query2 must give exactly the same rows as cls_query.
            Assert.Equal(new[] { "バラ 20 490 24 5 122", "菊 10 100 10 0 0", "百合 1 7 7 0 0" }, Rows(ado.GetDataTable(new cls_query2().q_日報入力_月報１(2026, 4)), cols));
            // April 1 to May 31: the March slip belongs to the fiscal year before
            Assert.Equal("バラ 50 1390 28 12 348", Rows(ado.GetDataTable(q.q_日報入力_月報２(2026, 5)), cols)[0]);
        }

        [Fact]
        public void SlipListsTakeJetDatesAndBothWidthsOfANameAndDelete()
        {
            Seed();
            cls_query q = new cls_query();
            cls_AccDbAdo ado = new cls_AccDbAdo();
            cls_AccDbDao dao = new cls_AccDbDao();

            DataTable range = ado.GetDataTable(q.q_日報入力1(new DateTime(2026, 4, 1), new DateTime(2026, 4, 20), 0));
            // Slips dated April 1 to 20, ordered by item and, within バラ, latest first; 規格・入数 is
            // 規格コード 1 with 入数 as five digits, so 10 gives 01010 and 5 gives 01005.
            Assert.Equal(new[] { "3 01010", "2 01010", "4 01005", "5 01001" }, Rows(range, "ID", "規格・入数"));
            // q_日報入力0 takes the date as the culture's short date string; only slip 4 falls on
            // April 5.
            Assert.Equal(new[] { "4 4" }, Rows(ado.GetDataTable(q.q_日報入力0(new DateTime(2026, 4, 5).ToShortDateString(), false, false)), "ID", "箱ＮＯ"));
            // Jet #yyyy/mm/dd# literals against the stored query: slips 3, 4 and 5 fall in April 5
            // to 20.
            Assert.Equal(3, ado.GetDataTable("SELECT * FROM q_日報入力 WHERE [日付]>=#2026/04/05# AND [日付]<=#2026/04/20#").Rows.Count);

            Assert.True(ado.Delete_DataALL("t_日報入力", "[日付]>=#2026/04/01# AND [日付]<=#2026/04/30#"));
            // Deleting April leaves the March slip 1 and the May slip 6.
            Assert.Equal(2, dao.Get_RecNum("SELECT * FROM t_日報入力"));
            Assert.Empty(TestUi.CloseBoxes(() =>
            {
                // The Jet form DELETE * is accepted and reports one row affected.
                Assert.Equal(1, ado.Exec_SQL("DELETE * FROM t_日報入力 WHERE ID = 1"));
                Assert.True(ado.Delete_DataALL("t_日報入力", ""));   // 年度更新's delete
                Assert.Equal(0, dao.Get_RecNum("SELECT * FROM t_日報入力"));   // no rows: no error
            }));
        }

        [Fact]
        public void BackEndOneLinksTheSlipsOfBackEndTwoAndAFailedRelinkSaysSo()
        {
            TestDb.Reset();
            TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0));
            string be1 = Directory.GetCurrentDirectory() + @"\JA_Flower21_be.mdb";
            Assert.Empty(TestUi.CloseBoxes(() => Assert.True(new cls_AccDbDao().Link_Table_2To1(0, 0) && new cls_AccDbDao().Link_Table_2To1(0, 1))));
            dao.Database db = new dao.DBEngine().Workspaces[0].OpenDatabase(be1, null, null, null);
            Assert.Equal(10, db.TableDefs.Count(t => !t.Name.StartsWith("MSys")));   // its nine tables and the link
            // The slips table in back-end one is a link whose Connect names back-end two.
            Assert.EndsWith(@"\JA_Flower22_be.mdb", db.TableDefs["t_日報入力"].Connect);
            db.Close();

            // With Version dropped from back-end one, the relink returns false and its last box
            // reports the error.
            Assert.True(new cls_AccDbDao().ExecSQL(be1, "DROP TABLE Version"));
            Assert.Equal("リンク変更でERRが発生しました！", TestUi.CloseBoxes(() => Assert.False(new cls_AccDbDao().Link_Table(0, 1))).Last());
        }

        [Fact]
        public void AddFieldLeavesNoHandleOnTheFile()
        {
            TestDb.Reset();
            GC.Collect();
            GC.WaitForPendingFinalizers();   // handles left by earlier tests
            // Baseline of open descriptors on back-end one, taken after finalizers have run.
            int before = Handles();
            // The same MAIL field is added twice: AddField gives 1 the first time and 0 once the
            // field exists, and neither call may leave the file open.
            Assert.Empty(TestUi.CloseBoxes(() => Assert.Equal(new[] { 1, 0 }, new[] { 0, 1 }.Select(i => new cls_AddField(1, "t_Initial", "MAIL", dao.DataTypeEnum.dbText, 50, 8).AddField()))));
            Assert.Equal(before, Handles());
        }

        static int Handles()
        {
            // Lists this process's open descriptors under /proc, which exists only on Linux, and
            // counts the links that point at back-end one.
            using (Process ls = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { UseShellExecute = false, RedirectStandardOutput = true }))
                return ls.StandardOutput.ReadToEnd().Split('\n').Count(l => l.EndsWith("/JA_Flower21_be.mdb"));
        }

        [Fact]
        public void CompactKeepsLinksQueriesAndSlips()
        {
            Seed();
            // Compacting reports success, removes its tmp.mdb, and keeps the stored queries and
            // all six seeded slips.
            Assert.Equal(new[] { "【flower_main.mdb】のDB最適化が終了しました。" }, TestUi.CloseBoxes(() => Assert.True(new cls_AccDbCompact().Compact_DB(1))));
            Assert.False(File.Exists("tmp.mdb"));
            Assert.True(new cls_AccDbDao().Check_Query_ALL());
            Assert.Equal(6, new cls_AccDbDao().Get_RecNum("SELECT * FROM q_日報入力"));
        }
    }
}
