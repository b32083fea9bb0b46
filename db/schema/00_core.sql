-- What MariaDB (sql_mode=ORACLE) lacks of Oracle that the given SQL needs; loaded by db/server.sh
-- into the application database before the parts' own NN_<part>.sql files.
-- Oracle's catalogue views for the connected schema (= the current database). Names come back in
-- upper case, as Oracle keeps unquoted identifiers.

CREATE OR REPLACE SQL SECURITY INVOKER VIEW user_tables AS
  SELECT UPPER(TABLE_NAME) AS TABLE_NAME
  FROM information_schema.TABLES
  WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE';

-- SYS.USER_TABLES: the same view in the database named sys.
CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.user_tables AS
  SELECT UPPER(TABLE_NAME) AS TABLE_NAME
  FROM information_schema.TABLES
  WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE';

CREATE OR REPLACE SQL SECURITY INVOKER VIEW user_tab_columns AS
  SELECT UPPER(c.TABLE_NAME) AS TABLE_NAME,
         UPPER(c.COLUMN_NAME) AS COLUMN_NAME,
         UPPER(c.DATA_TYPE) AS DATA_TYPE,
         c.CHARACTER_MAXIMUM_LENGTH AS DATA_LENGTH,
         CASE c.IS_NULLABLE WHEN 'YES' THEN 'Y' ELSE 'N' END AS NULLABLE,
         c.ORDINAL_POSITION AS COLUMN_ID
  FROM information_schema.COLUMNS c
  JOIN information_schema.TABLES t ON t.TABLE_SCHEMA = c.TABLE_SCHEMA AND t.TABLE_NAME = c.TABLE_NAME
  WHERE c.TABLE_SCHEMA = DATABASE() AND t.TABLE_TYPE <> 'SEQUENCE';
