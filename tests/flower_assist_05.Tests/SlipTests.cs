/*
 * Drives the slip entry form through its buttons and grid against a freshly reset database, then
 * checks both the bound grid and what was written to t_日報入力. Seed rebuilds the back end and runs
 * the set-up with its boxes closed. It then inserts fixed masters and the given slips. Open,
 * AddRow, Add and Save press the form's controls the way a user would. Rows flattens a table to
 * one space-joined line per row, so whole results compare as string arrays. Each test calls Seed
 * before opening any form.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace flower_assist_05.Tests
{
    /// <summary>伝票入力 → F_MonThCalendar → 伝票入力 → Frm_DataInputEx.</summary>
    public class SlipTests
    {
        /// <summary>
        /// The date every slip form is opened on; seeded slips on other dates are expected to stay
        /// out of the grid.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 5, 1);

        /// <summary>Set up, two items, one grade, a market and the given slips (ID, 日付, 品名コード, 数量, 入数, 金額).</summary>
        internal static void Seed(params string[] slips)
        {
            TestDb.Reset();
            // Runs between Reset and the inserts, with each box it shows answered OK; Exec then
            // writes through flower_main.mdb, which Reset deleted.
            TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0));
            // Each slip string fills the first six values and 規格コード and 生産者コード are fixed at 1, so
            // "7, #2026/04/30#, 1, 9, 10, 50" becomes VALUES (7, #2026/04/30#, 1, 9, 10, 50, 1,
            // 1).
            foreach (string sql in new[] { "INSERT INTO t_品名マスター VALUES (1, 'バラ', 4)", "INSERT INTO t_品名マスター VALUES (2, '菊', 0)",
                                           "INSERT INTO t_規格名マスター (Standerd_ID, 規格名) VALUES (1, '秀')", "INSERT INTO t_市場マスター (市場コード, 市場名) VALUES (2, '大阪')" }
                                  .Concat(slips.Select(s => "INSERT INTO t_日報入力 (ID, 日付, 品名コード, 数量, 入数, 金額, 規格コード, 生産者コード) VALUES (" + s + ", 1, 1)")))
                Exec(sql);
        }

        /// <summary>
        /// Fails the test, with the SQL as its message, when ExecSQL returns false.
        /// </summary>
        static void Exec(string sql) { Assert.True(new cls_AccDbDao().ExecSQL(Directory.GetCurrentDirectory() + @"\flower_main.mdb", sql), sql); }

        static Frm_DataInputEx Open()
        {
            Frm_DataInputEx form = new Frm_DataInputEx();
            // The date filter is set before Show; the tests expect only slips dated Day in the
            // grid.
            form.set_dateFilter(Day);
            form.Show();
            return form;
        }

        static DataGridView View(Form form, string name = "dataGridView1") { return (DataGridView)form.Controls[name]; }

        /// <summary>
        /// The DataSource is cast, not copied, so edits to the returned table reach the form's
        /// data, as the second test relies on.
        /// </summary>
        internal static DataTable Grid(Form form, string name = "dataGridView1") { return (DataTable)View(form, name).DataSource; }

        /// <summary>
        /// Relies on 行追加 making the new row the current one.
        /// </summary>
        static DataGridViewRow AddRow(Form form) { ((Button)form.Controls["btn_RowAdd"]).PerformClick(); return View(form).CurrentRow; }

        /// <summary>行追加, then the values entered into the new row's cells.</summary>
        static void Add(Form form, int item, int count)
        {
            DataGridViewRow r = AddRow(form);
            r.Cells["品名コード"].Value = item; r.Cells["規格コード"].Value = 1; r.Cells["入数"].Value = 10; r.Cells["数量"].Value = count; r.Cells["金額"].Value = 50;
        }

        static void Save(Form form) { ((Button)form.Controls["btn_DbUpdate"]).PerformClick(); }

        /// <summary>The rows of these columns (all when none are named), each as one line.</summary>
        internal static string[] Rows(DataTable t, params string[] columns)
        {
            // With no names, ToTable keeps every column; ItemArray joined by spaces gives lines
            // such as "1 バラ".
            return t.DefaultView.ToTable(false, columns).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }

        static string[] Saved(string columns)
        {
            // ORDER BY ID keeps the expected arrays in a fixed order.
            return Rows(new cls_AccDbAdo().GetDataTable("SELECT " + columns + " FROM t_日報入力 ORDER BY ID"));
        }

        [Fact]
        public void CalendarDateOpensTheSlipsAndDbUpdateSavesNewOnes()
        {
            // Slip 7 is dated April 30, so it should not be listed, yet it makes 7 the highest ID.
            Seed("7, #2026/04/30#, 1, 9, 10, 50");
            F_MonThCalendar cal = new F_MonThCalendar();
            cal.Show();
            ((MonthCalendar)cal.Controls["monthCalendar1"]).SetDate(Day);
            ((Button)cal.Controls["button2"]).PerformClick();
            Frm_DataInputEx form = Application.OpenForms.OfType<Frm_DataInputEx>().Last();
            Assert.Equal("伝票入力　" + Day.ToShortDateString(), form.Text);
            Assert.Empty(Grid(form).Rows);   // the slip of April 30 is not listed
            Assert.Equal(new object[] { 10, 20, 30, 50 }, ((DataGridViewComboBoxColumn)View(form).Columns["入数"]).Items.Cast<object>());   // the ini's Irisu

            Add(form, 1, 3);
            Add(form, 2, 1);
            Save(form);

            // The seeded ID 7 is the maximum, so the first new row gets 8.
            Assert.Equal(8, Grid(form).Rows[0]["ID"]);   // the highest ID plus one
            Assert.Equal(new[] { "バラ 秀 3", "菊 秀 1" }, Rows(Grid(form), "品名", "規格名", "数量"));
            Assert.Equal("【DB更新しました。更新数=2】", ((StatusStrip)form.Controls["statusStrip1"]).Items[0].Text);
            // In Access Format, mm is the month; the new rows show 生産者コード 1 although Add never
            // sets it.
            Assert.Equal(new[] { "2026/04/30 1", "2026/05/01 1", "2026/05/01 1" }, Saved("Format(日付, 'yyyy/mm/dd'), 生産者コード"));
            form.Close();
            cal.Close();
        }

        [Fact]
        public void ChangedRowIsUpdatedRowDeleteAsksFirstAndABlankNewRowIsNotWritten()
        {
            Seed("1, #2026/05/01#, 1, 2, 10, 50", "2, #2026/05/01#, 2, 5, 10, 50");
            Frm_DataInputEx form = Open();
            DataTable t = Grid(form);
            t.Rows[0]["数量"] = 4;
            // A blank row left empty; the saved IDs below show it is not written.
            AddRow(form);
            Save(form);
            Assert.Equal(new[] { "1 4", "2 5" }, Saved("ID, 数量"));

            View(form).ClearSelection();
            View(form).Rows[1].Selected = true;
            Button del = (Button)form.Controls["btn_RowDel"];
            // Cancel on the confirmation must leave both rows in the table.
            Assert.Equal(new[] { "本当に　ID=【2】を 削除しますか？" }, TestUi.CloseBoxes(() => del.PerformClick(), DialogResult.Cancel));
            Assert.Equal(2, Saved("ID").Length);
            TestUi.CloseBoxes(() => del.PerformClick());
            Assert.Equal(new[] { "1 バラ" }, Rows(Grid(form), "ID", "品名"));
            Assert.Equal(new[] { "1" }, Saved("ID"));
            form.Close();
        }

        [Fact]
        public void MarketAndRemarkAreShownAndSavedWhenSetOn()
        {
            Seed();
            // Must come before the UPDATE, which sets those fields.
            new cls_Db_Com();   // adds the two fields to t_Initial
            Exec("UPDATE t_Initial SET 複数市場使用 = True, 備考使用 = True");
            Frm_DataInputEx form = Open();
            Add(form, 1, 2);
            View(form).CurrentRow.Cells["市場コード"].Value = 2;
            View(form).CurrentRow.Cells["備考"].Value = "朝市";
            Save(form);
            // 市場コード 2 shows as 大阪 from the seeded market master.
            Assert.Equal(new[] { "1 大阪 朝市" }, Rows(Grid(form), "ID", "市場名", "備考"));
            Assert.Equal(new[] { "2 朝市" }, Saved("市場コード, 備考"));
            form.Close();
        }
    }
}
