/*
 * Builds Jet SQL text for the shipment database: detail lists of the daily table joined to the
 * producer, item and grade masters, a monthly and a period-cumulative grouped summary, a join of
 * those summaries for spreadsheet output, and a crosstab. Some public methods assemble the whole
 * string themselves. Others join a private column-list builder with a private WHERE/ORDER BY
 * builder, and the pieces must be concatenated in that order. Several methods write into the
 * shared SQL field and return it, so each call replaces the text left by the previous one. The
 * summaries and the spreadsheet query meet on the key 品名規格CD, which is built the same way in each.
 */
using System;
using System.Windows.Forms;

namespace flower_assist_05
{
    /// <summary>
    /// Query
    /// </summary>
    class cls_query
    {
        // 汎用変数
        private string SQL = "";
        /// <summary>
        /// Fiscal start month cached by Make_TargetYear. 0 means it has not been read yet, so the
        /// first call loads it from cls_Db_Com and later calls reuse the stored value.
        /// </summary>
        private int _BillMonth = 0;

        //===========================================================================================================
        // コンストラクタ・デストラクタ
        //===========================================================================================================
        public cls_query()
        {
        }

        ~cls_query()
        {
        }

        public string q_Initial()
        {
            // The left join keeps every t_Initial row even when its 花CD has no match in t_花マスター,
            // leaving 花名 null. 予備２ is returned twice, once renamed 生産者名.
            SQL = "SELECT t_Initial.花CD, t_花マスター.花名, t_Initial.生産者CD, t_Initial.予備２ AS 生産者名, ";
            SQL += " t_Initial.対象年度, t_Initial.年度開始月, t_Initial.口座NO, t_Initial.予備１, t_Initial.予備２";
            SQL += " FROM (t_Initial LEFT JOIN t_花マスター ON t_Initial.花CD = t_花マスター.Flower_ID) ";

            return SQL;
        }

        public string q_品名規格CD()
        {
            SQL = "";
            SQL += " SELECT t_品名マスター.品名, t_規格名マスター.規格名";
            SQL += " , t_品名マスター.Item_ID AS 品名コード, t_規格名マスター.Standerd_ID AS 規格コード";
            // Concatenates the two codes as two-digit strings and converts the result back to a
            // number. For example, item 3 and grade 12 give '03' & '12' = 312. The key stays
            // unique only while both codes are below 100.
            SQL += " , CInt(Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD";
            SQL += " , t_品名マスター.坪数";
            // Listing both tables with no join condition pairs every item with every grade. For
            // example, 5 named items and 4 named grades give 20 rows. The WHERE clause drops
            // masters with null names.
            SQL += " FROM t_品名マスター, t_規格名マスター";
            SQL += " WHERE (((t_品名マスター.品名) Is Not Null) ";
            SQL += " AND ((t_規格名マスター.規格名) Is Not Null)) ";
            SQL += " ORDER BY t_品名マスター.Item_ID, t_規格名マスター.Standerd_ID;";

            return SQL;

        }

        //------------------------------------------------------------------
        // 日報入力キーフィールドを指定して取得するクエリー
        ////------------------------------------------------------------------
        public string q_日報入力()
        {
            SQL = "SELECT t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード, t_Initial.予備２ AS 生産者名, ";
            SQL += " t_日報入力.品名コード, t_品名マスター.品名, t_日報入力.規格コード, t_規格名マスター.規格名, t_日報入力.入数, ";
            // 規格・入数 is text: the grade code padded to 2 digits followed by the count per box
            // padded to 3. For example, grade 2 with 10 per box gives '02010'.
            SQL += " (Format([規格コード],'00') & Format([入数],'000')) AS 規格・入数, t_日報入力.数量, t_日報入力.箱ＮＯ, ";
            // Subtotals are per row. For example, 入数 10, 数量 3 and 金額 50 give 数量小計 30 and 金額小計
            // 1500. A null in any factor makes the product null.
            SQL += " t_日報入力.備考, t_日報入力.混合NO, t_日報入力.金額, t_品名マスター.坪数, ([入数])*([数量]) AS 数量小計, ([入数])*([数量])*([金額]) AS 金額小計 ";
            // The RIGHT JOIN keeps every daily row even when its producer is missing from
            // t_Initial. The LEFT JOINs keep it when the item or grade code has no master row,
            // with those names left null.
            SQL += " FROM ((t_Initial RIGHT JOIN t_日報入力 ON t_Initial.生産者CD = t_日報入力.生産者コード) ";
            SQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID) ";
            SQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID ";
            SQL += " ORDER BY t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード;";

