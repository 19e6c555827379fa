/*
 * Holds the rebar, insert-rebar hole and lifting-point values of one part, each kept as a plain
 * string with no parsing or checks.
 */
namespace DalviVik
{
    public class RebarAndyumaijianData_SF
    {
        public string UpperVertRebar { get; set; }
        public string LowerVertRebar { get; set; }
        public string DistributedRebar { get; set; }
        public string InsertRebarHoleDiameter { get; set; }
        public string InsertRebarHoleDistance { get; set; }
        public string LowerLiftingPointStepNo { get; set; }
        public string UpperrLiftingPointStepNo { get; set; }
        /// <summary>
        /// Both lifting-point distances are stored as text like every other value here.
        /// </summary>
        public string LiftingPointDistanceToSide { get; set; }
        public string LiftingPointDistanceToLadder { get; set; }
    }
}
