-- schema of data\患者一覧.mdb (an SQLite file, read through stubs/OleDb); the build makes the empty database from it
CREATE TABLE 患者情報一覧1 (患者ID TEXT PRIMARY KEY, 名称 TEXT, カナ TEXT, 性別 TEXT, 生年月日 TEXT, データ変更日時 TEXT, データ変更者ID TEXT, 削除フラグ TEXT);
CREATE TABLE 患者情報一覧2 (患者ID TEXT PRIMARY KEY, 血液型 TEXT, 血液型_RH TEXT, 妊産婦 TEXT, データ変更日時 TEXT, データ変更者ID TEXT);
CREATE TABLE 患者属性一覧 (患者ID TEXT PRIMARY KEY, 栞 TEXT, 備忘録 TEXT, データ変更日時 TEXT, データ変更者ID TEXT);
CREATE TABLE 受付テーブル (患者ID TEXT PRIMARY KEY, 伝言 TEXT, 状態 TEXT, 検査状態 TEXT, 受診日 TEXT, 予約日時 TEXT, 受付日時 TEXT, 完了日時 TEXT, 医師ID TEXT, マシン名称 TEXT, データ変更日時 TEXT, データ変更者ID TEXT);
CREATE TABLE 排他テーブル (キー項目 TEXT PRIMARY KEY, マシン名称 TEXT, 利用者ID TEXT, データ変更日時 TEXT, データ変更者ID TEXT);