            return SQL;
        }

        //------------------------------------------------------------------
        // 日報入力全件を取得するクエリー
        //------------------------------------------------------------------
        public string q_日報入力0(string Arg_Date, bool bMarketUse, bool bBikouUse)
        {

            // SQL01 supplies the SELECT list and FROM clause, then SQL02 appends WHERE and ORDER
            // BY. Swapping the two calls would produce invalid SQL.
            SQL = SQL01(bMarketUse, bBikouUse);
            SQL += SQL02(Arg_Date);

            return SQL;
        }

        //------------------------------------------------------------------
        // 日報入力全件を取得するクエリー
        //------------------------------------------------------------------
        private string SQL01(bool bMarketUse, bool bBikouUse)
        {
            string WK_SQL = "";

            WK_SQL = "SELECT ";
            WK_SQL += " t_日報入力.ID";
            WK_SQL += ", t_日報入力.品名コード";
            WK_SQL += ", t_品名マスター.品名";
            WK_SQL += ", t_日報入力.規格コード";
            WK_SQL += ", t_規格名マスター.規格名";
            WK_SQL += ", t_日報入力.入数";
            WK_SQL += ", t_日報入力.数量";
            WK_SQL += ", t_日報入力.箱ＮＯ";
            WK_SQL += ", t_日報入力.混合NO";
            WK_SQL += ", t_日報入力.金額";

            // The market columns are added under the same flag as the market join further down, so
            // the select list names t_市場マスター only when that table is joined.
            if (bMarketUse)
            {
                WK_SQL += ", t_日報入力.市場コード";
                WK_SQL += ", t_市場マスター.市場名";
            }

            if (bBikouUse) WK_SQL += ", t_日報入力.備考";

            // Jet needs each chained join wrapped in parentheses. The three opening parentheses
            // close after each join here, so the optional market join attaches to the whole result
            // as the outermost join.
            WK_SQL += " FROM (((t_Initial ";
            WK_SQL += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD  = t_日報入力.生産者コード)";
            WK_SQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID)";
            WK_SQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID)";

            if (bMarketUse)
            {
                WK_SQL += " LEFT JOIN t_市場マスター ON t_日報入力.市場コード = t_市場マスター.市場コード";
            }

            return WK_SQL;
        }

        //------------------------------------------------------------------
        // 日報入力全件を取得するクエリー
        //------------------------------------------------------------------
        private string SQL02(string Arg_Date)
        {
            string WK_SQL = "";

            // A null date becomes empty text, and every # is removed so the argument cannot end
            // the Jet date literal early. The rest of the text goes between the # marks as given,
            // so it must be a date Jet can parse.
            WK_SQL = WK_SQL + " WHERE 日付 =#" + (Arg_Date ?? "").Replace("#", "") + "#";
            WK_SQL += " ORDER BY t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード;";

            return WK_SQL;

        }

        public string q_日報入力1(DateTime dtStart, DateTime dtEnd, int nMarketCD)
        {
            // Same order as q_日報入力0: SQL11 supplies SELECT and FROM, then SQL12 adds WHERE and
            // ORDER BY.
            SQL = SQL11();
            SQL += SQL12(dtStart, dtEnd, nMarketCD);

            return SQL;
        }

        //------------------------------------------------------------------
        // 日報入力全件を取得するクエリー
        //------------------------------------------------------------------
        private string SQL11()
        {
            string WK_SQL = "";
            WK_SQL = "SELECT ";
            WK_SQL += " t_日報入力.ID";
            WK_SQL += ", t_日報入力.日報_ID";
            WK_SQL += ", t_日報入力.日付";
            WK_SQL += ", t_日報入力.生産者コード";
            WK_SQL += ", t_Initial.予備２ AS 生産者名 ";

            WK_SQL += ", t_日報入力.品名コード";
            WK_SQL += ", t_品名マスター.品名";
            WK_SQL += ", t_日報入力.規格コード";
            WK_SQL += ", t_規格名マスター.規格名";
            WK_SQL += ", t_日報入力.入数 ";
            WK_SQL += ", (Format([規格コード],'00') & Format([入数],'000')) AS 規格・入数";
            
            WK_SQL += ", t_日報入力.数量";
            WK_SQL += ", t_日報入力.箱ＮＯ ";
            WK_SQL += ", t_日報入力.備考";
            WK_SQL += ", t_日報入力.混合NO";

            WK_SQL += ", t_日報入力.金額";
            WK_SQL += ", t_品名マスター.坪数";
            WK_SQL += ", ([入数])*([数量]) AS 数量小計";
            WK_SQL += ", ([入数])*([数量])*([金額]) AS 金額小計 ";

            WK_SQL += " FROM ((t_Initial ";
            WK_SQL += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD  = t_日報入力.生産者コード) ";
            WK_SQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID) ";
            WK_SQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID ";

            return WK_SQL;

        }
        //------------------------------------------------------------------
        // 日報入力全件を取得するクエリー
        //------------------------------------------------------------------
        private string SQL12(DateTime dtStart, DateTime dtEnd, int nMarketCD )
        {
            string WK_SQL = "";

            WK_SQL += " WHERE (";
            // Both bounds are inclusive and use only the date part of each argument. The literal
            // text follows the current culture's short date pattern.
            WK_SQL = WK_SQL + "((t_日報入力.日付)>=#" + dtStart.ToShortDateString() + "#";
            WK_SQL = WK_SQL + " And (t_日報入力.日付)<=#" + dtEnd.ToShortDateString() + "#)";
            // A market code of 0 or below adds no market condition, so rows from every market are
            // returned.
            if ( nMarketCD > 0 ) WK_SQL = WK_SQL + " And (t_日報入力.市場コード) =" + nMarketCD.ToString() ;
            WK_SQL += ") ";
            
            WK_SQL += " ORDER BY t_日報入力.品名コード, t_日報入力.規格コード, t_日報入力.箱NO, t_日報入力.混合NO";

            return WK_SQL;

        }

        //------------------------------------------------------------------
        // 日報伝票を取得するクエリー
        //------------------------------------------------------------------
        public string q_日報伝票()
        {
            // Reads the saved query q_日報入力 by name, so that query must exist in the database with
            // these columns. 入数 DESC lists larger box counts first within each item and grade.
            SQL = "SELECT q_日報入力.ID, q_日報入力.日付, q_日報入力.生産者コード, q_日報入力.品名コード, ";
            SQL += " q_日報入力.品名, q_日報入力.規格コード, q_日報入力.規格名, ";
            SQL += " q_日報入力.入数, q_日報入力.数量, q_日報入力.箱ＮＯ, q_日報入力.混合NO ";
            SQL += " FROM q_日報入力";
            SQL += " ORDER BY q_日報入力.日付, q_日報入力.生産者コード, q_日報入力.品名コード, q_日報入力.規格コード, q_日報入力.入数 DESC;";
            return SQL;
        }


        //===========================================================================================================
        // 月報作成用基本クエリ クエリ１
        //===========================================================================================================
        public string q_日報入力_月報１(int ThisYear, int ThisMonth)
        {
            string WK_SQL = "";

            WK_SQL = "SELECT ";
            WK_SQL += "  t_品名マスター.品名";
            WK_SQL += ", t_規格名マスター.規格名";
            // IIf turns a null product into 0 before summing, so a row missing 入数 or 数量 counts as
            // 0 stems.
            WK_SQL += ", Sum(iif(IsNull(([t_日報入力.入数])*([t_日報入力.数量])),0,([t_日報入力.入数])*([t_日報入力.数量]))) AS 本数 ";
            WK_SQL += ", Sum(iif(IsNull(([t_日報入力.入数])*([t_日報入力.数量])*([t_日報入力.金額])),0,([t_日報入力.入数])*([t_日報入力.数量])*([t_日報入力.金額]))) AS 集計金額 ";
            // Jet lets later expressions reuse the aliases 本数 and 集計金額. A null or zero stem count
            // gives 0 instead of a division error. For example, 本数 200 and 集計金額 15000 give a 平均単価
            // of 75.
            WK_SQL += ", IIf(IsNull([本数]) Or [本数]=0,0,CInt([集計金額]/[本数])) AS 平均単価 ";
            // The per-area figures divide by 坪数. For example, 200 stems over 坪数 50 give 4. A
            // missing or zero 坪数 gives 0.
            WK_SQL += ", IIf(IsNull([t_品名マスター.坪数]) Or [t_品名マスター.坪数]=0,0,CInt([本数]/[t_品名マスター.坪数])) AS 坪本数 ";
            WK_SQL += ", IIf(IsNull([t_品名マスター.坪数]) Or [t_品名マスター.坪数]=0,0,CInt([集計金額]/[t_品名マスター.坪数])) AS 坪金額 ";
            WK_SQL += ", t_品名マスター.坪数, t_日報入力.品名コード, t_日報入力.規格コード ";
            WK_SQL += ", CInt(Format([t_日報入力.品名コード],'00') & Format([t_日報入力.規格コード],'00')) AS 品名規格CD ";
            WK_SQL += ", Month([t_日報入力.日付]) As 対象月, Year([t_日報入力.日付]) As 対象年";
            WK_SQL += " FROM ((t_Initial ";
            WK_SQL += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD = t_日報入力.生産者コード) ";
            WK_SQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID) ";
            WK_SQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID ";
            WK_SQL += " GROUP BY t_品名マスター.品名, t_規格名マスター.規格名, t_品名マスター.坪数, t_日報入力.品名コード, t_日報入力.規格コード";
            // Grouping also by month and year keeps each calendar month of an item and grade in a
            // separate group. HAVING can only filter on Month and Year because they are grouping
            // columns.
            WK_SQL += ", Month([t_日報入力.日付]), Year([t_日報入力.日付])";  // 月繰り越し、年繰り越し設定
            WK_SQL += " HAVING (";
            // Keeps only the group for the requested month of the requested year, leaving at most
            // one row per item, grade and 坪数.
            WK_SQL = WK_SQL + " ( Month([t_日報入力.日付]) =" + ThisMonth.ToString() + ")";
            WK_SQL = WK_SQL + " AND ( Year([t_日報入力.日付]) =" + ThisYear.ToString() + ")";
            WK_SQL += ")";
            WK_SQL += " ORDER BY t_日報入力.品名コード, t_日報入力.規格コード;";

            return WK_SQL;

        }

        //===========================================================================================================
        // 月報作成用基本クエリ クエリ２
        //===========================================================================================================
        public string q_日報入力_月報２(int ThisYear, int ThisMonth)
        {
            // These placeholder values are replaced: GetStartEndDay fills the array by ref. Entry
            // [0] is read as the start of the range and entry [1] as the end.
            DateTime[] Ar_dtSE = { DateTime.Now, DateTime.Now };
            //--------------------------------------------------------------------
            // 対象月の開始月、終了月を求める
            //--------------------------------------------------------------------
            cls_Etc WK_cls_Etc = new cls_Etc();
            cls_Db_Com WK_cls_Db_Com = new cls_Db_Com();
            // The fiscal start month is read from a new cls_Db_Com here; this method does not use
            // the _BillMonth cache.
            WK_cls_Etc.GetStartEndDay(ThisYear, ThisMonth, WK_cls_Db_Com._n年度開始月, ref Ar_dtSE);
            DateTime dtStartDay = Ar_dtSE[0];
            DateTime dtEndDay = Ar_dtSE[1];

            //--------------------------------------------------------------------
            // SQLを生成する
            //--------------------------------------------------------------------
            string WK_SQL = "";

            WK_SQL = "SELECT ";
            WK_SQL += "  t_品名マスター.品名";
            WK_SQL += ", t_規格名マスター.規格名";
            WK_SQL += ", Sum(iif(IsNull(([t_日報入力.入数])*([t_日報入力.数量])),0,([t_日報入力.入数])*([t_日報入力.数量]))) AS 本数 ";
            WK_SQL += ", Sum(iif(IsNull(([t_日報入力.入数])*([t_日報入力.数量])*([t_日報入力.金額])),0,([t_日報入力.入数])*([t_日報入力.数量])*([t_日報入力.金額]))) AS 集計金額 ";
            WK_SQL += ", IIf(IsNull([本数]) Or [本数]=0,0,CInt([集計金額]/[本数])) AS 平均単価 ";
            WK_SQL += ", IIf(IsNull([t_品名マスター.坪数]) Or [t_品名マスター.坪数]=0,0,CInt([本数]/[t_品名マスター.坪数])) AS 坪本数 ";
            WK_SQL += ", IIf(IsNull([t_品名マスター.坪数]) Or [t_品名マスター.坪数]=0,0,CInt([集計金額]/[t_品名マスター.坪数])) AS 坪金額 ";
            WK_SQL += ", t_品名マスター.坪数, t_日報入力.品名コード, t_日報入力.規格コード ";
            WK_SQL += ", CInt(Format([t_日報入力.品名コード],'00') & Format([t_日報入力.規格コード],'00')) AS 品名規格CD ";
            WK_SQL += " FROM ((t_Initial ";
            WK_SQL += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD = t_日報入力.生産者コード) ";
            WK_SQL += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID) ";
            WK_SQL += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID ";
            // Unlike the first monthly query, this one filters rows before grouping, using an
            // inclusive date range. It groups only by item, grade and 坪数, so every day in the
            // range adds into one row. The output columns match the first query except that 対象月
            // and 対象年 are absent.
            WK_SQL += " WHERE (((t_日報入力.日付) >= #" + dtStartDay.ToShortDateString() + "# And (t_日報入力.日付) <= #" + dtEndDay.ToShortDateString() + "#))";
            WK_SQL += " GROUP BY t_品名マスター.品名, t_規格名マスター.規格名, t_品名マスター.坪数, t_日報入力.品名コード, t_日報入力.規格コード";

            WK_SQL += " ORDER BY t_日報入力.品名コード, t_日報入力.規格コード;";

            return WK_SQL;

        }

        //===========================================================================================================
        // 月報作成用ＥＸＣＥＬに出力するためのクエリ
        //===========================================================================================================
        public string q_日報入力_月報EXCEL()
        {
            SQL = "";
            SQL += " SELECT q_品名・規格CD.品名, q_品名・規格CD.規格名, q_品名・規格CD.坪数, q_日報入力_月報１.本数, ";
            SQL += " q_日報入力_月報１.集計金額 AS 金額, q_日報入力_月報１.平均単価, q_日報入力_月報１.坪本数, q_日報入力_月報１.坪金額, ";
            // Columns from the second query get 累計 names so they do not clash with the same-named
            // columns from the first query.
            SQL += " q_日報入力_月報２.本数 AS 累計・本数, q_日報入力_月報２.集計金額 AS 累計・金額, q_日報入力_月報２.平均単価 AS 累計・平均単価, ";
            SQL += " q_日報入力_月報２.坪本数 AS 累計・坪本数, q_日報入力_月報２.坪金額 AS 累計・坪金額";
            // Starts from q_品名・規格CD and left-joins both summaries on 品名規格CD. Every item-grade pair
            // therefore appears even with no shipments, with its figures null. All three saved
            // queries must exist under these names.
            SQL += " FROM (q_品名・規格CD LEFT JOIN q_日報入力_月報１ ON q_品名・規格CD.品名規格CD = q_日報入力_月報１.品名規格CD)";
            SQL += " LEFT JOIN q_日報入力_月報２ ON q_品名・規格CD.品名規格CD = q_日報入力_月報２.品名規格CD";
            SQL += " ORDER BY q_品名・規格CD.品名コード, q_品名・規格CD.規格コード;";

            return SQL;

        }
        //===========================================================================================================
        // 月報作成用ＥＸＣＥＬに出力するためのクエリ
        //===========================================================================================================
        public string q_日報入力_月報EXCEL_old()
        {
            SQL = "";
            // Differs from the current version only in taking 坪数 from q_日報入力_月報２. That makes 坪数
            // null for pairs with no rows in the cumulative range.
            SQL += " SELECT q_品名・規格CD.品名, q_品名・規格CD.規格名, q_日報入力_月報２.坪数, q_日報入力_月報１.本数,";
            SQL += " q_日報入力_月報１.集計金額 AS 金額, q_日報入力_月報１.平均単価, q_日報入力_月報１.坪本数, q_日報入力_月報１.坪金額,";
            SQL += " q_日報入力_月報２.本数 AS 累計・本数, q_日報入力_月報２.集計金額 AS 累計・金額, q_日報入力_月報２.平均単価 AS 累計・平均単価, ";
            SQL += " q_日報入力_月報２.坪本数 AS 累計・坪本数, q_日報入力_月報２.坪金額 AS 累計・坪金額";
            SQL += " FROM (q_品名・規格CD LEFT JOIN q_日報入力_月報１ ON q_品名・規格CD.品名規格CD = q_日報入力_月報１.品名規格CD) ";
            SQL += " LEFT JOIN q_日報入力_月報２ ON q_品名・規格CD.品名規格CD = q_日報入力_月報２.品名規格CD";
            SQL += " ORDER BY q_品名・規格CD.品名コード, q_品名・規格CD.規格コード;";

            return SQL;

        }

        //------------------------------------------------------------------
        // クロス集計用クエリ(単純に)
        //------------------------------------------------------------------
        public string q_日報入力1X()
        {
            SQL = "";
            // The column names read here (品名, 品名コード, 数量, 規格・入数) are the ones SQL11 produces.
            SQL += " TRANSFORM Sum(q_日報入力１.数量) AS 値";
            SQL += " SELECT q_日報入力１.品名, Sum(q_日報入力１.数量) AS 合計・数量";
            SQL += " FROM q_日報入力１";
            SQL += " GROUP BY q_日報入力１.品名, q_日報入力１.品名コード";
            SQL += " ORDER BY q_日報入力１.品名コード";
            // PIVOT creates one column per distinct 規格・入数 value, such as '02010', each summing 数量
            // for that item. 合計・数量 is the total across all of them.
            SQL += " PIVOT q_日報入力１.規格・入数;";

            return SQL;

        }

        /// <summary>
        /// 処理対象の年度を求めて返す
        /// </summary>
        /// <param name="MyDate"></param>
        /// <returns></returns>
        public int Make_TargetYear(DateTime MyDate)
        {
            cls_Db_Com WK_Db_Com = new cls_Db_Com();    // ﾃﾞｰﾀﾍﾞｰｽ操作関係
            // A stored 0 triggers a reload. If cls_Db_Com also gives 0, it is read again on every
            // call, and every date maps to its calendar year.
            if (this._BillMonth == 0)
            {
                this._BillMonth = WK_Db_Com._n年度開始月;
            }

            int nTargetYear = 0;

            // Months before the start month belong to the previous year. With start month 4, month
            // 2 gives Year - 1, and month 4 or later gives Year. With start month 1, the range 1
            // to 0 is empty, so the calendar year is always returned.
            if (MyDate.Month >= 1 && MyDate.Month <= _BillMonth - 1)
            {
                nTargetYear = MyDate.Year - 1;
            }
            else
            {
                nTargetYear = MyDate.Year;
            }

            return nTargetYear;
        }

    }
}
