/*
 * A DataGridView that treats Enter like Tab, moving to the next cell both while a cell is being
 * edited (dialog key path) and while it is not (grid key path); other keys get the base handling.
 * In both handlers an exception is swallowed and false is returned, so the key counts as
 * unhandled.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace flower_assist_05 {
    public class ExDataGridView : DataGridView {

        // 編集中にEnterキーが押された場合，Tabキーと同じ動作にする
        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData) {
            bool bret = false;
            try {
                if ((keyData & Keys.KeyCode) == Keys.Enter) {
                    // Passes the whole key data, so Shift+Enter moves backward as Shift+Tab does.
                    bret = this.ProcessTabKey(keyData);
                }
                else {
                    bret = base.ProcessDialogKey(keyData);
                }
            }
            catch (Exception ex) {
                string strMsg = ex.Message;
            }
            return bret;
        }

        // 編集中でないときにEnterキーが押された場合，Tabキーと同じ動作にする
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
            bool bret = false;
            try {
                if (e.KeyCode == Keys.Enter) {
                    // Only the key code is passed, without modifiers, so here Shift+Enter moves
                    // forward like plain Enter.
                    bret = this.ProcessTabKey(e.KeyCode);
                }
                else {
                    bret = base.ProcessDataGridViewKey(e);
                }
            }
            catch (Exception ex) {
                string strMsg = ex.Message;
            }
            return bret;
        }
    }
}
