/*
 * Holds the Oracle SQL text the session manager runs, as format strings whose {0}, {1} and {2}
 * placeholders are filled in before execution. Most queries come in two forms: one over V$ views
 * for a single instance, and one over GV$ views for a cluster. The cluster form adds INST_ID
 * filters and joins GV$INSTANCE to get INSTANCE_NAME. The reads cover session lists, one session's
 * current, last and open-cursor statements, their full text in pieces, and per-session statistics.
 * The last four constants build ALTER SYSTEM and DBMS_SYSTEM commands that act on one session.
 */
namespace Devart.DbForge.SessionManager.Oracle
{
  public static class OracleMetaDataSql
  {
    /// <summary>
    /// Lists only sessions that have a user name, which leaves out Oracle background processes.
    /// RTRIM strips trailing blanks from MACHINE.
    /// </summary>
    public const string Sessions =
"SELECT USERNAME, SID, SERIAL#, STATUS, OSUSER, RTRIM(MACHINE, ' ') AS MACHINE, PROGRAM, SCHEMANAME, SQL_ADDRESS, SQL_HASH_VALUE, LOGON_TIME\r\n" +
"FROM V$SESSION\r\n" +
"WHERE USERNAME IS NOT NULL";

    /// <summary>
    /// Returns the same columns as Sessions, preceded by INST_ID and INSTANCE_NAME. The join on
    /// INST_ID ties each cluster session to its instance name.
    /// </summary>
    public const string SessionsRac = 
"SELECT i.INST_ID, i.INSTANCE_NAME, s.USERNAME, s.SID, s.SERIAL#, s.STATUS, s.OSUSER, RTRIM(s.MACHINE, ' ') AS MACHINE, s.PROGRAM, s.SCHEMANAME, s.SQL_ADDRESS, s.SQL_HASH_VALUE, s.LOGON_TIME\r\n" +
"FROM GV$SESSION s, GV$INSTANCE i\r\n" +
"WHERE i.INST_ID = s.INST_ID AND s.USERNAME IS NOT NULL";

    /// <summary>
    /// Returns every V$SESSION column for every session, background ones included, because no
    /// USERNAME filter is applied.
    /// </summary>
    public const string SessionsFull =
@"SELECT * FROM V$SESSION";

    /// <summary>
    /// Cluster form of SessionsFull, with INSTANCE_NAME first and then all GV$SESSION columns.
    /// </summary>
    public const string SessionsRacFull =
@"SELECT i.INSTANCE_NAME, s.* FROM GV$SESSION s, GV$INSTANCE i WHERE i.INST_ID = s.INST_ID";

    /// <summary>
    /// {0} is the session SID. STATEMENT_TYPE tags each row: 0 for the current SQL, 1 for the
    /// previous SQL, 2 for each distinct open cursor, and rows whose hash value is 0 are dropped.
    /// The V$SQL join uses only CHILD_NUMBER = 0, which keeps one row per hash; it cuts SQL_TEXT to
    /// 60 characters while SQL_FULLTEXT carries the whole text. The DECODE sorts open cursors so
    /// OPEN PL/SQL comes first, then OPEN, then any other type.
    /// </summary>
    public const string SessionSqlStatements11 =
"SELECT s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
"  SELECT SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0}\r\n" +
"  UNION ALL\r\n" +
"  SELECT PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0}\r\n" +
"  UNION ALL\r\n" +
"  (SELECT HASH_VALUE, 2 AS STATEMENT_TYPE, CURSOR_TYPE FROM V$OPEN_CURSOR WHERE SID = {0} GROUP BY HASH_VALUE, CURSOR_TYPE)\r\n" +
") s\r\n" +
"JOIN (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM V$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
"  ON vsql.HASH_VALUE = s.HASH_VALUE\r\n" +
"ORDER BY\r\n" +
"  s.STATEMENT_TYPE, DECODE(s.CURSOR_TYPE, 'OPEN PL/SQL', 1, 'OPEN', 2, 3)";

    /// <summary>
    /// {0} is the SID and {1} the INST_ID, and every branch filters on both. V$SQL rows are matched
    /// on hash and instance, so text from another node is not joined in.
    /// </summary>
    public const string SessionSqlStatementsRac11 =
"SELECT i.INSTANCE_NAME, s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
"  SELECT INST_ID, SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
"  UNION ALL\r\n" +
"  SELECT INST_ID, PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
"  UNION ALL\r\n" +
"  (SELECT INST_ID, HASH_VALUE, 2 AS STATEMENT_TYPE, CURSOR_TYPE FROM GV$OPEN_CURSOR WHERE SID = {0} AND INST_ID = {1} GROUP BY INST_ID, HASH_VALUE, CURSOR_TYPE)\r\n" +
") s\r\n" +
"JOIN (SELECT INST_ID, HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM GV$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
"  ON vsql.HASH_VALUE = s.HASH_VALUE AND vsql.INST_ID = s.INST_ID\r\n" +
"JOIN GV$INSTANCE i\r\n" +
"  ON i.INST_ID = s.INST_ID\r\n" +
"ORDER BY\r\n" +
"  s.STATEMENT_TYPE, DECODE(s.CURSOR_TYPE, 'OPEN PL/SQL', 1, 'OPEN', 2, 3)";

