-- Tables that the SQL Server code paths read and write. A return's staged rows live in the table that
-- tbl_returns.tablename names: id, vendorcode, fromdate, todate, lineitem, scale, unit, value and one column
-- per tbl_column_xbrl.columnid.
CREATE TABLE tbl_returns (returnid INT, tablename NVARCHAR(128), returnname NVARCHAR(256));
CREATE TABLE tbl_column_xbrl (returnid INT, columnid NVARCHAR(128), tagname NVARCHAR(256), label NVARCHAR(256), isprimary INT);
CREATE TABLE tbl_xtractscheduleapp (returnid INT, vendorcode NVARCHAR(64), multiplier DECIMAL(18, 4), isactive INT);
CREATE TABLE TBL_USER (UserId INTEGER PRIMARY KEY AUTOINCREMENT, UserName NVARCHAR(100), Password NVARCHAR(100));
CREATE TABLE TBL_ROLES (RoleId INT, RoleName NVARCHAR(50));
CREATE TABLE TBL_USER_ROLES_FORMS (UserId INT, RoleId INT, FormName NVARCHAR(256));
CREATE TABLE TblNrdCsr (Scheme NVARCHAR(50), AccountType NVARCHAR(50), OriginalMaturity NVARCHAR(50), RemainingMaturity NVARCHAR(50),
    CountrySWIFTCode NVARCHAR(10), AccCurrencySWIFTcode NVARCHAR(10), RecordTypeCode NVARCHAR(50), RecordAmount NVARCHAR(50),
    Code NVARCHAR(50), ReportingDate DATETIME);
