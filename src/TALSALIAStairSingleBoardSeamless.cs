using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Seamless single-board stair; drawn as TALSALIAStairSingleBeam draws
    /// </summary>
    public class TALSALIAStairSingleBoardSeamless : TALSALIAStairSingleBeam
    {
        public bool getStairSingleBoardSeamlessData(JObject objData)
        {
            return getStairSingleBeamData(objData);
        }
    }
}
