// Stand-in for the report server: renders the posted query as a plain-text report, not a real one.
using System.Text;
using System.Text.Json;
using Evrerel.Services.Report;

var app = WebApplication.Create(args);
app.MapPost("/api/report/generate", (ReportQueryParameter reportParameter) =>
{
    var report = new ReportModel { Error = "ReportType is empty" };
    if (!string.IsNullOrEmpty(reportParameter.ReportType))
    {
        var text = new StringBuilder($"Report: {reportParameter.ReportType}\nFile: {reportParameter.ReportFileName}\n");
        foreach (var query in reportParameter.QuerySQLs ?? [])
        {
            text.Append($"Query {query.OrderNo}: {query.SQL}\n");
            foreach (var sqlParameter in query.SqlParameters ?? [])
            {
                text.Append($"  {sqlParameter.Key} = {sqlParameter.Value}\n");
            }
        }
        foreach (var reportParam in reportParameter.ReportParams ?? [])
        {
            text.Append($"{reportParam.Key}={reportParam.Value}\n");
        }
        report = new ReportModel { Success = true, MIMEType = "text/plain", ReportFile = Encoding.UTF8.GetBytes(text.ToString()) };
    }
    return Results.Json(report, JsonSerializerOptions.Default);
});
app.Run();
