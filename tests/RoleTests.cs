/*
 * Tests saving a role together with its role definitions, then reading back the role, the
 * definitions and the security objects they point to. Security objects are saved first, so the
 * definitions can refer to existing IDs.
 */
using System.Data;
using System.Linq;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class RoleTests
    {
        [Fact]
        public void SavesARoleWithItsDefsAndFindsTheirSecurityObjects()
        {
            SecuObjData objects = new SecuObjData();
            foreach (string id in new[] { "SO-menu", "SO-button", "SO-other" })
                TestData.AddRow(objects, "SecuObj", "SecuObjID", id, "Memo", "object " + id);
            // Three objects are saved, but only two are linked to the role, so SO-other shows
            // whether the lookup by role filters correctly.
            Assert.True(new SecuObj().Update(objects));
            RoleData role = new RoleData();
            TestData.AddRow(role, "Role", "RoleNameCN", "管理员", "RoleNameEN", "Administrator", "RoleDesc", "manages the whole system");
            RoleDefData defs = new RoleDefData();
            // Definition rows carry no RoleID; the saved definitions are later found by the new
            // role's ID, so Update links them.
            TestData.AddRow(defs, "RoleDef", "SecuObjID", "SO-menu");
            TestData.AddRow(defs, "RoleDef", "SecuObjID", "SO-button");

            // Both arguments are ref, so Update may replace the caller's DataSets.
            Assert.True(new Role().Update(ref role, ref defs));

            // The generated RoleID, R plus five digits, is written back into the caller's row.
            string roleID = (string)role.Tables["Role"].Rows[0]["RoleID"];
            Assert.Matches(@"^R\d{5}$", roleID);
            Role rules = new Role();
            Assert.Equal("Administrator", rules.GetRoleByRoleID(roleID).Tables["Role"].Rows[0]["RoleNameEN"]);
            DataTable savedDefs = rules.GetRoleDefByRoleID(roleID).Tables["RoleDef"];
            Assert.Equal(2, savedDefs.Rows.Count);
            Assert.All(savedDefs.Rows.Cast<DataRow>(), row => Assert.Matches(@"^RD\d{4}$", (string)row["RoleDefID"]));
            // Only SO-menu and SO-button are linked. They are sorted before comparing because the
            // returned order is not fixed.
            Assert.Equal(new[] { "SO-button", "SO-menu" }, rules.GetSecuObjByRoleID(roleID).Tables["SecuObj"].Rows.Cast<DataRow>().Select(row => (string)row["SecuObjID"]).OrderBy(id => id));
            Assert.Single(rules.GetRoleByCondition("WHERE RoleNameCN='管理员'").Tables["Role"].Rows);
            Assert.Single(rules.GetSecuObjByCondition("WHERE SecuObjID='SO-other'").Tables["SecuObj"].Rows);
            Assert.Single(rules.QueryRole("whole system", "").Tables["Role"].Rows);
        }
    }
}
