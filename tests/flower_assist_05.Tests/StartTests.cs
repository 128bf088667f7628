/*
 * Starts the main form twice on a reset database. The first start must show exactly one set-up
 * box, leave the form visible, report the trial period and create the BAK, log and output folders.
 * The second start must show no box at all.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace flower_assist_05.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartSetsUpTheDbAndTheSecondSaysNothing()
        {
            TestDb.Reset();
            Frm_Main form = null;
            var boxes = TestUi.CloseBoxes(() => { form = new Frm_Main(); form.Show(); });
            Assert.Equal(new[] { "DB初期設定が完了しました。" }, boxes);
            Assert.True(form.Visible);
            Assert.Contains("試用期間中です。", ((StatusStrip)form.Controls["statusStrip1"]).Items[0].Text);
            foreach (string folder in new[] { "BAK", "log", "output" })
                Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, folder)));
            form.Close();

            boxes = TestUi.CloseBoxes(() => { form = new Frm_Main(); form.Show(); });
            Assert.Empty(boxes);
            form.Close();
        }
    }
}
