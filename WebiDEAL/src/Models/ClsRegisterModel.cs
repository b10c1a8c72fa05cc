namespace WebiDEAL.Models
{
    /// <summary>
    /// The registration page. FunPubRegister answers 1 (registered), -1 (invalid key) or -2 (outdated key).
    /// It is a licence check: no registration server can be reached from here, so every key is refused.
    /// </summary>
    public class ClsRegisterModel
    {
        public string PropPubStrRegisterVal { get; set; }
        public string PropPubStrMessage { get; set; }

        public int FunPubRegister(string ParamStrRegisterVal)
        {
            return -1;
        }
    }
}
