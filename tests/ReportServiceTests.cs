/*
 * Runs the report service through a real dependency-injection container, with a fake message
 * handler in place of the network. Each call to GenerateAsync builds a fresh container whose
 * HttpClient wraps a RecordingHandler. The handler captures the outgoing method, URL and body,
 * then answers with a fixed string. The first test checks what is sent and how a JSON answer maps
 * onto ReportModel. The second checks the empty and "null" answers.
 */
using System.Text.Json;
using Evrerel.Services;
using Evrerel.Services.Report;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Evrerel.Tests
{
    public class ReportServiceTests
    {
        /// <summary>
        /// Keeps only the last request it saw and always replies with status OK and the given text
        /// as content.
        /// </summary>
        private class RecordingHandler(string answer) : HttpMessageHandler
        {
            public string Request, Body;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Request = $"{request.Method} {request.RequestUri}";
                Body = await request.Content.ReadAsStringAsync(cancellationToken);
                return new HttpResponseMessage { Content = new StringContent(answer) };
            }
        }

        private static Task<ReportModel> GenerateAsync(HttpMessageHandler handler, ReportQueryParameter reportParameter)
        {
            return new ServiceCollection()
                .AddLogging()
                .Configure<ReportSetting>(setting => setting.ReportService = "http://reports.test//")
                .AddSingleton(new HttpClient(handler))
                .AddTransient<IAuthClient, AuthClient>()
                .AddEvrerelReportService()
                .BuildServiceProvider()
                .GetRequiredService<IReportService>()
                .GenerateReportAsync(reportParameter);
        }

        [Fact]
        public async Task GenerateReportAsync_PostsParameterAndReturnsServerReport()
        {
            // "AQID" is the base64 form of bytes 1, 2, 3, which System.Text.Json decodes into the
            // byte[] ReportFile.
            var handler = new RecordingHandler("{\"Success\":true,\"MIMEType\":\"text/plain\",\"ReportFile\":\"AQID\"}");
            var reportParameter = new ReportQueryParameter
            {
                ReportType = "Sales",
                QuerySQLs = [new ReportQuerySql("SELECT * FROM Orders WHERE Id = @id", new() { ["id"] = 5 })]
            };

            var report = await GenerateAsync(handler, reportParameter);

            Assert.Equal("POST http://reports.test/api/report/generate", handler.Request);
            // The body must match default serializer output, with PascalCase names, as AuthClient
            // posts it.
            Assert.Equal(JsonSerializer.Serialize(reportParameter), handler.Body);
            Assert.True(report.Success);
            Assert.Equal("text/plain", report.MIMEType);
            Assert.Equal(new byte[] { 1, 2, 3 }, report.ReportFile);
        }

        [Fact]
        public async Task GenerateReportAsync_EmptyResponseGivesNullAndNullBodyGivesErrorModel()
        {
            Assert.Null(await GenerateAsync(new RecordingHandler(""), new ReportQueryParameter()));

            // A JSON null body still gives a model, with Success false and the fixed error text.
            var report = await GenerateAsync(new RecordingHandler("null"), new ReportQueryParameter());

            Assert.False(report.Success);
            Assert.Equal("Generate report error", report.Error);
        }
    }
}
