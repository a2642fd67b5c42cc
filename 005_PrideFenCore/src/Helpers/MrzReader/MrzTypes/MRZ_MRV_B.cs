namespace PrideFen.Core.Helpers.MrzReader.MrzTypes
{
    /// <summary>
    /// ICAO 9303 MRV-B visa: the MRV-A layout on two lines of 36, optional data (28-36).
    /// </summary>
    public class MRZ_MRV_B : MRZ_MRV_A
    {
        public MRZ_MRV_B() : base(MrzFormat.MRV_B, 36)
        {
        }
    }
}
