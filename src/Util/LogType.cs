/*
 * Severity level that LogService.SetLog accepts as an optional third argument.
 */
namespace QUADARIO.Payroll.eSocial.Import.Util
{
    public enum LogType
    {
        Informational,
        Alert,
        Critical
    }
}