    /// <summary>
    /// Differs from SessionSqlStatements11 only in the open-cursor branch. There CURSOR_TYPE is
    /// NULL and grouping is by hash alone, so each open statement appears once and no cursor-type
    /// order is applied.
    /// </summary>
    public const string SessionSqlStatements10 =
"SELECT s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
"  SELECT SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0}\r\n" +
"  UNION ALL\r\n" +
"  SELECT PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0}\r\n" +
"  UNION ALL\r\n" +
"  (SELECT HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM V$OPEN_CURSOR WHERE SID = {0} GROUP BY HASH_VALUE)\r\n" +
") s\r\n" +
"JOIN (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM V$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
"  ON vsql.HASH_VALUE = s.HASH_VALUE\r\n" +
"ORDER BY\r\n" +
"  s.STATEMENT_TYPE";

    /// <summary>
    /// Cluster form of SessionSqlStatements10, with {0} as SID and {1} as INST_ID.
    /// </summary>
    public const string SessionSqlStatementsRac10 =
"SELECT i.INSTANCE_NAME, s.*, vsql.SQL_TEXT, vsql.SQL_FULLTEXT FROM (\r\n" +
"  SELECT INST_ID, SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
"  UNION ALL\r\n" +
"  SELECT INST_ID, PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
"  UNION ALL\r\n" +
"  (SELECT INST_ID, HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM GV$OPEN_CURSOR WHERE SID = {0} AND INST_ID = {1} GROUP BY INST_ID, HASH_VALUE)\r\n" +
") s\r\n" +
"JOIN (SELECT INST_ID, HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT, SQL_FULLTEXT FROM GV$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
"  ON vsql.HASH_VALUE = s.HASH_VALUE AND vsql.INST_ID = s.INST_ID\r\n" +
"JOIN GV$INSTANCE i\r\n" +
"  ON i.INST_ID = s.INST_ID\r\n" +
"ORDER BY\r\n" +
"  s.STATEMENT_TYPE";

    /// <summary>
    /// Like SessionSqlStatements10, but without SQL_FULLTEXT and with a comma join in place of
    /// JOIN. Only the 60-character SQL_TEXT comes back; full text is available through
    /// SessionSqlPieces.
    /// </summary>
    public const string SessionSqlStatements =
"SELECT s.*, vsql.SQL_TEXT FROM (\r\n" +
"  SELECT SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0}\r\n" +
"  UNION ALL\r\n" +
"  SELECT PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM V$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0}\r\n" +
"  UNION ALL\r\n" +
"  (SELECT HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM V$OPEN_CURSOR WHERE SID = {0} GROUP BY HASH_VALUE)\r\n" +
") s, (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT FROM V$SQL WHERE CHILD_NUMBER = 0) vsql\r\n" +
"WHERE vsql.HASH_VALUE = s.HASH_VALUE\r\n" +
"ORDER BY\r\n" +
"  s.STATEMENT_TYPE";

    /// <summary>
    /// Cluster form of SessionSqlStatements, with {0} as SID and {1} as INST_ID; INSTANCE_NAME
    /// comes from GV$INSTANCE.
    /// </summary>
    public const string SessionSqlStatementsRac =
"SELECT i.INSTANCE_NAME, s.*, vsql.SQL_TEXT FROM (\r\n" +
"  SELECT INST_ID, SQL_HASH_VALUE AS HASH_VALUE, 0 AS STATEMENT_TYPE, 'CURRENT QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE SQL_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
"  UNION ALL\r\n" +
"  SELECT INST_ID, PREV_HASH_VALUE AS HASH_VALUE, 1 AS STATEMENT_TYPE, 'LAST QUERY' AS CURSOR_TYPE FROM GV$SESSION WHERE PREV_HASH_VALUE != 0 AND SID = {0} AND INST_ID = {1}\r\n" +
"  UNION ALL\r\n" +
"  (SELECT INST_ID, HASH_VALUE, 2 AS STATEMENT_TYPE, NULL AS CURSOR_TYPE FROM GV$OPEN_CURSOR WHERE SID = {0} AND INST_ID = {1} GROUP BY INST_ID, HASH_VALUE)\r\n" +
") s, (SELECT HASH_VALUE, SUBSTR(SQL_TEXT, 1, 60) AS SQL_TEXT FROM GV$SQL WHERE CHILD_NUMBER = 0) vsql, GV$INSTANCE i\r\n" +
"WHERE vsql.HASH_VALUE = s.HASH_VALUE AND i.INST_ID = s.INST_ID\r\n" +
"ORDER BY\r\n" +
"  s.STATEMENT_TYPE";

