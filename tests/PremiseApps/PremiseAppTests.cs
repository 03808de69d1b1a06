/*
 * Tests two parts of the Premise app: the licence lookup, which returns null for the tested
 * product families, and VfpObjectMapper.MapVfpObject, which copies a COM-shaped object onto a
 * result type by matching property names. Each nested source class has a one-based two-dimensional
 * indexer named through IndexerName. The tests fix where the mapper stops reading rows and which
 * target properties it writes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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
            /// <summary>
            /// IndexerName makes reflection see this indexer as a property called SOArr, the same
            /// name as the result's list. Row and column are one-based, so (1,1) reads the first
            /// cell.
            /// </summary>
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

            // Columns map by position: 1 is the date, 2 the order number, 3 the currency, 4 the
            // total and 5 the rate. The date text is parsed, while total and rate keep their text
            // as given.
            var orders = VfpObjectMapper.MapVfpObject<SisPremiseAppBil9.GetSalesOrderToBeDeliveredResult>(cursor).SOArr;

            // There are only two orders because the third row's date can't convert. Mapping stops
            // there, so the valid fourth row is never taken, even though SOArrLength reports four.
            Assert.Equal(2, orders.Count);
            Assert.Equal(new DateTime(2024, 3, 5), orders[1].DocDate);
            Assert.Equal("SO-002", orders[1].SONO);
            Assert.Equal("USD", orders[1].CurrencyCode);
            Assert.Equal("80.50", orders[1].SOTotal);
            Assert.Equal("4.7", orders[1].ExchangeRate);
        }

        // A VFP object with a two-dimensional array but no "…Length" count, and two plain values.
        public class GridObject
        {
            private readonly int[][] _rows = { new[] { 1, 2 }, new[] { 3, 4 } };
            [IndexerName("Grid")]
            public int this[int row, int col] => _rows[row - 1][col - 1];
            public string Note => "kept";
            public string Title => "read";
        }

        public class GridResult
        {
            public List<List<int>> Grid { get; set; }
            public object Note { get; set; }
            public string Title { get; } = "fixed";
        }

        [Fact]
        public void MapVfpObject_EndsAnArrayWithoutACount_KeepsAPlainValueInAnObjectProperty_AndSkipsAGetOnlyOne()
        {
            // The mapping runs on a worker task so that a mapper that never finds the array's end
            // fails the ten-second wait instead of hanging the test run.
            var mapping = Task.Run(() => VfpObjectMapper.MapVfpObject<GridResult>(new GridObject()));

            Assert.True(mapping.Wait(TimeSpan.FromSeconds(10)));
            // With no GridLength, each dimension ends where the indexer first throws on an
            // out-of-range index, which gives two rows of two.
            Assert.Equal(new[] { new List<int> { 1, 2 }, new List<int> { 3, 4 } }, mapping.Result.Grid);
            // Note is typed object, so it receives the source's string unchanged.
            Assert.Equal("kept", mapping.Result.Note);
            // Title has no setter, so it keeps its initialiser value and the source's value is not
            // applied.
            Assert.Equal("fixed", mapping.Result.Title);
        }
    }
}
