using System;
using System.Configuration;
using System.Reflection;

using TelteRo.WSE.DataAccessObject.Interfaces;
using TelteRo.Util.Tracing;

namespace TelteRo.WSE.DataAccessObject.Abstract
{
	// Abstract Factory for DAO implementations
	public abstract class AbstractDAOFactory
	{
		// Entry in web.config that specifies the default factory class which will be loaded and instantiated
		// to produce the adapters to the underlying DAO implementation.
		private const string DAO_FACTORY_KEY = "TelteRo.WSE.DataAccessObject.DefaultDAOFactoryClassName";

		private const string DAO_FACTORY_METHOD_NAME = "GetDAOFactory";

        public abstract ITargetDomainDAO GetTargetDomainDAO();
        public abstract ITargetDomainUrlArgumentDAO GetTargetDomainUrlArgumentDAO();
        public abstract ITargetDomainIPRangeDAO GetTargetDomainIPRangeDAO();
        public abstract IContactDAO GetContactDAO();
 
		/// <summary>
		/// Loads the factory class named in appSettings and returns the instance produced by its
		/// static GetDAOFactory method.
		/// </summary>
		public static AbstractDAOFactory GetDAOFactory() 
		{
			// Appropriate factory class name looked up via config
			string daoFactoryClassName = ConfigurationSettings.AppSettings[DAO_FACTORY_KEY];

			// The factory class name must be defined in the appSettings of web.config
			if (daoFactoryClassName == null)
			{
				// Throw an exception if the default factory name does not exist
				throw new ApplicationException("No data access object factory defined.");
			}
			
			// Initialize the factory type referenced. Throw an exception
			// if we cannot find the factory type.
			Type daoFactory = null;
			object instance = null;
			
			try 
			{
				// The assembly name is everything before the last dot. For example,
				// "A.B.DbFactory" loads assembly "A.B". A name with no dot makes Substring throw,
				// and that error is traced below.
				int lastDot = daoFactoryClassName.LastIndexOf(".");
				AssemblyName an = new AssemblyName();
                an.Name = daoFactoryClassName.Substring(0, lastDot);
				Assembly assem = Assembly.Load(an);

				daoFactory = assem.GetType(daoFactoryClassName);
				// The call has a null target and no arguments, so it reaches a static,
				// parameterless GetDAOFactory on that type.
				instance = daoFactory.InvokeMember(DAO_FACTORY_METHOD_NAME, BindingFlags.InvokeMethod,
					null, null, new Object[]{});
			}
			catch (SystemException e) 
			{
				// Only SystemException is traced here. Other exceptions pass up without a trace
				// line.
				TraceWrapper.TraceError("Failed to init factory: " + e.ToString());
				// Log the failure and rethrow.
				throw e;
			}
			
			// This cast is outside the try. If the returned object is not a factory, the
			// InvalidCastException is not traced.
			return((AbstractDAOFactory) instance);
		}
		
	}
		
}
