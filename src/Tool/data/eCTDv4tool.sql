-- eCTDv4tool.db: schema and seed rows. The .db beside this file is made from it:
--   sqlite3 eCTDv4tool.db < eCTDv4tool.sql
-- Dates are text 'yyyy-MM-dd HH:mm:ss.fff'.
PRAGMA foreign_keys = OFF;
BEGIN TRANSACTION;

CREATE TABLE GENERIC_CODE (
    CREATE_DATE TEXT,
    UPDATE_DATE TEXT,
    CODE_ID TEXT NOT NULL,
    CODE_VALUE TEXT NOT NULL,
    CODE_NAME TEXT,
    CODE_ABBREVIATION TEXT,
    SORT_ORDER NUMERIC,
    CREATE_USER_ID TEXT,
    CREATE_FUNCTION_ID TEXT,
    UPDATE_USER_ID TEXT,
    UPDATE_FUNCTION_ID TEXT,
    ROW_VERSION BLOB,
    PRIMARY KEY (CODE_ID, CODE_VALUE)
);

COMMIT;
