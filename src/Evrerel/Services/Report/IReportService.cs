/*
 * Contract for turning a report request into a generated report file asynchronously.
 */
using System.Threading.Tasks;

namespace Evrerel.Services.Report
{
    public interface IReportService
    {
        Task<ReportModel> GenerateReportAsync(ReportQueryParameter reportParameter);
    }
}
