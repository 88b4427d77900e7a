/*
 * Describes an in-memory DataSet holding one table, AgentJob, whose 23 columns are all typed as
 * strings and named by the public constants. The parameterless constructor builds that schema
 * through BuildDataTables. The serialization constructor instead relies on the base DataSet to
 * restore the tables from the stream. Callers address cells through the same constants, for
 * example row[AgentJobData.JOBID_FIELD], so a constant and its column cannot drift apart.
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
  	
  public class AgentJobData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Called during binary deserialization. The base constructor rebuilds the tables and rows from
    /// the stream, so BuildDataTables is not called here; a second AgentJob table of the same name
    /// would be rejected by the DataSet.
    /// </summary>
    public AgentJobData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// A freshly constructed instance holds the empty AgentJob table and no rows. Every cell of a
    /// new row starts as DBNull because no column sets a default.
    /// </summary>
    public AgentJobData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    /// <summary>
    /// Table and column names shared by BuildDataTables and callers; changing a value renames the
    /// column for every reader that uses the constant.
    /// </summary>
    public const string AGENTJOB_TABLE= "AgentJob";
    public const string JOBID_FIELD= "JobID";
    public const string SHIPPER_FIELD= "Shipper";
    public const string CONSIGNEE_FIELD= "Consignee";
    public const string CARRIER_FIELD= "Carrier";
    public const string CARGO_FIELD= "Cargo";
    public const string POL_FIELD= "POL";
    public const string POD_FIELD= "POD";
    public const string CONTAINERVOLUME_FIELD= "ContainerVolume";
    public const string VESSELNAME_FIELD= "VesselName";
    public const string SHIPPINGLINE_FIELD= "ShippingLine";
    public const string CLOSEDATE_FIELD= "CloseDate";
    public const string ETD_FIELD= "ETD";
    public const string ETA_FIELD= "ETA";
    public const string REFERENCENO_FIELD= "ReferenceNo";
    public const string GOODSDESC_FIELD= "GoodsDesc";
    public const string HOUSEBLNO_FIELD= "HouseBLNo";
    public const string MASTERBLNO_FIELD= "MasterBLNo";
    public const string SO_FIELD= "SO";
    public const string FINALDESTINATION_FIELD= "FinalDestination";
    public const string TRANSITITEM_FIELD= "TransitItem";
    public const string TRANSITMODE_FIELD= "TransitMode";
    public const string PRINCIPAL_FIELD= "Principal";
    public const string JOBLOGIDINFO_FIELD= "JobLogIDInfo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableAgentJob= new DataTable(AGENTJOB_TABLE);
      // Columns are added in declaration order, so ordinal 0 is JobID and ordinal 22 is
      // JobLogIDInfo; index-based access depends on this order.
      DataColumnCollection columnsAgentJob= tableAgentJob.Columns;
      columnsAgentJob.Add(JOBID_FIELD, typeof(System.String));
      columnsAgentJob.Add(SHIPPER_FIELD, typeof(System.String));
      columnsAgentJob.Add(CONSIGNEE_FIELD, typeof(System.String));
      columnsAgentJob.Add(CARRIER_FIELD, typeof(System.String));
      columnsAgentJob.Add(CARGO_FIELD, typeof(System.String));
      columnsAgentJob.Add(POL_FIELD, typeof(System.String));
      columnsAgentJob.Add(POD_FIELD, typeof(System.String));
      columnsAgentJob.Add(CONTAINERVOLUME_FIELD, typeof(System.String));
      columnsAgentJob.Add(VESSELNAME_FIELD, typeof(System.String));
      columnsAgentJob.Add(SHIPPINGLINE_FIELD, typeof(System.String));
      // CloseDate, ETD and ETA are text like every column here, so sorting or filtering on them
      // compares characters, not dates.
      columnsAgentJob.Add(CLOSEDATE_FIELD, typeof(System.String));
      columnsAgentJob.Add(ETD_FIELD, typeof(System.String));
      columnsAgentJob.Add(ETA_FIELD, typeof(System.String));
      columnsAgentJob.Add(REFERENCENO_FIELD, typeof(System.String));
      columnsAgentJob.Add(GOODSDESC_FIELD, typeof(System.String));
      columnsAgentJob.Add(HOUSEBLNO_FIELD, typeof(System.String));
      columnsAgentJob.Add(MASTERBLNO_FIELD, typeof(System.String));
      columnsAgentJob.Add(SO_FIELD, typeof(System.String));
      columnsAgentJob.Add(FINALDESTINATION_FIELD, typeof(System.String));
      columnsAgentJob.Add(TRANSITITEM_FIELD, typeof(System.String));
      columnsAgentJob.Add(TRANSITMODE_FIELD, typeof(System.String));
      columnsAgentJob.Add(PRINCIPAL_FIELD, typeof(System.String));
      columnsAgentJob.Add(JOBLOGIDINFO_FIELD, typeof(System.String));
      Tables.Add(tableAgentJob);
    }
    #endregion

  }
}
