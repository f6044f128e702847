-- Part of the System.Data.OracleClient stand-in: what the Oracle server would have given the
-- application's schema user. DUAL and the data-dictionary views the code reads, with Oracle's
-- upper-case names and type names; the text columns are never NULL, so that '||' gives Oracle's
-- result where Oracle concatenates a NULL.
CREATE TABLE dual (dummy varchar(1));
INSERT INTO dual VALUES ('X');

CREATE FUNCTION to_char(text) RETURNS text AS 'SELECT $1' LANGUAGE sql IMMUTABLE;

CREATE VIEW user_tab_comments AS
  SELECT upper(c.relname)::varchar AS table_name,
         CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'TABLE' END::varchar AS table_type,
         coalesce(obj_description(c.oid, 'pg_class'), '')::varchar AS comments
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v') AND c.relname <> 'dual' AND c.relname NOT LIKE 'user\_%';

CREATE VIEW user_tab_columns AS
  SELECT upper(c.relname)::varchar AS table_name,
         upper(a.attname)::varchar AS column_name,
         (CASE WHEN t.typname = 'numeric' OR t.typname LIKE 'int%' OR t.typname LIKE 'float%' THEN 'NUMBER'
               WHEN t.typname IN ('timestamp', 'date', 'timestamptz') THEN 'DATE'
               WHEN t.typname = 'bytea' THEN 'BLOB'
               WHEN t.typname = 'text' THEN 'CLOB'
               ELSE 'VARCHAR2' END)::varchar AS data_type,
         (CASE WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN (((a.atttypmod - 4) >> 16) & 65535)::text ELSE '' END)::varchar AS data_precision,
         (CASE WHEN t.typname = 'numeric' AND a.atttypmod > 0 THEN ((a.atttypmod - 4) & 65535)::text ELSE '' END)::varchar AS data_scale,
         a.attnum AS column_id
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
       JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
       JOIN pg_type t ON t.oid = a.atttypid
  WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v') AND c.relname <> 'dual' AND c.relname NOT LIKE 'user\_%';

CREATE VIEW user_tab_cols AS SELECT * FROM user_tab_columns;

CREATE VIEW user_col_comments AS
  SELECT upper(c.relname)::varchar AS table_name,
         upper(a.attname)::varchar AS column_name,
         coalesce(col_description(c.oid, a.attnum), '')::varchar AS comments
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
       JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
  WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v') AND c.relname <> 'dual' AND c.relname NOT LIKE 'user\_%';
