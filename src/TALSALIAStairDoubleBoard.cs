using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Double-board stair; drawn as TALSALIAStairSingleBeam draws
    /// </summary>
    public class TALSALIAStairDoubleBoard : TALSALIAStairSingleBeam
    {
        public bool getStairDoubleBoardData(JObject objData)
        {
            return getStairSingleBeamData(objData);
        }
    }
}
