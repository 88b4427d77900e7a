/*
 * Checks that DataHistory stores change rows and presents them for one Key1/Key2 pair.
 * Configuration rows say which items are codes and how each item is displayed, and the view uses
 * them: display names replace item names, and coded old and new values are looked up in a code
 * table. Rows come back newest first. Lookup by ID, by condition and by keyword are also checked.
 */
using System;
using System.Data;

using DormeVan.Common.Data;
using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class DataHistoryTests
    {
        [Fact]
        public void HistoryViewShowsDisplayNamesAndCodeValuesNewestFirst()
        {
            DBSync sync = new DBSync();
            // The code table that the CountryID item's configuration points to.
            sync.ExecSqlCommand("CREATE TABLE CT_Country (CountryID nvarchar(20) PRIMARY KEY, CountryDefCN nvarchar(50), CountryDefEN nvarchar(50), CountryDefBIG nvarchar(50))");
            sync.ExecSqlCommand("INSERT INTO CT_Country (CountryID, CountryDefEN) VALUES ('CN', 'China'); INSERT INTO CT_Country (CountryID, CountryDefEN) VALUES ('JP', 'Japan')");
            DataHistoryConfigData config = new DataHistoryConfigData();
            // A coded item names its lookup table with a three-part name, plus the ID column to
            // match and the value column to show.
            TestData.AddRow(config, "DataHistoryConfig", "Key1", "Customer", "ItemName", "CountryID", "ItemDisplayName", "Country", "IsCode", true,
                "CodeTableName", "renrilia.dbo.CT_Country", "IDColumnName", "CountryID", "ValueColumnName", "CountryDefEN");
            // A plain item keeps its values as stored and only gets a display name.
            TestData.AddRow(config, "DataHistoryConfig", "Key1", "Customer", "ItemName", "Name", "ItemDisplayName", "Customer name", "IsCode", false);
            Assert.True(new DataHistoryConfig().Update(config));
            DataHistoryData history = new DataHistoryData();
            TestData.AddRow(history, "DataHistory", "Key1", "Customer", "Key2", "C001", "ItemName", "Name", "OldValue", "ACME", "NewValue", "ACME Ltd", "UpdateTime", new DateTime(2026, 1, 1));
            TestData.AddRow(history, "DataHistory", "Key1", "Customer", "Key2", "C001", "ItemName", "CountryID", "OldValue", "CN", "NewValue", "JP", "UpdateTime", new DateTime(2026, 2, 1));
            TestData.AddRow(history, "DataHistory", "Key1", "Customer", "Key2", "C002", "ItemName", "Name", "OldValue", "x", "NewValue", "y", "UpdateTime", new DateTime(2026, 3, 1));
            Assert.True(new DataHistory().Update(history));
            // Saving writes a six-digit DataHistoryID back into each row of the caller's DataSet.
            Assert.Matches(@"^\d{6}$", (string)history.Tables["DataHistory"].Rows[0]["DataHistoryID"]);

            // The filter on Key1 and Key2 leaves out C002's row, so C001's two changes remain.
            DataRowCollection rows = new DataHistory().GetDataHistoryView("Customer", "C001", "").Tables["DataHistory"].Rows;

            Assert.Equal(2, rows.Count);
            // The CountryID change is newer, so it comes first, with CN and JP shown as their
            // CountryDefEN values.
            Assert.Equal(new object[] { "Country", "China", "Japan" }, new[] { rows[0]["ItemName"], rows[0]["OldValue"], rows[0]["NewValue"] });
            Assert.Equal(new object[] { "Customer name", "ACME", "ACME Ltd" }, new[] { rows[1]["ItemName"], rows[1]["OldValue"], rows[1]["NewValue"] });
            // The third row added is C002's, so its generated ID identifies that row alone.
            string id = (string)history.Tables["DataHistory"].Rows[2]["DataHistoryID"];
            Assert.Equal("C002", new DataHistory().GetDataHistoryByDataHistoryID(id).Tables["DataHistory"].Rows[0]["Key2"]);
            Assert.Equal(3, new DataHistory().GetDataHistoryByCondition("WHERE Key1='Customer'").Tables["DataHistory"].Rows.Count);
            Assert.Single(new DataHistory().QueryDataHistory(id, "").Tables["DataHistory"].Rows);
        }
    }
}
