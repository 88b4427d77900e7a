/*
 * Describes a DataSet with one TextTemplate table made of a string ID and a string memo. The
 * default constructor adds that empty table, while the serialization constructor leaves the schema
 * to the base constructor, which restores it.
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
  	
  public class TextTemplateData: DataSet
  {
    #region "Constructors"
    public TextTemplateData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty TextTemplate table.
    /// </summary>
    public TextTemplateData()
    {
      // Each new instance gets its own table. A second call would throw, because a DataSet cannot
      // hold two tables with the same name.
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string TEXTTEMPLATE_TABLE= "TextTemplate";
    public const string TEXTTEMPLATEID_FIELD= "TextTemplateID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableTextTemplate= new DataTable(TEXTTEMPLATE_TABLE);
      DataColumnCollection columnsTextTemplate= tableTextTemplate.Columns;
      columnsTextTemplate.Add(TEXTTEMPLATEID_FIELD, typeof(System.String));
      columnsTextTemplate.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableTextTemplate);
    }
    #endregion

  }
}
