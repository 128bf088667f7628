/*
 * Edits one ListView subitem in place: the constructor lays the text box, hidden, over the
 * subitem's bounds with its text and adds it to the list's controls, and Show reveals, focuses and
 * selects it. Enter or leaving the box raises FinishInput with the typed text, Escape drops it,
 * and either way the box takes itself out of the list and gives focus back to the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace utils
{
    /// <summary>ListViewのサブアイテムの上に重ねる入力ボックス</summary>
    public class ExListViewInputBox : TextBox
    {
        public class InputEventArgs : EventArgs
        {
            public string NewName;
        }

        public delegate void InputEventHandler(object sender, InputEventArgs e);

        /// <summary>入力が確定した(Enter・フォーカス移動)</summary>
        public event InputEventHandler FinishInput;

        private ListView _listView;
        /// <summary>
        /// Set first in Finish so it runs once: the focus moves that Finish causes, and any later
        /// Leave, call Finish again, so without it FinishInput could fire twice, and after Escape
        /// the Leave that follows would commit the text.
        /// </summary>
        private bool _bFinished = false;

        public ExListViewInputBox(ListView Arg_listView, ListViewItem Arg_item, int Arg_subItemIndex)
        {
            _listView = Arg_listView;
            Rectangle rect = Arg_item.SubItems[Arg_subItemIndex].Bounds;
            this.Bounds = rect;
            this.Text = Arg_item.SubItems[Arg_subItemIndex].Text;
            this.Visible = false;
            _listView.Controls.Add(this);
        }

        public new void Show()
        {
            this.Visible = true;
            this.Focus();
            this.SelectAll();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                Finish(true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Finish(false);
                e.Handled = true;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Finish(true);
        }

        private void Finish(bool bInput)
        {
            if (_bFinished) return;
            _bFinished = true;
            if (bInput && FinishInput != null)
            {
                InputEventArgs args = new InputEventArgs();
                args.NewName = this.Text;
                FinishInput(this, args);
            }
            _listView.Controls.Remove(this);
            _listView.Focus();
        }
    }
}
