/*
 * Checks AuthorizedMachine against the shared database. CheckAuthorizedMachine refuses a processor
 * ID it has not seen and stores it as an unauthorized row, with host name and IP when given;
 * checking again neither authorizes the machine nor adds a row. ApplyAuthorize records applicant
 * details only for a machine already registered by a check and returns false for any other. Tests
 * in the Database collection never run in parallel with each other.
 */
using System.Data;

using RENRILIA.Base.BusinessRules;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class AuthorizedMachineTests
    {
        [Fact]
        public void AnUnknownMachineIsRefusedAndRegistered()
        {
            AuthorizedMachine machines = new AuthorizedMachine();
            Assert.False(machines.CheckAuthorizedMachine("CPU-UNKNOWN-1"));
            Assert.False(machines.CheckAuthorizedMachine("CPU-UNKNOWN-2", "host-2", "127.0.0.2"));

            DataRow first = machines.GetAuthorizedMachineByCondition("WHERE CPUProcessorId='CPU-UNKNOWN-1'").Tables["AuthorizedMachine"].Rows[0];
            // The registered row gets a generated ID of AM followed by five digits, and it starts
            // unauthorized.
            Assert.Matches(@"^AM\d{5}$", (string)first["AuthorizedMachineID"]);
            Assert.False((bool)first["IsAuthorized"]);
            DataRow second = machines.GetAuthorizedMachineByCondition("WHERE CPUProcessorId='CPU-UNKNOWN-2'").Tables["AuthorizedMachine"].Rows[0];
            Assert.Equal(new object[] { "host-2", "127.0.0.2", false }, new[] { second["HostName"], second["LastAccessIP"], second["IsAuthorized"] });
            // A repeated check still refuses, and the next assertion shows it did not register a
            // second row.
            Assert.False(machines.CheckAuthorizedMachine("CPU-UNKNOWN-1"));
            Assert.Single(machines.GetAuthorizedMachineByCondition("WHERE CPUProcessorId='CPU-UNKNOWN-1'").Tables["AuthorizedMachine"].Rows);
        }

        [Fact]
        public void ApplyAuthorizeRecordsTheApplicantOfARegisteredMachineOnly()
        {
            AuthorizedMachine machines = new AuthorizedMachine();
            Assert.False(machines.CheckAuthorizedMachine("CPU-APPLY"));
            Assert.True(machines.ApplyAuthorize("CPU-APPLY", "ACME", "Ann", "021-1234", "ann@example.com"));
            // A processor ID that was never checked has no row, so the application is refused
            // rather than creating one.
            Assert.False(machines.ApplyAuthorize("CPU-NEVER-SEEN", "ACME", "Ann", "021-1234", "ann@example.com"));

            DataRow row = machines.GetAuthorizedMachineByCondition("WHERE CPUProcessorId='CPU-APPLY'").Tables["AuthorizedMachine"].Rows[0];
            Assert.Equal(new object[] { "ACME", "Ann", "021-1234", "ann@example.com", false }, new[] { row["CompanyName"], row["ContactName"], row["Tel"], row["Msn"], row["IsAuthorized"] });
            string id = (string)row["AuthorizedMachineID"];
            DataSet data = machines.GetAuthorizedMachineByAuthorizedMachineID(id);
            // The edited memo is written back through Update and then found by
            // QueryAuthorizedMachine; applying still leaves the machine unauthorized.
            data.Tables["AuthorizedMachine"].Rows[0]["Memo"] = "applied by phone";
            Assert.True(machines.Update(data));
            Assert.Single(machines.QueryAuthorizedMachine("applied by phone", "").Tables["AuthorizedMachine"].Rows);
            Assert.False(machines.CheckAuthorizedMachine("CPU-APPLY"));
        }
    }
}
