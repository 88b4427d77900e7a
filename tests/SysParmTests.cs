/*
 * Stores a system parameter through Update(ref), reads its value back, edits a fetched copy and
 * saves it with the plain Update, finds it again by a Memo condition, and checks GetSysTime
 * against the local clock.
 */
using System;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class SysParmTests
    {
        [Fact]
        public void StoresAndReadsSystemParameters()
        {
            SysParm rules = new SysParm();
            SysParmData data = new SysParmData();
            TestData.AddRow(data, "SysParm", "SysParmID", "CompanyName", "SysParmValue", "Renrilia Ltd", "Memo", "the company");
            Assert.True(rules.Update(ref data));
            Assert.Equal("Renrilia Ltd", rules.GetSysParmValueBySysParmID("CompanyName"));
            // An unknown parameter ID yields an empty string rather than null or an exception.
            Assert.Equal("", rules.GetSysParmValueBySysParmID("NoSuchParm"));

            SysParmData saved = rules.GetSysParmBySysParmID("CompanyName");
            saved.Tables["SysParm"].Rows[0]["SysParmValue"] = "Renrilia Group";
            Assert.True(rules.Update(saved));
            Assert.Equal("Renrilia Group", rules.GetSysParmByCondition("WHERE Memo='the company'").Tables["SysParm"].Rows[0]["SysParmValue"]);
            // Allows one minute either way between the returned system time and the local clock.
            Assert.InRange(rules.GetSysTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }
    }
}
