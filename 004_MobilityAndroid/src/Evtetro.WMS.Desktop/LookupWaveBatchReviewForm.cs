/*
 * Shows wave batch rows in a lookup list and, when a row is tapped, opens a second lookup listing
 * that batch's line items. SetupDataSource reads the row type's properties by reflection to choose
 * up to four columns and binds them into a NavigationLookupCell template. The tap handler finds
 * the tapped row in DataSourcePrimary by ID, keeps the DataSourceSecondary lines with the same
 * WavePickNo, and formats each one through ComposeRawDetails. Both lists must be assigned before a
 * tap does anything. The value chosen in the second lookup is passed on to Item_Selected.
 */
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public class LookupWaveBatchReviewForm : LookupForm
    {
        public LookupWaveBatchReviewForm(INavigation nav) : base((LookupButtons)null, nav, false)
        {
        }
        public SortableBindingList<WaveBatchLineItem> DataSourcePrimary { get; set; } = null;
        public SortableBindingList<WaveBatchLineItem> DataSourceSecondary { get; set; } = null;

        public override void SetupDataSource<T>(IEnumerable<T> dataSource)
        {
            // Only readable instance properties are kept. Names starting with HIDEME_ (any case)
            // and ID are removed, so ID is never shown as a column even though the tap handler
            // matches rows by it.
            var binding = typeof(T).GetProperties().Where(p => p.CanRead && !p.GetGetMethod().IsStatic && !p.Name.StartsWith("HIDEME_", StringComparison.OrdinalIgnoreCase) && !p.Name.Equals("ID", StringComparison.OrdinalIgnoreCase)).ToArray();
            // This is -1 when the type has no LineCount property, and then every cell is built
            // with NavigationMode.Never.
            var index = Array.FindIndex(binding, p => p.Name.Equals("LineCount", StringComparison.OrdinalIgnoreCase));
            var cell = new DataTemplate(() =>
            {
                var navCell = new NavigationLookupCell(new EventHandler<ItemTappedEventArgs>(async (sender, ev) =>
                {
                    // When either list is null, a tap does nothing.
                    if (DataSourceSecondary != null && DataSourcePrimary != null)
                    {
                        // ev.Item is read as dynamic, so the displayed row type only needs an ID
                        // property that compares with WaveBatchLineItem.ID.
                        var item = DataSourcePrimary.FirstOrDefault(i => i.ID == ((dynamic)ev.Item).ID);
                        if (item != null)
                        {
                            // The second lookup receives anonymous rows made of ItemCode, the
                            // composed details text and ID.
                            var items = DataSourceSecondary.Where(w => w.WavePickNo == item.WavePickNo).Select(s => new { ItemCode = s.ItemCode, Details = ComposeRawDetails(s), ID = s.ID });
                            var ret = await DesktopClient.Form.ShowLookupIntAsync(CaptionText, "", items);
                            // The selection is raised with the result of the second lookup, not
                            // with the tapped row.
                            Item_Selected(this, new SelectedItemChangedEventArgs(ret));
                        }
                    }
                }), index > -1 ? NavigationLookupCell.NavigationMode.DependsOn : NavigationLookupCell.NavigationMode.Never);
                return navCell;
            });

            if (index > -1)
            {
                // NavProperty is bound only when LineCount exists, matching the DependsOn mode
                // chosen above.
                cell.SetBinding(NavigationLookupCell.NavProperty, "LineCount");
            }

            var fcolor = binding.FirstOrDefault(p => p.Name == "FONT_COLOR");
            if (fcolor != null)
            {
                // FONT_COLOR colors both the header and the detail text of each cell.
                cell.SetBinding(LookupCell.HeaderTextColorProperty, fcolor.Name);
                cell.SetBinding(LookupCell.DetailTextColorProperty, fcolor.Name);
            }

            // LineCount and FONT_COLOR control behaviour, not columns, so they are dropped before
            // columns are counted. For example, WavePickNo, LineCount, FONT_COLOR and Status leave
            // two columns, which fill the header and the detail.
            binding = binding.Where(p => !p.Name.Equals("LineCount", StringComparison.OrdinalIgnoreCase) && !p.Name.Equals("FONT_COLOR", StringComparison.OrdinalIgnoreCase)).ToArray();
            // With more than four remaining columns, no template is assigned and the captions stay
            // unchanged, but the items source is still set.
            if (binding.Length <= 4)
            {
                if (binding.Length > 3)
                {
                    cell.SetBinding(LookupCell.HeaderProperty, binding[0].Name);
                    cell.SetBinding(LookupCell.DetailProperty, binding[1].Name);
                    // The "{0}" string format turns non-string values into text for the optional
                    // slots.
                    cell.SetBinding(LookupCell.Opt1Property, new Binding(binding[2].Name, BindingMode.Default, null, null, "{0}", null));
                    cell.SetBinding(LookupCell.Opt2Property, new Binding(binding[3].Name, BindingMode.Default, null, null, "{0}", null));
                    DataLayout.ItemTemplate = cell;

                    CaptionHeader = binding[0].Name;
                    CaptionDetail = binding[1].Name;
                    CaptionOpt1 = binding[2].Name;
                    CaptionOpt2 = binding[3].Name;
                }
                else if (binding.Length > 2)
                {
                    cell.SetBinding(LookupCell.HeaderProperty, binding[0].Name);
                    cell.SetBinding(LookupCell.DetailProperty, binding[1].Name);
                    cell.SetBinding(LookupCell.Opt1Property, binding[2].Name);
                    DataLayout.ItemTemplate = cell;

                    CaptionHeader = binding[0].Name;
                    CaptionDetail = binding[1].Name;
                    CaptionOpt1 = binding[2].Name;
                }
                else if (binding.Length > 1)
                {
                    cell.SetBinding(LookupCell.HeaderProperty, binding[0].Name);
                    cell.SetBinding(LookupCell.DetailProperty, binding[1].Name);
                    DataLayout.ItemTemplate = cell;

                    CaptionHeader = binding[0].Name;
                    CaptionDetail = binding[1].Name;
                }
                else if (binding.Length > 0)
                {
                    cell.SetBinding(LookupCell.HeaderProperty, binding[0].Name);
                    DataLayout.ItemTemplate = cell;

                    CaptionHeader = binding[0].Name;
                }
            }

            DataLayout.ItemsSource = dataSource;
        }

        /// <summary>
        /// Builds multi-line text in which each optional field gets its own labelled line only when
        /// it is non-empty. The text always ends with a "Qty: " line formatted with
        /// DeviceSettings.DigitPattern. For example, a line with only PickedBinLocation S1 gives
        /// "Stage: S1\n" followed by the quantity line.
        /// </summary>
        string ComposeRawDetails(WaveBatchLineItem details)
        {
            string ret = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(details.PickedBinLocation))
                {
                    ret += $"Stage: {details.PickedBinLocation}\n";
                }

                if (!string.IsNullOrEmpty(details.ItemCodeDesc))
                {
                    ret += $"{details.ItemCodeDesc}\n";
                }

                if (!string.IsNullOrEmpty(details.PickedPalletId))
                {
                    ret += $"PalletID: {details.PickedPalletId}\n";
                }

                if (!string.IsNullOrEmpty(details.StandardUnitOfMeasure))
                {
                    ret += $"UOM: {details.StandardUnitOfMeasure}\n";
                }

                if (!string.IsNullOrEmpty(details.WarehouseCode))
                {
                    ret += $"Whse: {details.WarehouseCode}\n";
                }

                if (!string.IsNullOrEmpty(details.BinLocation))
                {
                    ret += $"Bin: {details.BinLocation}\n";
                }

                if (!string.IsNullOrEmpty(details.PickedLotSerialNo))
                {
                    ret += $"Lot/Ser: {details.PickedLotSerialNo}\n";
                }

                ret += $"Qty: {details.QuantityPicked.ToString(DeviceSettings.DigitPattern)}";
            }
            catch (Exception)
            {
            }

            return ret;
        }
    }
}
