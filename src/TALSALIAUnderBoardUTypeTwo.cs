using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// U-shaped under-board with a side board at both ends
    /// </summary>
    public class TALSALIAUnderBoardUTypeTwo : TALSALIAUnderBoardUTypeOne
    {
        public TALSALIAUnderBoardUTypeTwo()
        {
            m_bRightSideBoard = true;
        }

        public bool getUnderBoardUTypeTwoData(JObject objData)
        {
            return getUnderBoardUTypeData(objData);
        }
    }
}
