-- Back end 2 of flower_main.mdb (an SQLite file standing in for an Access .mdb): the slips.
-- 日付 holds 'yyyy-MM-dd HH:mm:ss' text and reads back as DateTime.
CREATE TABLE t_日報入力 (ID INT PRIMARY KEY, 日報_ID INT, 日付 DATETIME, 生産者コード INT, 品名コード INT,
    規格コード INT, 入数 INT, 数量 INT, 箱NO INT, 混合NO INT, 金額 INT, 市場コード INT, 備考 VARCHAR(255));
