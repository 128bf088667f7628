/*
 * Builds Jet SQL text for the daily entry table t_日報入力 and for monthly and fiscal-year summaries
 * of it, and works out the fiscal year of a date. Each public q_ method rebuilds the shared SQL
 * field and returns it, so the field holds only the latest text. Several statements select from
 * saved queries by name (q_日報入力, q_品名・規格CD, q_日報入力_月報１, q_日報入力_月報２, q_日報入力１), so those must exist
 * in the database with the columns used here. Dates are written as Jet #...# literals from
 * ToShortDateString, so their text follows the current culture's short date format.
 */
using System;

namespace flower_assist_05 {
    class cls_query2 {
        //*************************************
        //      ￤プロパティ・属性
        //*************************************
        private int _BillMonth = 0; //請求月（1：請求月の場合）

        //*************************************
        //      ￤宣言分
        // *************************************
        private string SQL = "";

        //*************************************
        //       メソッド
        // *************************************
        public cls_query2() {
        }

        ~cls_query2() {
        }

        //初期値取得
        public string q_Initial() {
            // Producer name is taken from 予備２, which is also selected again under its own name;
            // the LEFT JOIN keeps t_Initial rows whose 花CD has no flower record.
            SQL = "SELECT t_Initial.花CD, t_花マスター.花名, t_Initial.生産者CD, t_Initial.予備２ AS 生産者名, ";
            SQL += " t_Initial.対象年度, t_Initial.年度開始月, t_Initial.口座NO, t_Initial.予備１, t_Initial.予備２";
            SQL += " FROM (t_Initial LEFT JOIN t_花マスター ON t_Initial.花CD = t_花マスター.Flower_ID) ";
            return SQL;
        }

        //月報EXCEL出力のためwみたいなクエリ
        public string q_品名規格CD() {
            SQL = "SELECT q_日報入力.品名, q_日報入力.規格名, q_日報入力.品名コード, q_日報入力.規格コード";

            // Each code is padded to two digits and joined as text, then CInt makes a number:
            // 品名コード 3 and 規格コード 12 give '0312', then 312.
            SQL += ", CInt(Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD";
            SQL += " FROM q_日報入力";
            // Grouping on all four columns yields one row per name and standard combination.
            SQL += " GROUP BY q_日報入力.品名, q_日報入力.規格名";
            SQL += ", q_日報入力.品名コード, q_日報入力.規格コード";
            SQL += " ORDER BY q_日報入力.品名コード, q_日報入力.規格コード;";
            return SQL;
        }

        //日報入力のすべてのデータ
        public string q_日報入力() {

            SQL = "SELECT t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード, t_Initial.予備２ AS 生産者名, ";
            SQL += " t_日報入力.品名コード, t_品名マスター.品名, t_日報入力.規格コード, t_規格名マスター.規格名, t_日報入力.入数, ";
            // 規格コード 5 with 入数 20 gives '05020', one key for standard and pack count together.
            SQL += " (Format([規格コード],'00') & Format([入数],'000')) AS 規格・入数, t_日報入力.数量, t_日報入力.箱ＮＯ, ";
            // 金額 is multiplied by both counts, so it acts as a per-unit price: 入数 10, 数量 3, 金額 50
            // give 数量小計 30 and 金額小計 1500.
            SQL += " t_日報入力.備考, t_日報入力.混合NO, t_日報入力.金額, t_品名マスター.坪数, ([入数])*([数量]) AS 数量小計, ([入数])*([数量])*([金額]) AS 金額小計 ";
            // The RIGHT JOIN keeps entries whose producer code has no t_Initial row; their 生産者名 is
            // null.
            SQL += " FROM ((t_Initial RIGHT JOIN t_日報入力 ON t_Initial.生産者CD = t_日報入力.生産者コード) ";
            SQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID) ";
            SQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID ";
            SQL += " ORDER BY t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード;";
            return SQL;
        }

