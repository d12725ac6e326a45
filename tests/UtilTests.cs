/*
 * Checks the static LogService, whose lines are numbered from 1 and reset by ClearLog. Also checks
 * the Utils phone split, where GetDDD and GetPhone must agree on where the area code ends.
 */
using QUADARIO.Payroll.eSocial.Import.Util;
using Xunit;

namespace QUADARIO.Payroll.eSocial.Import.Tests
{
    public class UtilTests
    {
        [Fact]
        public void LogServiceNumbersReadsAndClears()
        {
            LogService.ClearLog();
            LogService.SetLog("primeiro", "a");
            LogService.SetLog("segundo", "b", LogType.Alert);

            Assert.Equal(2, LogService.GetCountLog());
            Assert.Contains("LogServiceNumbersReadsAndClears - primeiro : a", LogService.GetLineLog(1));
            Assert.Contains("segundo : b", LogService.GetLineLog(2));
            Assert.Equal(string.Empty, LogService.GetLineLog(3));
            // GetAllLog ends every line with a newline; replacing \r\n lets the check hold under
            // either line ending.
            Assert.Equal(LogService.GetLineLog(1) + "\n" + LogService.GetLineLog(2) + "\n", LogService.GetAllLog().Replace("\r\n", "\n"));

            LogService.ClearLog();
            LogService.SetLog("terceiro");
            Assert.Equal(1, LogService.GetCountLog());
            Assert.Contains("terceiro", LogService.GetLineLog(1));
        }

        /// <summary>
        /// Ten digits split after two, and eleven with a leading zero drop it first; eight digits,
        /// or nine starting with zero, get no DDD and stay whole.
        /// </summary>
        [Theory]
        [InlineData("1198765432", "11", "98765432")]
        [InlineData("01198765432", "11", "98765432")]
        [InlineData("0198765432", "01", "98765432")]
        [InlineData("98765432", "", "98765432")]
        [InlineData("012345678", "", "012345678")]
        public void GetDDDAndGetPhoneSplitAtTheSamePoint(string phone, string ddd, string number)
        {
            Assert.Equal(ddd, Utils.GetDDD(phone));
            Assert.Equal(number, Utils.GetPhone(phone));
        }
    }
}
