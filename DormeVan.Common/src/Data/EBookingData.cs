/*
 * Describes a DataSet with one EBooking table of 48 columns. They cover customer contact fields,
 * transport modes, pickup details, party information, ports, three container size-and-count pairs,
 * cargo quantities and processing status. Most columns are strings; PickupTime, ProcessTime and
 * CreateTime are DateTime, the container counts and Pieces are Int32, and GrossWeight and
 * Measurement are Decimal. The parameterless constructor builds the schema through
 * BuildDataTables, while the serialization constructor lets the base DataSet restore it from the
 * stream.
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
  	
  public class EBookingData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization path: the base DataSet restores the EBooking table and its rows. No schema
    /// is added here, which avoids a DuplicateNameException on the table name.
    /// </summary>
    public EBookingData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// A new instance has the EBooking table with no rows. Since no column has a default or
    /// disallows nulls, every cell of a new row starts as DBNull.
    /// </summary>
    public EBookingData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    /// <summary>
    /// Table and column names; each constant's value is the exact column name, so it is also the
    /// key callers use to read and write cells.
    /// </summary>
    public const string EBOOKING_TABLE= "EBooking";
    public const string EBOOKINGID_FIELD= "EBookingID";
    public const string BRANCHID_FIELD= "BranchID";
    public const string ACCEPTMOBILE_FIELD= "AcceptMobile";
    public const string CUSTOMERNAME_FIELD= "CustomerName";
    public const string CUSTOMERPIC_FIELD= "CustomerPIC";
    public const string CUSTOMERTEL_FIELD= "CustomerTel";
    public const string CUSTOMERFAX_FIELD= "CustomerFax";
    public const string CUSTOMERMOBILE_FIELD= "CustomerMobile";
    public const string CUSTOMEREMAIL_FIELD= "CustomerEmail";
    public const string CUSTOMERMSN_FIELD= "CustomerMsn";
    public const string JOBMODE_FIELD= "JobMode";
    public const string TRANSITTYPE_FIELD= "TransitType";
    /// <summary>
    /// The column name is "Paymode" with a lower-case m. DataColumnCollection still finds it under
    /// other casing as long as no other column differs only in case.
    /// </summary>
    public const string PAYMODE_FIELD= "Paymode";
    public const string CUSTOMSMODE_FIELD= "CustomsMode";
    public const string TRUCKMODE_FIELD= "TruckMode";
    public const string TRANSITITEM_FIELD= "TransitItem";
    public const string PICKFACTORYNAME_FIELD= "PickFactoryName";
    public const string PICKUPADDRESS_FIELD= "PickupAddress";
    public const string PICKUPTIME_FIELD= "PickupTime";
    public const string PICKUPCONTACT_FIELD= "PickupContact";
    public const string PICKUPTEL_FIELD= "PickupTel";
    public const string PICKUPMOBILE_FIELD= "PickupMobile";
    public const string SHIPPERINFO_FIELD= "ShipperInfo";
    public const string CONSIGNEEINFO_FIELD= "ConsigneeInfo";
    public const string NOTIFYPARTYINFO_FIELD= "NotifyPartyInfo";
    public const string SHIPPINGMARK_FIELD= "ShippingMark";
    public const string COMDESCRIBE_FIELD= "ComDescribe";
    public const string POL_FIELD= "POL";
    public const string POD_FIELD= "POD";
    public const string FINALDESTINATION_FIELD= "FinalDestination";
    /// <summary>
    /// Container sizes and counts come as three fixed slots instead of a child table, so one
    /// booking row can hold at most three size/count pairs.
    /// </summary>
    public const string CONTAINERSIZEID1_FIELD= "ContainerSizeID1";
    public const string CONTAINERNUMBER1_FIELD= "ContainerNumber1";
    public const string CONTAINERSIZEID2_FIELD= "ContainerSizeID2";
    public const string CONTAINERNUMBER2_FIELD= "ContainerNumber2";
    public const string CONTAINERSIZEID3_FIELD= "ContainerSizeID3";
    public const string CONTAINERNUMBER3_FIELD= "ContainerNumber3";
    public const string PIECES_FIELD= "Pieces";
    public const string PACKTYPEID_FIELD= "PackTypeID";
    public const string GROSSWEIGHT_FIELD= "GrossWeight";
    public const string MEASUREMENT_FIELD= "Measurement";
    public const string NOTES_FIELD= "Notes";
    public const string SALEID_FIELD= "SaleID";
    public const string PROCESSID_FIELD= "ProcessID";
    public const string PROCESSTIME_FIELD= "ProcessTime";
    public const string PROCESSMEMO_FIELD= "ProcessMemo";
    public const string EBOOKINGSTATUSID_FIELD= "EBookingStatusID";
    public const string CREATETIME_FIELD= "CreateTime";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableEBooking= new DataTable(EBOOKING_TABLE);
      // Columns are added in the order of the constants, so EBookingID is ordinal 0 and Memo is
      // ordinal 47.
      DataColumnCollection columnsEBooking= tableEBooking.Columns;
      columnsEBooking.Add(EBOOKINGID_FIELD, typeof(System.String));
      columnsEBooking.Add(BRANCHID_FIELD, typeof(System.String));
      columnsEBooking.Add(ACCEPTMOBILE_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMERNAME_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMERPIC_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMERTEL_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMERFAX_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMERMOBILE_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMEREMAIL_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMERMSN_FIELD, typeof(System.String));
      columnsEBooking.Add(JOBMODE_FIELD, typeof(System.String));
      columnsEBooking.Add(TRANSITTYPE_FIELD, typeof(System.String));
      columnsEBooking.Add(PAYMODE_FIELD, typeof(System.String));
      columnsEBooking.Add(CUSTOMSMODE_FIELD, typeof(System.String));
      columnsEBooking.Add(TRUCKMODE_FIELD, typeof(System.String));
      columnsEBooking.Add(TRANSITITEM_FIELD, typeof(System.String));
      columnsEBooking.Add(PICKFACTORYNAME_FIELD, typeof(System.String));
      columnsEBooking.Add(PICKUPADDRESS_FIELD, typeof(System.String));
      // PickupTime is DateTime, so an assigned string is parsed when stored, and unparseable text
      // throws an ArgumentException.
      columnsEBooking.Add(PICKUPTIME_FIELD, typeof(System.DateTime));
      columnsEBooking.Add(PICKUPCONTACT_FIELD, typeof(System.String));
      columnsEBooking.Add(PICKUPTEL_FIELD, typeof(System.String));
      columnsEBooking.Add(PICKUPMOBILE_FIELD, typeof(System.String));
      columnsEBooking.Add(SHIPPERINFO_FIELD, typeof(System.String));
      columnsEBooking.Add(CONSIGNEEINFO_FIELD, typeof(System.String));
      columnsEBooking.Add(NOTIFYPARTYINFO_FIELD, typeof(System.String));
      columnsEBooking.Add(SHIPPINGMARK_FIELD, typeof(System.String));
      columnsEBooking.Add(COMDESCRIBE_FIELD, typeof(System.String));
      columnsEBooking.Add(POL_FIELD, typeof(System.String));
      columnsEBooking.Add(POD_FIELD, typeof(System.String));
      columnsEBooking.Add(FINALDESTINATION_FIELD, typeof(System.String));
      columnsEBooking.Add(CONTAINERSIZEID1_FIELD, typeof(System.String));
      // ContainerNumber1 through 3 and Pieces are Int32, so a count that arrives as text, e.g.
      // "2", is converted to 2 on assignment.
      columnsEBooking.Add(CONTAINERNUMBER1_FIELD, typeof(System.Int32));
      columnsEBooking.Add(CONTAINERSIZEID2_FIELD, typeof(System.String));
      columnsEBooking.Add(CONTAINERNUMBER2_FIELD, typeof(System.Int32));
      columnsEBooking.Add(CONTAINERSIZEID3_FIELD, typeof(System.String));
      columnsEBooking.Add(CONTAINERNUMBER3_FIELD, typeof(System.Int32));
      columnsEBooking.Add(PIECES_FIELD, typeof(System.Int32));
      columnsEBooking.Add(PACKTYPEID_FIELD, typeof(System.String));
      // GrossWeight and Measurement are Decimal, which keeps values such as 1250.5 exact in base
      // ten.
      columnsEBooking.Add(GROSSWEIGHT_FIELD, typeof(System.Decimal));
      columnsEBooking.Add(MEASUREMENT_FIELD, typeof(System.Decimal));
      columnsEBooking.Add(NOTES_FIELD, typeof(System.String));
      columnsEBooking.Add(SALEID_FIELD, typeof(System.String));
      columnsEBooking.Add(PROCESSID_FIELD, typeof(System.String));
      // ProcessTime and CreateTime are DateTime like PickupTime; the other process fields are
      // strings.
      columnsEBooking.Add(PROCESSTIME_FIELD, typeof(System.DateTime));
      columnsEBooking.Add(PROCESSMEMO_FIELD, typeof(System.String));
      columnsEBooking.Add(EBOOKINGSTATUSID_FIELD, typeof(System.String));
      columnsEBooking.Add(CREATETIME_FIELD, typeof(System.DateTime));
      columnsEBooking.Add(MEMO_FIELD, typeof(System.String));
      // The finished table joins the DataSet last; a second call would fail on the duplicate
      // EBooking name.
      Tables.Add(tableEBooking);
    }
    #endregion

  }
}
