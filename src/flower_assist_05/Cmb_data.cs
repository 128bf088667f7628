/*
 * Holds an integer ID and a name as one combo box item, with Display giving both in one string;
 * the two-argument constructor first runs the empty one, which sets 0 and an empty name.
 */
using System.Windows.Forms;

namespace flower_assist_05
{
    /// <summary>
    /// Class、ComboBox DataSorce編集アイテム
    /// </summary>
    public class Cmb_data
    {
        /// <summary>
        /// ＩＤ
        /// </summary>
        int _ID;

        /// <summary>
        /// データ名
        /// </summary>
        string _Data;

        /// <summary>
        /// 初期化
        /// </summary>
        public Cmb_data()
        {
            ID = 0;
            Data = string.Empty;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public Cmb_data(int id, string name)
            : this()
        {
            ID = id;
            Data = name;
        }

        /// <summary>
        /// ＩＤ
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// データ名
        /// </summary>
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// データ+ＩＤ　返し
        /// </summary>
        public string Display
        {
            // Name first, then ID in parentheses: ID 12 with Data "A" gives "A (12)".
            get { return string.Format("{0} ({1})", Data, ID); }
        }
    }
}
