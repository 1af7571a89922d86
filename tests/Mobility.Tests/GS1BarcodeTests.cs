using System;
using System.Globalization;
using Evtetro.WMS.Desktop;
using Xunit;

namespace Mobility.Tests
{
    // GS1-128 scans as the receiving screens parse them: new GS1Barcode(scan), then ParseItemStatusOK and the values.
    public class GS1BarcodeTests
    {
        [Fact]
        public void ScanWithGtinLotExpiryAndQuantity()
        {
            // ExpDate is compared as text in month/day/year order, so the culture is fixed to keep
            // the result independent of the machine.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // (01) GTIN, (10) lot ended by the FNC1 "~", (17) expiry YYMMDD, (30) quantity
            IGS1Barcode scan = new GS1Barcode("0100614141999996" + "10lot42~" + "17261130" + "3012");

            Assert.True(scan.ParseItemStatusOK);
            Assert.Equal("00614141999996", scan.GTIN);
            Assert.Equal("00614141999996", scan.ItemCode);
            // The lot was scanned as "lot42" and comes back upper-cased.
            Assert.Equal("LOT42", scan.LotCode);
            Assert.Equal("11/30/2026", scan.ExpDate);
            Assert.Equal(new DateTime(2026, 11, 30), scan.ExpDateAsDate);
            Assert.Equal(12m, scan.Quantity);
        }

        [Fact]
        public void LotLongerThanGS1AllowsVoidsTheWholeScan()
        {
            // The lot is 26 characters, more than the 20 GS1 allows for AI (10).
            IGS1Barcode scan = new GS1Barcode("0100614141999996" + "10ABCDEFGHIJKLMNOPQRSTUVWXYZ");

            Assert.False(scan.ParseItemStatusOK);
            Assert.False(scan.ParseStatusOK);
            // The item code is cleared as well, not only the lot.
            Assert.Equal("", scan.ItemCode);
            Assert.Equal("", scan.LotCode);
        }

        [Fact]
        public void HibcScanIsReadThroughTheSameClass()
        {
            // HIBC primary "+A123BJC5D6E71" + "/" + secondary "$$3261130LOT9" (YYMMDD expiry, lot), mod-43 check character "I"
            IGS1Barcode scan = new GS1Barcode("+A123BJC5D6E71/$$3261130LOT9I");

            Assert.True(scan.ParseItemStatusOK);
            Assert.Equal("BJC5D6E7", scan.ItemCode);
            Assert.Equal("LOT9", scan.LotCode);
            Assert.Equal("11/30/2026", scan.ExpDate);
        }
    }
}
