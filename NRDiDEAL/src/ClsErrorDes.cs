namespace WebiDEAL.ViewModels
{
    /// <summary>
    /// One finding of the staging validation: the column and value it concerns, the row (0 for a group or balance
    /// finding), its text and whether it is fatal (F) or not (NF).
    /// </summary>
    public class ClsErrorDes
    {
        public enum errortype { F, NF }

        public string ErrorColumn { get; set; }
        public string ErrorValue { get; set; }
        public string ErrorDesc { get; set; }
        public int RowNo { get; set; }
        public errortype ErrorType { get; set; }
    }
}
