/*
 * Checks the database DAOs against live MariaDB rows: the factory loaded from configuration,
 * contact lookups, target domain lookups by login and info, and the URL, IP and argument tables.
 * xUnit builds a new instance for each test, so each test gets a fresh login and inserts its own
 * rows through Db; tests therefore share one database without seeing each other's rows. Lookups
 * that match nothing throw FinderException, except the IP and domain-argument lookups, which
 * answer null.
 */
using System;
using System.Linq;
using MySqlConnector;
using TelteRo.WSE.DataAccessObject.Abstract;
using TelteRo.WSE.DataAccessObject.Domain;
using TelteRo.WSE.DataAccessObject.Exceptions;
using TelteRo.WSE.DatabaseDAO;
using Xunit;

namespace TelteRo.Tests
{
    public class DaoTests
    {
        private const string Assembly = "TelteRo.WSE.TellaRel";
        private const string Proxy = "TelteRo.WSE.TellaRel.DataFeedProxy";
        private readonly AbstractDAOFactory factory = AbstractDAOFactory.GetDAOFactory();
        private readonly string login = Db.NewLogin();

        [Fact]
        public void FactoryIsLoadedByTheConfiguredClassName()
        {
            Assert.IsType<DatabaseDAOFactory>(factory);
        }

        [Fact]
        public void FactoryWithoutTheKeyThrows()
        {
            // Runs in a separate application domain loaded with none.config, so the factory sees a
            // configuration without its key. The assertion pins the exact message.
            ApplicationException e = Assert.Throws<ApplicationException>(() => Db.InDomain("none.config", GetFactory));
            Assert.Equal("No data access object factory defined.", e.Message);
        }

        private static void GetFactory()
        {
            AbstractDAOFactory.GetDAOFactory();
        }

        [Fact]
        public void ContactIsFoundByLoginIdAndByContactId()
        {
            int id = Db.Contact(login, "pw");
            Contact contact = factory.GetContactDAO().GetContactByLoginId(login);
            // Comparing arrays checks id, login and password in one assertion and shows all three
            // values on failure.
            Assert.Equal(new object[] { id, login, "pw" }, new object[] { contact.ContactId, contact.LoginId, contact.Password });
            Assert.Equal(login, factory.GetContactDAO().GetContactByContactId(id).LoginId);
            Assert.Equal("pw", factory.GetContactDAO().GetPasswordForUsername(login));
        }

        [Fact]
        public void UnknownContactThrows()
        {
            // The fresh login has no Contact row yet, and -1 matches no ContactId, so both lookups
            // find nothing.
            Assert.Throws<FinderException>(() => factory.GetContactDAO().GetPasswordForUsername(login));
            Assert.Throws<FinderException>(() => factory.GetContactDAO().GetContactByContactId(-1));
        }

        [Fact]
        public void TargetDomainIsFoundByUserAndInfo()
        {
            int id = Db.Domain(login, "News", Assembly, Proxy, "Push");
            // Db.Domain does not set these columns, so they are set here to check that IsSigned
            // maps to IsDigitallySigned. IsEncrypted, which stays unset, is expected to be false.
            Db.Scalar("UPDATE TargetDomain SET IsSigned = TRUE, X509Description = 'cn' WHERE TargetDomainId = @p0", id);
            TargetDomain domain = factory.GetTargetDomainDAO().GetTargetDomainByUserAndInfo(login, "News");
            Assert.Equal(new object[] { id, Assembly, Proxy, "Push", true, false, "cn" }, new object[] { domain.TargetDomainId,
                domain.ProxyAssembly, domain.ProxyType, domain.ProxyMethod, domain.IsDigitallySigned, domain.IsEncrypted, domain.X509Description });
        }

        [Fact]
        public void UnknownTargetDomainOrOneWhoseInfoDiffersThrows()
        {
            Db.Domain(login, "News", Assembly, Proxy, "Push");
            Assert.Throws<FinderException>(() => factory.GetTargetDomainDAO().GetTargetDomainByUserAndInfo(login, "Sport"));
            // the database compares without case, the DAO with it
            Assert.Throws<FinderException>(() => factory.GetTargetDomainDAO().GetTargetDomainByUserAndInfo(login, "NEWS"));
        }

        [Fact]
        public void TargetDomainLookupThrowsTheDatabaseError()
        {
            // A connection string aimed at port 1 makes the connection fail. The test expects the
            // MySqlException itself to reach the caller, not a FinderException.
            Assert.Throws<MySqlException>(() => new TargetDomainDbDAO("Server=127.0.0.1;Port=1").GetTargetDomainByUserAndInfo(login, "News"));
        }

        [Fact]
        public void UrlsComeWithTheirArguments()
        {
            // The first URL gets arguments x and y, which Db.Domain stores at indexes 1 and 2; the
            // second URL gets none. Joining index and value therefore gives "1x" and "2y".
            Db.Domain(login, "News", Assembly, Proxy, "Push2", new[] { "http://a/", "x", "y" }, new[] { "http://b/" });
            TargetDomainUrl[] urls = factory.GetTargetDomainUrlArgumentDAO().GetTargetDomainUrlArgByUserAndInfo(login, "News");
            Assert.Equal(new[] { "http://a/", "http://b/" }, urls.Select(u => u.Url));
            Assert.Equal(new[] { "1x", "2y" }, urls[0].Arguments.Select(a => a.ArgumentIndex + a.ArgumentValue));
            Assert.Empty(urls[1].Arguments);
        }

        [Fact]
        public void NoUrlsThrows()
        {
            Db.Domain(login, "News", Assembly, Proxy, "Push");
            // The domain row exists but has no TargetDomainUrl rows, and the DAO treats that as
            // not found.
            Assert.Throws<FinderException>(() => factory.GetTargetDomainUrlArgumentDAO().GetTargetDomainUrlArgByUserAndInfo(login, "News"));
        }

        [Fact]
        public void IPAddressesOfADomainOrNull()
        {
            int id = Db.Domain(login, "News", Assembly, Proxy, "Push");
            Assert.Null(factory.GetTargetDomainIPRangeDAO().GetTargetDomainIPsByUserAndInfo(login, "News"));
            // @p0 appears twice, so both rows belong to the same domain. Row order is not assumed,
            // hence the OrderBy.
            Db.Scalar("INSERT INTO TargetDomainIP VALUES (@p0, '10.0.0.1'), (@p0, '10.0.0.2')", id);
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, factory.GetTargetDomainIPRangeDAO().GetTargetDomainIPsByUserAndInfo(login, "News").Select(r => r.IPAddress).OrderBy(a => a));
        }

        [Fact]
        public void TargetDomainArgumentsOrNull()
        {
            int id = Db.Domain(login, "News", Assembly, Proxy, "Push");
            Assert.Null(new TargetDomainArgumentDbDAO().GetTargetDomainArgByUserAndInfo(login, "News"));
            Db.Scalar("INSERT INTO TargetDomainArgument VALUES (@p0, 1, 'a'), (@p0, 2, 'b')", id);
            Assert.Equal(new[] { "1a", "2b" }, new TargetDomainArgumentDbDAO().GetTargetDomainArgByUserAndInfo(login, "News").Select(a => a.ArgumentIndex + a.ArgumentValue));
        }
    }
}
