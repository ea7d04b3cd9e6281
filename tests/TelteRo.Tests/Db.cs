/*
 * Writes test rows straight into MariaDB, using the same connection string setting as the gateway,
 * and runs callbacks in a separate application domain. Scalar opens one connection per statement
 * and binds its values by position. Contact and Domain chain inserts and hand back the new ids
 * read through LAST_INSERT_ID.
 */
using System;
using System.Configuration;
using MySqlConnector;

namespace TelteRo.Tests
{
    // Rows the tests insert, each under a new login so that tests don't meet.
    public static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.AppSettings["TelteRo.WSE.DatabaseDAO.Connection"]))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                // Values bind by position: Scalar("... @p0, @p1", a, b) binds a to @p0 and b to
                // @p1. A placeholder may appear more than once to reuse its value.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        // Runs the callback in a new application domain with this configuration file, and answers the domain's "answer" data.
        public static object InDomain(string configurationFile, CrossAppDomainDelegate callback)
        {
            // The new domain shares this base directory, so it loads the same assemblies, but it
            // reads its configuration from the given file.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configurationFile };
            AppDomain domain = AppDomain.CreateDomain(configurationFile, null, setup);
            try
            {
                domain.DoCallBack(callback);
                return domain.GetData("answer");
            }
            finally
            {
                // Unloading in finally frees the domain even when the callback throws; the
                // exception still reaches the test.
                AppDomain.Unload(domain);
            }
        }

        public static string NewLogin()
        {
            // Twelve hex digits of a new GUID with a "u" in front, giving a login of 13
            // characters.
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        public static int Contact(string login, string password)
        {
            return Convert.ToInt32(Scalar("INSERT INTO Contact (LoginId, Password) VALUES (@p0, @p1); SELECT LAST_INSERT_ID();", login, password));
        }

        // A domain of a new contact (password "secret"); urls holds each URL followed by its arguments.
        public static int Domain(string login, string info, string assembly, string type, string method, params string[][] urls)
        {
            int domain = Convert.ToInt32(Scalar("INSERT INTO TargetDomain (ContactId, TargetDomainInfo, ProxyAssembly, ProxyType, ProxyMethod) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4); SELECT LAST_INSERT_ID();", Contact(login, "secret"), info, assembly, type, method));
            foreach (string[] url in urls)
            {
                object urlId = Scalar("INSERT INTO TargetDomainUrl (TargetDomainId, Url) VALUES (@p0, @p1); SELECT LAST_INSERT_ID();", domain, url[0]);
                for (int i = 1; i < url.Length; i++)
                    Scalar("INSERT INTO TargetDomainUrlArgument VALUES (@p0, @p1, @p2)", urlId, i, url[i]);
            }
            return domain;
        }
    }
}
