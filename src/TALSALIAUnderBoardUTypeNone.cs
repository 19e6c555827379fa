/*
 * Draws the U-shaped under-board through the inherited reader and drawer, with m_bLeftSideBoard
 * cleared in the constructor before any data is read.
 */
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// U-shaped under-board with no side board
    /// </summary>
    public class TALSALIAUnderBoardUTypeNone : TALSALIAUnderBoardUTypeOne
    {
        public TALSALIAUnderBoardUTypeNone()
        {
            m_bLeftSideBoard = false;
        }

        public bool getUnderBoardUTypeNoneData(JObject objData)
        {
            return getUnderBoardUTypeData(objData);
        }
    }
}
