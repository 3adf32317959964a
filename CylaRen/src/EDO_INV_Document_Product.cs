/*
 * Defines the JSON body, written with Newtonsoft.Json, for a withdrawal document: dates, action,
 * type, number, company codes and a list of products whose codes go out under "cis". Most fields
 * start from enum names or the current date. DefaultValue attributes pair with
 * DefaultValueHandling.Ignore, so a field still holding that value is left out of the output.
 * ProductGroup and Product.Cis are kept in memory but never serialized.
 */
using System;
using System.ComponentModel;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.API.ChestnyZnak;
using Newtonsoft.Json;

public class WithDravalTurnoverDocument
{
    /// <summary>
    /// With DefaultValue "" and Ignore, an empty or null date is omitted rather than sent as an
    /// empty string.
    /// </summary>
    [JsonProperty("document_date", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    [DefaultValue("")]
    public string DocumentDate { get; set; }

    [JsonProperty("products", NullValueHandling = NullValueHandling.Ignore)]
    public TeltaRexBindingList<Product> Products { get; set; }

    /// <summary>
    /// Defaults to the lp_shoes enum name and is excluded from the JSON.
    /// </summary>
    [JsonIgnore]
    public string ProductGroup { get; set; } = EnumTypeGood.lp_shoes.ToString();

    /// <summary>
    /// Without a DefaultValue attribute, Ignore compares against null, so an empty Inn is still
    /// written as "".
    /// </summary>
    [JsonProperty("inn", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string Inn { get; set; } = string.Empty;

    /// <summary>
    /// Only a null action is dropped; the EXPIRATION name is sent by default.
    /// </summary>
    [JsonProperty("action", NullValueHandling = NullValueHandling.Ignore)]
    public string Action { get; set; } = EnumDisposalReason.EXPIRATION.ToString();

    /// <summary>
    /// Captured once when the object is built, with a two-digit day, a two-digit month and a
    /// four-digit year separated by dots; because it has no DefaultValue attribute, it is always
    /// written unless set to null.
    /// </summary>
    [JsonProperty("action_date", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string ActionDate { get; set; } = DateTime.Now.ToString("dd.MM.yyyy");

    [JsonProperty("withdrawal_type_other", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    [DefaultValue("")]
    public string WithdrawalTypeOther { get; set; } = string.Empty;

    /// <summary>
    /// The default "NONE" equals the DefaultValue, so an unchanged type is omitted from the JSON.
    /// </summary>
    [JsonProperty("document_type", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    [DefaultValue("NONE")]
    public string DocumentType { get; set; } = EnumPrimaryDocType.NONE.ToString();

    [JsonProperty("document_number", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    [DefaultValue("")]
    public string DocumentNumber { get; set; } = string.Empty;

    [JsonProperty("kpp", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    [DefaultValue("")]
    public string Kpp { get; set; } = string.Empty;

    [JsonProperty("fias_id", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    [DefaultValue("")]
    public string FiasId { get; set; } = string.Empty;
}

/// <summary>
/// Cis is held only in memory; ExciseShort is the value serialized under the "cis" key.
/// </summary>
public class Product
{
    [JsonIgnore]
    public string Cis { get; set; }
    [JsonProperty("cis")]
    public string ExciseShort { get; set; }
}