    /// <summary>
    /// {0} takes a comma-separated list of hash values. Sorting by HASH_VALUE and then PIECE
    /// returns each statement's fragments in order, so joining the PIECE_SQL_TEXT rows of one hash
    /// rebuilds its text with newlines kept.
    /// </summary>
    public const string SessionSqlPieces =
"SELECT\r\n" +
"  HASH_VALUE, SQL_TEXT AS PIECE_SQL_TEXT\r\n" +
"FROM V$SQLTEXT_WITH_NEWLINES\r\n" +
"WHERE HASH_VALUE IN ({0})\r\n" +
"ORDER BY HASH_VALUE, PIECE";

    /// <summary>
    /// {1} limits the pieces to one instance, since the same hash can exist on several nodes.
    /// </summary>
    public const string SessionSqlPiecesRac =
"SELECT\r\n" +
"  HASH_VALUE, SQL_TEXT AS PIECE_SQL_TEXT\r\n" +
"FROM GV$SQLTEXT_WITH_NEWLINES\r\n" +
"WHERE HASH_VALUE IN ({0}) AND INST_ID = {1}\r\n" +
"ORDER BY HASH_VALUE, PIECE";

    /// <summary>
    /// {0} is the SID. CLASS is a bit mask: each DECODE adds a label when its bit is set, and RTRIM
    /// then strips the trailing commas and spaces. For CLASS 9 (1 + 8) the concatenation is 'User,
    /// Cache, ', which becomes 'User, Cache'. Rows come back in STATISTIC# order.
    /// </summary>
    public const string SessionStatistics =
"SELECT\r\n" +
"  RTRIM(\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 1), 1, 'User, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 2), 2, 'Redo, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 4), 4, 'Enqueue, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 8), 8, 'Cache, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 16), 16, 'OS, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 32), 32, 'Real Application Clusters, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 64), 64, 'SQL, ', ''),\r\n" +
"  DECODE(BITAND(names.CLASS, 128), 128, 'Debug, ', '')))))))), ', ') AS class_name,\r\n" +
"  names.NAME AS stat_name,\r\n" +
"  stats.VALUE\r\n" +
"FROM V$SESSTAT stats, V$STATNAME names\r\n" +
"WHERE stats.SID = {0} AND names.STATISTIC# = stats.STATISTIC#\r\n" +
"ORDER BY stats.STATISTIC#";

    /// <summary>
    /// {1} is the INST_ID. Statistic names are joined on the same instance as the values, and
    /// INSTANCE_NAME comes from GV$INSTANCE.
    /// </summary>
    public const string SessionStatisticsRac =
"SELECT\r\n" +
"  i.INSTANCE_NAME,\r\n" +
"  RTRIM(\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 1), 1, 'User, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 2), 2, 'Redo, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 4), 4, 'Enqueue, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 8), 8, 'Cache, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 16), 16, 'OS, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 32), 32, 'Real Application Clusters, ', ''),\r\n" +
"    CONCAT(DECODE(BITAND(names.CLASS, 64), 64, 'SQL, ', ''),\r\n" +
"  DECODE(BITAND(names.CLASS, 128), 128, 'Debug, ', '')))))))), ', ') AS class_name,\r\n" +
"  names.NAME AS stat_name,\r\n" +
"  stats.VALUE\r\n" +
"FROM GV$SESSTAT stats, GV$STATNAME names, GV$INSTANCE i\r\n" +
"WHERE stats.SID = {0} AND stats.INST_ID = {1} AND names.INST_ID = stats.INST_ID AND names.STATISTIC# = stats.STATISTIC# AND stats.INST_ID = i.INST_ID\r\n" +
"ORDER BY stats.STATISTIC#";

    /// <summary>
    /// {0} is the SID and {1} the SERIAL#; Oracle needs this pair to identify one session.
    /// </summary>
    public const string KillSession =
@"ALTER SYSTEM KILL SESSION '{0}, {1}'";

    /// <summary>
    /// {2} names the instance after @, so the kill reaches a session on any cluster node.
    /// </summary>
    public const string KillSessionRac =
@"ALTER SYSTEM KILL SESSION '{0}, {1}, @{2}'";

    /// <summary>
    /// POST_TRANSACTION lets the session's current transaction finish before it is disconnected.
    /// </summary>
    public const string DisconnectSession =
@"ALTER SYSTEM DISCONNECT SESSION '{0}, {1}' POST_TRANSACTION";

    /// <summary>
    /// The placeholders go to SET_SQL_TRACE_IN_SESSION as SID, SERIAL# and a TRUE or FALSE literal
    /// that turns SQL tracing on or off.
    /// </summary>
    public const string SetSqlTraceSession =
@"BEGIN SYS.DBMS_SYSTEM.SET_SQL_TRACE_IN_SESSION({0}, {1}, {2}); END;";

  }
}
