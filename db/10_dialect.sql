-- What SQL Anywhere has built in and the given SQL uses, held by MariaDB itself (the statement rewrites are in
-- stubs/odbc). The DUMMY table is in 00_schema.sql.

-- today(): the current date.
CREATE FUNCTION today() RETURNS date RETURN current_date();

-- token(text, separators, n): the n-th piece (from 1) of text split at separators; '' past the last piece.
CREATE FUNCTION token(s longtext, sep varchar(255), n int) RETURNS longtext
  RETURN CASE WHEN n < 1 OR s IS NULL OR (char_length(s) - char_length(replace(s, sep, ''))) / char_length(sep) < n - 1 THEN ''
    ELSE substring_index(substring_index(s, sep, n), sep, -1) END;

-- SYSDBFILE: the database's files; 'system' is the main one.
CREATE TABLE SYSDBFILE AS SELECT 'system' AS dbfile_name, @@datadir AS file_name;

-- sa_reset_identity(table, owner, value): the next identity of the table follows value.
DELIMITER //
CREATE PROCEDURE sa_reset_identity(IN tbl varchar(128), IN owner varchar(128), IN val bigint)
BEGIN
  SET @sa_reset_identity = concat('ALTER TABLE "', replace(tbl, '"', '""'), '" AUTO_INCREMENT = ', val + 1);
  PREPARE s FROM @sa_reset_identity;
  EXECUTE s;
  DEALLOCATE PREPARE s;
END//
DELIMITER ;
