/*
 * Command-line client that asks a report service for one report and saves it. args[0] is the
 * service address, args[1] the report type, args[2] both the requested file name and the output
 * path, and args[3] a single SQL query. Every later argument is a key=value pair used as both
 * report and SQL parameters.
 */
using Evrerel;
using Evrerel.Services;
using Evrerel.Services.Report;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

// Splits only at the first '=', so "a=b=c" gives key "a" and value "b=c". An argument without '='
// throws when pair[1] is read, and a repeated key throws in ToDictionary.
var pairs = args.Skip(4).Select(pair => pair.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
using var provider = new ServiceCollection()
    .AddLogging(logging => logging.AddConsole())
    .Configure<ReportSetting>(setting => setting.ReportService = args[0])
    .AddSingleton<HttpClient>()
    .AddTransient<IAuthClient, AuthClient>()
    .AddEvrerelReportService()
    .BuildServiceProvider();

var report = await provider.GetRequiredService<IReportService>().GenerateReportAsync(new ReportQueryParameter
{
    ReportType = args[1],
    ReportFileName = args[2],
    ReportParams = pairs,
    QuerySQLs = [new ReportQuerySql(args[3], pairs.ToDictionary(pair => pair.Key, pair => (object)pair.Value))]
});
if (report == null)
{
    Console.WriteLine("The report server sent an empty response.");
    return;
}

Console.WriteLine($"Success: {report.Success}\nMIMEType: {report.MIMEType}\nError: {report.Error}");
if (report.ReportFile != null)
{
    // The report bytes are written to the same path that was sent as ReportFileName.
    File.WriteAllBytes(args[2], report.ReportFile);
}
