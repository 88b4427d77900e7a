/*
 * Describes a DataSet whose only table, Template, has two string columns for a template ID and a
 * description. The default constructor builds the empty table, and deserialization restores it
 * through the base constructor.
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
  	
  public class TemplateData: DataSet
  {
    #region "Constructors"
    public TemplateData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Template table.
    /// </summary>
    public TemplateData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    /// <summary>
    /// Public constants are compiled into calling assemblies, so a changed name here reaches those
    /// assemblies only after they are rebuilt.
    /// </summary>
    public const string TEMPLATE_TABLE= "Template";
    public const string TEMPLATEID_FIELD= "TemplateID";
    public const string TEMPLATEDESC_FIELD= "TemplateDesc";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableTemplate= new DataTable(TEMPLATE_TABLE);
      DataColumnCollection columnsTemplate= tableTemplate.Columns;
      columnsTemplate.Add(TEMPLATEID_FIELD, typeof(System.String));
      columnsTemplate.Add(TEMPLATEDESC_FIELD, typeof(System.String));
      Tables.Add(tableTemplate);
    }
    #endregion

  }
}
