/*
 * Reads a board's sizes and count details from a JSON record, then draws the board outline, a left
 * and a right rectangular opening, and a title. getOutsideBoardTwoData must run first and return
 * true, because draw only uses the fields it fills. The count details are read before any size, so
 * they are filled even when a size fails.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Bay outside board with a left and a right opening
    /// </summary>
    public class TALSALIAOutsideBoardTwo : TALSALIADrawingComponentBase
    {
        #region 尺寸数据
        double BoardHeight;//板高
        double BoardWidth;//板宽
        double LeftHoleHeight;//左窗口高
        double LeftHoleWidth;//左窗口宽
        double LeftHoleBottomHeight;//左窗口底部高度
        double LeftHoleLeftSideLength;//左窗口距离左边距离
        double RightHoleHeight;//右窗口高
        double RightHoleWidth;//右窗口宽
        double RightHoleBottomHeight;//右窗口底部高度
        double RightHoleRightSideLength;//右窗口距离右边距离
        #endregion

        #region 构件数量信息
        string m_strPCNo = "";
        List<CountData> m_aryPCcountData;//每栋数量
        string m_strWeight = "";//质量
        int m_intTotalCount = 0;//总数量
        string m_strVolume = "";//体积
        #endregion

        public bool getOutsideBoardTwoData(JObject objData)
        {
            // The record is turned back into JSON text and deserialized into the typed record,
            // whose sizes parseSize then converts one by one.
            BayOutsideData_TwoHole data = CDrawingMgr.DeserializeJsonToObject<BayOutsideData_TwoHole>(objData.ToString());
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            // The && chain stops at the first size that fails, so the fields after it keep their
            // old values and the method returns false.
            return parseSize(data.BoardHeight, out BoardHeight)
                && parseSize(data.BoardWidth, out BoardWidth)
                && parseSize(data.LeftHoleHeight, out LeftHoleHeight)
                && parseSize(data.LeftHoleWidth, out LeftHoleWidth)
                && parseSize(data.LeftHoleBottomHeight, out LeftHoleBottomHeight)
                && parseSize(data.LeftHoleLeftSideLength, out LeftHoleLeftSideLength)
                && parseSize(data.RightHoleHeight, out RightHoleHeight)
                && parseSize(data.RightHoleWidth, out RightHoleWidth)
                && parseSize(data.RightHoleBottomHeight, out RightHoleBottomHeight)
                && parseSize(data.RightHoleRightSideLength, out RightHoleRightSideLength);
        }

        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            addRectangle(ptInsert, 0, 0, BoardWidth, BoardHeight);
            addRectangle(ptInsert, LeftHoleLeftSideLength, LeftHoleBottomHeight, LeftHoleWidth, LeftHoleHeight);
            // The right opening is measured from the right edge. A board 20 wide with a 3-wide
            // opening set 1 from the right starts it at x = 20 - 1 - 3 = 16.
            addRectangle(ptInsert, BoardWidth - RightHoleRightSideLength - RightHoleWidth, RightHoleBottomHeight,
                RightHoleWidth, RightHoleHeight);
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }
    }
}
