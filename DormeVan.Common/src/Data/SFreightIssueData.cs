/*
 * Describes a DataSet with one SFreightIssue table of 23 columns. It holds port and region
 * identifiers, four freight values and an add-on fee as text, plus carrier and marketing
 * identifiers, dates, remarks, audit fields, a status and a memo. Only ExpDate, CreateTime and
 * UpdateTime are DateTime; every other column is a string. The parameterless constructor builds
 * the schema through BuildDataTables, while the serialization constructor lets the base DataSet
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
  	
  public class SFreightIssueData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// No schema is built here because the serialized state already carries the SFreightIssue
    /// table.
    /// </summary>
    public SFreightIssueData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// A new instance has the empty table. New rows start with DBNull in every column, since no
    /// column sets a default.
    /// </summary>
    public SFreightIssueData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string SFREIGHTISSUE_TABLE= "SFreightIssue";
    public const string SFREIGHTISSUEID_FIELD= "SFreightIssueID";
    public const string POL_FIELD= "POL";
    public const string POD_FIELD= "POD";
    public const string REGIONID_FIELD= "RegionID";
    public const string FREIGHT20_FIELD= "Freight20";
    public const string FREIGHT40_FIELD= "Freight40";
    public const string FREIGHT40HQ_FIELD= "Freight40HQ";
    public const string FREIGHTOTHER_FIELD= "FreightOther";
    public const string ADDONFEE_FIELD= "AddonFee";
    public const string CARRIERID_FIELD= "CarrierID";
    public const string EXPDATE_FIELD= "ExpDate";
    public const string CLOSINGDATE_FIELD= "ClosingDate";
    public const string DELIVERYDATE_FIELD= "DeliveryDate";
    public const string TRANSITTIME_FIELD= "TransitTime";
    public const string REMARK_FIELD= "Remark";
    public const string REPLYCONTENT_FIELD= "ReplyContent";
    public const string MARKETINGID_FIELD= "MarketingID";
    public const string CREATOR_FIELD= "Creator";
    public const string CREATETIME_FIELD= "CreateTime";
    public const string UPDATEID_FIELD= "UpdateID";
    public const string UPDATETIME_FIELD= "UpdateTime";
    public const string SFREIGHTISSUESTAUTSID_FIELD= "SFreightIssueStautsID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableSFreightIssue= new DataTable(SFREIGHTISSUE_TABLE);
      // Columns are added in the order of the constants, so SFreightIssueID is ordinal 0 and Memo
      // is ordinal 22.
      DataColumnCollection columnsSFreightIssue= tableSFreightIssue.Columns;
      columnsSFreightIssue.Add(SFREIGHTISSUEID_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(POL_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(POD_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(REGIONID_FIELD, typeof(System.String));
      // Freight20, Freight40, Freight40HQ, FreightOther and AddonFee are strings. A rate like
      // "1200" is stored as text and must be parsed before any arithmetic or numeric sort, because
      // text sorting puts "900" after "1200".
      columnsSFreightIssue.Add(FREIGHT20_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(FREIGHT40_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(FREIGHT40HQ_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(FREIGHTOTHER_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(ADDONFEE_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(CARRIERID_FIELD, typeof(System.String));
      // ExpDate is DateTime, unlike ClosingDate and DeliveryDate just below, which stay free text.
      columnsSFreightIssue.Add(EXPDATE_FIELD, typeof(System.DateTime));
      columnsSFreightIssue.Add(CLOSINGDATE_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(DELIVERYDATE_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(TRANSITTIME_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(REMARK_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(REPLYCONTENT_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(MARKETINGID_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(CREATOR_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(CREATETIME_FIELD, typeof(System.DateTime));
      columnsSFreightIssue.Add(UPDATEID_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(UPDATETIME_FIELD, typeof(System.DateTime));
      columnsSFreightIssue.Add(SFREIGHTISSUESTAUTSID_FIELD, typeof(System.String));
      columnsSFreightIssue.Add(MEMO_FIELD, typeof(System.String));
      // Adding the table is the last step; calling BuildDataTables on the same instance again
      // would throw a DuplicateNameException.
      Tables.Add(tableSFreightIssue);
    }
    #endregion

  }
}
