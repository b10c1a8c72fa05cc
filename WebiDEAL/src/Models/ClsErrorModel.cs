/*
 * Carries one error message string through its Error property.
 */
using System.Web;

namespace WebiDEAL.Models
{
    public class ClsErrorModel
    {
        private string Err;
        public string Error { get => Err; set => Err = value; }
    }
}
