/*
 * Exercises the business rules against the configured database from the command line. It stores an
 * operator with a new salt and a hash of salt plus password, then checks the right and a wrong
 * password. It stores an ID template named EXAMPLE and draws two IDs from it, sends the operator a
 * notice and prints the notices returned, then prints two DormeVan page-cache settings.
 */
using System;
using System.Configuration;
using System.Data;

using DormeVan.Common;
using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;

namespace Example
{
    /// <summary>
    /// Stores an operator, checks its password, draws two IDs from a template and sends the operator a notice.
    /// Usage: dotnet run --project examples -- OPERATOR_ID PASSWORD
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: dotnet run --project examples -- OPERATOR_ID PASSWORD");
                return;
            }
            string operatorID = args[0], password = args[1];
            Operator op = new Operator();

            OperatorData operatorData = op.GetOperatorByOperatorID(operatorID);
            // Reuses the stored operator's first row, or takes a new Detached row when none
            // exists, so the same code serves both cases.
            DataRow row = operatorData.Tables["Operator"].Rows.Count > 0 ? operatorData.Tables["Operator"].Rows[0] : operatorData.Tables["Operator"].NewRow();
            row["OperatorID"] = operatorID;
            // A fresh salt is made on every run, so the stored hash changes even when the password
            // does not.
            row["PasswdSalt"] = Guid.NewGuid().ToString("N");
            row["PasswdHash"] = GHelper.HashString(row["PasswdSalt"] + password);
            // Only a new row still needs adding; an existing row is already Modified by the
            // assignments above.
            if (row.RowState == DataRowState.Detached)
                operatorData.Tables["Operator"].Rows.Add(row);
            Console.WriteLine("Operator " + operatorID + " stored: " + op.Update(operatorData));
            Console.WriteLine("VerifyAccount with the password: " + op.VerifyAccount(operatorID, password));
            Console.WriteLine("VerifyAccount with a wrong password: " + op.VerifyAccount(operatorID, password + "?"));

            IDConfig idConfig = new IDConfig();
            IDConfigData template = idConfig.GetIDConfigByIDConfigID("EXAMPLE");
            DataRow templateRow = template.Tables["IDConfig"].Rows.Count > 0 ? template.Tables["IDConfig"].Rows[0] : template.Tables["IDConfig"].NewRow();
            templateRow["IDConfigID"] = "EXAMPLE";
            templateRow["IDName"] = "ExampleOrder";
            templateRow["ConfigContent"] = "ORD^YEAR/4^^MONTH^-^SEQ/()/4^";
            if (templateRow.RowState == DataRowState.Detached)
                template.Tables["IDConfig"].Rows.Add(templateRow);
            Console.WriteLine("ID template saved: " + idConfig.Update(template));
            Console.WriteLine("Next IDs: " + idConfig.NextID("ExampleOrder", "", "") + ", " + idConfig.NextID("ExampleOrder", "", ""));

            Notice notice = new Notice();
            Console.WriteLine("Notice sent: " + notice.NewNotice(operatorID, "Info", "Welcome", "Hello " + operatorID, "", "", "", "", operatorID));
            foreach (DataRow newNotice in notice.GetNotices(operatorID).Tables["Notice"].Rows)
                Console.WriteLine("New notice " + newNotice["NoticeID"] + ": " + newNotice["Title"] + " (sent " + newNotice["SendTime"] + ")");

            // The return value is discarded; the call only reads the DormeVan section before its
            // settings are printed.
            ConfigurationManager.GetSection("DormeVan");
            Console.WriteLine("Page cache: " + DormeVanConfiguration.EnablePageCache + ", expires in " + DormeVanConfiguration.PageCacheExpiresInSeconds + " s");
        }
    }
}
