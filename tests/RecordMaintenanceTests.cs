/*
 * Runs one round trip for each maintained business class: save a new row, check its ID, then find
 * it by ID, by a WHERE condition and by keyword. The class's own methods are passed to the shared
 * Maintain helper as delegates, together with the table name, the expected ID pattern, an ID for
 * classes that do not number rows, and the text column used to find the row. Lambdas adapt Update
 * methods that take typed data or a ref parameter.
 */
using System;
using System.Data;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>Get by ID, get by condition, query by keyword and Update, for each maintained table.</summary>
    [Collection("Database")]
    public class RecordMaintenanceTests
    {
        /// <summary>
        /// Pattern for the six-digit IDs that most of the classes generate.
        /// </summary>
        private const string SixDigits = @"^\d{6}$";

        /// <summary>Saves a new row (with givenID where the class does not number it) and finds it the three ways.</summary>
        private static string Maintain(DataSet data, string table, string idPattern, string givenID, string textColumn, Func<DataSet, bool> update,
            Func<string, DataSet> byID, Func<string, DataSet> byCondition, Func<string, string, DataSet> query)
        {
            string text = "kept in " + table;
            // The text includes the table name, so the condition and keyword searches find only
            // this row.
            DataRow row = TestData.AddRow(data, table, textColumn, text);
            // Used by classes that leave numbering to the caller; the row must already carry its
            // ID before Update.
            if (givenID != null)
                row[table + "ID"] = givenID;
            Assert.True(update(data));
            // Read after Update, because classes that number rows write the new ID back into the
            // caller's row.
            string id = (string)row[table + "ID"];
            Assert.Matches(idPattern, id);
            Assert.Equal(text, byID(id).Tables[table].Rows[0][textColumn]);
            // The text contains no quotes, so it can be placed straight inside the condition
            // string.
            Assert.Single(byCondition("WHERE " + textColumn + "='" + text + "'").Tables[table].Rows);
            // The keyword search receives the text and an empty second argument.
            Assert.Single(query(text, "").Tables[table].Rows);
            return id;
        }

        [Fact]
        public void CodeTableMng()
        {
            CodeTableMng rules = new CodeTableMng();
            // The new CodeTableMng's ID is kept so a detail row can refer to it.
            string id = Maintain(new CodeTableMngData(), "CodeTableMng", SixDigits, null, "Memo", rules.Update,
                rules.GetCodeTableMngByCodeTableMngID, rules.GetCodeTableMngByCondition, rules.QueryCodeTableMng);
            CodeTableMngDetailData detail = new CodeTableMngDetailData();
            TestData.AddRow(detail, "CodeTableMngDetail", "CodeTableMngID", id, "Memo", "detail");
            Assert.True(new CodeTableMngDetail().Update(detail));
            // GetCodeTableMngInfo returns master and detail tables together, each holding exactly
            // one row for this ID.
            CodeTableMngData info = rules.GetCodeTableMngInfo();
            Assert.Single(info.Tables["CodeTableMng"].Select("CodeTableMngID='" + id + "'"));
            Assert.Single(info.Tables["CodeTableMngDetail"].Select("CodeTableMngID='" + id + "'"));
        }

        [Fact]
        public void CodeTableMngDetail()
        {
            CodeTableMngDetail rules = new CodeTableMngDetail();
            Maintain(new CodeTableMngDetailData(), "CodeTableMngDetail", SixDigits, null, "Memo", rules.Update,
                rules.GetCodeTableMngDetailByCodeTableMngDetailID, rules.GetCodeTableMngDetailByCondition, rules.QueryCodeTableMngDetail);
        }

        [Fact]
        public void DataHistoryConfig()
        {
            DataHistoryConfig rules = new DataHistoryConfig();
            Maintain(new DataHistoryConfigData(), "DataHistoryConfig", SixDigits, null, "Memo", rules.Update,
                rules.GetDataHistoryConfigByDataHistoryConfigID, rules.GetDataHistoryConfigByCondition, rules.QueryDataHistoryConfig);
        }

        [Fact]
        public void Introduce()
        {
            Introduce rules = new Introduce();
            Maintain(new IntroduceData(), "Introduce", SixDigits, null, "Memo", rules.Update,
                rules.GetIntroduceByIntroduceID, rules.GetIntroduceByCondition, rules.QueryIntroduce);
        }

        [Fact]
        public void ListViewRowColorDef()
        {
            ListViewRowColorDef rules = new ListViewRowColorDef();
            Maintain(new ListViewRowColorDefData(), "ListViewRowColorDef", SixDigits, null, "Memo", rules.Update,
                rules.GetListViewRowColorDefByListViewRowColorDefID, rules.GetListViewRowColorDefByCondition, rules.QueryListViewRowColorDef);
        }

        [Fact]
        public void OperatorDefaultWindow()
        {
            OperatorDefaultWindow rules = new OperatorDefaultWindow();
            // Update takes the typed DataSet, so the lambda casts it.
            Maintain(new OperatorDefaultWindowData(), "OperatorDefaultWindow", SixDigits, null, "Memo", data => rules.Update((OperatorDefaultWindowData)data),
                rules.GetOperatorDefaultWindowByOperatorDefaultWindowID, rules.GetOperatorDefaultWindowByCondition, rules.QueryOperatorDefaultWindow);
        }

        [Fact]
        public void OperatorRole()
        {
            OperatorRole rules = new OperatorRole();
            // OperatorRole.Update keeps a given ID; the OR-plus-four-digits IDs in OperatorTests
            // are made by Operator's combined Update.
            Maintain(new OperatorRoleData(), "OperatorRole", "^OR-given$", "OR-given", "Memo", data => rules.Update((OperatorRoleData)data),
                rules.GetOperatorRoleByOperatorRoleID, rules.GetOperatorRoleByCondition, rules.QueryOperatorRole);
        }

        [Fact]
        public void PreLoadTable()
        {
            PreLoadTable rules = new PreLoadTable();
            Maintain(new PreLoadTableData(), "PreLoadTable", SixDigits, null, "Memo", rules.Update,
                rules.GetPreLoadTableByPreLoadTableID, rules.GetPreLoadTableByCondition, rules.QueryPreLoadTable);
        }

        [Fact]
        public void SecuObj()
        {
            SecuObj rules = new SecuObj();
            Maintain(new SecuObjData(), "SecuObj", "^SO-given$", "SO-given", "Memo", rules.Update,
                rules.GetSecuObjBySecuObjID, rules.GetSecuObjByCondition, rules.QuerySecuObj);
        }

        [Fact]
        public void Template()
        {
            Template rules = new Template();
            // Template IDs are T plus five digits, and Update takes the data by ref.
            Maintain(new TemplateData(), "Template", @"^T\d{5}$", null, "TemplateDesc", data => { TemplateData t = (TemplateData)data; return rules.Update(ref t); },
                rules.GetTemplateByTemplateID, rules.GetTemplateByCondition, rules.QueryTemplate);
        }

        [Fact]
        public void TemplateScript()
        {
            TemplateScript rules = new TemplateScript();
            Maintain(new TemplateScriptData(), "TemplateScript", SixDigits, null, "Memo", rules.Update,
                rules.GetTemplateScriptByTemplateScriptID, rules.GetTemplateScriptByCondition, rules.QueryTemplateScript);
        }

        [Fact]
        public void TextTemplate()
        {
            TextTemplate rules = new TextTemplate();
            Maintain(new TextTemplateData(), "TextTemplate", "^TT-given$", "TT-given", "Memo", data => rules.Update((TextTemplateData)data),
                rules.GetTextTemplateByTextTemplateID, rules.GetTextTemplateByCondition, rules.QueryTextTemplate);
        }

        [Fact]
        public void UploadFile()
        {
            UploadFile rules = new UploadFile();
            // UploadFile IDs are UF plus eight digits, and Update takes the data by ref.
            Maintain(new UploadFileData(), "UploadFile", @"^UF\d{8}$", null, "Memo", data => { UploadFileData u = (UploadFileData)data; return rules.Update(ref u); },
                rules.GetUploadFileByUploadFileID, rules.GetUploadFileByCondition, rules.QueryUploadFile);
        }
    }
}
