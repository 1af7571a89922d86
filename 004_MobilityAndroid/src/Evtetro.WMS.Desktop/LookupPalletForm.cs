/*
 * Builds the pallet lookup list. SetupDataSource reflects over the row type's readable instance
 * properties, skipping ID and any starting with HIDEME_. It binds up to four of the rest, in the
 * order reflection returns them, to the cell's header, detail and two optional slots, and uses
 * their names as captions. A LineCount property decides per row whether the cell navigates, and
 * FONT_COLOR colours header and detail text. Tapping a navigable row finds that pallet in
 * DataSourcePrimary by ID, shows its items in a nested lookup, then raises Item_Selected with a
 * PalletLookupFormMicro carrying the pallet ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public class LookupPalletForm : LookupForm
    {
        public SortableBindingList<PalletLookup> DataSourcePrimary { get; set; }
        public SortableBindingList<PalletLookup> DataSourceSecondary { get; set; }
        public LookupPalletForm(INavigation nav) : base(null, nav, false) { }

        public override void SetupDataSource<T>(IEnumerable<T> dataSource)
        {
            // ID is only hidden from display; the tap handler still reads it from the bound row
            // through dynamic.
            PropertyInfo[] properties = typeof(T).GetProperties().Where(p => p.CanRead && !p.GetGetMethod().IsStatic && !p.Name.StartsWith("HIDEME_", StringComparison.CurrentCultureIgnoreCase) && !p.Name.Equals("ID", StringComparison.CurrentCultureIgnoreCase)).ToArray();
            // index is -1 when the row type has no LineCount property. The cell then gets
            // NavigationMode.Never instead of DependsOn, and no Nav binding is set.
            int index = Array.FindIndex(properties, p => p.Name.Equals("LineCount", StringComparison.CurrentCultureIgnoreCase));
            DataTemplate dtCell = new DataTemplate(() => {
                var nlc = new NavigationLookupCell(async (sender, ev) =>
                {       
                    // The caller must set both lists. If either is null, the tap does nothing.
                    if (DataSourceSecondary != null && DataSourcePrimary != null) {
                        var p = DataSourcePrimary.FirstOrDefault(i => i.PalletID == ((dynamic)ev.Item).ID);
                        if (p != null) {
                            // Items are sorted by allocated quantity descending, then item code.
                            // FONT_COLOR is Green for an item on a sales order with allocation
                            // above zero, null (no colour) for one on an order with zero
                            // allocated, and Red for one not on a sales order.
                            var items = from i in p.Items orderby i.QuantityAllocated descending, i.ItemCode select new { ItemCode = i.ItemCode, Details = ComposeRawDetails(i), ID = i.PalletId, HIDEME_PalletId = i.PalletId, FONT_COLOR = i.IsOnSalesOrder ? (i.QuantityAllocated > 0 ? "Green" : null) : "Red" };
                            // Awaiting the nested lookup holds back Item_Selected until it closes.
                            var s = await DesktopClient.Form.ShowLookupIntAsync(CaptionText,"",items,null,null, null);
                            var ph = new PalletLookupFormMicro();
                            ph.PalletID = ((dynamic)ev.Item).ID;
                            Item_Selected(this, new SelectedItemChangedEventArgs(ph));
                        }
                    }
                }, index > -1 ? NavigationLookupCell.NavigationMode.DependsOn : NavigationLookupCell.NavigationMode.Never);
                return nlc;
            });
            if (index > -1)
                dtCell.SetBinding(NavigationLookupCell.NavProperty, "LineCount");
            PropertyInfo pi = properties.FirstOrDefault(p => p.Name == "FONT_COLOR");
            if (pi != null)
            {
                dtCell.SetBinding(LookupCell.HeaderTextColorProperty, pi.Name);
                dtCell.SetBinding(LookupCell.DetailTextColorProperty,pi.Name);
            }
            // LineCount and FONT_COLOR drive navigation and colour only, so they are dropped
            // before the display columns are counted.
            properties = properties.Where(p => !p.Name.Equals("LineCount", StringComparison.CurrentCultureIgnoreCase) && !p.Name.Equals("FONT_COLOR", StringComparison.CurrentCultureIgnoreCase)).ToArray();
            // Zero or more than four remaining properties match no case, so no ItemTemplate or
            // captions are set, though ItemsSource is still assigned below.
            switch (properties.Length)
            {
                case 4:
                    dtCell.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
                    dtCell.SetBinding(LookupCell.DetailProperty, properties[1].Name);
                    // Only the four-column layout wraps the optional slots in a Binding with
                    // format {0}, which turns their values into text; the three-column case binds
                    // Opt1 directly.
                    dtCell.SetBinding(LookupCell.Opt1Property, new Binding(properties[2].Name, stringFormat: "{0}"));
                    dtCell.SetBinding(LookupCell.Opt2Property, new Binding(properties[3].Name, stringFormat: "{0}"));
                    DataLayout.ItemTemplate = dtCell;
                    CaptionHeader = properties[0].Name;
                    CaptionDetail = properties[1].Name;
                    CaptionOpt1 = properties[2].Name;
                    CaptionOpt2 = properties[3].Name;
                    break;
                case 3:
                    dtCell.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
                    dtCell.SetBinding(LookupCell.DetailProperty, properties[1].Name);
                    dtCell.SetBinding(LookupCell.Opt1Property, properties[2].Name);
                    DataLayout.ItemTemplate = dtCell;
                    CaptionHeader = properties[0].Name;
                    CaptionDetail = properties[1].Name;
                    CaptionOpt1 = properties[2].Name;
                    break;
                case 2:
                    dtCell.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
                    dtCell.SetBinding(LookupCell.DetailProperty, properties[1].Name);
                    DataLayout.ItemTemplate = dtCell;
                    CaptionHeader = properties[0].Name;
                    CaptionDetail = properties[1].Name;
                    break;
                case 1:
                    dtCell.SetBinding(LookupCell.HeaderProperty, properties[0].Name);
                    DataLayout.ItemTemplate = dtCell;
                    CaptionHeader = properties[0].Name;
                    break;
            }
            DataLayout.ItemsSource = dataSource;
            DataLayout.SeparatorVisibility = SeparatorVisibility.None;
            DataLayout.HasUnevenRows = true;
        }

        string ComposeRawDetails(PalletItemLookup item)
        {
            // Null quantities count as zero and are formatted with DeviceSettings.DigitPattern. An
            // item not on a sales order gets an extra (not on SO) line, and Bin and Lot/Ser lines
            // are added only when those values are non-empty.
            var s = string.Format(" On Hand: {0}\n Allocated: {1}{2}", item.QuantityOnHand.NullToZeroDecimal().ToString(DeviceSettings.DigitPattern), item.QuantityAllocated.NullToZeroDecimal().ToString(DeviceSettings.DigitPattern), item.IsOnSalesOrder ? "" : string.Format("\n (not on SO)"));
            if (!string.IsNullOrEmpty(item.BinLocation))
            {
                s += string.Format("\n Bin: {0}", item.BinLocation);
            }
            if (!string.IsNullOrEmpty(item.LotSerialNo))
            {
                s += string.Format("\n Lot/Ser: {0}", item.LotSerialNo);
            }
            return s;
        }
    }
}
