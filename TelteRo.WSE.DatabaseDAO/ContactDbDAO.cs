/*
 * Loads a single contact record from SQL Server through stored procedures, looking it up either by
 * login id or by numeric contact id. The public interface methods delegate to two private
 * overloads of GetContactFromDb, which differ only in the parameter and procedure name. Both
 * overloads read the first row of the first result table, map three columns onto a Contact and
 * throw FinderException when no row comes back. The connection string is read once from
 * application settings in the constructor and reused for every call.
 */
using System;
using System.Data;
using System.Configuration;
using Microsoft.ApplicationBlocks.Data2;
using System.Xml.Serialization;
using System.Data.SqlClient;
using TelteRo.WSE.DataAccessObject.Interfaces;
using TelteRo.WSE.DataAccessObject.Exceptions;
using TelteRo.WSE.DataAccessObject.Domain;

namespace TelteRo.WSE.DatabaseDAO
{
    public class ContactDbDAO: IContactDAO
    {
        /// <summary>
        /// Connection string shared by both lookups; only the constructor sets it.
        /// </summary>
        private String m_Connection;

        public ContactDbDAO()
        {
            m_Connection = ConfigurationSettings.AppSettings[DatabaseDAOConstants.CONNECTION_KEY];
        }

        #region IContactDAO Members

        public string GetPasswordForUsername(string loginId)
        {
            // For an unknown login this throws FinderException rather than returning null, because
            // the lookup throws before Password is read.
            return GetContactFromDb(loginId).Password;
        }

        public Contact GetContactByContactId(int contactId)
        {
            return GetContactFromDb(contactId);
        }

        public Contact GetContactByLoginId(string loginId)
        {
            return GetContactFromDb(loginId);
        }

        private Contact GetContactFromDb(string loginId)
        {
            SqlParameter[] sqlParm = new SqlParameter[1];
            sqlParm[0] = new SqlParameter("@LoginId", loginId);
            
            // execute stored procedure
            DataSet dataSet = SqlHelper.ExecuteDataset(m_Connection,CommandType.StoredProcedure,DatabaseDAOConstants.SP_CONTACT_BY_LOGIN,sqlParm);
            DataTable table = dataSet.Tables[0];

            // Any rows past the first are ignored; only Rows[0] is mapped.
            if(table.Rows.Count == 0)
            {
                throw new FinderException("Contact not found in Database");
            }
            // return the single contacts
            DataRow dRow = table.Rows[0];

            Contact contact = new Contact();
            // The casts are direct, so a DBNull or differently typed column throws
            // InvalidCastException.
            contact.ContactId = (int)dRow["ContactId"];
            contact.LoginId = (String)dRow["LoginId"];
            contact.Password = (String)dRow["Password"];

            return contact;
        }

        private Contact GetContactFromDb(int contactId)
        {
            SqlParameter[] sqlParm = new SqlParameter[1];
            sqlParm[0] = new SqlParameter("@ContactId", contactId);
            
            // execute stored procedure
            DataSet dataSet = SqlHelper.ExecuteDataset(m_Connection,CommandType.StoredProcedure,DatabaseDAOConstants.SP_CONTACT_BY_CONTACT,sqlParm);
            DataTable table = dataSet.Tables[0];
            DataRow dRow = table.Rows.Count == 0 ? null : table.Rows[0];
            
            if(dRow == null)
            {
                throw new FinderException("Contact not found in Database");
            }
            // return the single contact
            

            Contact contact = new Contact();
            contact.ContactId = (int)dRow["ContactId"];
            contact.LoginId = (String)dRow["LoginId"];
            contact.Password = (String)dRow["Password"];

            return contact;
        }

        #endregion
    }
}
