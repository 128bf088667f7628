/*
 * Tests the trial handling of Frm_ID_Licence. As the second test shows, the trial is judged by the
 * last access time of the output folder: a fresh folder leaves 60 days, and one set 61 days back
 * gives Lisence_Ok -1 and a warning box. A trial user who types an ID and presses set still ends
 * with ID guest and an empty KEY in the INI.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MailingDeliver;
using Xunit;

namespace flower_assist_05.Tests
{
    public class LicenceTests
    {
        static string Ini { get { return Path.Combine(Directory.GetCurrentDirectory(), "flower_assist.ini"); } }

        [Fact]
        public void TrialUserGetsNoKeyFromSet()
        {
            TestDb.Reset();
            Directory.CreateDirectory("output");
            Frm_ID_Licence form = new Frm_ID_Licence();
            Assert.Equal(0, form.Lisence_Ok);
            Assert.Contains("残期間は60日", form._MsgTryal);

            form.Show();
            Button set = (Button)form.Controls["button1"];
            ((TextBox)form.Controls["txt_ID"]).Text = "d1234f";
            TestUi.CloseBoxes(() => set.PerformClick());
            form.Close();

            Cls_ReadWriteIni ini = new Cls_ReadWriteIni(Ini);
            Assert.Equal("guest", ini.ReadIniStr("LISENCE", "ID"));
            Assert.Equal("", ini.ReadIniStr("LISENCE", "KEY"));
        }

        [Fact]
        public void TrialOverStopsTheProgram()
        {
            TestDb.Reset();
            Directory.CreateDirectory("output");
            // Sixty-one days back is one past the 60-day trial.
            Directory.SetLastAccessTime("output", DateTime.Now.AddDays(-61));
            try
            {
                Frm_ID_Licence form = null;
                var boxes = TestUi.CloseBoxes(() => form = new Frm_ID_Licence());
                Assert.Equal(-1, form.Lisence_Ok);
                Assert.StartsWith("試用期間を過ぎているか", boxes[0]);
            }
            finally
            {
                // The access time is restored even when an assertion fails, so later tests see a
                // trial in progress again.
                Directory.SetLastAccessTime("output", DateTime.Now);
            }
        }
    }
}
