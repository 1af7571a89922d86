// Stands in for ConnectIt's Pallet controller: pallet types, pallet look-ups and validation, new pallet numbers and pallets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class PalletApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            InquiryApi.Get(app, state, "api/Pallet/PalletTypeLookup", q => Lookup<JsonObject>.Of(state.PalletTypes.Where(t => Same(t.CompanyCode, q("companyCode"))).Select(TypeInfo).ToList()));
            InquiryApi.Get(app, state, "api/Pallet/ValidatePalletType", q =>
            {
                var type = state.PalletTypes.FirstOrDefault(t => Same(t.CompanyCode, q("companyCode")) && Same(t.Code, q("palletType")));
                return type == null ? Lookup<JsonObject>.Error($"Pallet type {q("palletType")} is not valid.") : Lookup<JsonObject>.Of(new List<JsonObject> { TypeInfo(type) });
            });
            InquiryApi.Get(app, state, "api/Pallet/PalletLookup", q => Lookup<JsonObject>.Of(state.Pallets.Where(p => Same(p.CompanyCode, q("companyCode")))
                .Select(p => new JsonObject { ["PalletID"] = p.PalletID, ["PalletType"] = p.PalletType, ["PalletDescription"] = p.PalletDesc, ["IsTopLevel"] = string.IsNullOrEmpty(p.More.Str("ToPalletIDLink")) }).ToList()));
            // A pallet on file, or none for a new pallet number.
            InquiryApi.Get(app, state, "api/Pallet/ValidatePallet", q =>
            {
                var pallet = state.FindPallet(q("companyCode"), q("palletID"));
                return Lookup<JsonObject>.Of(pallet == null ? new List<JsonObject>() : new List<JsonObject> { InquiryApi.PalletInfo(state, pallet) });
            });
            // The type followed by the next number of that type, as long as the company's pallet numbers.
            InquiryApi.Get(app, state, "api/Pallet/GetNextPalletByType", q =>
            {
                var type = q("palletType").ToUpper();
                var length = state.FindCompany(q("companyCode"))?.More.TryGetValue("PalletSetup", out var setup) == true && setup.TryGetProperty("PalletLength", out var size) ? size.GetInt32() : 10;
                var next = state.Pallets.Where(p => p.PalletID.StartsWith(type, StringComparison.OrdinalIgnoreCase)).Select(p => long.TryParse(p.PalletID.Substring(type.Length), out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
                return new ResponseSet { BooleanValue = true, StringValue = type + next.ToString().PadLeft(Math.Max(1, length - type.Length), '0') };
            });
            InquiryApi.Get(app, state, "api/Pallet/CreateNewPallet", q =>
            {
                if (state.FindBin(q("companyCode"), q("warehouseCode"), q("binID")) == null && state.FindWarehouse(q("companyCode"), q("warehouseCode"))?.IsMultiBin == true)
                    return new ResponseSet { ErrorDescription = $"Bin {q("binID")} is not valid in warehouse {q("warehouseCode")}." };
                var pallet = state.FindPallet(q("companyCode"), q("palletId"));
                if (pallet == null)
                    state.Pallets.Add(pallet = new Pallet { CompanyCode = q("companyCode").ToUpper(), PalletID = q("palletId").ToUpper(), PalletType = q("palletType").ToUpper() });
                pallet.WarehouseCode = q("warehouseCode");
                pallet.BinLocation = q("binID").ToUpper();
                pallet.PalletDesc = q("palletDesc") != "" ? q("palletDesc") : pallet.PalletDesc;
                Console.WriteLine($"pallet {pallet.PalletID} in {pallet.WarehouseCode} {pallet.BinLocation}");
                return new ResponseSet { BooleanValue = true, StringValue = pallet.PalletID };
            });
        }

        static JsonObject TypeInfo(PalletType type) => new JsonObject { ["PalletType"] = type.Code, ["PalletTypeDesc"] = type.PalletTypeDesc };
    }
}
