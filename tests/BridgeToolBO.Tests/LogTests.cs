/*
 * Saves error and user log entries, then reads them back through ErrorDetails. The second test
 * shows how ReadErrorDetails filters by log type and by an inclusive dd-MM-yyyy date range.
 */
using System;
using System.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class LogTests : SeedData
    {
        [Fact]
        public void ErrorLogKeepsTheExceptionTypeAndMessage()
        {
            Assert.True(new ErrorLog().Save(new InvalidOperationException("disk full")));
            // Single() fails unless exactly one entry exists, so this test expects an empty error
            // log before the save.
            ErrorDetailsBO entry = new ErrorDetails().ReadErrorDetails().Single();
            // The exception type is stored by its full name, namespace included.
            Assert.Equal("System.InvalidOperationException", entry.ErrType);
            Assert.Equal("disk full", entry.ErrMessage);
        }

        [Fact]
        public void UserLogIsFilteredByTypeAndDate()
        {
            new UserLog().Save("read done", "Read Activity");
            new UserLog().Save("loaded", "Loading Activity");
            new UserLog().Save("no file", "LoadErrors");
            ErrorDetails details = new ErrorDetails();
            string today = DateTime.Now.ToString("dd-MM-yyyy");
            string yesterday = DateTime.Now.AddDays(-1).ToString("dd-MM-yyyy");

            Assert.Equal("read done", details.ReadErrorDetails("Read Activity", "", "").Single().ErrMessage);
            // "All" and "Select" both skip the type filter and return all three entries.
            Assert.Equal(3, details.ReadErrorDetails("All", "", "").Count);
            Assert.Equal(3, details.ReadErrorDetails("Select", "", "").Count);
            // "Activity" is expected to match the two types ending in it but not LoadErrors,
            // within a range that includes today.
            Assert.Equal(2, details.ReadErrorDetails("Activity", yesterday, today).Count);
            // A range from today to today still returns today's entries, so the end date is
            // inclusive.
            Assert.Equal(3, details.ReadErrorDetails("--Select--", today, today).Count);
            // A range that ends yesterday leaves out entries saved today.
            Assert.Empty(details.ReadErrorDetails("Activity", yesterday, yesterday));
        }
    }
}
