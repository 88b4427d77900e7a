/*
 * Describes a DataSet with one DataHistory table of 10 columns. It holds three string keys, an
 * item name, an old and a new value, an updater, a DateTime update time and a memo. The
 * parameterless constructor builds the table through BuildDataTables; the serialization
 * constructor lets the base DataSet restore it.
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
  	
  public class DataHistoryData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Used for deserialization; the base class restores the DataHistory table, so building it here
    /// would add a duplicate table name.
    /// </summary>
    public DataHistoryData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    public DataHistoryData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string DATAHISTORY_TABLE= "DataHistory";
    public const string DATAHISTORYID_FIELD= "DataHistoryID";
    public const string KEY1_FIELD= "Key1";
    public const string KEY2_FIELD= "Key2";
    public const string KEY3_FIELD= "Key3";
    public const string ITEMNAME_FIELD= "ItemName";
    public const string OLDVALUE_FIELD= "OldValue";
    public const string NEWVALUE_FIELD= "NewValue";
    public const string UPDATERID_FIELD= "UpdaterID";
    public const string UPDATETIME_FIELD= "UpdateTime";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableDataHistory= new DataTable(DATAHISTORY_TABLE);
      DataColumnCollection columnsDataHistory= tableDataHistory.Columns;
      columnsDataHistory.Add(DATAHISTORYID_FIELD, typeof(System.String));
      columnsDataHistory.Add(KEY1_FIELD, typeof(System.String));
      columnsDataHistory.Add(KEY2_FIELD, typeof(System.String));
      columnsDataHistory.Add(KEY3_FIELD, typeof(System.String));
      columnsDataHistory.Add(ITEMNAME_FIELD, typeof(System.String));
      // OldValue and NewValue are strings, so a value of any type must be turned into text before
      // it is stored, e.g. a decimal 12.5 as "12.5".
      columnsDataHistory.Add(OLDVALUE_FIELD, typeof(System.String));
      columnsDataHistory.Add(NEWVALUE_FIELD, typeof(System.String));
      columnsDataHistory.Add(UPDATERID_FIELD, typeof(System.String));
      // UpdateTime is the only non-string column in this table.
      columnsDataHistory.Add(UPDATETIME_FIELD, typeof(System.DateTime));
      columnsDataHistory.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableDataHistory);
    }
    #endregion

  }
}
