/*
 * Describes a DataSet with one UploadFile table made of a string ID and a string memo. The default
 * constructor adds the empty table, and the serialization constructor restores it through the base
 * class.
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
  	
  public class UploadFileData: DataSet
  {
    #region "Constructors"
    public UploadFileData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty UploadFile table.
    /// </summary>
    public UploadFileData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string UPLOADFILE_TABLE= "UploadFile";
    public const string UPLOADFILEID_FIELD= "UploadFileID";
    /// <summary>
    /// The Session, SysParm, TemplateScript and TextTemplate sets use the same Memo column name, so
    /// code that reads this column works on all of them.
    /// </summary>
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableUploadFile= new DataTable(UPLOADFILE_TABLE);
      DataColumnCollection columnsUploadFile= tableUploadFile.Columns;
      columnsUploadFile.Add(UPLOADFILEID_FIELD, typeof(System.String));
      columnsUploadFile.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableUploadFile);
    }
    #endregion

  }
}
