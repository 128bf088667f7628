/*
 * Draws a combo box whose drop-down list shows several columns per item, taking each column's text
 * by reflection from a named public property of the item. ComboBoxColumnData holds per-column
 * widths, paddings and property names in parallel arrays kept the same length by ColumnCount.
 * OnDrawItem is only raised when the control is set to an owner-draw mode, so the caller must set
 * DrawMode and fill ColumnData. The edit area shows a single value, the DisplayMember property or
 * else column 0, while list entries are drawn column by column with gray separators.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace flower_assist_05
{
    #region ComboBoxの拡張クラス

    //ComboBoxの拡張クラス
    public class ExMultiColumnComboBox : ComboBox
    {
        #region プロパティ
        /// <summary>
        /// 複数列のアイテムデータを取得/設定する
        /// </summary>
        [Browsable(false), DefaultValue(typeof(ComboBoxColumnData), null)]
        public ComboBoxColumnData ColumnData { get; set; }
        #endregion

        #region 独自処理
        #region 描画イベント
        /// <summary>
        /// 指定したデータ位置を描画するイベント
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 is raised when there is no item to draw, such as an empty selection.
            if (e.Index == -1)
                return;

            //選択されたアイテムを描画する場合、
            //テキスト項目の背景をシステムから指定された色で描画する
            if (!this.Enabled)
            {
                //無効化は背景色をそのままグレーアウトにして表示する
            }
            //選択されている場合は、描画する
            else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The state's back color already reflects selection, so both branches fill with
                // it.
                using (SolidBrush brush = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }
            //選択されていない場合は、テキストの背景に背景色を指定する
            else
            {
                using (SolidBrush brush = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }

            //アイテムのデータを取得する
            object item = this.Items[e.Index];
            // A null item has no properties to read, so only the background is drawn.
            if (item == null)
                return;

            // ComboBoxEdit marks the edit area, which shows one value rather than all columns.
            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.LineAlignment = StringAlignment.Center;

                    if (this.ColumnData == null)
                    {
                        using (SolidBrush brushForeColor = this.CreateForeBlush(e))
                        {
                            e.Graphics.DrawString(item.ToString(), e.Font, brushForeColor, e.Bounds, sf);
                        }
                    }
                    else
                    {
                        using (SolidBrush brushForeColor = this.CreateForeBlush(e))
                        {
                            // With no DisplayMember the edit area shows the property named for
                            // column 0.
                            if (this.DisplayMember == string.Empty)
                            {
                                e.Graphics.DrawString(this.ColumnData.DisplayValue(item, 0), e.Font, brushForeColor, e.Bounds, sf);
                            }
                            else
                            {
                                e.Graphics.DrawString(this.ColumnData.DisplayValue(item, this.DisplayMember), e.Font, brushForeColor, e.Bounds, sf);
                            }
                        }
                    }
                }
            }
            else
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.LineAlignment = StringAlignment.Center;

                    if (this.ColumnData == null)
                    {
                        using (SolidBrush brushForeColor = this.CreateForeBlush(e))
                        {
                            e.Graphics.DrawString(item.ToString(), e.Font, brushForeColor, e.Bounds, sf);
                        }
                    }
                    else
                    {
                        // x starts at the item's left edge and moves right by each column's width.
                        int x = e.Bounds.X;
                        for (int i = 0; i <= this.ColumnData.ColumnCount - 1; i++)
                        {
                            //列の描画範囲を指定する
                            Rectangle r = new Rectangle(x, e.Bounds.Y, this.ColumnData.Width[i], e.Bounds.Height);

                            //文字列は範囲を指定して描画する
                            Padding p = this.ColumnData.Padding[i];
                            // Padding shrinks the text area, e.g. a column 80 wide with left and
                            // right padding 2 leaves 76 for the text.
                            r = new Rectangle(r.X + p.Left, r.Y + p.Top, r.Width - p.Left - p.Right, r.Height - p.Top - p.Bottom);

                            using (SolidBrush brushForeColor = this.CreateForeBlush(e))
                            {
                                e.Graphics.DrawString(this.ColumnData.DisplayValue(item, i), e.Font, brushForeColor, r, sf);
                            }

                            //最後の列以外は右側に区切りの線を引く
                            if (i < this.ColumnData.ColumnCount - 1)
                            {
                                // At x 0 and width 80 the separator is drawn at 79, just inside
                                // the column, and the next column starts at 80.
                                int div = x + this.ColumnData.Width[i] - 1;
                                e.Graphics.DrawLine(System.Drawing.Pens.Gray, div, e.Bounds.Y, div, e.Bounds.Bottom);
                            }

                            //次の描画位置は列の幅を足した位置にする
                            x += this.ColumnData.Width[i];
                        }
                    }
                }
            }

            //フォーカスされている場合にフォーカスの矩形を表示する
            e.DrawFocusRectangle();

            //親クラスの処理を呼び出す
            base.OnDrawItem(e);

        }

        /// <summary>
        /// 文字色を描画するブラシを生成する
        /// </summary>
        private SolidBrush CreateForeBlush(DrawItemEventArgs e)
        {
            // The caller disposes the returned brush; disabled controls draw text in the system
            // gray.
            if (this.Enabled)
            {
                return new SolidBrush(e.ForeColor);
            }
            else
            {
                return new SolidBrush(SystemColors.GrayText);
            }
        }
        #endregion
        #endregion
    }
    #endregion

    #region ComboBox複数列データクラス
    /// <summary>
    /// ComboBoxの複数列のアイテムデータ
    /// </summary>
    public class ComboBoxColumnData
    {
        #region プロパティの定義
        private int _ColumnCount;
        private int[] _Width;
        private Padding[] _Padding;
        private string[] _DisplayName;
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ComboBoxColumnData()
        {
            // _ColumnCount is already 0, so the setter returns early and the arrays are created
            // explicitly below.
            this.ColumnCount = 0;
            _Width = new int[0];
            _Padding = new Padding[0];
            _DisplayName = new string[0];
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="columnCount">指定した数で、列数を初期化します</param>
        public ComboBoxColumnData(int columnCount)
            : this()
        {
            // Resizes the three arrays to columnCount entries, left as 0, empty padding and null
            // names until set.
            this.ColumnCount = columnCount;
        }
        #endregion
        #region 公開メソッド
        /// <summary>
        /// コレクション要素の数を取得する
        /// ※要素の数を変更すると、 _width、_padding、_displayNameの要素数も迫従して変更する
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return _ColumnCount;
            }
            set
            {
                // Setting the same count leaves the arrays untouched.
                if (_ColumnCount == value)
                    return;

                _ColumnCount = value;
                // Array.Resize keeps existing entries up to the new length and replaces the array,
                // so references taken earlier from Width, Padding or DisplayName no longer see
                // later changes.
                Array.Resize(ref _Width, value);
                Array.Resize(ref _Padding, value);
                Array.Resize(ref _DisplayName, value);
            }
        }

        /// <summary>
        ///  列幅のコレクション
        /// </summary>
        public int[] Width
        {
            // Returns the live array, so writing an element changes this instance.
            get { return _Width; }
        }

        /// <summary>
        ///  パディングのコレクション
        /// </summary>
        public Padding[] Padding
        {
            get { return _Padding; }
        }

        /// <summary>
        ///  表示する列名のコレクション
        /// </summary>
        public string[] DisplayName
        {
            get { return _DisplayName; }
        }
        /// <summary>
        /// コンボボックスの項目を取得して列番号のデータを返す
        /// </summary>
        /// <param name="item">インスタンス化したオブジェクト</param>
        /// <param name="index">取得する列番号</param>
        /// <returns>指定した列番号が持つプロパティの値</returns>
        public string DisplayValue(object item, int index)
        {
            // DisplayName[index] must name a public instance property of the item whose value is
            // not null, otherwise this call throws; for a Cmb_data item with names "ID" and
            // "Data", column 0 gives "3" and column 1 gives "A".
            PropertyInfo pi = item.GetType().GetProperty(this.DisplayName[index], BindingFlags.Instance | BindingFlags.Public);
            return pi.GetValue(item, null).ToString();
        }

        /// <summary>
        /// コンボボックスの項目を取得して列番号のデータを返す
        /// </summary>
        /// <param name="item">インスタンス化したオブジェクト</param>
        /// <param name="name">取得する列名</param>
        /// <returns>指定した列名が持つプロパティの値</returns>
        public string DisplayValue(object item, string name)
        {
            // Same lookup by property name, used when DisplayMember is set.
            PropertyInfo pi = item.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            return pi.GetValue(item, null).ToString();
        }
        #endregion
    }
    #endregion
}
