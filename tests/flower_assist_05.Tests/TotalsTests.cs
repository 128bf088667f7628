/*
 * Seeds four slips around the start of the current fiscal year, then opens the report form for
 * May. The test checks the preview's two grids: dataGridView1 holds May alone, and dataGridView2
 * holds the fiscal year from April up to May, leaving out March 31.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace flower_assist_05.Tests
{
    /// <summary>集計出力 → Frm_RepOut → 集計出力 → Frm_RepPreview.</summary>
    public class TotalsTests
    {
        [Fact]
        public void RepOutButtonShowsTheMonthAndTheFiscalYearUpToIt()
        {
            int y = DateTime.Today.Year;   // the year box offers this year and those around it
            // the fiscal year starts in April: March 31 belongs to the year before
            SlipTests.Seed("1, #" + y + "/05/10#, 1, 3, 10, 30", "2, #" + y + "/05/20#, 2, 2, 10, 20",
                           "3, #" + y + "/04/01#, 1, 1, 10, 30", "4, #" + y + "/03/31#, 1, 1, 10, 99");
            Frm_RepOut rep = new Frm_RepOut();
            rep.Show();
            ((ComboBox)rep.Controls["comboBox1"]).SelectedItem = y;
            ((ComboBox)rep.Controls["comboBox2"]).SelectedItem = "5";
            ((Button)rep.Controls["button2"]).PerformClick();

            Frm_RepPreview preview = Application.OpenForms.OfType<Frm_RepPreview>().Last();
            Assert.Equal("集計出力　" + y + "年5月", preview.Text);
            string[] cols = { "品名", "規格名", "本数", "集計金額", "平均単価" };
            // May: バラ has 3×10 = 30 本 at 30 = 900 and 菊 has 2×10 = 20 本 at 20 = 400; 平均単価 is 集計金額
            // / 本数.
            Assert.Equal(new[] { "バラ 秀 30 900 30", "菊 秀 20 400 20" }, SlipTests.Rows(SlipTests.Grid(preview), cols));
            // April 1 adds 10 バラ at 30, giving 40 本 and 1200; March 31 at 99 would raise the
            // average, so leaving it out shows as 30.
            Assert.Equal(new[] { "バラ 秀 40 1200 30", "菊 秀 20 400 20" }, SlipTests.Rows(SlipTests.Grid(preview, "dataGridView2"), cols));
            preview.Close();
            rep.Close();
        }
    }
}
