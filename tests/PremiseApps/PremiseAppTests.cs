using System;
using System.Runtime.CompilerServices;
using BRIRITOR.Phoenix.License;
using SisPremiseApp;
using SisPremiseApp.Core;
using Xunit;

namespace Tests.PremiseApps
{
    public class PremiseAppTests
    {
        // Init's license step as OnSisAppInit runs it: the licence service stand-in refuses every family.
        [Theory]
        [InlineData(ProductSku.Family.Account)]
        [InlineData(ProductSku.Family.PR)]
        public void LoadInfo_FindsNoLicense(ProductSku.Family family)
        {
            Assert.Null(new License("localhost", 8900).LoadInfo(family));
        }

        // Shaped like a VFP COM result: a cursor property read by (row, col) and its row count as "…Length".
        public class SalesOrderCursor
        {
            private readonly object[][] _rows;
            public SalesOrderCursor(params object[][] rows) { _rows = rows; }
            public int SOArrLength => _rows.Length;
            [IndexerName("SOArr")]
            public object this[int row, int col] => _rows[row - 1][col - 1];
        }

        [Fact]
        public void MapVfpObject_ReadsRowsByColumnIndex_AndEndsAtARowThatFailsToConvert()
        {
            var cursor = new SalesOrderCursor(
                new object[] { "2024-03-01", "SO-001", "MYR", "150.00", "1.0" },
                new object[] { "2024-03-05", "SO-002", "USD", "80.50", "4.7" },
                new object[] { "not a date", "SO-003", "MYR", "9.00", "1.0" },
                new object[] { "2024-03-09", "SO-004", "MYR", "12.00", "1.0" });

            var orders = VfpObjectMapper.MapVfpObject<SisPremiseAppBil9.GetSalesOrderToBeDeliveredResult>(cursor).SOArr;

            Assert.Equal(2, orders.Count);
            Assert.Equal(new DateTime(2024, 3, 5), orders[1].DocDate);
            Assert.Equal("SO-002", orders[1].SONO);
            Assert.Equal("USD", orders[1].CurrencyCode);
            Assert.Equal("80.50", orders[1].SOTotal);
            Assert.Equal("4.7", orders[1].ExchangeRate);
        }
    }
}