        //日報入力のサマリーを除くすべてのデータ
        //・分割する場合
        //最初の部分
        private string SQL01() {
            string strSQL = "";
            strSQL = "SELECT ";
            strSQL += " t_日報入力.ID";
            strSQL += ", t_日報入力.品名コード";
            strSQL += ", t_品名マスター.品名";
            strSQL += ", t_日報入力.規格コード";
            strSQL += ", t_規格名マスター.規格名";
            strSQL += ", t_日報入力.入数";
            strSQL += ", t_日報入力.数量";
            strSQL += ", t_日報入力.箱ＮＯ";
            strSQL += ", t_日報入力.混合NO";
            strSQL += ", t_日報入力.金額";
            strSQL += " FROM ((t_Initial ";
            strSQL += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD  = t_日報入力.生産者コード)";
            strSQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID)";
            strSQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID";
            return strSQL;
        }

        //最後の部分
        //指定した年月日の場合。 Arg_Date=年月日
        private string SQL02(string Arg_Date) {
            string strSQL = "";
            // Arg_Date is inserted verbatim between the # marks, so the caller must pass text that
            // Jet reads as a date.
            strSQL = strSQL + " WHERE 日付 =#" + Arg_Date + "#";
            strSQL += " ORDER BY t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード;";
            return strSQL;
        }

        //・全体実行したい場合
        private string SQL11() {
            string strSQL = "";

            strSQL = "SELECT ";
            strSQL += " t_日報入力.ID";
            strSQL += ", t_日報入力.日報_ID";
            strSQL += ", t_日報入力.日付";
            strSQL += ", t_日報入力.生産者コード";
            strSQL += ", t_Initial.予備２ AS 生産者名 ";
            strSQL += ", t_日報入力.品名コード";
            strSQL += ", t_品名マスター.品名";
            strSQL += ", t_日報入力.規格コード";
            strSQL += ", t_規格名マスター.規格名";
            strSQL += ", t_日報入力.入数 ";
            strSQL += ", (Format([規格コード],'00') & Format([入数],'000')) AS 規格・入数";
            strSQL += ", t_日報入力.数量";
            strSQL += ", t_日報入力.箱ＮＯ ";
            strSQL += ", t_日報入力.備考";
            strSQL += ", t_日報入力.混合NO";
            strSQL += ", t_日報入力.金額";
            strSQL += ", t_品名マスター.坪数";
            strSQL += ", ([入数])*([数量]) AS 数量小計";
            strSQL += ", ([入数])*([数量])*([金額]) AS 金額小計 ";
            strSQL += " FROM ((t_Initial ";
            strSQL += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD  = t_日報入力.生産者コード) ";
            strSQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID) ";
            strSQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID ";
            return strSQL;
        }

        //指定した期間から
        private string SQL12(System.DateTime dtStart, System.DateTime dtEnd) {
            string strSQL = "";
            strSQL = strSQL + " WHERE (((t_日報入力.日付)>=#" + dtStart.ToShortDateString() + "#";
            strSQL = strSQL + " And (t_日報入力.日付)<=#" + dtEnd.ToShortDateString() + "#)) ";
            strSQL += " ORDER BY t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード;";
            return strSQL;
        }

        public string q_日報入力0(string Arg_Date) {
            SQL = SQL01();
            SQL += SQL02(Arg_Date);
            return SQL;
        }

        /// <summary>
        /// Filters the saved query rather than the tables; the closing semicolon leaves nothing to
        /// append.
        /// </summary>
        public string q_日報入力1(System.DateTime dtStart, System.DateTime dtEnd) {
            SQL = "";
            SQL += " SELECT * FROM q_日報入力";
            SQL = SQL + " WHERE (((q_日報入力.日付)>=#" + dtStart.ToShortDateString() + "#";
            SQL = SQL + " And (q_日報入力.日付)<=#" + dtEnd.ToShortDateString() + "#));";
            return SQL;
        }

        public string q_日報伝票() {
            SQL = "SELECT q_日報入力.ID, q_日報入力.日付, q_日報入力.生産者コード, q_日報入力.品名コード, ";
            SQL += " q_日報入力.品名, q_日報入力.規格コード, q_日報入力.規格名, ";
            SQL += " q_日報入力.入数, q_日報入力.数量, q_日報入力.箱ＮＯ, q_日報入力.混合NO ";
            SQL += " FROM q_日報入力";
            SQL += " ORDER BY q_日報入力.日付, q_日報入力.生産者コード, q_日報入力.品名コード, q_日報入力.規格コード, q_日報入力.入数 DESC;";
            return SQL;
        }

        //クエリ：月報１（指定した月の場合）
        public string q_日報入力_月報１(int ThisYear, int ThisMonth) {
            SQL = "";
            SQL += " SELECT q_日報入力.品名, q_日報入力.規格名, ";
            // Null subtotals are counted as 0 before summing, unlike 月報２, which sums the raw
            // values.
            SQL += " Sum(iif(IsNull(q_日報入力.数量小計),0,q_日報入力.数量小計)) AS 本数, ";
            SQL += " Sum(iif(IsNull(q_日報入力.金額小計),0,q_日報入力.金額小計)) AS 集計金額, ";
            // Uses the 本数 and 集計金額 aliases from this same SELECT: 本数 300 and 集計金額 45000 give 150,
            // and a zero or null 本数 gives 0 rather than a division.
            SQL += " IIf(IsNull([本数]) Or [本数]=0,0,CInt([集計金額]/[本数])) AS 平均単価, ";
            // A zero or null 坪数 gives 0 in both per-坪 columns instead of dividing.
            SQL += " IIf(IsNull([坪数]) Or [坪数]=0,0,CInt([本数]/[坪数])) AS 坪本数, ";
            SQL += " IIf(IsNull([坪数]) Or [坪数]=0,0,CInt([集計金額]/[坪数])) AS 坪金額, ";
            SQL += " q_日報入力.坪数, q_日報入力.品名コード, q_日報入力.規格コード, ";
            // Unlike 月報２ and q_品名規格CD, this key stays text without CInt, e.g. '0312'.
            SQL += " (Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD, ";
            SQL += " Month([日付]) As 対象月";  //指定した年月のみ実行される
            SQL += " FROM q_日報入力";
            SQL += " GROUP BY q_日報入力.品名, q_日報入力.規格名, q_日報入力.坪数, q_日報入力.品名コード, q_日報入力.規格コード, Month([日付]), Year([日付])";
            // Year is grouped but not selected, so HAVING can keep only the groups of the
            // requested month and year; ThisMonth 4 keeps only April rows of ThisYear.
            SQL = SQL + " HAVING (((Month([日付])) =" + ThisMonth.ToString() + ") AND ((Year([日付])) =" + ThisYear.ToString() + "))";

            SQL += " ORDER BY q_日報入力.品名コード, q_日報入力.規格コード;";

            return SQL;
        }

        //クエリ：月報２（指定した月までの累積）
        public string q_日報入力_月報２(int ThisYear, int ThisMonth) {

            cls_Etc et = new cls_Etc();
            cls_Db_Com cdb = new cls_Db_Com();
            DateTime[] DaySE = new System.DateTime[] { DateTime.Now, DateTime.Now };
            //指定した年月の年度開始日と終了日を取得
            et.GetStartEndDay(ThisYear, ThisMonth, cdb._n年度開始月, ref DaySE);
            // Index 0 and 1 bound the WHERE below inclusively; since only name and code columns
            // are grouped, each sum covers the whole range rather than a single month.
            DateTime dtStart = DaySE[0];
            DateTime dtEnd = DaySE[1];

            SQL = "";
            SQL += " SELECT q_日報入力.品名, q_日報入力.規格名, ";
            SQL += " Sum(q_日報入力.数量小計) AS 本数, ";
            SQL += " Sum(q_日報入力.金額小計) AS 集計金額, ";
            SQL += " IIf(IsNull([本数]) Or [本数]=0,0,CInt([集計金額]/[本数])) AS 平均単価, ";
            SQL += " IIf(IsNull([坪数]) Or [坪数]=0,0,CInt([本数]/[坪数])) AS 坪本数, ";
            SQL += " IIf(IsNull([坪数]) Or [坪数]=0,0,CInt([集計金額]/[坪数])) AS 坪金額, ";
            SQL += " q_日報入力.坪数, q_日報入力.品名コード, q_日報入力.規格コード, ";
            SQL += " CInt(Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD";
            SQL += " FROM q_日報入力";
            SQL += " WHERE (((q_日報入力.日付) >= #" + dtStart.ToShortDateString() + "# And (q_日報入力.日付) <= #" + dtEnd.ToShortDateString() + "#))";

            SQL += " GROUP BY q_日報入力.品名, q_日報入力.規格名, q_日報入力.坪数, q_日報入力.品名コード, q_日報入力.規格コード";
            SQL += " ORDER BY q_日報入力.品名コード, q_日報入力.規格コード;";
            return SQL;
        }

        //クエリ：（指定した年月までの累積）ExcelALL
        public string q_日報入力_月報EXCEL() {
            SQL = "";
            // The code list drives both LEFT JOINs, so every name and standard appears even
            // without sales, with null figures from the side that has no match.
            SQL += " SELECT q_品名・規格CD.品名, q_品名・規格CD.規格名, q_日報入力_月報２.坪数, q_日報入力_月報１.本数,";
            SQL += " q_日報入力_月報１.集計金額 AS 金額, q_日報入力_月報１.平均単価, q_日報入力_月報１.坪本数, q_日報入力_月報１.坪金額,";
            SQL += " q_日報入力_月報２.本数 AS 累計・本数, q_日報入力_月報２.集計金額 AS 累計・金額, q_日報入力_月報２.平均単価 AS 累計・平均単価, ";
            SQL += " q_日報入力_月報２.坪本数 AS 累計・坪本数, q_日報入力_月報２.坪金額 AS 累計・坪金額";
            SQL += " FROM (q_品名・規格CD LEFT JOIN q_日報入力_月報１ ON q_品名・規格CD.品名規格CD = q_日報入力_月報１.品名規格CD) ";
            SQL += " LEFT JOIN q_日報入力_月報２ ON q_品名・規格CD.品名規格CD = q_日報入力_月報２.品名規格CD";

            SQL += " ORDER BY q_品名・規格CD.品名コード, q_品名・規格CD.規格コード;";

            return SQL;
        }

        //クエリ：日報入力１（クロステーブル）テスト用
        public string q_日報入力1X() {
            SQL = "";
            // Crosstab: one row per 品名 with a column for each 規格・入数 value holding the summed 数量,
            // plus a row total; q_日報入力１ is a saved query name, not the method q_日報入力1.
            SQL += " TRANSFORM Sum(q_日報入力１.数量) AS 値";
            SQL += " SELECT q_日報入力１.品名, Sum(q_日報入力１.数量) AS 合計・数量";
            SQL += " FROM q_日報入力１";
            SQL += " GROUP BY q_日報入力１.品名, q_日報入力１.品名コード";
            SQL += " ORDER BY q_日報入力１.品名コード";
            SQL += " PIVOT q_日報入力１.規格・入数;";
            return SQL;
        }

        //対象年度を取得
        public int Make_TargetYear(DateTime MyDate) {
            cls_Db_Com cdb = new cls_Db_Com();

            //年度開始月が未取得（0）なら取得する
            if (_BillMonth == 0) {
                _BillMonth = cdb._n年度開始月;
            }

            int iYear;
            // With _BillMonth 4, a February date belongs to the previous year's fiscal year and an
            // April date to its own year; with _BillMonth 1 the range is empty and the calendar
            // year is always returned.
            if (MyDate.Month >= 1 && MyDate.Month <= _BillMonth - 1) {
                iYear = MyDate.Year - 1; //対象年度が（今年−1）
            }
            else {
                iYear = MyDate.Year; //対象年度が（今年）
            }
            return iYear;
        }
    }
}
