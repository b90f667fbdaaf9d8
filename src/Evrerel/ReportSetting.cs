/*
 * Settings for ReportService; only ReportService, the report server's base address, is read here.
 */
namespace Evrerel
{
    public class ReportSetting
    {
        public string ReportService { get; set; }
        public string Account { get; set; }
        public string Key { get; set; }
    }
}
