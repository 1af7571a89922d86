using Evtetro.WMS.Desktop.Services;
using Xunit;

namespace Mobility.Tests
{
    // A paged lookup builder: company in the path, its values and the page in the query string.
    public class UrlBuilderTests
    {
        [Fact]
        public void PagedPalletLookupPutsFilterAndPageInTheQuery()
        {
            // The page size (20) comes before the current page (3) in the arguments but after it
            // in the query. The space in the filter is escaped as %20.
            var builder = new PagedPalletLookupUrlBuilder("https://127.0.0.1:50000", "ABC", "000", "PAL 7", 20, 3);

            Assert.Equal("https://127.0.0.1:50000/api/ItemInquiry/ABC/PalletLookupPaged?warehouseCode=000&filter=PAL%207&currentPage=3&pageSize=20",
                builder.GetUri().AbsoluteUri);
        }
    }
}
