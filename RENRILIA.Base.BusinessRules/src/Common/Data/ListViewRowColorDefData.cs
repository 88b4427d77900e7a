/*
 * Defines a DataSet subclass with one ListViewRowColorDef table of two string columns, an ID and a
 * memo, built in code. The Serializable attribute and the special constructor let it survive .NET
 * serialization as this type.
 */
using System.Data;
using System;
using System.Runtime.Serialization;

namespace RENRILIA.Base.Common.Data
{
  /// <summary>
  ///	Represents strongly named DataSet class.
  ///</summary>
  [Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  	
  public class ListViewRowColorDefData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// The base DataSet constructor restores tables from the serialized data. Rebuilding them here
    /// would add a duplicate table name.
    /// </summary>
    public ListViewRowColorDefData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty ListViewRowColorDef table.
    /// </summary>
    public ListViewRowColorDefData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string LISTVIEWROWCOLORDEF_TABLE= "ListViewRowColorDef";
    public const string LISTVIEWROWCOLORDEFID_FIELD= "ListViewRowColorDefID";
    /// <summary>
    /// Has the same value as the memo constant in the other DataSet classes here, but each class
    /// declares its own constant.
    /// </summary>
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableListViewRowColorDef= new DataTable(LISTVIEWROWCOLORDEF_TABLE);
      DataColumnCollection columnsListViewRowColorDef= tableListViewRowColorDef.Columns;
      columnsListViewRowColorDef.Add(LISTVIEWROWCOLORDEFID_FIELD, typeof(System.String));
      columnsListViewRowColorDef.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableListViewRowColorDef);
    }
    #endregion

  }
}
