/*
 * Opens flower_main.mdb in the current directory through the Jet OLE DB provider and loads the
 * program's settings into public fields. The constructor first asks cls_AddField for three
 * t_Initial columns in When_NonExist_Field_ mode. It then reads t_Initial, and uses the flower
 * code it found there to read the matching t_花マスター row. The connection, adapter and dataset stay
 * in public fields until Db_Com_CLOSE disposes them.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

namespace flower_assist_05
{
    class cls_Db_Com
    {
        /// <summary>
        /// Shared with callers; after construction _OleDA and _dtSet hold the flower-master query
        /// and its result.
        /// </summary>
        public OleDbConnection _OleConn;
        public OleDbDataAdapter _OleDA;
        public DataSet _dtSet;

        public string _DB_NAME = "flower_main.mdb";
        public string _DB_PATH;
        public string _JET_CNN;

        // t_Initial
        public int _nID = 0;
        public int _n花CD = 0;
        public int _n生産者CD = 0;
        public int _n対象年度 = 0;
        public int _n年度開始月 = 0;
        public string _口座NO;
        public string _総面積;
        public string _生産者名;
        public bool _b複数市場使用 = false;
        public string _伝票タイトル;
        public bool _b備考使用 = false;
        public int _Flower_ID = 0;
        public string _花名;

        public cls_Db_Com()
        {
            // The path depends on the working directory at construction time, not on the
            // executable's location.
            _DB_PATH = System.IO.Directory.GetCurrentDirectory() + @"\" + _DB_NAME;
            _JET_CNN = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _DB_PATH + ";";
            _OleConn = new OleDbConnection(_JET_CNN);

            // These run before the SELECT, so the three columns that are read below are requested
            // first.
            Add_Field();
            Add_Field2();
            Add_Field3();

            // Initial テーブル取得
            _OleDA = new OleDbDataAdapter("SELECT * FROM t_Initial", _OleConn);
            _dtSet = new DataSet();
            _dtSet.Clear();
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();
            // Fill opens the closed connection itself and closes it again afterwards.
            _OleDA.Fill(_dtSet);
            // If there are several rows, the last one's values win. With no rows, the fields keep
            // their defaults and 花CD stays 0.
            foreach (DataRow row in _dtSet.Tables[0].Rows)
            {
                // int.Parse and bool.Parse throw on a null column, because its ToString is "".
                _nID = int.Parse(row["ID"].ToString());
                _n花CD = int.Parse(row["花CD"].ToString());
                _n生産者CD = int.Parse(row["生産者CD"].ToString());
                _n対象年度 = int.Parse(row["対象年度"].ToString());
                _n年度開始月 = int.Parse(row["年度開始月"].ToString());
                _口座NO = row["口座NO"].ToString();
                // The spare column 予備１ holds the total area and 予備２ holds the producer name.
                _総面積 = row["予備１"].ToString();
                _生産者名 = row["予備２"].ToString();
                _b複数市場使用 = bool.Parse(row["複数市場使用"].ToString());
                _伝票タイトル = row["伝票タイトル"].ToString();
                _b備考使用 = bool.Parse(row["備考使用"].ToString());
            }

            // t_花マスター テーブル取得
            _OleDA = new OleDbDataAdapter("SELECT * FROM t_花マスター WHERE Flower_ID="
                            + (_n花CD.ToString()), _OleConn);
            _dtSet = new DataSet();
            _dtSet.Clear();
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();
            _OleDA.Fill(_dtSet);
            foreach (DataRow row in _dtSet.Tables[0].Rows)
            {
                _Flower_ID = int.Parse(row["Flower_ID"].ToString());
                _花名 = row["花名"].ToString();
            }
        }

        ~cls_Db_Com()
        {
        }

        /// <summary>
        /// Must be called only after the constructor has finished, because it disposes fields the
        /// constructor assigns.
        /// </summary>
        public void Db_Com_CLOSE()
        {
            _dtSet.Dispose();
            _OleDA.Dispose();
            _OleConn.Dispose();
        }

        private void Add_Field()
        {
            string strTable = "t_Initial";
            string strFieldName = "複数市場使用";
            AddFieldType nAdd = AddFieldType.When_NonExist_Field_;
            dao.DataTypeEnum nDBType = dao.DataTypeEnum.dbBoolean;
            int nFldSize = 32;
            int nFldOrder = 8;
            cls_AddField objADD = new cls_AddField((int)nAdd,
                    strTable, strFieldName, nDBType, nFldSize, nFldOrder);
            objADD.AddField();
        }

        private void Add_Field2()
        {
            string strTable = "t_Initial";
            string strFieldName = "伝票タイトル";
            AddFieldType nAdd = AddFieldType.When_NonExist_Field_;
            dao.DataTypeEnum nDBType = dao.DataTypeEnum.dbText;
            int nFldSize = 32;
            int nFldOrder = 9;
            cls_AddField objADD = new cls_AddField((int)nAdd,
                    strTable, strFieldName, nDBType, nFldSize, nFldOrder);
            objADD.AddField();
        }

        private void Add_Field3()
        {
            string strTable = "t_Initial";
            string strFieldName = "備考使用";
            AddFieldType nAdd = AddFieldType.When_NonExist_Field_;
            dao.DataTypeEnum nDBType = dao.DataTypeEnum.dbBoolean;
            int nFldSize = 32;
            int nFldOrder = 10;
            cls_AddField objADD = new cls_AddField((int)nAdd,
                    strTable, strFieldName, nDBType, nFldSize, nFldOrder);
            objADD.AddField();
        }
    }
}
