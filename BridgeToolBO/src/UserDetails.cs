namespace BridgeTool.BO
{
    /// <summary>
    /// One user's name, MD5 password hash, role and form, as loginBO reads them.
    /// </summary>
    public class UserDetails
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string RoleName { get; set; }
        public string FormName { get; set; }
    }
}
