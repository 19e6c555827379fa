using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Single-board stair; drawn as TALSALIAStairSingleBeam draws
    /// </summary>
    public class TALSALIAStairSingleBoard : TALSALIAStairSingleBeam
    {
        public bool getStairSingleBoardData(JObject objData)
        {
            return getStairSingleBeamData(objData);
        }
    }
}
