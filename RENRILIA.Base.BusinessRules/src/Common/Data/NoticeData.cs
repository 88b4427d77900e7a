/*
 * Defines a DataSet subclass holding one Notice table of thirteen columns built in code: twelve
 * strings and the DateTime SendTime. Public constants carry the table and column names so callers
 * can index rows by them. A serialization constructor lets the object round-trip through .NET
 * serialization as the same type.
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
  	
  public class NoticeData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. Tables and rows come from the serialized data through the base
    /// class, so the schema is not rebuilt.
    /// </summary>
    public NoticeData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Notice table.
    /// </summary>
    public NoticeData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string NOTICE_TABLE= "Notice";
    public const string NOTICEID_FIELD= "NoticeID";
    public const string RECIPIENTID_FIELD= "RecipientID";
    /// <summary>
    /// Type and status IDs are plain strings. Nothing here ties them to any code table.
    /// </summary>
    public const string NOTICETYPEID_FIELD= "NoticeTypeID";
    public const string NOTICESTATUSID_FIELD= "NoticeStatusID";
    public const string TITLE_FIELD= "Title";
    public const string CONTENT_FIELD= "Content";
    public const string ATTRIBUTE1_FIELD= "Attribute1";
    public const string ATTRIBUTE2_FIELD= "Attribute2";
    public const string ATTRIBUTE3_FIELD= "Attribute3";
    public const string ATTRIBUTE4_FIELD= "Attribute4";
    public const string SENDERID_FIELD= "SenderID";
    public const string SENDTIME_FIELD= "SendTime";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableNotice= new DataTable(NOTICE_TABLE);
      DataColumnCollection columnsNotice= tableNotice.Columns;
      columnsNotice.Add(NOTICEID_FIELD, typeof(System.String));
      columnsNotice.Add(RECIPIENTID_FIELD, typeof(System.String));
      columnsNotice.Add(NOTICETYPEID_FIELD, typeof(System.String));
      columnsNotice.Add(NOTICESTATUSID_FIELD, typeof(System.String));
      columnsNotice.Add(TITLE_FIELD, typeof(System.String));
      columnsNotice.Add(CONTENT_FIELD, typeof(System.String));
      // Attribute1 to Attribute4 are four generic string columns. This class gives them no meaning
      // or rule of their own.
      columnsNotice.Add(ATTRIBUTE1_FIELD, typeof(System.String));
      columnsNotice.Add(ATTRIBUTE2_FIELD, typeof(System.String));
      columnsNotice.Add(ATTRIBUTE3_FIELD, typeof(System.String));
      columnsNotice.Add(ATTRIBUTE4_FIELD, typeof(System.String));
      columnsNotice.Add(SENDERID_FIELD, typeof(System.String));
      // The only non-string column. A value that cannot be converted to DateTime is refused with
      // an exception when it is set on a row, and a missing time is DBNull.
      columnsNotice.Add(SENDTIME_FIELD, typeof(System.DateTime));
      columnsNotice.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableNotice);
    }
    #endregion

  }
}
