/*
 * Drives Frm_Initial the way a user does. Open resets the test files and runs the DB setup with
 * its boxes closed, then shows the form on the chosen tab. Edit calls the list view's private
 * double-click handler through reflection at a point inside one sub-item, types into the input box
 * that opens and sends Enter to it. After button1 the tests read the INI files back through
 * Cls_ReadWriteIni to see what was saved.
 */
using System.Reflection;
using System.Windows.Forms;
using MailingDeliver;
using utils;
using Xunit;

namespace flower_assist_05.Tests
{
    public class InitialTests
    {
        static Frm_Initial Open(int tab)
        {
            TestDb.Reset();
            TestUi.CloseBoxes(() => new cls_Db_SetUp().Check_SetUp(0, 0));
            Frm_Initial form = new Frm_Initial();
            form.Show();
            ((TabControl)form.Controls["tabControl1"]).SelectedIndex = tab;
            return form;
        }

        // Double-clicks a value as the user does and types into the box that opens over it.
        static void Edit(Frm_Initial form, string listName, int row, int col, string text)
        {
            // Searching all children is needed because the lists sit inside tab pages, not
            // directly on the form.
            ListView list = (ListView)form.Controls.Find(listName, true)[0];
            // The click goes 2 pixels inside the sub-item's top-left corner so the handler's hit
            // test lands on that cell and not on its border.
            var cell = list.Items[row].SubItems[col].Bounds;
            typeof(Frm_Initial).GetMethod(listName + "_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { list, new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0) });
            // The input box is taken as the list's last child, so Edit depends on the handler
            // adding it after any other child control.
            ExListViewInputBox box = (ExListViewInputBox)list.Controls[list.Controls.Count - 1];
            // The box has to open holding the cell's current text.
            Assert.Equal(list.Items[row].SubItems[col].Text, box.Text);
            box.Text = text;
            // OnKeyDown is protected, so Enter is sent through reflection to trigger the box's
            // commit.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        static string Ini(string file, string section, string key)
        {
            // The INI files are looked up in the working folder, where TestDb.Reset and the setup
            // leave them.
            return new Cls_ReadWriteIni(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), file)).ReadIniStr(section, key);
        }

        [Fact]
        public void SelectionListEditIsWrittenBackToTheIni()
        {
            Frm_Initial form = Open(1);
            Edit(form, "listView1", 0, 2, "25");
            ((Button)form.Controls["button1"]).PerformClick();
            form.Close();
            Assert.Equal("10,25,30,50", Ini("flower_assist.ini", "PARAM", "Irisu"));
            // A second key of the same section checks that saving one edited list leaves the
            // others as they were.
            Assert.Equal("1,2,3,4,5,10", Ini("flower_assist.ini", "PARAM", "Suryo"));
        }

        [Fact]
        public void MalformedMailAddressIsWarnedAndGoodOneSaved()
        {
            Frm_Initial form = Open(2);
            ListView list = (ListView)form.Controls.Find("listView2", true)[0];
            // The row is found by its key text, so the test does not depend on the order of the
            // keys in the list.
            int row = list.Items.IndexOf(list.FindItemWithText("strToAddress"));
            var boxes = TestUi.CloseBoxes(() => Edit(form, "listView2", row, 1, "not an address"));
            Assert.Equal(new[] { "メールアドレス文字が適切ではありません" }, boxes);

            // A valid address typed into the same cell after the warning raises no box and is then
            // saved by button1.
            boxes = TestUi.CloseBoxes(() => Edit(form, "listView2", row, 1, "ichiba@example.jp"));
            Assert.Empty(boxes);
            ((Button)form.Controls["button1"]).PerformClick();
            form.Close();
            Assert.Equal("ichiba@example.jp", Ini("MailDeliver.ini", "MAIL", "strToAddress"));
            Assert.Equal("localhost", Ini("MailDeliver.ini", "MAIL", "strHost"));
        }
    }
}
