/*
 * Posts a report request to the configured report server through the auth client. It turns the
 * JSON reply into a ReportModel, or an error model when the reply parses to null.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Evrerel.Services.Report
{
    public class ReportService : IReportService
    {
        private readonly ILogger _logger;
        private readonly IAuthClient _authClient;
        private readonly ReportSetting _settings;

        public ReportService(ILogger<ReportService> logger,
            IOptions<ReportSetting> appSettings,
            IAuthClient authClient)
        {
            _logger = logger;
            _authClient = authClient;
            _settings = appSettings.Value;
        }

        public async Task<ReportModel> GenerateReportAsync(ReportQueryParameter reportParameter)
        {
            var result = default(ReportModel);

            var reportService = _settings.ReportService;
            // Strips every trailing slash, so a base such as "svc//" becomes "svc" before
            // "/api/report/generate" is appended.
            while (reportService.EndsWith("/"))
            {
                reportService = reportService.Substring(0, reportService.Length - 1);
            }

            var response = await _authClient.HttpPostAsync($"{reportService}/api/report/generate", reportParameter);

            // A null or empty reply skips parsing, so the method returns null rather than a
            // ReportModel.
            if (!string.IsNullOrEmpty(response))
            {
                // Default options make property names case-sensitive, and a literal JSON null
                // yields null.
                result = JsonSerializer.Deserialize<ReportModel>(response);
                if (result == null)
                {
                    _logger.LogError("GenerateReportAsync: {0}", "Generate report error");
                    // Success keeps its default of false, so callers see a failed result with only
                    // Error set.
                    result = new ReportModel();
                    result.Error = "Generate report error";
                    return result;
                }
            }

            return result;
        }
    }
}
