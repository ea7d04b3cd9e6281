/*
 * Supplies the database-backed DAO implementations behind the AbstractDAOFactory interface. A
 * single factory instance is created lazily under a lock, while each Get...DAO call builds a new
 * DAO object that reads its own connection string from settings.
 */
using TelteRo.WSE.DataAccessObject.Interfaces;
using TelteRo.WSE.DataAccessObject.Abstract;

namespace TelteRo.WSE.DatabaseDAO
{
    /// <summary>
    /// Singleton implementation of DAOFactory
    /// </summary>
    public class DatabaseDAOFactory: AbstractDAOFactory
    {
        /// <summary>
        /// The shared instance, which stays null until the first GetDAOFactory call.
        /// </summary>
        private static DatabaseDAOFactory factory = null;
        private static object lockObject = new object();

        private DatabaseDAOFactory()
        {
        }

        /// <summary>
        /// Ensures one instance of factory is running at a time.
        /// Returns existing instance if already running.
        /// </summary>
        public static DatabaseDAOFactory GetDAOFactory()
        {
            // The lock makes the null check and the creation atomic, so concurrent first callers
            // all receive the same instance.
            lock( lockObject )
            {
                if( factory == null )
                {
                    factory = new DatabaseDAOFactory();
                }
            } // lock

            return factory;
        }

        public override IContactDAO GetContactDAO()
        {
            return new ContactDbDAO();
        }

        public override ITargetDomainDAO GetTargetDomainDAO()
        {
            return new TargetDomainDbDAO();
        }

        public override ITargetDomainUrlArgumentDAO GetTargetDomainUrlArgumentDAO()
        {
            return new TargetDomainUrlArgumentDbDAO();
        }

		public override ITargetDomainIPRangeDAO GetTargetDomainIPRangeDAO()
		{
			return new TargetDomainIPRangeDbDAO();
		}
    }
}
