/*
 * Tests IOLIBCSV's customer-ID and history store through its static methods, checking the return
 * codes and the values passed back through ref parameters. Each test starts from empty files,
 * registers customers by card ID, then reads, adds or uses points and reads the history back.
 */
using System.IO;
using FPMIOLIBCSV;
using Xunit;
using static FelicaPointManagerLite.Tests.TestHelpers;

namespace FelicaPointManagerLite.Tests
{
    /// <summary>
    /// お客様IDファイルと履歴ファイルの規則のテストです。
    /// </summary>
    public class IOLIBCSVTests
    {
        /// <summary>
        /// These are shared ref targets for ReadCustomerId, and their starting values are
        /// overwritten by the calls.
        /// </summary>
        string customerId = "";
        int point = -1;
        int times = -1;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test begins with both files deleted
        /// and no card present.
        /// </summary>
        public IOLIBCSVTests()
        {
            ClearStore();
        }

        [Fact]
        public void CustomersAreNumberedAndCounted()
        {
            // With no customer file, lookup returns 1 (not found) and times comes back as 0.
            Assert.Equal(1, IOLIBCSV.ReadCustomerId("A1", ref customerId, ref point, ref times));
            Assert.Equal(0, times);

            Assert.Equal(0, IOLIBCSV.RegistrationCustomerId("A1"));
            Assert.Equal(0, IOLIBCSV.RegistrationCustomerId("B2"));

            // B2 was registered second, so it gets the eight-digit ID 00000002, and times reports
            // 2 customers.
            Assert.Equal(0, IOLIBCSV.ReadCustomerId("B2", ref customerId, ref point, ref times));
            Assert.Equal("00000002", customerId);
            Assert.Equal(0, point);
            Assert.Equal(2, times);
            Assert.Equal(1, IOLIBCSV.ReadCustomerId("C3", ref customerId, ref point, ref times));
            Assert.Equal(2, times);
        }

        [Fact]
        public void PointsAndHistoryBelongToTheirCustomer()
        {
            IOLIBCSV.RegistrationCustomerId("A1");
            IOLIBCSV.RegistrationCustomerId("B2");
            Assert.Equal(0, IOLIBCSV.WritePoint("00000002", 30, 0));
            Assert.Equal(0, IOLIBCSV.WritePoint("00000001", 8, 0));
            // The third argument picks add (0) or use (1), so B2 goes 30 then 30 − 12 = 18 while
            // A1 keeps its own 8.
            Assert.Equal(0, IOLIBCSV.WritePoint("00000002", 12, 1));

            IOLIBCSV.ReadCustomerId("B2", ref customerId, ref point, ref times);
            Assert.Equal(18, point);
            IOLIBCSV.ReadCustomerId("A1", ref customerId, ref point, ref times);
            Assert.Equal(8, point);

            IOLIBCSV.userHistSet[] hists = null;
            Assert.Equal(0, IOLIBCSV.ReadHistory("00000002", ref hists));
            Assert.Equal(2, hists.Length);
            // Each history row holds the action code, the added and used amounts, and the running
            // total after them.
            Assert.Equal(new object[] { "1", 30, 0, 30 }, new object[] { hists[0].actCode, hists[0].addPoint, hists[0].usePoint, hists[0].ttlPoint });
            Assert.Equal(new object[] { "2", 0, 12, 18 }, new object[] { hists[1].actCode, hists[1].addPoint, hists[1].usePoint, hists[1].ttlPoint });
            Assert.Matches(@"^\d{14}$", hists[1].nowDateT);
        }

        [Fact]
        public void UnknownCustomerNoHistoryAndBrokenFile()
        {
            IOLIBCSV.userHistSet[] hists = null;
            Assert.Equal(1, IOLIBCSV.ReadHistory("00000001", ref hists));

            IOLIBCSV.RegistrationCustomerId("A1");
            // Writing points for an ID that was never registered returns 1 and leaves no history
            // file.
            Assert.Equal(1, IOLIBCSV.WritePoint("00000009", 5, 0));
            Assert.False(File.Exists(HistoryFile));
            Assert.Equal(1, IOLIBCSV.ReadHistory("00000001", ref hists));

            // A non-numeric point field makes both the read and the write return -1.
            File.WriteAllText(CustomerIdFile, "A1,00000001,x\n");
            Assert.Equal(-1, IOLIBCSV.ReadCustomerId("A1", ref customerId, ref point, ref times));
            Assert.Equal(-1, IOLIBCSV.WritePoint("00000001", 5, 0));
        }
    }
}
