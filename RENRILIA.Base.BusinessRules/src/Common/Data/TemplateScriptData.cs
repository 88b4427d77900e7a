/*
 * Describes a DataSet with one TemplateScript table holding a string ID and a string memo. The
 * default constructor calls BuildDataTables once to add the empty table; deserialization skips
 * that call and lets the base constructor restore the table.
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
  	
  public class TemplateScriptData: DataSet
  {
    #region "Constructors"
    public TemplateScriptData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty TemplateScript table.
    /// </summary>
    public TemplateScriptData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string TEMPLATESCRIPT_TABLE= "TemplateScript";
    public const string TEMPLATESCRIPTID_FIELD= "TemplateScriptID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableTemplateScript= new DataTable(TEMPLATESCRIPT_TABLE);
      DataColumnCollection columnsTemplateScript= tableTemplateScript.Columns;
      columnsTemplateScript.Add(TEMPLATESCRIPTID_FIELD, typeof(System.String));
      columnsTemplateScript.Add(MEMO_FIELD, typeof(System.String));
      // The finished table is added last, so the DataSet never holds a partly built table. From
      // here on, Tables[TEMPLATESCRIPT_TABLE] finds it.
      Tables.Add(tableTemplateScript);
    }
    #endregion

  }
}
