-- Back end 1 of flower_main.mdb (an SQLite file standing in for an Access .mdb). Declared types
-- are read back as Jet's: INT as Long (Int32), BIT as Yes/No (Boolean), DOUBLE, VARCHAR as text.
CREATE TABLE t_Initial (ID INT PRIMARY KEY, 花CD INT, 生産者CD INT, 対象年度 INT, 年度開始月 INT,
    口座NO VARCHAR(50), 予備１ VARCHAR(50), 予備２ VARCHAR(50));
INSERT INTO t_Initial VALUES (1, 1, 1, 2026, 4, '', '', '');
CREATE TABLE t_花マスター (Flower_ID INT PRIMARY KEY, 花名 VARCHAR(50));
CREATE TABLE t_規格名マスター (Standerd_ID INT PRIMARY KEY, 規格名 VARCHAR(50), [check] BIT NOT NULL DEFAULT 0);
CREATE TABLE t_市場マスター (市場コード INT PRIMARY KEY, 市場名 VARCHAR(50), 郵便番号 VARCHAR(10),
    住所１ VARCHAR(100), 住所２ VARCHAR(100), TEL VARCHAR(20), FAX VARCHAR(20), 締め日 INT);
CREATE TABLE t_支店マスター (支店コード INT PRIMARY KEY, 支店名 VARCHAR(50));
CREATE TABLE t_生産者マスター (生産者コード INT PRIMARY KEY, 生産者名 VARCHAR(50));
CREATE TABLE t_締め日マスター (締め日コード INT PRIMARY KEY, 締め日名 VARCHAR(50));
CREATE TABLE t_品名マスター (Item_ID INT PRIMARY KEY, 品名 VARCHAR(50), 坪数 DOUBLE);
CREATE TABLE Version (Version VARCHAR(50));
