/*
 * Reads entries from the CV and CV_CODE tables through Dapper, writing SQL that differs between
 * SQL Server and other databases (TOP 1 versus LIMIT 1, + versus || for string joins). Two
 * per-instance dictionaries remember earlier answers: whether any CV exists under an OID, and
 * which CV matched an OID and code pair. The optional column list decides which of three optional
 * CV_CODE columns are selected; a null list selects all of them. FindAll uses neither cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using lanvaRen.Common.Extensions;
using lanvaRen.Common.Models;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.Common.Repositories
{
  public class CvRepository
  {
    private readonly DBAccess dbAccess;
    private readonly IEnumerable<string> columns;
    /// <summary>
    /// Keyed by OID, this stores false results as well as true ones, so each OID hits the database
    /// at most once per instance.
    /// </summary>
    private readonly Dictionary<string, bool> cachedCvExists =
      new Dictionary<string, bool>();
    /// <summary>
    /// Only successful lookups are stored here, so a code that is not found is queried again on
    /// every call.
    /// </summary>
    private readonly Dictionary<Tuple<string, string>, CV> cachedCvCodes =
      new Dictionary<Tuple<string, string>, CV>();

    public CvRepository(DBAccess dbAccess, IEnumerable<string> columns = null)
    {
      this.dbAccess = dbAccess;
      this.columns = columns;

      // This is a static Dapper setting, so it changes column-to-property mapping for every Dapper
      // query in the process.
      DefaultTypeMap.MatchNamesWithUnderscores = true;
    }

    public bool CvExists(CodeSystem codeSystem)
    {
      if (cachedCvExists.ContainsKey(codeSystem.OID))
        return cachedCvExists[codeSystem.OID];

      var sql = $@"
SELECT {(dbAccess.IsSqlServer ? "TOP 1" : "")} OID
FROM CV
WHERE OID LIKE @CodeSystem
{(dbAccess.IsSqlServer ? "" : "LIMIT 1")};";

      var hasAny = dbAccess.Connection.Query<dynamic>(sql, new
      {
        CodeSystem = codeSystem.OID + ".%",
      }, dbAccess.Transaction, true).FirstOrDefault() != null;

      cachedCvExists.Add(codeSystem.OID, hasAny);

      return hasAny;
    }

    public CV Find(CodeSystem codeSystem, string code)
    {
      var key = new Tuple<string, string>(codeSystem.OID, code);
      var codeValue = cachedCvCodes.GetValueExt(key);
      // A null result is treated as a cache miss and falls through to the query.
      if (codeValue != null)
        return codeValue;

      // Each optional column is added when the list is null or names it. When several CVs hold the
      // code, the one with the highest GENERICODE_VERSION wins.
      var sql = $@"
                SELECT {(dbAccess.IsSqlServer ? "TOP 1" : "")} 
                  CV.OID,
                  CV_CODE.CODE_VALUE
                  {(columns?.Contains("KeywordType2") ?? true ? ", CV_CODE.KEYWORD_TYPE_2" : "")}
                  {(columns?.Contains("DisplayName") ?? true ? ", CV_CODE.DISPLAY_NAME" : "")}
                  {(columns?.Contains("DisplayNameJp") ?? true ? ", CV_CODE.DISPLAY_NAME_JP" : "")}
                FROM
                  CV
                  INNER JOIN CV_CODE
                    ON CV_CODE.CV_ID = CV.CV_ID
                WHERE
                  CV.OID LIKE @CodeSystem {(dbAccess.IsSqlServer ? "+" : "||")} '.%'
                  AND CV_CODE.CODE_VALUE = @Code
                ORDER BY 
                  CV.GENERICODE_VERSION DESC
                {(dbAccess.IsSqlServer ? "" : "LIMIT 1")};";

      var cv = dbAccess.Connection.Query<dynamic>(sql, new
      {
        CodeSystem = codeSystem.OID,
        Code = code,
      }, dbAccess.Transaction, true)
        .Select(row => new CV
        {
          CodeSystem = new CodeSystem(row.OID),
          Code = row.CODE_VALUE,
          KeywordType2 = row.KEYWORD_TYPE_2,
          DisplayName = row.DISPLAY_NAME,
          DisplayNameJp = row.DISPLAY_NAME_JP,
        })
        .FirstOrDefault();

      if (cv != null)
        cachedCvCodes.Add(key, cv);

      return cv;
    }

    public List<CV> FindAll()
    {
      var sql = $@"
                SELECT
                  CV.OID,
                  CV.GENERICODE_VERSION,
                  CV_CODE.CODE_VALUE
                  {(columns?.Contains("KeywordType2") ?? true ? ", CV_CODE.KEYWORD_TYPE_2" : "")}
                  {(columns?.Contains("DisplayName") ?? true ? ", CV_CODE.DISPLAY_NAME" : "")}
                  {(columns?.Contains("DisplayNameJp") ?? true ? ", CV_CODE.DISPLAY_NAME_JP" : "")}
                FROM
                  CV
                  INNER JOIN CV_CODE
                    ON CV_CODE.CV_ID = CV.CV_ID
                ";

      // This runs outside the repository's transaction and loads everything into memory; a code
      // present in several versions yields one entry per version.
      var data = dbAccess.Connection.Query<dynamic>(sql, param: null, transaction: null, buffered: true);

      var list = new List<CV>();

      foreach (var row in data)
      {
        list.Add(new CV
        {
          CodeSystem = new CodeSystem(row.OID),
          GenericodeVersion = row.GENERICODE_VERSION,
          Code = row.CODE_VALUE,
          KeywordType2 = row.KEYWORD_TYPE_2,
          DisplayName = row.DISPLAY_NAME,
          DisplayNameJp = row.DISPLAY_NAME_JP,
        });
      }

      return list;
    }
  }
}
