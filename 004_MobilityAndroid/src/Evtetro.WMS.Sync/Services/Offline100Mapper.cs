/*
 * Routes a request, given as a URI and an optional body object, to one of this class's async
 * handler methods and returns that handler's result cast to the caller's type. The URI path is
 * split on slashes: the third segment picks a controller group, the last segment picks an action
 * within it, and a fourth segment that differs from the action is added to the query values as
 * companyCode. Many branches also append a tranCode query value before calling a shared handler,
 * so one handler such as ValidateItem or DeleteItem serves several transaction types. Print
 * actions serialize the body to JSON, and a few actions answer with a fixed ResponseSet without
 * calling any handler. Any exception, and any route that matches no case, ends in the default
 * value of T.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using System.Web;
using Evtetro.WMS.Sync.Helpers;
using Evtetro.WMS.Sync.Constants;
using Newtonsoft.Json;

namespace Evtetro.WMS.Sync.Services
{
    public partial class Offline100Mapper : IOffline100Mapper
    {
        /// <summary>
        /// T is only applied at the boundary: each handler returns its own concrete type, which is
        /// boxed to object and then cast to T. The caller must therefore ask for the type the
        /// chosen handler yields, or a base type or interface of it; a mismatch throws
        /// InvalidCastException, which the catch below turns into default(T). The body argument is
        /// read only by the actions that are handed it, such as the Post* handlers,
        /// AutoBinMoveAllocations and the print actions; every other route ignores it.
        /// </summary>
        public async Task<T> MapRequestAsync<T>(Uri uri, object body = null) {
            // Parsing and dispatch share one try block, so malformed paths, cast mismatches and
            // handler failures all leave the same way: the message is written to the console and
            // default(T) is returned.
            try
            {
                // ParseQueryString decodes the query part into a mutable collection that is handed
                // to the handler as the same instance, so the companyCode and tranCode values
                // added below reach the handler exactly as if they had arrived in the query.
                // Adding a key the query already holds does not replace it: NameValueCollection
                // keeps both values and its indexer returns them joined with a comma.
                NameValueCollection webparams = HttpUtility.ParseQueryString(uri.Query);
                // For an absolute URI, LocalPath starts with a slash, so element 0 of the split is
                // empty. Example: /api/IMTrx/C01/ValidateItem splits into an empty string, api,
                // IMTrx, C01 and ValidateItem; element 1 is never inspected.
                string[] route = uri.LocalPath.Split('/');
                // The path needs at least three segments. With fewer, this index or the index-3
                // test below throws IndexOutOfRangeException, and the request ends in default(T).
                string controller = route[2];
                // The action is always taken from the last segment, so the same action name is
                // found with or without a company segment. A trailing slash makes the last element
                // empty, and an empty action matches no case.
                string action = route[route.Length - 1];

                // With exactly three segments, index 3 is the action itself and nothing is added;
                // with four or more, index 3 is treated as the company code. Example:
                // /api/IMTrx/C01/ValidateItem adds companyCode=C01, while /api/IMTrx/ValidateItem
                // adds nothing. Segments between index 3 and the last are ignored. A company
                // segment spelled exactly like the action is not added.
                if (route[3] != action)
                {
                    webparams.Add("companyCode", route[3]);
                }

                // Controller matching ignores case. The name is lowered with the current culture's
                // rules and then compared with the lowercase labels below.
                switch (controller.ToLower())
                {
                    // These delete cases call the delete handlers without adding a tranCode, so
                    // any transaction code must already be in the query. The invoicing, poorder
                    // and shipping groups reach several of the same handlers after adding their
                    // own tranCode first.
                    case "delete":
                        switch (action.ToLowerInvariant())
                        {
                            // Each lowered action name maps to exactly one handler. The names that
                            // carry a prefix reach the handlers with that same prefix.
                            case "deleteitemlookupfull":
                                return (T)(object)await DeleteItemLookupFull(webparams).ConfigureAwait(false);

                            case "jalnoro_deleteitemlookupfull":
                                return (T)(object)await JalnoRo_DeleteItemLookupFull(webparams).ConfigureAwait(false);

                            case "deleteitemeach":
                                return (T)(object)await DeleteItemEach(webparams).ConfigureAwait(false);

                            case "deleteitem":
                                return (T)(object)await DeleteItem(webparams).ConfigureAwait(false);

                            case "deletelotserial":
                                return (T)(object)await DeleteLotSerialRecord(webparams).ConfigureAwait(false);

                            case "deletereviewitem":
                                return (T)(object)await DeleteReviewItem(webparams).ConfigureAwait(false);

                            case "deleteputawayreviewitem":
                                return (T)(object)await DeletePutAwayReviewItem(webparams).ConfigureAwait(false);

                            case "deletereviewcomponent":
                                return (T)(object)await DeleteReviewComponent(webparams).ConfigureAwait(false);

                            case "deletedisasmpallet":
                                return (T)(object)await DeleteDisAsmPallet(webparams).ConfigureAwait(false);

                            case "midway_deletereviewitem":
                                return (T)(object)await MIDWAY_DeleteReviewItem(webparams).ConfigureAwait(false);

                            case "deletepolookup":
                                return (T)(object)await DeletePOLookup(webparams).ConfigureAwait(false);

                            case "deleteiteminbin":
                                return (T)(object)await DeleteItemInBinRecord(webparams).ConfigureAwait(false);

                            case "deleteorder":
                                return (T)(object)await DeleteOrderRecord(webparams).ConfigureAwait(false);

                            // Routed from the delete controller, but it calls UpdateBoxInReview
                            // rather than a delete handler.
                            case "updateboxinreview":
                                return (T)(object)await UpdateBoxInReview(webparams).ConfigureAwait(false);
                        }
                        // An action not listed leaves the inner switch and falls through to the
                        // final default(T) return, as in every group that ends in break.
                        break;

                    // This group tests the raw action with if-statements rather than a lowered
                    // switch. The Equals calls without a comparison argument are ordinal and
                    // case-sensitive, so ValidateItem, BinLookup, BinItemLookup,
                    // PalletLookupPaged, GetNestedPalletLookup and ValidatePallet match only with
                    // that exact casing. ValidateBin, PalletItemLookup, LotSnLookup and
                    // ValidateLotSerial ignore case.
                    case "iteminquiry":
                        if (action.Equals("ValidateItem"))
                        {
                            // Called without a tranCode, unlike the ValidateItem routes in the
                            // receipt, transfer and issue groups, which first stamp their own
                            // document category.
                            return (T)(object)await ValidateItem(webparams).ConfigureAwait(false);
                        }
                        if (action.Equals("BinLookup"))
                        {
                            // BinLookup under this controller goes to SYMENEX_BinLookup, not to
                            // the BinLookup handler that the imrcptbin group uses.
                            return (T)(object)await SYMENEX_BinLookup(webparams).ConfigureAwait(false);
                        }
                        if (action.Equals("BinItemLookup"))
                        {
                            return (T)(object)await BinItemLookup(webparams).ConfigureAwait(false);
                        }
                        // One action, two handlers: whether the query carries a palletID value
                        // decides which validator runs.
                        if (action.Equals("ValidateBin", StringComparison.OrdinalIgnoreCase))
                        {
                            // An absent key makes the indexer return null. That null is passed to
                            // the IsNullOrEmpty extension method rather than dereferenced here,
                            // and an empty value takes the same branch.
                            if (webparams["palletID"].IsNullOrEmpty())
                            {
                                return (T)(object)await SYMENEX_ValidateBin(webparams).ConfigureAwait(false);
                            }
                            else
                            {
                                // A palletID that is present and non-empty sends the request to
                                // ItemValidateBin instead.
                                return (T)(object)await ItemValidateBin(webparams).ConfigureAwait(false);
                            }
                        }
                        if (action.Equals("PalletLookupPaged"))
                        {
                            return (T)(object)await PalletLookupPaged(webparams).ConfigureAwait(false);
                        }
                        if (action.Equals("GetNestedPalletLookup"))
                        {
                            return (T)(object)await GetNestedPalletLookup(webparams).ConfigureAwait(false);
                        }
                        if (action.Equals("ValidatePallet"))
                        {
                            // ValidatePalletAsync serves this group. The pallet and pcbyitem
                            // groups use ValidatePalletKind and ValidatePallet for their own
                            // validatepallet actions.
                            return (T)(object)await ValidatePalletAsync(webparams).ConfigureAwait(false);
                        }
                        if (action.Equals("PalletItemLookup", StringComparison.OrdinalIgnoreCase))
                        {
                            return (T)(object)await InquiryPalletItemLookup(webparams).ConfigureAwait(false);
                        }
                        if (action.Equals("LotSnLookup", StringComparison.OrdinalIgnoreCase))
                        {
                            return (T)(object)await InquireLotSnLookup(webparams).ConfigureAwait(false);
                        }
                        // ValidateLotSerial has no handler of its own in this group; it reuses the
                        // lot/serial inquiry lookup and reshapes that result.
                        if (action.Equals("ValidateLotSerial", StringComparison.OrdinalIgnoreCase))
                        {
                            // The same lookup runs as for LotSnLookup, with the same query values.
                            var obj = await InquireLotSnLookup(webparams).ConfigureAwait(false);
                            // A Newtonsoft round trip writes the lookup result to JSON and reads
                            // it back as Lookup<LotSerialQty>. Properties whose names match are
                            // copied, JSON members with no matching property are ignored, and
                            // properties missing from the JSON keep their defaults. The caller
                            // therefore gets a Lookup<LotSerialQty> whatever type
                            // InquireLotSnLookup returns. A value that cannot convert throws and
                            // ends in default(T).
                            return (T)(object)JsonConvert.DeserializeObject<Lookup<LotSerialQty>>(JsonConvert.SerializeObject(obj));
                        }
                        break;

                    // Receipt item group. The validation actions add tranCode before calling
                    // shared handlers; the lookups, batch validation, next lot/serial number and
                    // proceed actions add nothing.
                    case "imrcptitem":
                        switch (action.ToLowerInvariant())
                        {
                            case "itemlookuppaged":
                                return (T)(object)await GetItemLookupPagedAsync(webparams).ConfigureAwait(false);

                            case "itemlookup":
                                return (T)(object)await GetItemLookupAsync(webparams).ConfigureAwait(false);

                            case "validateimbatch":
                                return (T)(object)await ValidateIMBatch(webparams).ConfigureAwait(false);

                            case "validateitem":
                                // The enum is cast to int and sent as decimal text, so the shared
                                // ValidateItem receives the receipt document category as an
                                // ordinary query value.
                                webparams.Add("tranCode", ((int)SydDocCategory.IMRcpt).ToString());
                                return (T)(object)await ValidateItem(webparams).ConfigureAwait(false);

                            case "getnextlotserialno":
                                return (T)(object)await GetNextLotSerialNo(webparams).ConfigureAwait(false);

                            case "proceedimrcpttran":
                                // ProceedTransaction is given the name of a populate action.
                                // PostPopulateRcptTransaction matches, ignoring case, a case of
                                // the populate group further down.
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateRcptTransaction").ConfigureAwait(false);

                            case "validatesn4duplicates":
                                // For serial duplicate checks the code comes from
                                // SytDoc.LotSerTrxType, a different enum from the SydDocCategory
                                // used for ValidateItem in this group. Its integer value is also
                                // sent as text.
                                webparams.Add("tranCode", ((int)SytDoc.LotSerTrxType.IMRcpt).ToString());
                                return (T)(object)await ValidateSN4Duplicates(webparams).ConfigureAwait(false);

                            case "proceedimadjtran":
                                // The adjustment proceed action sits in this receipt group and
                                // names the adjustment populate action.
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateAdjTransaction").ConfigureAwait(false);
                        }
                        break;

                    // Receipt bin group. Each plain action and its inquiry variant share one
                    // handler.
                    case "imrcptbin":
                        switch (action.ToLowerInvariant())
                        {
                            case "binlookup":
                                return (T)(object)await BinLookup(webparams).ConfigureAwait(false);

                            case "inquirybinlookup":
                                // The inquiry variants add excludeOTWBins=false before calling the
                                // same BinLookup or ValidateBin. The plain variants add nothing,
                                // which leaves that key to whatever the query carried.
                                webparams.Add("excludeOTWBins", "false");
                                return (T)(object)await BinLookup(webparams).ConfigureAwait(false);

                            case "validatebin":
                                return (T)(object)await ValidateBin(webparams).ConfigureAwait(false);

                            case "validateinquirybin":
                                webparams.Add("excludeOTWBins", "false");
                                return (T)(object)await ValidateBin(webparams).ConfigureAwait(false);
                        }
                        break;

                    // Transfer group. Most lookups and validations add the IMTrx document category
                    // as tranCode. GetItems4Alias, BinToLookup, AutoBinMoveAllocations, the
                    // proceed action, TransferAllocatedPallets and PostTrxScanEachItem get no
                    // tranCode.
                    case "imtrx":
                        switch (action.ToLowerInvariant())
                        {
                            case "getitems4alias":
                                return (T)(object)await GetItems4Alias(webparams).ConfigureAwait(false);

                            case "bintolookup":
                                return (T)(object)await BinToLookup(webparams).ConfigureAwait(false);

                            case "binfromlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await BinFromLookup(webparams).ConfigureAwait(false);

                            case "validatebinto":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await ValidateBinTo(webparams).ConfigureAwait(false);

                            case "validatebinfrom":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await ValidateBinFrom(webparams).ConfigureAwait(false);

                            case "validateitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await ValidateItem(webparams).ConfigureAwait(false);

                            // The case label is spelled autobinmovealocations, so the request's
                            // action must use that exact spelling, in any case. The body is passed
                            // on to the handler.
                            case "autobinmovealocations":
                                return (T)(object)await AutoBinMoveAllocations(webparams, body).ConfigureAwait(false);

                            case "lotsnlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await LotSnLookup(webparams).ConfigureAwait(false);

                            case "validatelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await ValidateLotSerial(webparams).ConfigureAwait(false);

                            case "binfromwithallocationslookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await BinFromWithAllocationsLookup(webparams).ConfigureAwait(false);

                            case "validatebinfromwithallocations":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMTrx).ToString());
                                return (T)(object)await ValidateBinFromWithAllocations(webparams).ConfigureAwait(false);

                            case "proceedimtrxtran":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateTrxTransaction").ConfigureAwait(false);

                            case "transferallocatedpallets":
                                return (T)(object)await TransferAllocatedPallets(webparams).ConfigureAwait(false);

                            case "posttrxscaneachitem":
                                // The body is passed on together with the query values.
                                return (T)(object)await PostTrxScanEachItem(webparams, body).ConfigureAwait(false);
                        }
                        break;

                    // Issue group. joblookup and joblookuppaged both reach IMJobLookup, so any
                    // difference between the two comes only from the query values. binlookup and
                    // validatebin map onto the from-bin handlers BinFromLookup and
                    // ValidateBinFrom, with the IMIssu category.
                    case "imissue":
                        switch (action.ToLowerInvariant())
                        {
                            case "validateitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMIssu).ToString());
                                return (T)(object)await ValidateItem(webparams).ConfigureAwait(false);

                            case "getintegratejobcost":
                                return (T)(object)await GetIntegrateJobCost(webparams).ConfigureAwait(false);

                            case "joblookup":
                                return (T)(object)await IMJobLookup(webparams).ConfigureAwait(false);

                            case "joblookuppaged":
                                return (T)(object)await IMJobLookup(webparams).ConfigureAwait(false);

                            case "validatejob":
                                return (T)(object)await ValidateJob(webparams).ConfigureAwait(false);

                            case "costlookup":
                                return (T)(object)await IMCostLookup(webparams).ConfigureAwait(false);

                            case "glaccountlookup":
                                return (T)(object)await GLAccountLookup(webparams).ConfigureAwait(false);

                            case "getdefaultglaccount":
                                return (T)(object)await GetDefaultGLAccount(webparams).ConfigureAwait(false);

                            case "getdefaultgl4costcode":
                                return (T)(object)await GetDefaultGL4CostCode(webparams).ConfigureAwait(false);

                            // This is the same BinFromLookup the transfer group uses; only the
                            // tranCode value differs.
                            case "binlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMIssu).ToString());
                                return (T)(object)await BinFromLookup(webparams).ConfigureAwait(false);

                            case "validatebin":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMIssu).ToString());
                                return (T)(object)await ValidateBinFrom(webparams).ConfigureAwait(false);

                            case "lotsnlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMIssu).ToString());
                                return (T)(object)await LotSnLookup(webparams).ConfigureAwait(false);

                            case "validatelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.IMIssu).ToString());
                                return (T)(object)await ValidateLotSerial(webparams).ConfigureAwait(false);

                            case "proceedimissuetran":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateIssueTransaction").ConfigureAwait(false);
                        }
                        break;

                    // Invoicing group. Most cases add the ARInvSOE category.
                    // validatequickpicksalesorder sends the Picking transaction code to the same
                    // ValidateSalesOrder, and postlines4soitem passes TransactionCode.Invoicing as
                    // an argument instead of as a query value.
                    case "invoicing":
                        switch (action.ToLowerInvariant())
                        {
                            case "validatesalesorder":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await ValidateSalesOrder(webparams);

                            case "validatequickpicksalesorder":
                                webparams.Add("tranCode", ((int)ExtensionMethods.TransactionCode.Picking).ToString());
                                return (T)(object)await ValidateSalesOrder(webparams);

                            case "postgetlines4soitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await PostGetLines4SOItem(webparams, body);

                            // getbinunresolvedlines and getunresolvedlines are handled
                            // identically, with the same handler and the same tranCode.
                            case "getbinunresolvedlines":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await GetUnresolvedLines(webparams);
                                
                            case "getlines4soitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await GetLines4SOItem(webparams);

                            case "getunresolvedlines":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await GetUnresolvedLines(webparams);

                            case "validatelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await SOValidateLotSerial(webparams);

                            case "proceedinvoicingtran":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateInvoicingTransaction").ConfigureAwait(false);

                            case "shortsolookup":
                                return (T)(object)await ShortSOLookup(webparams);

                            // These delete cases call the same handlers as the delete group. They
                            // differ only by the ARInvSOE tranCode added first.
                            case "deleteorder":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeleteOrderRecord(webparams).ConfigureAwait(false);

                            case "deletepallet":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeletePalletRecord(webparams).ConfigureAwait(false);

                            case "deletelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeleteLotSerialRecord(webparams).ConfigureAwait(false);

                            case "deleteiteminbin":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeleteItemInBinRecord(webparams).ConfigureAwait(false);

                            case "deleteitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeleteItem(webparams).ConfigureAwait(false);

                            case "deletebinlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeleteBinLookup(webparams).ConfigureAwait(false);

                            case "deletelotsnlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARInvSOE).ToString());
                                return (T)(object)await DeleteLotSnLookup(webparams).ConfigureAwait(false);

                            // soevalidateitem, like shortsolookup, adds no tranCode.
                            case "soevalidateitem":
                                return (T)(object)await SOEValidateItem(webparams);

                            case "postlines4soitem":
                                return (T)(object)await PostLines4SOItem(webparams, body, ExtensionMethods.TransactionCode.Invoicing).ConfigureAwait(false);
                        }
                        break;

                    // Pallet group. None of these cases add query values, and postfreezepallet is
                    // the only one given the body.
                    case "pallet":
                        switch (action.ToLowerInvariant())
                        {
                            case "validatepallettype":
                                return (T)(object)await ValidatePalletType(webparams).ConfigureAwait(false);

                            case "palletlookup":
                                return (T)(object)await PalletLookupAsync(webparams).ConfigureAwait(false);

                            case "validatepallet":
                                return (T)(object)await ValidatePalletKind(webparams).ConfigureAwait(false);

                            case "pallettypelookup":
                                return (T)(object)await PalletTypeLookup(webparams).ConfigureAwait(false);

                            case "getnextpalletbytype":
                                return (T)(object)await GetNextPalletByType(webparams).ConfigureAwait(false);

                            case "createnewpallet":
                                return (T)(object)await CreateNewPallet(webparams).ConfigureAwait(false);

                            case "postfreezepallet":
                                return (T)(object)await PostFreezePallet(webparams, body).ConfigureAwait(false);

                        }
                        break;

                    // Physical count group. The serial duplicate check and the lot/serial delete
                    // use the PhysCount lot/serial transaction type as tranCode. The two
                    // scan-each-item actions share one handler and differ only in the trailing
                    // flag, which is true for the by-bin variant.
                    case "pcbyitem":
                        switch (action.ToLowerInvariant())
                        {
                            case "validateiteminfreeze":
                                return (T)(object)await ValidateItemInFreeze(webparams).ConfigureAwait(false);

                            case "getitemsinfreeze":
                                return (T)(object)await GetItemsInFreeze(webparams).ConfigureAwait(false);

                            case "getitemsinfreezebypage":
                                return (T)(object)await GetFreezeItemLookupPaged(webparams).ConfigureAwait(false);

                            // Proceeding a count runs two populate actions one after the other
                            // with the same query values: the item count first, then the pallet
                            // count. The second runs even when the first reports failure, and an
                            // exception from either skips the merge and returns default(T).
                            case "proceedpcbyitemtran":
                                ResponseSet ret, po;
                                ret = await ProceedTransaction(webparams, "PostPopulatePhysCountTransaction").ConfigureAwait(false);
                                po = await ProceedTransaction(webparams, "PostPopulatePalletCountTransaction").ConfigureAwait(false);
                                // The merge adds the counts, requires both flags to be true, and
                                // concatenates the error texts with no separator; a null text
                                // counts as empty. Example: results (3, true, empty) and (2,
                                // false, E2) merge to (5, false, E2).
                                return (T)(object)new ResponseSet { Int32Value = ret.Int32Value + po.Int32Value, BooleanValue = ret.BooleanValue && po.BooleanValue, ErrorDescription = ret.ErrorDescription + po.ErrorDescription };

                            case "validatelotinfreeze":
                                return (T)(object)await ValidateLotInFreeze(webparams).ConfigureAwait(false);

                            case "validatesn4duplicates":
                                webparams.Add("tranCode", ((int)SytDoc.LotSerTrxType.PhysCount).ToString());
                                return (T)(object)await ValidateSN4Duplicates(webparams).ConfigureAwait(false);

                            case "palletlookup":
                                return (T)(object)await PalletLookup(webparams).ConfigureAwait(false);

                            case "validatepallet":
                                return (T)(object)await ValidatePallet(webparams).ConfigureAwait(false);

                            case "palletitemlookup":
                                return (T)(object)await PalletItemLookup(webparams).ConfigureAwait(false);

                            case "deletelotsnlookup":
                                webparams.Add("tranCode", ((int)SytDoc.LotSerTrxType.PhysCount).ToString());
                                return (T)(object)await DeleteLotSnLookup(webparams).ConfigureAwait(false);

                            // Reaches its handler with no extra query values.
                            case "torvirixvalidatebarcode4duplicates":
                                return (T)(object)await TorviRixValidateBarcode4Duplicates(webparams).ConfigureAwait(false);

                            case "validatecountcardnumber":
                                return (T)(object)await ValidateCountCardNumber(webparams).ConfigureAwait(false);

                            case "postphyscountscaneachitem":
                                return (T)(object)await PostPhysCountScanEachItem(webparams, body, false).ConfigureAwait(false);

                            case "postphyscountbybinscaneachitem":
                                return (T)(object)await PostPhysCountScanEachItem(webparams, body, true).ConfigureAwait(false);
                        }
                        break;

                    // PO receipt group. The deletes and the serial duplicate check add the
                    // POPORcpt category; the lookups add nothing.
                    case "poorder":
                        switch (action.ToLowerInvariant())
                        {
                            case "getqtyreceiveditem":
                                return (T)(object)await GetQtyReceivedItem(webparams).ConfigureAwait(false);

                            case "validatepobatch":
                                // Batch validation answers success at once, without calling any
                                // handler or reading the query.
                                return (T)(object)new ResponseSet { BooleanValue = true };

                            case "validatepurchaseorder":
                                return (T)(object)await ValidatePurchaseOrder(webparams).ConfigureAwait(false);

                            case "purchaseorderlookup":
                                return (T)(object)await GetPurchaseOrderLookup(webparams).ConfigureAwait(false);

                            case "shortpolookup":
                                return (T)(object)await ShortPOLookup(webparams).ConfigureAwait(false);

                            case "poitemlookup":
                                return (T)(object)await POItemLookup(webparams).ConfigureAwait(false);

                            case "getlines4poitem":
                                return (T)(object)await GetLines4POItem(webparams).ConfigureAwait(false);

                            // The serial duplicate check here uses SydDocCategory.POPORcpt,
                            // whereas the receipt and count groups use the LotSerTrxType enum.
                            case "validatesn4duplicates":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await ValidateSN4Duplicates(webparams).ConfigureAwait(false);

                            case "proceedpotran":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulatePOTransaction").ConfigureAwait(false);

                            case "deleteorder":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeleteOrderRecord(webparams).ConfigureAwait(false);

                            case "deletepallet":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeletePalletRecord(webparams).ConfigureAwait(false);

                            case "deletelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeleteLotSerialRecord(webparams).ConfigureAwait(false);

                            case "deleteiteminbin":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeleteItemInBinRecord(webparams).ConfigureAwait(false);

                            case "deleteitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeleteItem(webparams).ConfigureAwait(false);

                            case "deletebinlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeleteBinLookup(webparams).ConfigureAwait(false);

                            case "deletelotsnlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.POPORcpt).ToString());
                                return (T)(object)await DeleteLotSnLookup(webparams).ConfigureAwait(false);

                            case "getpurchaseorders4item":
                                return (T)(object)await GetPurchaseOrders4Item(webparams).ConfigureAwait(false);

                            case "itempolookup":
                                return (T)(object)await ItemPOLookup(webparams).ConfigureAwait(false);

                            // getnextmblotno and getnextserial share one case, so both give the
                            // same GetNextLotSerialNo result that the receipt group's
                            // getnextlotserialno gives.
                            case "getnextmblotno":
                            case "getnextserial":
                                return (T)(object)await GetNextLotSerialNo(webparams).ConfigureAwait(false);

                            case "postlines4poitem":
                                return (T)(object)await PostLines4POItem(webparams, body).ConfigureAwait(false);
                        }
                        break;

                    // Most of the action names passed to ProceedTransaction elsewhere in this
                    // method match cases here. Most cases pass the body through, while
                    // commonproceed, getunpostedtransaction, getunpostedtrancount and
                    // jalnoro_populateissuetransaction take only the query values.
                    case "populate":
                        switch (action.ToLower())
                        {
                            case "postpopulatephyscounttransaction":
                                return (T)(object)await PostPopulatePhysCountTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulatewavepicktransaction":
                                return (T)(object)await PostPopulateWavePickTransaction(webparams, body).ConfigureAwait(false);

                            case "commonproceed":
                                return (T)(object)await CommonProceed(webparams).ConfigureAwait(false);

                            case "getunpostedtransaction":
                                return (T)(object)await GetUnPostedTransaction(webparams).ConfigureAwait(false);

                            case "getunpostedtrancount":
                                return (T)(object)await GetUnPostedTranCount(webparams).ConfigureAwait(false);

                            case "postpopulatepalletcounttransaction":
                                return (T)(object)await PostPopulatePalletCountTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulatercpttransaction":
                                return (T)(object)await PostPopulateRcptTransaction(webparams, body).ConfigureAwait(false);

                            // createlockingheader and deleteblankheaders report success without
                            // doing any work; only postcreatelockingheader calls a handler.
                            case "createlockingheader":
                                return (T)(object)new ResponseSet { BooleanValue = true };

                            case "postcreatelockingheader":
                                return (T)(object)await PostPopulateCreateLockingHeader(webparams, body).ConfigureAwait(false);

                            case "deleteblankheaders":
                                return (T)(object)new ResponseSet { BooleanValue = true };

                            case "postpopulateshippingtransaction":
                                return (T)(object)await PostPopulateShippingTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulateinvoicingtransaction":
                                return (T)(object)await PostPopulateInvoicingTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulatepotransaction":
                                return (T)(object)await PostPopulatePOTransaction(webparams, body).ConfigureAwait(false);

                            case "postobtetorpopulatepotransaction":
                                return (T)(object)await PostObteTorPopulatePOTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulatetrxtransaction":
                                return (T)(object)await PostPopulateTrxTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulateplttransfertransaction":
                                return (T)(object)await PostPopulatePltTransferTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulateadjtransaction":
                                return (T)(object)await PostPopulateAdjTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulateutiltransaction":
                                return (T)(object)await PostPopulateUtilTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulateissuetransaction":
                                return (T)(object)await PostPopulateIssueTransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulatesoetransaction":
                                return (T)(object)await PostPopulateSOETransaction(webparams, body).ConfigureAwait(false);

                            case "postpopulatecountcardtransaction":
                                return (T)(object)await PostPopulateCountCardTransaction(webparams, body).ConfigureAwait(false);

                            case "jalnoro_populateissuetransaction":
                                return (T)(object)await JalnoRo_PopulateIssueTransaction(webparams).ConfigureAwait(false);
                        }
                        break;

                    case "print":
                        // A new, empty lookup is built on every print request, whichever action
                        // follows, and it is used only by getprintconfig.
                        var printConfig = new Lookup<PrintConfig>();
                        switch (action.ToLowerInvariant())
                        {
                            case "getprintconfig":
                                // getprintconfig therefore always returns a fresh
                                // Lookup<PrintConfig> from its parameterless constructor, without
                                // reading the query.
                                return (T)(object)printConfig;

                            case "postprintsolabelext":
                                // Each label action serializes the body to JSON and hands
                                // PrintLabel the path without /api/, together with a data name.
                                // Example: /api/Print/C01/PostPrintSOLabelExt becomes
                                // Print/C01/PostPrintSOLabelExt. Replace removes every occurrence
                                // of /api/, not only the leading one, and keeps the path's
                                // original casing. A null body serializes to the text null.
                                string jsonSO = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonSO, "SOPrintData");

                            case "postprintpolabelext":
                                string jsonPO = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonPO, "POPrintData");

                            // The reborn and nis variants reuse the data name of their plain
                            // counterparts; only the path passed to PrintLabel differs.
                            case "postrebornprintpolabelext":
                                string jsonPORB = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonPORB, "POPrintData");

                            case "postnisprintpolabelext":
                                string jsonPONIS = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonPONIS, "POPrintData");

                            case "postprintitlabelext":
                                string jsonIT = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonIT, "ITPrintData");

                            case "postrebornprintitlabelext":
                                string jsonITRB = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonITRB, "ITPrintData");

                            case "postprintpltlabelext":
                                string jsonPlt = JsonConvert.SerializeObject(body);
                                return (T)(object)await PrintLabel(uri.LocalPath.Replace("/api/", ""), jsonPlt, "PltPrintData");
                        }
                        break;

                    case "ping":
                        // The ping controller answers directly with BooleanValue false, whatever
                        // its action segment is.
                        return (T)(object)new ResponseSet { BooleanValue = false };

                    // The multi variants of the lookup and the validation call the same handlers
                    // as their single forms, so they differ only in the query values they bring.
                    case "salesordercommon":
                        switch (action.ToLowerInvariant())
                        {
                            case "salesorderlookup":
                                return (T)(object)await SalesOrderLookup(webparams);

                            case "salesorderlookupmulti":
                                return (T)(object)await SalesOrderLookup(webparams);

                            case "janravalidatesalesorder":
                                // Both the single and the multi validation go to
                                // DranerenValidateSalesOrder without adding a tranCode.
                                return (T)(object)await DranerenValidateSalesOrder(webparams);

                            case "janravalidatesalesordermulti":
                                return (T)(object)await DranerenValidateSalesOrder(webparams);

                            case "binlookup":
                                return (T)(object)await SOBinLookup(webparams).ConfigureAwait(false);

                            case "lotsnlookup":
                                return (T)(object)await SOLotSnLookup(webparams).ConfigureAwait(false);

                            case "soitemlookup":
                                return (T)(object)await SOItemLookup(webparams).ConfigureAwait(false);

                            case "validatebin":
                                return (T)(object)await SOValidateBin(webparams).ConfigureAwait(false);

                            case "proceedsoetran":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateSOETransaction").ConfigureAwait(false);
                        }

                        // Unlike the other groups, an unrecognised action here returns a
                        // successful ResponseSet instead of falling through to default(T). If T
                        // cannot hold a ResponseSet, the cast fails and default(T) comes back
                        // anyway.
                        return (T)(object)new ResponseSet { BooleanValue = true };

                    // Shipping group. The line, lot/serial and delete actions use ARShpSOE as
                    // tranCode. validateshipper reports success without a handler, and
                    // validatesalesorder and binlookup add no tranCode.
                    case "shipping":
                        switch (action.ToLowerInvariant())
                        {
                            case "getnextbox":
                                return (T)(object)await GetNextBox(webparams);

                            case "validateshipper":
                                return (T)(object)new ResponseSet { BooleanValue = true };

                            case "validatesalesorder":
                                return (T)(object)await ValidateSalesOrder(webparams);

                            case "binlookup":
                                return (T)(object)await SOBinLookup(webparams);

                            case "getunresolvedlines":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await GetUnresolvedLines(webparams);

                            case "getbinunresolvedlines":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                // getbinunresolvedlines is handled exactly like
                                // getunresolvedlines.
                                return (T)(object)await GetUnresolvedLines(webparams);

                            case "shippingpalletlookup":
                                return (T)(object)await ShippingPalletLookup(webparams);

                            case "validateshippingpallet":
                                return (T)(object)await ValidateShippingPallet(webparams);

                            case "validatepalletitem":
                                return (T)(object)await ValidatePalletItem(webparams);

                            case "updatebillcomplete":
                                return (T)(object)await UpdateBillComplete(webparams);

                            case "validatesobatchnumber":
                                return (T)(object)await ValidateSOBatchNumber(webparams);

                            case "validateinvoicingbatchnumber":
                                return (T)(object)await ValidateInvoicingBatchNumber(webparams);

                            case "getlines4soitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await GetLines4SOItem(webparams);

                            case "shortsolookup":
                                return (T)(object)await ShortSOLookup(webparams);

                            case "validatelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await SOValidateLotSerial(webparams);

                            case "deleteorder":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeleteOrderRecord(webparams).ConfigureAwait(false);

                            case "deletepallet":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeletePalletRecord(webparams).ConfigureAwait(false);

                            case "deletelotserial":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeleteLotSerialRecord(webparams).ConfigureAwait(false);

                            case "deleteiteminbin":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeleteItemInBinRecord(webparams).ConfigureAwait(false);

                            case "deleteitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeleteItem(webparams).ConfigureAwait(false);

                            case "deletebinlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeleteBinLookup(webparams).ConfigureAwait(false);

                            case "deletelotsnlookup":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await DeleteLotSnLookup(webparams).ConfigureAwait(false);

                            case "proceedshippingtran":
                                ResponseSet ret, po;
                                // Proceeding a shipment also runs two populate actions in order,
                                // the shipping one first and then the pallet shipping one, each
                                // with the same query values.
                                ret = await ProceedTransaction(webparams, "PostPopulateShippingTransaction").ConfigureAwait(false);
                                po = await ProceedTransaction(webparams, "PostPopulatePalletShippingTransaction").ConfigureAwait(false);

                                // This merge differs from the count case. Success depends only on
                                // the summed counts being above zero, the two results' own flags
                                // are not read, and no ErrorDescription is set. Example: counts 0
                                // and 0 give false; counts 2 and 0 give true with Int32Value 2.
                                return (T)(object)new ResponseSet { BooleanValue = ret.Int32Value + po.Int32Value > 0, Int32Value = ret.Int32Value + po.Int32Value };

                            case "postlines4soitem":
                                // TransactionCode.Shipping is passed as an argument, mirroring the
                                // invoicing case, rather than being added to the query.
                                return (T)(object)await PostLines4SOItem(webparams, body, ExtensionMethods.TransactionCode.Shipping).ConfigureAwait(false);

                            case "postgetsounresolvedlines":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                // The post variants pass the body on after adding the same
                                // ARShpSOE tranCode as the plain line actions.
                                return (T)(object)await PostGetSOUnresolvedLines(webparams, body);

                            case "postgetlines4soitem":
                                webparams.Add("tranCode", ((int)SydDocCategory.ARShpSOE).ToString());
                                return (T)(object)await PostGetLines4SOItem(webparams, body);
                        }
                        break;

                    // Alias utilities group. validateitem and itemlookup reach the alias-specific
                    // handlers rather than the shared ValidateItem, and getallitemswithaliaszip
                    // calls GetAllItemsWithAlias.
                    case "utilities":
                        switch (action.ToLowerInvariant())
                        {
                            case "validatealias":
                                return (T)(object)await ValidateAlias(webparams).ConfigureAwait(false);

                            case "validateitem":
                                return (T)(object)await AliasValidateItem(webparams).ConfigureAwait(false);

                            case "itemlookup":
                                return (T)(object)await AliasItemLookup(webparams).ConfigureAwait(false);

                            case "getusertranimportstatus":
                                return (T)(object)await GetUserTranImportStatus(webparams).ConfigureAwait(false);

                            case "getuserimportstatus":
                                return (T)(object)await GetUserImportStatus(webparams).ConfigureAwait(false);

                            case "getitemswithalias":
                                return (T)(object)await GetItemsWithAlias(webparams).ConfigureAwait(false);

                            case "getallitemswithaliaszip":
                                return (T)(object)await GetAllItemsWithAlias(webparams).ConfigureAwait(false);

                            case "proceedutilitiestran":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateUtilTransaction").ConfigureAwait(false);
                        }
                        break;

                    // The login controller recognises only the logon action and answers success at
                    // once, without a handler. Any other action falls through to default(T).
                    case "wmslogin":
                        switch (action.ToLowerInvariant())
                        {
                            case "logonsageuser":
                                return (T)(object)new ResponseSet() { BooleanValue = true };

                            default:
                                break;
                        }
                        break;

                    // Wave picking tags its line, unresolved-line and lot/serial calls with the
                    // Picking code from ExtensionMethods.TransactionCode, and shares those
                    // handlers with the invoicing and shipping groups.
                    case "wavepick":
                        switch (action.ToLowerInvariant())
                        {
                            case "getitembydeviceid":
                                return (T)(object)await GetItemByDeviceID(webparams).ConfigureAwait(false);

                            case "salesorderlookup":
                                return (T)(object)await SalesOrderLookup(webparams).ConfigureAwait(false);

                            case "staginglocationlookup":
                                return (T)(object)await StagingLocationLookup(webparams).ConfigureAwait(false);

                            case "getlines4soitem":
                                webparams.Add("tranCode", ((int)ExtensionMethods.TransactionCode.Picking).ToString());
                                return (T)(object)await GetLines4SOItem(webparams).ConfigureAwait(false);

                            case "getquickpickunresolvedlines":
                                webparams.Add("tranCode", ((int)ExtensionMethods.TransactionCode.Picking).ToString());
                                return (T)(object)await GetUnresolvedLines(webparams).ConfigureAwait(false);

                            case "validatelotserial":
                                webparams.Add("tranCode", ((int)ExtensionMethods.TransactionCode.Picking).ToString());
                                return (T)(object)await SOValidateLotSerial(webparams).ConfigureAwait(false);

                            case "proceedquickpickingtransaction":
                                return (T)(object)await ProceedTransaction(webparams, "PostPopulateWavePickTransaction").ConfigureAwait(false);

                            default:
                                break;
                        }
                        break;

                    // An unknown controller falls through to the default(T) return.
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                // Only the message is written, not the stack trace, and the exception is not
                // rethrown. Callers therefore get the same default(T) for a failed handler, a bad
                // path or a cast mismatch as for an unknown route.
                Console.WriteLine(e.Message);
            }

            // Reached when no case returned, either after a break or after the catch. For a
            // reference type T this is null; for a value type it is that type's zero value.
            return default;
            }
    }
}
