/*
 * Describes a DataSet with one SQuote table of 20 columns. Most are string identifiers, plus a
 * DateTime QuoteDate, a Decimal Price and a DateTime CreateTime. The parameterless constructor
 * builds the schema through BuildDataTables, while the serialization constructor relies on the
 * base DataSet to restore it from the stream. Callers use the public constants as column keys.
 */
using System.Data;
using System;
using System.Runtime.Serialization;

namespace DormeVan.Common.Data
{
  /// <summary>
  ///	Represents strongly named DataSet class.
  ///</summary>
  [Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  	
  public class SQuoteData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization path; the SQuote table comes from the stream, so BuildDataTables is not
    /// called.
    /// </summary>
    public SQuoteData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    public SQuoteData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string SQUOTE_TABLE= "SQuote";
    public const string SQUOTEID_FIELD= "SQuoteID";
    public const string SRATESEAID_FIELD= "SRateSeaID";
    public const string SQUOTETYPEID_FIELD= "SQuoteTypeID";
    public const string SCUSTOMERID_FIELD= "SCustomerID";
    public const string CUSTOMERPIC_FIELD= "CustomerPIC";
    public const string SOPPORTUNITYID_FIELD= "SOpportunityID";
    public const string CARRIERID_FIELD= "CarrierID";
    public const string QUOTEDATE_FIELD= "QuoteDate";
    public const string POL_FIELD= "POL";
    public const string POD_FIELD= "POD";
    public const string REGIONID_FIELD= "RegionID";
    public const string CONTAINERSIZEID_FIELD= "ContainerSizeID";
    public const string MONEYTYPEID_FIELD= "MoneyTypeID";
    public const string PRICE_FIELD= "Price";
    public const string PRICEDESC_FIELD= "PriceDesc";
    public const string BRANCHID_FIELD= "BranchID";
    public const string CREATEID_FIELD= "CreateID";
    public const string CREATETIME_FIELD= "CreateTime";
    public const string SQUOTESTATUSID_FIELD= "SQuoteStatusID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableSQuote= new DataTable(SQUOTE_TABLE);
      // Columns follow the order of the constants: SQuoteID is ordinal 0 and Memo is ordinal 19.
      DataColumnCollection columnsSQuote= tableSQuote.Columns;
      columnsSQuote.Add(SQUOTEID_FIELD, typeof(System.String));
      columnsSQuote.Add(SRATESEAID_FIELD, typeof(System.String));
      columnsSQuote.Add(SQUOTETYPEID_FIELD, typeof(System.String));
      columnsSQuote.Add(SCUSTOMERID_FIELD, typeof(System.String));
      columnsSQuote.Add(CUSTOMERPIC_FIELD, typeof(System.String));
      columnsSQuote.Add(SOPPORTUNITYID_FIELD, typeof(System.String));
      columnsSQuote.Add(CARRIERID_FIELD, typeof(System.String));
      // QuoteDate is DateTime, so a RowFilter or sort on it compares dates rather than text.
      columnsSQuote.Add(QUOTEDATE_FIELD, typeof(System.DateTime));
      columnsSQuote.Add(POL_FIELD, typeof(System.String));
      columnsSQuote.Add(POD_FIELD, typeof(System.String));
      columnsSQuote.Add(REGIONID_FIELD, typeof(System.String));
      columnsSQuote.Add(CONTAINERSIZEID_FIELD, typeof(System.String));
      columnsSQuote.Add(MONEYTYPEID_FIELD, typeof(System.String));
      // Price is Decimal, so a value such as 99.90 is stored exactly in base ten; PriceDesc holds
      // free text beside it.
      columnsSQuote.Add(PRICE_FIELD, typeof(System.Decimal));
      columnsSQuote.Add(PRICEDESC_FIELD, typeof(System.String));
      columnsSQuote.Add(BRANCHID_FIELD, typeof(System.String));
      columnsSQuote.Add(CREATEID_FIELD, typeof(System.String));
      columnsSQuote.Add(CREATETIME_FIELD, typeof(System.DateTime));
      columnsSQuote.Add(SQUOTESTATUSID_FIELD, typeof(System.String));
      columnsSQuote.Add(MEMO_FIELD, typeof(System.String));
      // The table is added only after all columns exist; a repeated call would fail with a
      // DuplicateNameException on the SQuote name.
      Tables.Add(tableSQuote);
    }
    #endregion

  }
}
