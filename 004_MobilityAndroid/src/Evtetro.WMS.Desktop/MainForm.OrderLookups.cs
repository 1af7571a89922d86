/*
 * Builds and shows modal lookup pages for items, pallets, wave batches, inventory inquiries,
 * purchase orders and sales orders. Each method creates a lookup form and, in most cases, a
 * DataTemplate that binds cell properties to row property names by string. It sets the list's
 * ItemsSource, then awaits ShowDynamicLookupAsync and casts the chosen row to the method's return
 * type. The bound variants also push search text and segment scope into a binding service, and
 * call ShouldLoadMore as rows scroll into view, so paging follows the user's scrolling. The pallet
 * and inquiry lookups use NavigationLookupCell, whose tap opens a nested lookup of that row's
 * children or details.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.ViewModels;
using static Evtetro.WMS.Desktop.Services.ScannerService;
using BarcodeAPI.src.honeywell.barcodeservice;

using XLabs.Ioc;
using XLabs.Platform.Services.Media;
using XLabs.Forms.Controls;

using Acr.UserDialogs;
using System.Runtime.CompilerServices;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
    {
        /// <summary>
        /// Shows a paged, filterable item lookup backed by an ItemBindingService. The list shows
        /// dataSource.Items directly, so whatever the service adds or filters appears in the list.
        /// </summary>
        public async Task<ItemLookupMicro> SkylineShowBoundItemLookupAsync(string caption
            , ItemBindingService dataSource)
        {
            // Passed to ShowDynamicLookupAsync as null, so no primary or alternate detail lists
            // are supplied for item rows.
            SortableBindingList<DelItemLookupFull> empty = null;
            SortableBindingList<DelItemLookupFull> alternate = null;

            string message = string.Empty;

            var actions = new LookupButtons(LookupButtons.Config.OKCancel);
            // Keeps the OK/Cancel pair but relabels the left button; what that button does is left
            // to LookupItemForm.
            actions.LeftButtonText = "Unload";

            var form = new LookupItemForm(actions, this.Navigation);
            var vData = form.DataLayout;

            // Bindings are by property name, so a renamed ItemCode or Details property leaves the
            // cell blank instead of failing to compile.
            DataTemplate template = new DataTemplate(typeof(ItemLookupCell));
            template.SetBinding(ItemLookupCell.HeaderProperty, "ItemCode");
            template.SetBinding(ItemLookupCell.DetailProperty, "Details");

            vData.HasUnevenRows = true;
            vData.ItemTemplate = template;

            form.CaptionHeader = "Item Code";
            form.CaptionDetail = "Details";
            vData.ItemsSource = dataSource.Items;

            if (form.SearchBar != null)
            {
                // The filter is assigned between BeginRefresh and EndRefresh, so the list's
                // refresh indicator covers the filter change.
                form.SearchBar.SearchButtonPressed += (sender, e) =>
                {
                    vData.BeginRefresh();
                    dataSource.FilterText = form.SearchBar.Text;
                    vData.EndRefresh();
                };

                form.SearchBar.TextChanged += (sender, e) =>
                {
                    // Typing alone does not filter; filtering waits for the search button. Only
                    // clearing the box re-applies the now empty filter. For example, "abc" to ""
                    // refreshes the list, while "" to "a" or "ab" to "abc" does nothing.
                    if (e.NewTextValue.IsNullOrEmpty() && !e.OldTextValue.IsNullOrEmpty())
                    {
                        vData.BeginRefresh();
                        dataSource.FilterText = form.SearchBar.Text;
                        vData.EndRefresh();
                    }
                };
            }

            if (form.SegmentedControl != null)
            {
                form.SegmentedControl.SelectedSegmentChanged += (sender, e) =>
                {
                    // The segment event argument is converted to the scope enum by its numeric
                    // value, so segment 0 maps to enum value 0. The segment order must match the
                    // enum, and Enum.ToObject throws if the argument is not an integral value.
                    dataSource.ItemFilterEnum = (BindingServiceScopeEnum)Enum.ToObject(typeof(BindingServiceScopeEnum), e);
                };
            }

            vData.ItemAppearing += (sender, e) =>
            {
                // Rows of any other type are ignored; each ItemLookupMicro that appears lets the
                // service decide whether the next page must be fetched.
                var item = e.Item as ItemLookupMicro;
                if (item != null)
                {
                    dataSource.ShouldLoadMore(item);
                }
            };

            // The three trailing nulls take the positions that ShowPOLookup fills with
            // totalRecords, pageSize and filter, so no fixed paging is passed here; the binding
            // service pages instead.
            return (ItemLookupMicro)await ShowDynamicLookupAsync<ItemLookupMicro, DelItemLookupFull>(form, caption, message, dataSource.Items, empty, alternate, null, null, null);
        }

        /// <summary>
        /// Shows a pallet lookup where each pallet row can be drilled into its child pallets. Each
        /// level opens another instance of this same lookup.
        /// </summary>
        public async Task<PalletLookupMicro> ShowBoundPalletLookup(string caption
            , PalletBindingService dataSource, string message = "")
        {
            ObservableCollection<PalletLookupMicro> Empty = null;
            ObservableCollection<PalletLookupMicro> Alt = null;

            var form = new LookupItemForm(this.Navigation);
            var vData = form.DataLayout;

            // The factory builds a fresh cell for each row. The tap handler captures caption,
            // message and dataSource, so every nested level keeps the same caption and warehouse.
            DataTemplate template = new DataTemplate(() =>
            {
                return new NavigationLookupCell(async (s, ev) =>
                {
                    // The child service has an empty first argument and is scoped to the tapped
                    // pallet through ParentPalletID. Its first pages are loaded before the nested
                    // page opens, so the nested list is already populated when shown.
                    var newBindingService = new PalletBindingService(string.Empty,dataSource.Warehouse)
                    {
                        ParentPalletID = ((PalletLookupMicro)ev.Item).PalletID
                    };

                    await newBindingService.LoadQueuedPages();

                    // The nested lookup's selection is awaited but discarded; only a row picked at
                    // the top level is returned to the caller.
                    await ShowBoundPalletLookup(caption, newBindingService, message);
                }, NavigationLookupCell.NavigationMode.DependsOn);
            });
            // The navigation part of the cell is bound to each row's LineCount under the DependsOn
            // mode.
            template.SetBinding(NavigationLookupCell.NavProperty, "LineCount");
            template.SetBinding(LookupCell.HeaderProperty, "PalletID");
            template.SetBinding(LookupCell.DetailProperty, "Details");

            vData.HasUnevenRows = true;
            vData.ItemTemplate = template;

            form.CaptionHeader = "Pallet ID";
            form.CaptionDetail = "Details";

            if (Alt != null)
            {
                vData.ItemsSource = Alt;
            }
            else
            {
                vData.ItemsSource = dataSource.Items;
            }

            if (form.SearchBar != null)
            {
                form.SearchBar.SearchButtonPressed += (sender, e) =>
                {
                    vData.BeginRefresh();
                    dataSource.FilterText = form.SearchBar.Text;
                    vData.EndRefresh();
                };

                // Unlike the item lookup, every keystroke re-filters. Typing "P1" sets FilterText
                // to "P", then to "P1".
                form.SearchBar.TextChanged += (sender, e) =>
                {
                    vData.BeginRefresh();
                    dataSource.FilterText = form.SearchBar.Text;
                    vData.EndRefresh();
                };
            }

            if (form.SegmentedControl != null)
            {
                form.SegmentedControl.SelectedSegmentChanged += (sender, e) =>
                {
                    dataSource.ItemFilterEnum = (BindingServiceScopeEnum)Enum.ToObject(typeof(BindingServiceScopeEnum), e);
                };
            }

            vData.ItemAppearing += (sender, e) =>
            {
                var item = e.Item as PalletLookupMicro;
                if (item != null)
                {
                    dataSource.ShouldLoadMore(item);
                }
            };

            // The paging arguments are null here too, because row loading is driven by
            // ShouldLoadMore on the binding service.
            return (PalletLookupMicro)await ShowDynamicLookupAsync<PalletLookupMicro, PalletLookupMicro>(form, caption, message, dataSource.Items, Empty, Alt, null, null, null);
        }

        /// <summary>
        /// Wave batch review: the form builds its own rows through SetupDataSource. The primary and
        /// secondary line lists are given both to the form and to ShowDynamicLookupAsync, and no
        /// message is passed.
        /// </summary>
        public async Task<WaveBatchLookupMicro> ShowWaveBatchReviewLookup(string caption
            , IEnumerable<WaveBatchLookupMicro> dataSource
            , SortableBindingList<WaveBatchLineItem> dataSourcePrimary
            , SortableBindingList<WaveBatchLineItem> dataSourceSecondary)
        {
            var form = new LookupWaveBatchReviewForm(this.Navigation);
            form.DataLayout.HasUnevenRows = true;
            form.DataSourcePrimary = dataSourcePrimary;
            form.DataSourceSecondary = dataSourceSecondary;
            form.SetupDataSource<WaveBatchLookupMicro>(dataSource);
            return (WaveBatchLookupMicro)await ShowDynamicLookupAsync<WaveBatchLookupMicro, WaveBatchLineItem>(form, caption, null, dataSource, dataSourcePrimary, dataSourceSecondary);
        }

        /// <summary>
        /// Pallet lookup over a plain sequence; the optional pallet list may be null and is passed
        /// through unchanged.
        /// </summary>
        public async Task<PalletLookupFormMicro> ShowPalletLookupAsync(string caption
            , IEnumerable<PalletLookupFormMicro> dataSource
            , SortableBindingList<PalletLookup> dataSourcePrimary = null)
        {
            var form = new LookupPalletForm(this.Navigation);
            form.DataLayout.HasUnevenRows = true;
            form.DataSourcePrimary = dataSourcePrimary;
            form.DataSourceSecondary = dataSourcePrimary;
            form.SetupDataSource<PalletLookupFormMicro>(dataSource);
            return (PalletLookupFormMicro)await ShowDynamicLookupAsync<PalletLookupFormMicro, PalletLookup>(form, caption, null, dataSource, dataSourcePrimary, dataSourcePrimary);
        }

        /// <summary>
        /// Shows inquiry rows whose tap opens a second lookup with the lot, serial, bin and
        /// quantity lines for that row's item.
        /// </summary>
        public async Task<ItemInquiryLineMicro> ShowInquiryLookup(string caption, string msg
                , SortableBindingList<ItemInquiryLineMicro> dataSource
                , SortableBindingList<ItemInquiryLine> dataSourcePrimary = null
                , SortableBindingList<ItemInquiryLine> dataSourceSecondary = null)
        {
            var form = new LookupInquiryForm(this.Navigation);
            var vData = form.DataLayout;

            DataTemplate template = new DataTemplate(() =>
            {
                return new NavigationLookupCell(async (sender, ev) =>
                {
                    // Both detail lists are required; if either is null, or no primary line has
                    // the tapped row's ID, the tap does nothing.
                    if (dataSourceSecondary != null && dataSourcePrimary != null)
                    {
                        var item = dataSourcePrimary.FirstOrDefault(i => i.ID == ((ItemInquiryLineMicro)ev.Item).ID);
                        if (item != null)
                        {
                            // All secondary lines with the same ItemCode are sorted by
                            // LotSerialNo. A Valuation of "5" is labelled Lot, "6" Serial, and any
                            // other value an empty label. For example, lot "L7" in bin "A1" with
                            // quantity 3 gives the detail text "  Lot: L7\n  Bin: A1\n  Qty: 3".
                            var Lookup = dataSourceSecondary.Where(i => i.ItemCode == item.ItemCode)
                                .OrderBy(s => s.LotSerialNo)
                                .Select(s => new { Capt = s.ItemCode, Details = string.Format("  {0}: {1}\n  Bin: {2}\n  Qty: {3}",
                                                    s.Valuation.NullToEmptyString() == "5" ? "Lot" : s.Valuation.NullToEmptyString() == "6" ? "Serial" : "",
                                                    s.LotSerialNo.NullToEmptyString(), s.BinLocation, s.QuantityOnHand), ID = s.ID });

                            // The drill-down reuses the outer caption and message, and its result
                            // is not used.
                            await ShowLookupIntAsync(caption, msg, Lookup);
                        }
                    }
                }, NavigationLookupCell.NavigationMode.DependsOn);
            });

            template.SetBinding(NavigationLookupCell.NavProperty, "LineCount");
            template.SetBinding(LookupCell.HeaderProperty, "Code");
            template.SetBinding(LookupCell.DetailProperty, "Details");

            form.CaptionHeader = "Code";
            form.CaptionDetail = "Details";
            vData.ItemTemplate = template;

            vData.ItemsSource = dataSource;

            return (ItemInquiryLineMicro)await ShowDynamicLookupAsync<ItemInquiryLineMicro, ItemInquiryLine>(form, caption, String.Empty, dataSource, dataSourcePrimary, dataSourceSecondary);
        }

        /// <summary>
        /// Purchase order lookup over a list the caller has already loaded. The total count, page
        /// size and filter are handed to ShowDynamicLookupAsync, which does the paging.
        /// </summary>
        public async Task<PurchaseOrderLookup> ShowPOLookup(string caption
              , SortableBindingList<PurchaseOrderLookup> dataSource
              , string filter, int totalRecords, int pageSize)
        {
            SortableBindingList<PurchaseOrderLookup> empty = null;
            SortableBindingList<PurchaseOrderLookup> alternate = null;

            var form = new LookupPurchaseOrders(this.Navigation);
            var vData = form.DataLayout;

            vData.HasUnevenRows = true;
            DataTemplate template = new DataTemplate(typeof(LookupCell));
            template.SetBinding(LookupCell.HeaderProperty, "Order");
            template.SetBinding(LookupCell.DetailProperty, "Details");
            // "{0:d}" formats the row's Date as a short date in the current culture.
            template.SetBinding(LookupCell.Opt1Property, new Binding("Date", stringFormat: "{0:d}"));
            // The header colour comes from each row's IsAssignedToUser flag, passed through the
            // converter.
            template.SetBinding(LookupCell.HeaderTextColorProperty, new Binding("IsAssignedToUser", converter: new BooleanToColorNameGreenBlackConverter()));

            form.CaptionHeader = "Order";
            form.CaptionDetail = "Details";
            form.CaptionOpt2 = "Date";

            vData.ItemTemplate = template;

            vData.ItemsSource = dataSource;

            // Unlike the bound lookups, no search or scroll handlers are attached here, so
            // filtering and paging rely on the filter, totalRecords and pageSize arguments.
            return (PurchaseOrderLookup)await ShowDynamicLookupAsync<PurchaseOrderLookup, PurchaseOrderLookup>(form, caption
                , String.Empty, dataSource, empty, alternate, totalRecords, pageSize, filter);
        }

        /// <summary>
        /// Sales order lookup with the same layout as the purchase order lookup, but header, detail
        /// and date come from SalesOrderNo, Customer and Ship_Date.
        /// </summary>
        public async Task<SalesOrderLookup> ShowSOLookup(string caption
                        , SortableBindingList<SalesOrderLookup> dataSource
                        , string filter, int totalRecords, int pageSize, int tranCode, string warehouses)
        {
            var form = new LookupSalesOrders(this.Navigation);

            SortableBindingList<SalesOrderLookup> empty = null;
            SortableBindingList<SalesOrderLookup> alternate = null;

            var vData = form.DataLayout;

            vData.HasUnevenRows = true;
            DataTemplate template = new DataTemplate(typeof(LookupCell));
            template.SetBinding(LookupCell.HeaderProperty, "SalesOrderNo");
            template.SetBinding(LookupCell.DetailProperty, "Customer");
            template.SetBinding(LookupCell.Opt1Property, new Binding("Ship_Date", stringFormat: "{0:d}"));
            template.SetBinding(LookupCell.HeaderTextColorProperty, new Binding("IsAssignedToUser", converter: new BooleanToColorNameGreenBlackConverter()));

            form.CaptionHeader = "Order";
            form.CaptionDetail = "Customer";
            form.CaptionOpt2 = "Date";

            vData.ItemTemplate = template;

            vData.ItemsSource = dataSource;

            return (SalesOrderLookup)await ShowDynamicLookupAsync<SalesOrderLookup, SalesOrderLookup>(form, caption
                , String.Empty, dataSource, empty, alternate, totalRecords, pageSize, filter);
        }

        /// <summary>
        /// Sales order lookup backed by a SalesOrderBindingService. Its search labels are set
        /// through the SearchBar properties, and the scope is written to FilterEnum instead of
        /// ItemFilterEnum.
        /// </summary>
        public async Task<SalesOrderLookup> ShowBoundSOLookup(string caption
                        , SalesOrderBindingService dataSource)
        {
            SortableBindingList<DelItemLookupFull> empty = null;
            SortableBindingList<DelItemLookupFull> alternate = null;

            var form = new LookupItemForm(this.Navigation);
            var vData = form.DataLayout;

            vData.HasUnevenRows = true;
            DataTemplate template = new DataTemplate(typeof(LookupCell));
            template.SetBinding(LookupCell.HeaderProperty, "SalesOrderNo");
            template.SetBinding(LookupCell.DetailProperty, "Details");
            template.SetBinding(LookupCell.Opt1Property, new Binding("Ship_Date", stringFormat: "{0:d}"));
            template.SetBinding(LookupCell.HeaderTextColorProperty, new Binding("IsAssignedToUser", converter: new BooleanToColorNameGreenBlackConverter()));

            form.SearchBarMain = "Order";
            form.SearchBarDetails = "Details";
            form.SearchBarOpt2 = "Date";
            form.SearchBarOpt3 = "Warehouse";

            vData.ItemTemplate = template;

            vData.ItemsSource = dataSource.Items;

            if (form.SearchBar != null)
            {
                // These handlers set FilterText without BeginRefresh and EndRefresh, so no refresh
                // indicator is shown. The TextChanged handler re-filters on every keystroke.
                form.SearchBar.SearchButtonPressed += (sender, e) =>
                {
                    dataSource.FilterText = form.SearchBar.Text;
                };

                form.SearchBar.TextChanged += (sender, e) =>
                {
                    dataSource.FilterText = form.SearchBar.Text;
                };
            }

            if (form.SegmentedControl != null)
            {
                form.SegmentedControl.SelectedSegmentChanged += (sender, e) =>
                {
                    dataSource.FilterEnum = (BindingServiceScopeEnum)Enum.ToObject(typeof(BindingServiceScopeEnum), e);
                };
            }

            vData.ItemAppearing += (sender, e) =>
            {
                // Each SalesOrderLookup that comes into view lets the service fetch further pages
                // as the user scrolls down.
                var item = e.Item as SalesOrderLookup;
                if (item != null)
                {
                    dataSource.ShouldLoadMore(item);
                }
            };

            // DelItemLookupFull is only the detail type argument, and both detail lists are null.
            // The selected sales order comes back cast from the awaited result.
            return (SalesOrderLookup)await ShowDynamicLookupAsync<SalesOrderLookup, DelItemLookupFull>(form, caption
                , string.Empty, dataSource.Items, empty, alternate);
        }
    }
}
