/*
 * Shapes for the report endpoint. A query parameter with a report type, file name, ordered SQL
 * statements and named values is sent out. A result with success, error text, MIME type and file
 * bytes comes back.
 */
using System.Collections.Generic;

namespace Evrerel.Services.Report
{
    public class ReportModel
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        public string MIMEType { get; set; }
        public byte[] ReportFile { get; set; }
    }

    public class ReportQueryParameter
    {
        public string ReportType { get; set; }
        public string ReportFileName { get; set; }
        public ReportQuerySql[] QuerySQLs { get; set; }
        public Dictionary<string, string> ReportParams { get; set; }
    }

    public class ReportQuerySql
    {
        public ReportQuerySql()
        {
        }

        /// <summary>
        /// OrderNo is not set here and stays 0.
        /// </summary>
        public ReportQuerySql(string sql, Dictionary<string, object> sqlParams)
        {
            this.SQL = sql;
            this.SqlParameters = sqlParams;
        }

        public int OrderNo { get; set; }
        public string SQL { get; set; }
        public Dictionary<string, object> SqlParameters { get; set; }
    }
}
