-- The gateway's MariaDB schema: the tables the DAOs read and the stored procedures named in DatabaseDAOConstants.
CREATE TABLE IF NOT EXISTS Contact (
  ContactId INT AUTO_INCREMENT PRIMARY KEY,
  LoginId VARCHAR(100) NOT NULL UNIQUE,
  Password VARCHAR(100) NOT NULL
);
CREATE TABLE IF NOT EXISTS TargetDomain (
  TargetDomainId INT AUTO_INCREMENT PRIMARY KEY,
  ContactId INT NOT NULL,
  TargetDomainInfo VARCHAR(100) NOT NULL,
  ProxyAssembly VARCHAR(200) NOT NULL,
  ProxyType VARCHAR(200) NOT NULL,
  ProxyMethod VARCHAR(100) NOT NULL,
  X509Description VARCHAR(200) NOT NULL DEFAULT '',
  IsEncrypted BOOL NOT NULL DEFAULT FALSE,
  IsSigned BOOL NOT NULL DEFAULT FALSE
);
CREATE TABLE IF NOT EXISTS TargetDomainUrl (
  UrlId INT AUTO_INCREMENT PRIMARY KEY,
  TargetDomainId INT NOT NULL,
  Url VARCHAR(500) NOT NULL
);
CREATE TABLE IF NOT EXISTS TargetDomainUrlArgument (
  UrlId INT NOT NULL,
  ArgumentIndex INT NOT NULL,
  ArgumentValue VARCHAR(500) NOT NULL,
  PRIMARY KEY (UrlId, ArgumentIndex)
);
CREATE TABLE IF NOT EXISTS TargetDomainIP (
  TargetDomainId INT NOT NULL,
  IPAddress VARCHAR(50) NOT NULL
);
CREATE TABLE IF NOT EXISTS TargetDomainArgument (
  TargetDomainId INT NOT NULL,
  ArgumentIndex INT NOT NULL,
  ArgumentValue VARCHAR(500) NOT NULL,
  PRIMARY KEY (TargetDomainId, ArgumentIndex)
);

DROP PROCEDURE IF EXISTS GatewayContactSelect_ByLoginId;
CREATE PROCEDURE GatewayContactSelect_ByLoginId(IN LoginId VARCHAR(100))
  SELECT c.ContactId, c.LoginId, c.Password FROM Contact c WHERE c.LoginId = LoginId;

DROP PROCEDURE IF EXISTS GatewayContactSelect_ByContactId;
CREATE PROCEDURE GatewayContactSelect_ByContactId(IN ContactId INT)
  SELECT c.ContactId, c.LoginId, c.Password FROM Contact c WHERE c.ContactId = ContactId;

DROP PROCEDURE IF EXISTS GatewayTargetDomainSelect_ByLoginAndInfo;
CREATE PROCEDURE GatewayTargetDomainSelect_ByLoginAndInfo(IN LoginId VARCHAR(100), IN TargetDomainInfo VARCHAR(100))
  SELECT t.TargetDomainId, t.ContactId, t.TargetDomainInfo, t.ProxyAssembly, t.ProxyType, t.ProxyMethod,
         t.X509Description, t.IsEncrypted, t.IsSigned
  FROM TargetDomain t JOIN Contact c ON c.ContactId = t.ContactId
  WHERE c.LoginId = LoginId AND t.TargetDomainInfo = TargetDomainInfo;

DROP PROCEDURE IF EXISTS GatewayTargetDomainSelectUrl_ByLoginAndInfo;
CREATE PROCEDURE GatewayTargetDomainSelectUrl_ByLoginAndInfo(IN LoginId VARCHAR(100), IN TargetDomainInfo VARCHAR(100))
  SELECT u.UrlId, u.Url
  FROM TargetDomainUrl u JOIN TargetDomain t ON t.TargetDomainId = u.TargetDomainId JOIN Contact c ON c.ContactId = t.ContactId
  WHERE c.LoginId = LoginId AND t.TargetDomainInfo = TargetDomainInfo ORDER BY u.UrlId;

DROP PROCEDURE IF EXISTS GatewayTargetDomainSelectUrlArgs_ByUrlId;
CREATE PROCEDURE GatewayTargetDomainSelectUrlArgs_ByUrlId(IN UrlId INT)
  SELECT a.ArgumentIndex, a.ArgumentValue FROM TargetDomainUrlArgument a WHERE a.UrlId = UrlId ORDER BY a.ArgumentIndex;

DROP PROCEDURE IF EXISTS GatewayTargetDomainIPsSelect_ByLoginAndInfo;
CREATE PROCEDURE GatewayTargetDomainIPsSelect_ByLoginAndInfo(IN LoginId VARCHAR(100), IN TargetDomainInfo VARCHAR(100))
  SELECT i.TargetDomainId, i.IPAddress
  FROM TargetDomainIP i JOIN TargetDomain t ON t.TargetDomainId = i.TargetDomainId JOIN Contact c ON c.ContactId = t.ContactId
  WHERE c.LoginId = LoginId AND t.TargetDomainInfo = TargetDomainInfo;

DROP PROCEDURE IF EXISTS GatewayTargetDomainArgSelect_ByLoginAndInfo;
CREATE PROCEDURE GatewayTargetDomainArgSelect_ByLoginAndInfo(IN LoginId VARCHAR(100), IN TargetDomainInfo VARCHAR(100))
  SELECT a.TargetDomainId, a.ArgumentIndex, a.ArgumentValue
  FROM TargetDomainArgument a JOIN TargetDomain t ON t.TargetDomainId = a.TargetDomainId JOIN Contact c ON c.ContactId = t.ContactId
  WHERE c.LoginId = LoginId AND t.TargetDomainInfo = TargetDomainInfo ORDER BY a.ArgumentIndex;
