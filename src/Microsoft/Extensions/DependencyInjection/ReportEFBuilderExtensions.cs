/*
 * Registers ReportService as a transient IReportService; resolving it needs ReportSetting options
 * and an IAuthClient in the container.
 */
using Evrerel.Services.Report;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ReportEFBuilderExtensions
    {
        public static IServiceCollection AddEvrerelReportService(this IServiceCollection services)
        {
            return services.AddTransient<IReportService, ReportService>();
        }
    }
}
