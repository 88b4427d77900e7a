/*
 * Defines a DataSet subclass holding one Introduce table with an ID column and a memo column, both
 * strings, created in code and named by public constants.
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
  	
  public class IntroduceData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Used by deserialization. The base class brings back the saved table, so BuildDataTables is
    /// not called.
    /// </summary>
    public IntroduceData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Introduce table.
    /// </summary>
    public IntroduceData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string INTRODUCE_TABLE= "Introduce";
    public const string INTRODUCEID_FIELD= "IntroduceID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableIntroduce= new DataTable(INTRODUCE_TABLE);
      DataColumnCollection columnsIntroduce= tableIntroduce.Columns;
      columnsIntroduce.Add(INTRODUCEID_FIELD, typeof(System.String));
      columnsIntroduce.Add(MEMO_FIELD, typeof(System.String));
      // Adding the table to the DataSet makes it reachable through Tables by the INTRODUCE_TABLE
      // name.
      Tables.Add(tableIntroduce);
    }
    #endregion

  }
}
