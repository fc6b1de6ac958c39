/*
 * Round-trips values through both protect/unprotect pairs and checks that a saved sale reaches the
 * test database.
 */
using System;
using TEST.DataAccess;
using TEST.Model;
using Xunit;

namespace TEST.Tests
{
    public class SecurityAndSaleTests
    {
        [Fact]
        public void ProtectedValuesReadBackThroughBothPairs()
        {
            Assert.Equal("2027-01-01", DALv3.MainWindows.UnprotectA(DALv3.MainWindows.ProtectA("2027-01-01")));
            Assert.Equal("Cola 330ml", DALv3.MainWindows.UnprotectB(DALv3.MainWindows.ProtectB("Cola 330ml")));
            // Chinese text must survive pair B as well as ASCII does.
            Assert.Equal("可樂 330ml", DALv3.MainWindows.UnprotectB(DALv3.MainWindows.ProtectB("可樂 330ml")));
        }

        [Fact]
        public void AddSaleStoresARowInTheWorkingFoldersDatabase()
        {
            TestDatabase.Create();
            // AddSale opens its database through a relative path, which resolves because Create
            // has made the test folder the working folder.
            new SaleRepository().AddSale(new Sale { invoiceNo = "I-T1", invoiceDate = new DateTime(2026, 12, 13), productName = "Cola", productNo = "P01" });

            Assert.Equal("Cola", TestDatabase.Scalar("SELECT ProductName FROM sale WHERE InvoiceNo = @p0", "I-T1"));
        }
    }
}
