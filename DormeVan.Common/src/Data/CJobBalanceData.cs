/*
 * Describes a DataSet with one CJobBalance table of 18 columns. It mixes string identifiers with
 * an Int32 Seq, a Decimal Amount, two DateTime audit columns and a byte-array TimeStamp. The
 * parameterless constructor builds the schema once through BuildDataTables, while the
 * serialization constructor restores it from the stream instead. The public constants are the
 * column keys callers index rows by.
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
  	
  public class CJobBalanceData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization path: the base DataSet restores the tables and rows, so no schema is built
    /// here.
    /// </summary>
    public CJobBalanceData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    public CJobBalanceData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string CJOBBALANCE_TABLE= "CJobBalance";
    public const string CJOBBALANCEID_FIELD= "CJobBalanceID";
    public const string CJOBID_FIELD= "CJobID";
    public const string CJOBGOODSID_FIELD= "CJobGoodsID";
    public const string SEQ_FIELD= "Seq";
    public const string BALANCEDIRECTIONID_FIELD= "BalanceDirectionID";
    public const string COAGENTID_FIELD= "CoagentID";
    public const string CFEETYPEID_FIELD= "CFeeTypeID";
    public const string MONEYTYPEID_FIELD= "MoneyTypeID";
    public const string AMOUNT_FIELD= "Amount";
    public const string ACCOUNTID_FIELD= "AccountID";
    public const string BRANCHID_FIELD= "BranchID";
    public const string CREATEID_FIELD= "CreateID";
    public const string CREATETIME_FIELD= "CreateTime";
    public const string UPDATEID_FIELD= "UpdateID";
    public const string UPDATETIME_FIELD= "UpdateTime";
    public const string TIMESTAMP_FIELD= "TimeStamp";
    public const string BALANCESTATUSID_FIELD= "BalanceStatusID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableCJobBalance= new DataTable(CJOBBALANCE_TABLE);
      DataColumnCollection columnsCJobBalance= tableCJobBalance.Columns;
      columnsCJobBalance.Add(CJOBBALANCEID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(CJOBID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(CJOBGOODSID_FIELD, typeof(System.String));
      // Seq is typed as Int32, so assigning the string "3" is converted to 3, while a non-numeric
      // string makes the assignment throw an ArgumentException.
      columnsCJobBalance.Add(SEQ_FIELD, typeof(System.Int32));
      columnsCJobBalance.Add(BALANCEDIRECTIONID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(COAGENTID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(CFEETYPEID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(MONEYTYPEID_FIELD, typeof(System.String));
      // Decimal keeps money amounts exact in base ten, so 0.10 plus 0.20 sums to exactly 0.30
      // rather than to a binary floating-point approximation.
      columnsCJobBalance.Add(AMOUNT_FIELD, typeof(System.Decimal));
      columnsCJobBalance.Add(ACCOUNTID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(BRANCHID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(CREATEID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(CREATETIME_FIELD, typeof(System.DateTime));
      columnsCJobBalance.Add(UPDATEID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(UPDATETIME_FIELD, typeof(System.DateTime));
      // Held as a raw byte array and carried as-is, with no conversion to a number or a date.
      columnsCJobBalance.Add(TIMESTAMP_FIELD, typeof(System.Byte[]));
      columnsCJobBalance.Add(BALANCESTATUSID_FIELD, typeof(System.String));
      columnsCJobBalance.Add(MEMO_FIELD, typeof(System.String));
      // The table joins the DataSet only after all columns exist. Calling BuildDataTables again on
      // the same instance would throw a DuplicateNameException for the repeated table name.
      Tables.Add(tableCJobBalance);
    }
    #endregion

  }
}
