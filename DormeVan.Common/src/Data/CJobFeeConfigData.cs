/*
 * Describes a DataSet with one CJobFeeConfig table of 11 columns: string identifiers, a Boolean
 * IsEveryContainer flag, a Decimal Amount and a Memo. The parameterless constructor builds the
 * schema through BuildDataTables, while the serialization constructor lets the base DataSet
 * restore it from the stream.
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
  	
  public class CJobFeeConfigData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Restores schema and data from serialized state; building the tables here as well would
    /// duplicate the CJobFeeConfig table name.
    /// </summary>
    public CJobFeeConfigData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    public CJobFeeConfigData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string CJOBFEECONFIG_TABLE= "CJobFeeConfig";
    public const string CJOBFEECONFIGID_FIELD= "CJobFeeConfigID";
    public const string BRANCHID_FIELD= "BranchID";
    public const string CUSTOMERID_FIELD= "CustomerID";
    public const string CJOBSITEID_FIELD= "CJobSiteID";
    public const string CJOBTYPEID_FIELD= "CJobTypeID";
    public const string ISEVERYCONTAINER_FIELD= "IsEveryContainer";
    public const string BALANCEDIRECTIONID_FIELD= "BalanceDirectionID";
    public const string CFEETYPEID_FIELD= "CFeeTypeID";
    public const string COAGENTID_FIELD= "CoagentID";
    public const string AMOUNT_FIELD= "Amount";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableCJobFeeConfig= new DataTable(CJOBFEECONFIG_TABLE);
      // Columns are added in declaration order, so CJobFeeConfigID is ordinal 0 and Memo is
      // ordinal 10.
      DataColumnCollection columnsCJobFeeConfig= tableCJobFeeConfig.Columns;
      columnsCJobFeeConfig.Add(CJOBFEECONFIGID_FIELD, typeof(System.String));
      columnsCJobFeeConfig.Add(BRANCHID_FIELD, typeof(System.String));
      columnsCJobFeeConfig.Add(CUSTOMERID_FIELD, typeof(System.String));
      columnsCJobFeeConfig.Add(CJOBSITEID_FIELD, typeof(System.String));
      columnsCJobFeeConfig.Add(CJOBTYPEID_FIELD, typeof(System.String));
      // Boolean column: the strings "true" and "false" are converted on assignment and other text
      // throws. An unset cell is DBNull rather than false.
      columnsCJobFeeConfig.Add(ISEVERYCONTAINER_FIELD, typeof(System.Boolean));
      columnsCJobFeeConfig.Add(BALANCEDIRECTIONID_FIELD, typeof(System.String));
      columnsCJobFeeConfig.Add(CFEETYPEID_FIELD, typeof(System.String));
      columnsCJobFeeConfig.Add(COAGENTID_FIELD, typeof(System.String));
      // Decimal, so fee amounts such as 12.50 are stored exactly in base ten.
      columnsCJobFeeConfig.Add(AMOUNT_FIELD, typeof(System.Decimal));
      columnsCJobFeeConfig.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableCJobFeeConfig);
    }
    #endregion

  }
}
