/*
 * Holds one code, key and value parameter sent with an instance request.
 */
namespace WebiDEAL.Models
{
    public class ClsParameters
    {
        public string PropPubStrCode { get; set; }

        public string PropPubStrKey { get; set; }

        public string PropPubStrValue { get; set; }
    }
}
