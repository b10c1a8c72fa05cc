/*
 * Manages user accounts, their password hashes, and the role and form assignments that grant
 * access, against one of three databases chosen at run time. Constructing a loginBO reads the
 * database type and connection string into static fields. Every method, static or not, then
 * branches on that type: "Oracle" and "SQL Server" use the configured connection string, while any
 * other value uses a local SDF file whose path comes from the application settings. The static
 * UserAccessLev list and Username string are read by the role checks and the form lookups, so they
 * must hold the current user's values before those run. Every method catches its own exceptions,
 * saves them through ErrorLog, shows the message in a dialog, and returns a default result instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Data.SqlServerCe;
using System.Data.OracleClient;
using System.Configuration;

namespace BridgeTool.BO
{
    /// <summary>
    /// Each construction re-reads the database settings into the shared static fields, so the most
    /// recently constructed instance decides which database every method uses, including the static
    /// ones.
    /// </summary>
    public class loginBO
    {
        /// <summary>
        /// Used only by the constructor to fetch the connection string; the database type is read
        /// through a separate DBConnection created there.
        /// </summary>
        DBConnection obj = new DBConnection();
        /// <summary>
        /// Name whose forms GetFormsForBA, GetFormsForRA and GetFormsForBAandRA query. A null value
        /// is sent as an empty string, which matches only a user whose UserName is empty.
        /// </summary>
        public static string Username = null;
        /// <summary>
        /// Assignment entries of the current user, one UserDetails per role and form pair. IsAdmin,
        /// IsBA, IsRA, CheckUserAccess and the GetFormsFor methods iterate it. While it is null,
        /// each of them throws in its foreach, reports the error, and returns false or an empty
        /// list.
        /// </summary>
        public static List<UserDetails> UserAccessLev = null;
        /// <summary>
        /// Selects the branch in every method. Only the exact, case-sensitive values "Oracle" and
        /// "SQL Server" pick those providers; anything else, including this initial empty string,
        /// means the SDF file. Because the field is static, it is shared by all instances and
        /// overwritten by each constructor call.
        /// </summary>
        public static string dbType1 = "";
        /// <summary>
        /// Connection string for the Oracle and SQL Server branches; the SDF branch does not read
        /// it and uses SdfConnStr instead.
        /// </summary>
        public static string connStr = string.Empty;
        public string errorStr = "";
        /// <summary>
        /// Rebuilt on every read. The SdfPath setting is combined with the application's base
        /// directory, so a relative setting such as Data\x.sdf resolves next to the executable,
        /// while an absolute setting is returned unchanged by Path.Combine. A missing setting makes
        /// Path.Combine throw; since this property is only read inside the methods' try blocks,
        /// that error is reported there.
        /// </summary>
        static string SdfConnStr { get { return "Data Source=" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SdfPath"]) + ";Persist Security Info=True;Password=YOUR_PASSWORD"; } }
        /// <summary>
        /// Loads the database type and the connection string for the "UserDetails" entry into the
        /// static fields. This must run at least once before any static method here. Otherwise
        /// those methods see an empty dbType1 and fall through to the SDF branch.
        /// </summary>
        public loginBO()
        {
            DBConnection dbcon = new DBConnection();
            // The returned text is compared later against "Oracle" and "SQL Server" exactly; any
            // other spelling routes every call to the SDF file.
            dbType1 = dbcon.GetDbType("UserDetails");
            // Both values are taken for the same "UserDetails" entry, so the connection string
            // matches the provider chosen by the type.
            connStr = obj.GetDbConnectionString("UserDetails");
            MasterList ms = new MasterList();
            List<string> e=ms.GetList("Form");
        }
        /// <summary>
        /// Returns the MD5 digest of the password as uppercase hexadecimal, the form that is stored
        /// in and compared against TBL_USER.Password. A null password makes GetBytes throw. Every
        /// caller in this class hashes inside its try block, so that exception is reported there
        /// and the call stops before touching the database.
        /// </summary>
        public string CalculateMD5Hash(string password)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // ASCII encoding turns every character outside the 0 to 127 range into '?', so all
            // such characters contribute the same byte to the hash.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(password);
            

            // MD5 always yields 16 bytes, so the string built below is always 32 characters long.
            byte[] hash = md5.ComputeHash(inputBytes);
            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each byte as two uppercase digits with a leading zero, e.g. byte 10
                // becomes "0A" and byte 255 becomes "FF". This keeps every digest the same length
                // and case, which the equality test in SQL depends on.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns true when TBL_USER has at least one row whose UserName equals username and whose
        /// Password equals the hex MD5 of password. The comparison is done by the database, so its
        /// collation decides whether the name is case-sensitive. Any exception, including a failed
        /// connection, is reported and yields false, so a false result does not by itself tell bad
        /// credentials from an unreachable database.
        /// </summary>
        public bool ValidateLogin(string username, String password)
        {
            try
            {
                // Hashing comes before the branch, so only the hex digest, not the typed password,
                // is placed in the query parameters.
                String hashedPassword = CalculateMD5Hash(password);
                // All three branches run the same check and differ only in provider classes and
                // parameter syntax; keep them in step when changing one.
                if (dbType1 == "Oracle")
                {
                    // The connection is opened with connStr, which replaces the string given to
                    // the constructor on the next line.
                    OracleConnection conn = new OracleConnection("Data Source=C:\\BridgeRepository\\App\\iDEAL.sdf;Persist Security Info=True;Password=YOUR_PASSWORD");
                    conn.ConnectionString = connStr;
                    conn.Open();
                    // Only whether a row comes back matters; the selected columns are never read.
                    OracleCommand cmd = new OracleCommand("SELECT ISNULL(Username, '') AS stUsername, ISNULL(Password, '') AS stPassword FROM TBL_USER WHERE UserName=:username and Password=:password", conn);
                    // Here the parameter is added under the bare name while the SQL text uses
                    // :username; the SQL Server and SDF branches use @username in both places.
                    cmd.Parameters.Add("username", username ?? "");
                    cmd.Parameters.Add("password", hashedPassword);
                    OracleDataReader rd = cmd.ExecuteReader();
                    // A single Read decides the result, so one matching row is enough even if the
                    // user appears more than once. The reader and the connection are closed on
                    // both paths before returning.
                    if (rd.Read())
                    {
                        rd.Close();
                        conn.Close();
                        return true;
                    }
                    else
                    {
                        rd.Close();
                        conn.Close();
                        return false;
                    }
                }
                else if (dbType1 == "SQL Server")
                {
                    // As in the Oracle branch, connStr replaces the constructor's string before
                    // Open.
                    SqlConnection conn = new SqlConnection("Data Source=C:\\BridgeRepository\\App\\iDEAL.sdf;Persist Security Info=True;Password=YOUR_PASSWORD");
                    conn.ConnectionString = connStr;
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT ISNULL(Username, '') AS stUsername, ISNULL(Password, '') AS stPassword FROM TBL_USER WHERE UserName=@username and Password=@password", conn);
                    cmd.Parameters.AddWithValue("@username", username ?? "");
                    cmd.Parameters.AddWithValue("@password", hashedPassword);
                    SqlDataReader rd = cmd.ExecuteReader();
                    if (rd.Read())
                    {
                        rd.Close();
                        conn.Close();
                        return true;
                    }
                    else
                    {
                        rd.Close();
                        conn.Close();
                        return false;
                    }
                }
                else
                {
                    // Fallback for any dbType1 other than the two names above, so an unset or
                    // unrecognised type uses the local SDF database rather than failing.
                    SqlCeConnection conn = new SqlCeConnection(SdfConnStr);
                    conn.Open();
                    // SQL Server Compact runs the same statement with @-named parameters, as in
                    // the SQL Server branch.
                    SqlCeCommand cmd = new SqlCeCommand("SELECT ISNULL(Username, '') AS stUsername, ISNULL(Password, '') AS stPassword FROM TBL_USER WHERE UserName=@username and Password=@password", conn);
                    cmd.Parameters.AddWithValue("@username", username ?? "");
                    cmd.Parameters.AddWithValue("@password", hashedPassword);
                    SqlCeDataReader rd = cmd.ExecuteReader();
                    if (rd.Read())
                    {
                        rd.Close();
                        conn.Close();
                        return true;
                    }
                    else
                    {
                        rd.Close();
                        conn.Close();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failure path for all three branches: the exception is saved through ErrorLog,
                // its message is shown in a modal box, and the method reports no match.
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns one UserDetails per TBL_USER_ROLES_FORMS row joined to its user and role. A user
        /// with three form assignments therefore yields three entries carrying the same name and
        /// password hash, while a user with no assignments yields none because of the inner joins.
        /// An empty username lists every user's assignments; any other value filters on that name.
        /// </summary>
        public List<UserDetails> GetDetails(string username)
        {
            List<UserDetails> UserDetailsList = new List<UserDetails>();
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    OracleCommand oleCmd;
                    // Only the exact empty string selects the unfiltered query, whose ORDER BY
                    // keeps each user's rows together. A null username takes the filtered query
                    // and, through ?? "", matches only users whose UserName is empty.
                    if (username == "")
                    oleCmd = new OracleCommand("SELECT TBL_USER.UserName,TBL_USER.Password,TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId ORDER BY Username ASC ", sqlCn);
                    else
                    {
                        // Filtered variant with the same joins; only rows for the given name are
                        // returned.
                        oleCmd = new OracleCommand("SELECT TBL_USER.UserName,TBL_USER.Password,TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId   WHERE TBL_USER.UserName =:username ORDER BY UserName ASC ", sqlCn);
                        oleCmd.Parameters.Add("username", username ?? "");
                    }
                    sqlCn.Open();
                    OracleDataReader oleDr = oleCmd.ExecuteReader();
                    while (oleDr.Read())
                    {
                        UserDetails lst = new UserDetails();

                        // The direct string casts need non-null column values. A DBNull makes a
                        // cast throw, which ends the loop; the rows read so far are returned after
                        // the error is reported.
                        lst.Username = (string)oleDr["Username"];
                        lst.Password = (string)oleDr["Password"];
                        lst.RoleName = (string)oleDr["RoleName"];
                        lst.FormName = (string)oleDr["FormName"];
                        UserDetailsList.Add(lst);
                    }
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    SqlCommand sqlCmd;
                    if (username == "")
                        sqlCmd = new SqlCommand("SELECT TBL_USER.UserName,TBL_USER.Password,TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId ORDER BY Username ASC ", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCommand("SELECT TBL_USER.UserName,TBL_USER.Password,TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId  WHERE TBL_USER.UserName =@username ORDER BY UserName ASC ", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    }
                    sqlCn.Open();
                    SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        UserDetails lst = new UserDetails();
                        lst.Username = (string)sqlDr["Username"];
                        lst.Password = (string)sqlDr["Password"];
                        lst.RoleName = (string)sqlDr["RoleName"];
                        lst.FormName = (string)sqlDr["FormName"];
                        UserDetailsList.Add(lst);
                    }
                }

                else
                {
                    // The SDF branch builds its connection from SdfConnStr and so does not depend
                    // on connStr.
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    SqlCeCommand sqlCmd;
                    if (username == "")
                        sqlCmd = new SqlCeCommand("SELECT TBL_USER.UserName,TBL_USER.Password,TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId ORDER BY Username ASC ", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCeCommand("SELECT TBL_USER.UserName,TBL_USER.Password,TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId  WHERE TBL_USER.UserName =@username ORDER BY UserName ASC ", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    }
                    sqlCn.Open();
                    SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        UserDetails lst = new UserDetails();

                        lst.Username = (string)sqlDr["Username"];
                        lst.Password = (string)sqlDr["Password"];
                        lst.RoleName = (string)sqlDr["RoleName"];
                        lst.FormName = (string)sqlDr["FormName"];
                        UserDetailsList.Add(lst);
                    }
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            // The list is returned in every case; after an error it holds only the rows read
            // before the failure, possibly none.
            return UserDetailsList;

            
        }

        /// <summary>
        /// True when any entry in UserAccessLev has RoleName exactly "Admin". The string comparison
        /// is ordinal and case-sensitive, so "admin" does not match. A null list is reported
        /// through the catch block and gives false.
        /// </summary>
        public static Boolean IsAdmin()
        {
            try
            {
                foreach (UserDetails sel in UserAccessLev)
                {
                    if (sel.RoleName == "Admin")
                        return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message); 
            }
            return false;
        }

        /// <summary>
        /// Same scan as IsAdmin for the role name "BA". GetFormsForBA and GetFormsForBAandRA call
        /// it to decide whether to query at all.
        /// </summary>
        public static Boolean IsBA()
        {
            try
            {
                foreach (UserDetails sel in UserAccessLev)
                {
                    if (sel.RoleName == "BA")
                        return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message); 
            }
            return false;
        }
        /// <summary>
        /// Same scan for the role name "RA", used by GetFormsForRA and GetFormsForBAandRA.
        /// </summary>
        public static Boolean IsRA()
        {
            try
            {
                foreach (UserDetails sel in UserAccessLev)
                {
                    if (sel.RoleName == "RA")
                        return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message); 
            }
            return false;
        }

        /// <summary>
        /// Returns the form names assigned to the user in the static Username field under the role
        /// named BA, provided IsBA() finds that role in UserAccessLev; otherwise the list is empty.
        /// It reads the static dbType1 and connStr, so a loginBO must have been constructed first.
        /// A form assigned twice under BA appears twice, since this query has no DISTINCT.
        /// </summary>
        public static List<string> GetFormsForBA()
        {
            List<string> FormList = new List<string>();

            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    // The loop only controls whether the query runs. IsBA() checks the whole list
                    // rather than sel, so on the first pass either the query runs once and break
                    // ends the loop, or nothing runs. An empty list runs no query at all.
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsBA())
                        {
                            // Only assignments under the role named 'BA' are returned; that role
                            // filter is fixed in the SQL text, and only the user name is a
                            // parameter.
                            OracleCommand oleCmd = new OracleCommand("SELECT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =:username and TBL_ROLES.RoleName = 'BA'", sqlCn);
                            // The name comes from the static Username, not from UserAccessLev, so
                            // both must describe the same user for the role check and the query to
                            // agree.
                            oleCmd.Parameters.Add("username", Username ?? "");
                            sqlCn.Open();
                            OracleDataReader oleDr = oleCmd.ExecuteReader();
                            while (oleDr.Read())
                            {
                                FormList.Add((string)oleDr["FormName"]);
                            }
                            sqlCn.Close();
                            // break stops the loop after one query, so Open is called at most once
                            // on this connection object.
                            break;
                        }
                    }
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsBA())
                        {
                            SqlCommand sqlCmd = new SqlCommand("SELECT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =@username and TBL_ROLES.RoleName = 'BA'", sqlCn);
                            sqlCmd.Parameters.AddWithValue("@username", Username ?? "");
                            sqlCn.Open();
                            SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                            while (sqlDr.Read())
                            {
                                FormList.Add((string)sqlDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
                else
                {
                    // The SDF branch runs the same single query against the local file through
                    // SdfConnStr.
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsBA())
                        {
                            SqlCeCommand sqlCmd = new SqlCeCommand("SELECT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =@username and TBL_ROLES.RoleName = 'BA'", sqlCn);
                            sqlCmd.Parameters.AddWithValue("@username", Username ?? "");
                            sqlCn.Open();
                            SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                            while (sqlDr.Read())
                            {
                                FormList.Add((string)sqlDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            // The list is empty when the user lacks the role, when UserAccessLev is empty or null,
            // or after an error.
            return FormList;
        }

        /// <summary>
        /// Mirror of GetFormsForBA for the role named RA. It returns the forms assigned to Username
        /// under RA when IsRA() finds that role in UserAccessLev, with the same run-once loop and
        /// the same reliance on the static connection settings.
        /// </summary>
        public static List<string> GetFormsForRA()
        {
            List<string> FormList = new List<string>();

            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsRA())
                        {
                            OracleCommand oleCmd = new OracleCommand("SELECT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =:username and TBL_ROLES.RoleName = 'RA'", sqlCn);
                            oleCmd.Parameters.Add("username", Username ?? "");
                            sqlCn.Open();
                            OracleDataReader oleDr = oleCmd.ExecuteReader();
                            while (oleDr.Read())
                            {
                                FormList.Add((string)oleDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsRA())
                        {
                            SqlCommand sqlCmd = new SqlCommand("SELECT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =@username and TBL_ROLES.RoleName = 'RA'", sqlCn);
                            sqlCmd.Parameters.AddWithValue("@username", Username ?? "");
                            sqlCn.Open();
                            SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                            while (sqlDr.Read())
                            {
                                FormList.Add((string)sqlDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
                else
                {
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsRA())
                        {
                            SqlCeCommand sqlCmd = new SqlCeCommand("SELECT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =@username and TBL_ROLES.RoleName = 'RA'", sqlCn);
                            sqlCmd.Parameters.AddWithValue("@username", Username ?? "");
                            sqlCn.Open();
                            SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                            while (sqlDr.Read())
                            {
                                FormList.Add((string)sqlDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return FormList;
        }

        /// <summary>
        /// Runs only when UserAccessLev contains both a BA and an RA entry. It then returns every
        /// distinct form name assigned to Username under any role, not only BA or RA. For example,
        /// assignments (Reports, BA), (Reports, RA) and (Setup, Admin) yield Reports and Setup. A
        /// user with just one of the two roles gets an empty list here; those cases are covered by
        /// GetFormsForBA and GetFormsForRA.
        /// </summary>
        public static List<string> GetFormsForBAandRA()
        {
            List<string> FormList = new List<string>();

            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        // Both checks rescan the whole list on this first pass, so the query still
                        // runs at most once.
                        if (IsBA() && IsRA())
                        { 
                            // DISTINCT removes the repeated form names that arise when one form is
                            // assigned to the user under more than one role.
                            OracleCommand oleCmd = new OracleCommand("SELECT DISTINCT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =:username", sqlCn);
                            oleCmd.Parameters.Add("username", Username ?? "");
                            sqlCn.Open();
                            OracleDataReader oleDr = oleCmd.ExecuteReader();
                            while (oleDr.Read())
                            {
                                FormList.Add((string)oleDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsBA() && IsRA())
                        {
                            SqlCommand sqlCmd = new SqlCommand("SELECT DISTINCT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =@username", sqlCn);
                            sqlCmd.Parameters.AddWithValue("@username", Username ?? "");
                            sqlCn.Open();
                            SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                            while (sqlDr.Read())
                            {
                                FormList.Add((string)sqlDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
                else
                {
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (IsBA() && IsRA())
                        {
                            SqlCeCommand sqlCmd = new SqlCeCommand("SELECT DISTINCT TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_USER ON TBL_USER_ROLES_FORMS.UserId=TBL_USER.UserId INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId WHERE TBL_USER.UserName =@username", sqlCn);
                            sqlCmd.Parameters.AddWithValue("@username", Username ?? "");
                            sqlCn.Open();
                            SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                            while (sqlDr.Read())
                            {
                                FormList.Add((string)sqlDr["FormName"]);
                            }
                            sqlCn.Close();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return FormList;
        }

        /// <summary>
        /// Sets TBL_USER.Password to the hex MD5 of password for every row whose UserName equals
        /// username. An unknown name updates nothing and adds no row. The method returns true in
        /// every case, so a failed update shows only through the error log and the message box.
        /// </summary>
        public Boolean UpdateUserLogin(string username, string password)
        {
            try
            {
                // Hashing happens before the branch, so a null password fails here and no update
                // is attempted.
                String hashedPassword = CalculateMD5Hash(password);
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                     // The new hash replaces the stored one outright; the current password is not
                     // checked by this method.
                     oleCmd = new OracleCommand("UPDATE TBL_USER SET Password=:password  WHERE UserName=:username", sqlCn);
                    oleCmd.Parameters.Add("password", hashedPassword);
                    oleCmd.Parameters.Add("username", username ?? "");
                    sqlCn.Open();
                    int rows = oleCmd.ExecuteNonQuery();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    sqlCmd = new SqlCommand("UPDATE TBL_USER SET Password=@password  WHERE UserName=@username", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@password", hashedPassword);
                    sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                     sqlCmd = new SqlCeCommand("UPDATE TBL_USER SET Password=@password  WHERE UserName=@username", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@password", hashedPassword);
                    sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            // Reached after success and after a reported error alike.
            return true;
        }

        /// <summary>
        /// Grants a user one form under one role. With flag true, a TBL_USER row holding the name
        /// and the password hash is inserted first; with flag false, the user must already exist.
        /// The user's and role's ids are then looked up, and a TBL_USER_ROLES_FORMS row links them
        /// to FormName. A null password aborts the call even when flag is false, because hashing
        /// comes first. The result is true in every case.
        /// </summary>
        public Boolean AddUsers(string username, string password, string FormName, string RoleName, Boolean flag)
        {
            try
            {
                String hashedPassword = CalculateMD5Hash(password);
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    // The user insert must come before GetUserId below, so the lookup can find the
                    // newly created row.
                    if (flag)
                    {
                        oleCmd = new OracleCommand("INSERT INTO TBL_USER (UserName, Password) VALUES (:username, :password)", sqlCn);
                        oleCmd.Parameters.Add("username", username ?? "");
                        oleCmd.Parameters.Add("password", hashedPassword);
                        sqlCn.Open();
                        int rowsM = oleCmd.ExecuteNonQuery();
                        // The connection is closed so the assignment insert can reopen the same
                        // object; opening an already open connection throws.
                        sqlCn.Close();
                    }
                    // GetUserId and GetRoleId open their own connections. An unknown name gives an
                    // empty list, and indexing [0] then throws, which the catch reports, so no
                    // assignment is written. When flag was true, the user row inserted above stays
                    // in place even if this step fails. With duplicate names, only the first
                    // returned id is used.
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    // Only FormName is a parameter; the two ids are integers read from the
                    // database and formatted into the statement text.
                    oleCmd = new OracleCommand("INSERT INTO TBL_USER_ROLES_FORMS (UserId, RoleId, FormName) VALUES ('" + UId + "', '" + RId + "', :formName)", sqlCn);
                    oleCmd.Parameters.Add("formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = oleCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    if (flag)
                    {
                        sqlCmd = new SqlCommand("INSERT INTO TBL_USER (UserName, Password) VALUES (@username, @password)", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                        sqlCmd.Parameters.AddWithValue("@password", hashedPassword);
                        sqlCn.Open();
                        int rowsM = sqlCmd.ExecuteNonQuery();
                        sqlCn.Close();
                    }
                    // Same sequence as the Oracle branch: the optional user insert, the id
                    // lookups, then the assignment insert on a reopened connection.
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    sqlCmd = new SqlCommand("INSERT INTO TBL_USER_ROLES_FORMS (UserId, RoleId, FormName) VALUES ('" + UId + "', '" + RId + "', @formName)", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    if (flag)
                    {
                        sqlCmd = new SqlCeCommand("INSERT INTO TBL_USER (UserName, Password) VALUES (@username, @password)", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                        sqlCmd.Parameters.AddWithValue("@password", hashedPassword);
                        sqlCn.Open();
                        int rowsM = sqlCmd.ExecuteNonQuery();
                        sqlCn.Close();
                    }
                    // The SDF branch repeats that sequence against the local file.
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    sqlCmd = new SqlCeCommand("INSERT INTO TBL_USER_ROLES_FORMS (UserId, RoleId, FormName) VALUES ('" + UId + "', '" + RId + "', @formName)", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Removes one assignment, the row matching the user's id, the role's id and FormName. It
        /// then also removes the user from TBL_USER when GetDetails finds no assignments left for
        /// that name. The result is true in every case, including when nothing matched or an error
        /// was reported.
        /// </summary>
        public Boolean DeleteDetails(string username, string RoleName, string FormName)
        {
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    // Both ids must resolve; an unknown user or role throws at [0], and nothing is
                    // deleted.
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    oleCmd = new OracleCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE RoleId='" + RId + "' AND FormName=:formName AND UserId = '" + UId + "'", sqlCn);
                    oleCmd.Parameters.Add("formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = oleCmd.ExecuteNonQuery();
                    sqlCn.Close();
                    List<UserDetails> UserDetailsList = new List<UserDetails>();
                    // GetDetails reads through its own connection after the delete has run.
                    // Example: a user with (Reports, BA) and (Setup, RA) keeps the TBL_USER row
                    // after Reports is deleted, and loses it once Setup is deleted too.
                    UserDetailsList = GetDetails(username);
                    // Returning here when assignments remain skips the user delete. For an empty
                    // username, GetDetails lists every user's assignments, so the user row is kept
                    // whenever the table has any.
                    if (UserDetailsList.Count > 0)
                        return true;
                    else
                    {
                        // The connection was closed above, so it can be reopened for this second
                        // statement.
                        oleCmd = new OracleCommand("DELETE FROM TBL_USER WHERE UserName=:username", sqlCn);
                        oleCmd.Parameters.Add("username", username ?? "");
                        sqlCn.Open();
                        rows = oleCmd.ExecuteNonQuery();
                        sqlCn.Close();
                    }
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    sqlCmd = new SqlCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE RoleId='" + RId + "' AND FormName=@formName AND UserId = '" + UId + "'", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                    List<UserDetails> UserDetailsList = new List<UserDetails>();
                    UserDetailsList = GetDetails(username);
                    if (UserDetailsList.Count > 0)
                        return true;
                    else
                    {
                        sqlCmd = new SqlCommand("DELETE FROM TBL_USER WHERE UserName=@username", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                        sqlCn.Open();
                        rows = sqlCmd.ExecuteNonQuery();
                        sqlCn.Close();
                    }
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    sqlCmd = new SqlCeCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE RoleId='" + RId + "' AND FormName=@formName AND UserId = '" + UId + "'", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                    List<UserDetails> UserDetailsList = new List<UserDetails>();
                    UserDetailsList = GetDetails(username);
                    if (UserDetailsList.Count > 0)
                        return true;
                    else
                    {
                        sqlCmd = new SqlCeCommand("DELETE FROM TBL_USER WHERE UserName=@username", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                        sqlCn.Open();
                        rows = sqlCmd.ExecuteNonQuery();
                        sqlCn.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Returns role names from TBL_ROLES: all of them for an empty role, otherwise only rows
        /// whose RoleName equals role. A one-element result therefore confirms that the role
        /// exists, and an empty one that it does not. A null role is queried as the empty string.
        /// </summary>
        public List<string> GetUserRoles(string role)
        {
            List<string> Role = new List<string>();
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    OracleCommand sqlCmd;
                    if (role == "")
                        sqlCmd = new OracleCommand("SELECT * FROM TBL_ROLES", sqlCn);
                    else
                    {
                        // Exact-name filter; whether case matters depends on the database
                        // collation.
                        sqlCmd = new OracleCommand("SELECT * FROM TBL_ROLES WHERE RoleName=:roleName", sqlCn);
                        sqlCmd.Parameters.Add("roleName", role ?? "");
                    }
                    sqlCn.Open();
                    OracleDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        // Only RoleName is read from each SELECT * row. A DBNull RoleName makes
                        // the cast throw, which stops the list at that point.
                        Role.Add((string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    SqlCommand sqlCmd;
                    if (role == "")
                        sqlCmd = new SqlCommand("SELECT * FROM TBL_ROLES", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCommand("SELECT * FROM TBL_ROLES WHERE RoleName=@roleName", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@roleName", role ?? "");
                    }
                    sqlCn.Open();
                    SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        Role.Add((string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
                else
                {
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    SqlCeCommand sqlCmd;
                    if (role == "")
                        sqlCmd = new SqlCeCommand("SELECT * FROM TBL_ROLES", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCeCommand("SELECT * FROM TBL_ROLES WHERE RoleName=@roleName", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@roleName", role ?? "");
                    }
                    sqlCn.Open();
                    SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        Role.Add((string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return Role;
        }

        /// <summary>
        /// Returns RoleId values: every role's id for an empty name, otherwise the ids of roles
        /// with that exact name. Callers here use element [0], so an unknown name turns into an
        /// exception inside the caller.
        /// </summary>
        public List<int> GetRoleId(string RoleName)
        {
            List<int> Role = new List<int>();
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    OracleCommand sqlCmd;
                    if (RoleName == "")
                        sqlCmd = new OracleCommand("SELECT RoleId FROM TBL_ROLES", sqlCn);
                    else
                    {
                        sqlCmd = new OracleCommand("SELECT RoleId FROM TBL_ROLES WHERE RoleName=:roleName", sqlCn);
                        sqlCmd.Parameters.Add("roleName", RoleName ?? "");
                    }
                    sqlCn.Open();
                    OracleDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        // (int) unboxes the column value, so the column must come back as a 32-bit
                        // integer. Any other type throws InvalidCastException, which is reported,
                        // and the list is returned as read so far.
                        Role.Add((int)sqlDr["RoleId"]);
                    }
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    SqlCommand sqlCmd;
                    if (RoleName == "")
                        sqlCmd = new SqlCommand("SELECT RoleId FROM TBL_ROLES", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCommand("SELECT RoleId FROM TBL_ROLES WHERE RoleName=@roleName", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@roleName", RoleName ?? "");
                    }
                    sqlCn.Open();
                    SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        Role.Add((int)sqlDr["RoleId"]);
                    }
                    sqlCn.Close();
                }
                else
                {
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    SqlCeCommand sqlCmd;
                    if (RoleName == "")
                        sqlCmd = new SqlCeCommand("SELECT RoleId FROM TBL_ROLES", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCeCommand("SELECT RoleId FROM TBL_ROLES WHERE RoleName=@roleName", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@roleName", RoleName ?? "");
                    }
                    sqlCn.Open();
                    SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        Role.Add((int)sqlDr["RoleId"]);
                    }
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            // The result is empty after an error, so callers that index [0] then throw inside
            // their own try block.
            return Role;
        }

        /// <summary>
        /// Returns UserId values from TBL_USER: all ids for an empty name, otherwise those whose
        /// UserName equals username. AddUsers, DeleteDetails, EditUsers and the list and delete
        /// helpers take the first element, so a missing user makes them fail at that index.
        /// </summary>
        public List<int> GetUserId(string username)
        {
            List<int> User = new List<int>();
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    OracleCommand sqlCmd;
                    if (username == "")
                        sqlCmd = new OracleCommand("SELECT UserId FROM TBL_USER", sqlCn);
                    else
                    {
                        sqlCmd = new OracleCommand("SELECT UserId FROM TBL_USER WHERE UserName=:username", sqlCn);
                        sqlCmd.Parameters.Add("username", username ?? "");
                    }
                    sqlCn.Open();
                    OracleDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        // Same unboxing rule as GetRoleId: the UserId column must be read as a
                        // 32-bit integer.
                        User.Add((int)sqlDr["UserId"]);
                    }
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    SqlCommand sqlCmd;
                    if (username == "")
                        sqlCmd = new SqlCommand("SELECT UserId FROM TBL_USER", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCommand("SELECT UserId FROM TBL_USER WHERE UserName=@username", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    }
                    sqlCn.Open();
                    SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        User.Add((int)sqlDr["UserId"]);
                    }
                    sqlCn.Close();
                }
                else
                {
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    SqlCeCommand sqlCmd;
                    if (username == "")
                        sqlCmd = new SqlCeCommand("SELECT UserId FROM TBL_USER", sqlCn);
                    else
                    {
                        sqlCmd = new SqlCeCommand("SELECT UserId FROM TBL_USER WHERE UserName=@username", sqlCn);
                        sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    }
                    sqlCn.Open();
                    SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        User.Add((int)sqlDr["UserId"]);
                    }
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            // Empty after an error or for an unknown name; callers indexing [0] then raise their
            // own exception.
            return User;
        }

        /// <summary>
        /// Removes every TBL_USER_ROLES_FORMS row of the named user while keeping the TBL_USER row
        /// and its password hash. Unlike DeleteDetails, it does not delete the user even when no
        /// assignments are left. An unknown name throws at [0], and nothing is deleted. The result
        /// is true in every case.
        /// </summary>
        public Boolean TemperoryDeleteDetails(string username)
        {

            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    // The user id is the only filter, so assignments under all roles and forms go
                    // at once.
                    oleCmd = new OracleCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE UserId = '" + UId + "'", sqlCn);
                    sqlCn.Open();
                    int rows = oleCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE UserId = '" + UId + "'", sqlCn);
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCeCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE UserId = '" + UId + "'", sqlCn);
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Adds one assignment row linking an existing user to a role and FormName, like the second
        /// half of AddUsers but without inserting a user. Calling TemperoryDeleteDetails and then
        /// this method once per form and role pair replaces a user's assignments while keeping the
        /// user row. The result is true in every case.
        /// </summary>
        public Boolean EditUsers(string username, string password, string FormName, string RoleName, Boolean flg)
        {
            try
            {
                // Hashing comes before the branch, so a null password aborts the call before any
                // insert.
                String hashedPassword = CalculateMD5Hash(password);
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    // Both the user and the role must already exist; otherwise [0] throws, and no
                    // row is inserted.
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    // Adding a pair that is already assigned creates a second row, unless the
                    // database itself refuses it.
                    oleCmd = new OracleCommand("INSERT INTO TBL_USER_ROLES_FORMS (UserId, RoleId, FormName) VALUES ('" + UId + "', '" + RId + "', :formName)", sqlCn);
                    oleCmd.Parameters.Add("formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = oleCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    sqlCmd = new SqlCommand("INSERT INTO TBL_USER_ROLES_FORMS (UserId, RoleId, FormName) VALUES ('" + UId + "', '" + RId + "', @formName)", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    List<int> UserId = GetUserId(username);
                    List<int> RoleId = new List<int>();
                    RoleId = GetRoleId(RoleName);
                    int UId = Convert.ToInt32(UserId[0]);
                    int RId = Convert.ToInt32(RoleId[0]);
                    sqlCmd = new SqlCeCommand("INSERT INTO TBL_USER_ROLES_FORMS (UserId, RoleId, FormName) VALUES ('" + UId + "', '" + RId + "', @formName)", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@formName", FormName ?? "");
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Returns the user's assignments as "FormName-RoleName" strings; e.g. a row with form
        /// Reports under role BA becomes "Reports-BA". A '-' inside a form or role name makes the
        /// joined string ambiguous to split.
        /// </summary>
        public List<string> GetListDetails(string username)
        {
            List<string> List = new List<string>();
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    // The id lookup runs first. An unknown user throws at [0], so such a user
                    // yields an empty list together with a reported error, rather than an empty
                    // result with no message.
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    // The query filters by name through the joined TBL_USER row and has no ORDER
                    // BY, so the rows come back in no specified order.
                    oleCmd = new OracleCommand("SELECT TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId INNER JOIN TBL_USER ON TBL_USER.UserId=TBL_USER_ROLES_FORMS.UserId WHERE UserName = :username", sqlCn);
                    oleCmd.Parameters.Add("username", username ?? "");
                    sqlCn.Open();
                    OracleDataReader oleDr = oleCmd.ExecuteReader();
                    while (oleDr.Read())
                    {
                        List.Add((string)oleDr["FormName"]+"-"+(string)oleDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCommand("SELECT TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId INNER JOIN TBL_USER ON TBL_USER.UserId=TBL_USER_ROLES_FORMS.UserId WHERE UserName = @username", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    sqlCn.Open();
                    SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        List.Add((string)sqlDr["FormName"] + "-" + (string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCeCommand("SELECT TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId INNER JOIN TBL_USER ON TBL_USER.UserId=TBL_USER_ROLES_FORMS.UserId WHERE UserName = @username", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    sqlCn.Open();
                    SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        List.Add((string)sqlDr["FormName"] + "-" + (string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return List;
        }

        /// <summary>
        /// Checks a '|'-separated list of role names against UserAccessLev and returns true as soon
        /// as any one matches. For example, "Admin|BA" is true for a user with a BA entry and no
        /// Admin entry. Matching is exact and case-sensitive, and spaces are kept, so "Admin | BA"
        /// looks for "Admin " and " BA".
        /// </summary>
        public static Boolean CheckUserAccess(string accessLevel)
        {
            try
            {
                // A null accessLevel throws here and is reported, giving false. An empty string,
                // or two pipes in a row, yields an empty entry, which matches only an empty
                // RoleName.
                string[] acc = accessLevel.Split('|');
                for (int j = 0; j < acc.Length; j++)
                {
                    // Requested roles are tried in the order given, and each one rescans the whole
                    // assignment list.
                    foreach (UserDetails sel in UserAccessLev)
                    {
                        if (sel.RoleName == acc[j])
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            // Also returned when no requested role matches or UserAccessLev is empty.
            return false;
        }
        /// <summary>
        /// Same as GetListDetails but limited to rows whose role is named RA, so the result holds
        /// only "FormName-RA" strings. An unknown user fails at the [0] lookup and yields an empty
        /// list after the error is reported.
        /// </summary>
        public List<string> GetListRolesDetails(string username)
        {
            List<string> List = new List<string>();
            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    oleCmd = new OracleCommand("SELECT TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId INNER JOIN TBL_USER ON TBL_USER.UserId=TBL_USER_ROLES_FORMS.UserId WHERE UserName = :username and RoleName = 'RA'", sqlCn);
                    oleCmd.Parameters.Add("username", username ?? "");
                    sqlCn.Open();
                    OracleDataReader oleDr = oleCmd.ExecuteReader();
                    while (oleDr.Read())
                    {
                        List.Add((string)oleDr["FormName"] + "-" + (string)oleDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCommand("SELECT TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId INNER JOIN TBL_USER ON TBL_USER.UserId=TBL_USER_ROLES_FORMS.UserId WHERE UserName = @username and RoleName = 'RA'", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    sqlCn.Open();
                    SqlDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        List.Add((string)sqlDr["FormName"] + "-" + (string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCeCommand("SELECT TBL_ROLES.RoleName,TBL_USER_ROLES_FORMS.FormName FROM TBL_USER_ROLES_FORMS INNER JOIN TBL_ROLES ON TBL_USER_ROLES_FORMS.RoleId=TBL_ROLES.RoleId INNER JOIN TBL_USER ON TBL_USER.UserId=TBL_USER_ROLES_FORMS.UserId WHERE UserName = @username and RoleName = 'RA'", sqlCn);
                    sqlCmd.Parameters.AddWithValue("@username", username ?? "");
                    sqlCn.Open();
                    SqlCeDataReader sqlDr = sqlCmd.ExecuteReader();
                    while (sqlDr.Read())
                    {
                        List.Add((string)sqlDr["FormName"] + "-" + (string)sqlDr["RoleName"]);
                    }
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return List;
        }
        /// <summary>
        /// Removes the named user's TBL_USER_ROLES_FORMS rows whose RoleId is the fixed value 1003,
        /// leaving rows for every other role and the TBL_USER row in place. The value is matched
        /// against RoleId directly rather than looked up by name through GetRoleId. The result is
        /// true in every case; an unknown user throws at [0] and deletes nothing.
        /// </summary>
        public Boolean TemperoryDeleteRoleDetails(string username)
        {

            try
            {
                if (dbType1 == "Oracle")
                {
                    OracleCommand oleCmd;
                    OracleConnection sqlCn = new OracleConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    // Changing the role this targets means editing the literal in all three
                    // branches.
                    oleCmd = new OracleCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE UserId = '" + UId + "' and RoleId = '1003'", sqlCn);
                    sqlCn.Open();
                    int rows = oleCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else if (dbType1 == "SQL Server")
                {
                    SqlCommand sqlCmd;
                    SqlConnection sqlCn = new SqlConnection();
                    sqlCn.ConnectionString = connStr;
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE UserId = '" + UId + "' and RoleId = '1003'", sqlCn);
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
                else
                {
                    SqlCeCommand sqlCmd;
                    SqlCeConnection sqlCn = new SqlCeConnection(SdfConnStr);
                    List<int> UserId = GetUserId(username);
                    int UId = Convert.ToInt32(UserId[0]);
                    sqlCmd = new SqlCeCommand("DELETE FROM TBL_USER_ROLES_FORMS WHERE UserId = '" + UId + "' and RoleId = '1003'", sqlCn);
                    sqlCn.Open();
                    int rows = sqlCmd.ExecuteNonQuery();
                    sqlCn.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog err = new ErrorLog();
                err.Save(ex);
                MessageBox.Show(ex.Message);
            }
            return true;
        }
    }
}
