/*
 * Answers the modal message boxes shown by the code under test. A WinForms timer ticks on the UI
 * thread, so its handler still runs inside a box's message loop while action is blocked. It reads
 * each visible MessageBoxForm's private msgbox_text by reflection and closes the box by setting
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace flower_assist_05.Tests
{
    /// <summary>Answers the message boxes that the code under test shows, and keeps their texts.</summary>
    static class TestUi
    {
        public static List<string> CloseBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // The timer is disposed once action returns, so boxes shown later are not answered.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    // Copied to a list because closing boxes may change Application.OpenForms
                    // during the loop.
                    foreach (Form form in new List<Form>(OpenForms()))
                    {
                        // Boxes are matched by type name only.
                        if (form.GetType().Name != "MessageBoxForm" || !form.Visible) continue;
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add((string)text.GetValue(form));
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>The Delete key pressed on this row, selected alone.</summary>
        public static void DeleteKey(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            // ProcessDeleteKey is non-public, so it is invoked by reflection to act as the Delete
            // key on the selected row.
            typeof(DataGridView).GetMethod("ProcessDeleteKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { Keys.Delete });
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }
    }
}
