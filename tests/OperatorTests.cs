/*
 * Tests Operator: saving and finding an operator, checking a password against a salted hash,
 * saving an operator with its roles and default windows in one transaction, rejecting null
 * DataSets, and returning false when the database cannot be reached.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class OperatorTests
    {
        /// <summary>
        /// The stored hash is GHelper.HashString of the salt followed by the password, the form
        /// that VerifyAccount has to match.
        /// </summary>
        private static OperatorData NewOperator(string id, string salt, string password)
        {
            OperatorData data = new OperatorData();
            TestData.AddRow(data, "Operator", "OperatorID", id, "PasswdSalt", salt, "PasswdHash", GHelper.HashString(salt + password), "Memo", "operator " + id);
            return data;
        }

        [Fact]
        public void StoresAnOperatorAndFindsIt()
        {
            Operator op = new Operator();
            // VerifyOpertorID returns true while the ID is still free and false once it is taken.
            Assert.True(op.VerifyOpertorID("op-alice"));
            Assert.True(op.Update(NewOperator("op-alice", "s1", "secret")));
            Assert.False(op.VerifyOpertorID("op-alice"));
            Assert.Equal("operator op-alice", op.GetOperatorByOperatorID("op-alice").Tables["Operator"].Rows[0]["Memo"]);
            Assert.Single(op.GetOperatorByCondition("WHERE OperatorID='op-alice'").Tables["Operator"].Rows);
            Assert.Single(op.QueryOperator("operator op-alice", "").Tables["Operator"].Rows);
        }

        [Theory]
        [InlineData("op-bob", "secret", true)]
        [InlineData("op-bob", "wrong", false)]
        [InlineData("op-nobody", "secret", false)]
        public void VerifyAccountAcceptsOnlyTheStoredPassword(string id, string password, bool expected)
        {
            Operator op = new Operator();
            // All theory cases share one database, so only the first case to run saves op-bob.
            if (op.VerifyOpertorID("op-bob"))
                Assert.True(op.Update(NewOperator("op-bob", "pepper", "secret")));
            // Only the right password for a stored ID gives true; a wrong password or an unknown
            // ID gives false.
            Assert.Equal(expected, op.VerifyAccount(id, password));
        }

        [Fact]
        public void SavesAnOperatorWithItsRolesAndWindowsInOneTransaction()
        {
            OperatorRoleData roles = new OperatorRoleData();
            TestData.AddRow(roles, "OperatorRole", "RoleID", "R-admin");
            OperatorDefaultWindowData windows = new OperatorDefaultWindowData();
            TestData.AddRow(windows, "OperatorDefaultWindow", "OperatorID", "op-carol", "Memo", "main window");

            // The role row has no OperatorID, yet it is later found by op-carol, so the combined
            // Update fills it in.
            Assert.True(new Operator().Update(NewOperator("op-carol", "s", "p"), roles, windows));

            DataRow role = new Operator().GetOperatorRoleByOperatorID("op-carol").Tables["OperatorRole"].Rows[0];
            // Role rows get OR plus four digits and window rows get six digits. The window row is
            // left Unchanged, so the caller's DataSet has its changes accepted.
            Assert.Matches(@"^OR\d{4}$", (string)role["OperatorRoleID"]);
            Assert.Equal("R-admin", role["RoleID"]);
            DataTable saved = new OperatorDefaultWindow().GetOperatorDefaultWindowByCondition("WHERE OperatorID='op-carol'").Tables[0];
            Assert.Matches(@"^\d{6}$", (string)saved.Rows[0]["OperatorDefaultWindowID"]);
            Assert.Equal(DataRowState.Unchanged, windows.Tables[0].Rows[0].RowState);
        }

        [Fact]
        public void AFailedStepSavesNothing()
        {
            OperatorRoleData roles = new OperatorRoleData();
            TestData.AddRow(roles, "OperatorRole", "RoleID", "R-admin");
            OperatorDefaultWindowData windows = new OperatorDefaultWindowData();
            TestData.AddRow(windows, "OperatorDefaultWindow", "OperatorDefaultWindowID", "no-such-window", "Memo", "x");
            // The row is accepted and then edited, so the save tries to update a window that does
            // not exist in the database.
            windows.AcceptChanges();
            windows.Tables[0].Rows[0]["Memo"] = "changed";

            // The failed window step rolls back the operator and its roles: op-dave stays free and
            // has no roles.
            Assert.False(new Operator().Update(NewOperator("op-dave", "s", "p"), roles, windows));

            Assert.True(new Operator().VerifyOpertorID("op-dave"));
            Assert.Empty(new Operator().GetOperatorRoleByOperatorID("op-dave").Tables["OperatorRole"].Rows);
        }

        [Fact]
        public void UpdateRefusesANullDataSet()
        {
            RoleData role = null;
            RoleDefData roleDef = new RoleDefData();
            // The cast chooses the DataSet overload. Each Update throws ApplicationException with
            // a message that names the null parameter.
            Assert.Contains("operatorData can't be null", Assert.Throws<ApplicationException>(() => new Operator().Update((DataSet)null)).Message);
            Assert.Contains("roleData can't be null", Assert.Throws<ApplicationException>(() => new Role().Update(ref role, ref roleDef)).Message);
            Assert.Contains("noticeData can't be null", Assert.Throws<ApplicationException>(() => new Notice().Update(null)).Message);
        }
    }

    /// <summary>
    /// DisableParallelization keeps this collection from running alongside any other, since it
    /// changes the connection string the whole process reads.
    /// </summary>
    [CollectionDefinition("Unreachable database", DisableParallelization = true)]
    public class UnreachableDatabaseCollection
    {
    }

    /// <summary>
    /// Points the application's ConnectionString at a closed port while it runs, alone.
    /// </summary>
    [Collection("Unreachable database")]
    public class UnreachableDatabaseTests
    {
        [Fact]
        public void TransactionalUpdatesReturnFalseWhenTheConnectionCannotOpen()
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionString"];
            // ConfigurationElement keeps loaded settings read-only through this private field,
            // which is cleared here so the value can be changed at run time.
            FieldInfo readOnly = typeof(ConfigurationElement).GetField("_readOnly", BindingFlags.NonPublic | BindingFlags.Instance);
            string saved = setting.ConnectionString;
            readOnly.SetValue(setting, false);
            // Port 1 with a one-second timeout makes opening the connection fail quickly.
            setting.ConnectionString = "Data Source=127.0.0.1,1;Connect Timeout=1;Encrypt=false";
            try
            {
                OperatorData op = new OperatorData();
                TestData.AddRow(op, "Operator", "OperatorID", "op-erin");
                RoleData role = new RoleData();
                RoleDefData roleDef = new RoleDefData();
                // Both transactional Updates report the failed open as false rather than throwing.
                Assert.False(new Operator().Update(op, new OperatorRoleData(), new OperatorDefaultWindowData()));
                Assert.False(new Role().Update(ref role, ref roleDef));
            }
            finally
            {
                // Restoring the value and the read-only flag in finally returns the real settings
                // to later tests, even if an assertion fails.
                setting.ConnectionString = saved;
                readOnly.SetValue(setting, true);
            }
        }
    }
}
