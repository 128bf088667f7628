using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace flower_assist_05.Tests
{
    /// <summary>マスター → 品名, 規格, 市場 and 花マスター.</summary>
    public class MasterTests
    {
        /// <summary>The master behind Frm_Master's button, opened as the program does; boxes are the texts shown while it opened.</summary>
        static Form Open(string button, out List<string> boxes)
        {
            Frm_Master menu = new Frm_Master();
            menu.Show();
            boxes = TestUi.CloseBoxes(() => ((Button)menu.Controls.Find(button, true)[0]).PerformClick());
            menu.Close();
            return Application.OpenForms.Cast<Form>().Last();
        }

        static void SetUp()
        {
            TestDb.Reset();
            TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0));
        }

        static DataGridView Grid(Form form) { return (DataGridView)form.Controls["dataGridView1"]; }

        static List<string> Click(Form form, string button) { return TestUi.CloseBoxes(() => ((Button)form.Controls[button]).PerformClick()); }

        static string[] Saved(string table, string columns)
        {
            return SlipTests.Rows(new cls_AccDbAdo().GetDataTable("SELECT " + columns + " FROM " + table + " ORDER BY 1"));
        }

        /// <summary>Types into a cell as the user does; the row stays in edit.</summary>
        static void Type(DataGridView grid, string column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
        }

        /// <summary>行追加 three times, listed in the grid; a name typed into the first row and saved by DB更新, then the other two rows selected and deleted by 行削除, the last one in the grid and by DB更新.</summary>
        static void AddEditDelete(string button, string table, string key, string name)
        {
            SetUp();
            Form form = Open(button, out List<string> boxes);
            Assert.Equal("「" + table + "」で最大ＩＤが取得できません。", boxes.Last());   // an empty table
            for (int i = 0; i < 3; i++)
                Assert.Equal(new[] { "本当に追加しますか？", "DB追加しました。" }, Click(form, "button3"));
            Assert.Equal(new[] { "1", "2", "3" }, Saved(table, key));
            DataGridView grid = Grid(form);
            Assert.Equal(new object[] { 1, 2, 3, null }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            Type(grid, name, 0, "秀品");
            grid.CurrentCell = grid[name, 3];   // Enter in the last row: Mono adds blank rows on the new-row line
            Assert.Equal(new[] { "DB更新しました。更新数=1" }, Click(form, "button1"));
            Assert.Equal(new object[] { 1, 2, 3, null }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

            grid.CurrentCell = grid[name, 3];
            grid.ClearSelection();
            grid.Rows[3].Selected = true;   // the blank row that Mono added
            Assert.Equal(new[] { "本当に削除しますか？" }, Click(form, "button2"));

            grid.ClearSelection();
            grid.Rows[1].Selected = grid.Rows[2].Selected = true;
            Assert.Equal(new[] { "本当に削除しますか？", "DB削除しました。削除数=2" }, Click(form, "button2"));
            Assert.Equal(new[] { "1 秀品" }, Saved(table, key + ", " + name));

            TestUi.DeleteKey(grid, 0);
            Assert.Equal(new[] { "DB更新しました。更新数=1" }, Click(form, "button1"));
            Assert.Empty(Saved(table, key));
            form.Close();
        }

        [Fact]
        public void ItemMaster() { AddEditDelete("button1", "t_品名マスター", "Item_ID", "品名"); }

        [Fact]
        public void GradeMaster() { AddEditDelete("button2", "t_規格名マスター", "Standerd_ID", "規格名"); }

        [Fact]
        public void MarketMaster() { AddEditDelete("button3", "t_市場マスター", "市場コード", "市場名"); }

        [Fact]
        public void FlowerMaster() { AddEditDelete("button4", "t_花マスター", "Flower_ID", "花名"); }

        /// <summary>市場マスター opened twice, with one market added between: MAIL is added on the first opening only.</summary>
        static Form MarketOpenedTwice()
        {
            SetUp();
            Form form = Open("button3", out List<string> boxes);
            Assert.Equal(new[] { "Field追加しました", "「t_市場マスター」で最大ＩＤが取得できません。" }, boxes);
            Click(form, "button3");
            form.Close();
            form = Open("button3", out boxes);
            Assert.Empty(boxes);
            Assert.Equal("MAIL", Grid(form).Columns[8].Name);
            Assert.Equal(9, new cls_AccDbAdo().GetDataTable("SELECT * FROM t_市場マスター").Columns.Count);
            return form;
        }

        [Fact]
        public void MarketMasterAddsTheMailColumnOnce() { MarketOpenedTwice().Close(); }

        [Fact]
        public void MarketMasterRefusesAMalformedMail()
        {
            Form form = MarketOpenedTwice();
            DataGridView grid = Grid(form);
            Type(grid, "MAIL", 0, "not an address");
            Assert.Equal(new[] { "メールアドレス文字が適切ではありません" }, TestUi.CloseBoxes(() => grid.CurrentCell = grid[1, 0]));
            Assert.Equal(8, grid.CurrentCell.ColumnIndex);   // the cell keeps the focus
            form.Close();
        }
    }
}
