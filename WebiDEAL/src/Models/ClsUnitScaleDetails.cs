namespace WebiDEAL.Models
{
    /// <summary>
    /// One unit of UnitsDetail.xml: a plain measure (UnitDetail) or a Numerator/Denominator pair.
    /// </summary>
    public class ClsUnitScaleDetails
    {
        public string PropPubUnitsId { get; set; }
        public string PropPubUnitType { get; set; }
        public string PropPubUnitDetail { get; set; }
        public string PropPubNumerator { get; set; }
        public string PropPubDenominator { get; set; }
    }
}
