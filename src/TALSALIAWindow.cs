/*
 * Reads a bay window board's sizes from a JSON record, then draws its outline, one opening and a
 * title. The board's width is the sum of the left and right board widths, and the opening spans
 * the space between the two outer leaves. m_windowData keeps the whole record and drawOpening is
 * virtual. A derived class can therefore read more fields and draw the opening its own way, while
 * draw keeps the same order.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Bay window board with one opening
    /// </summary>
    public class TALSALIAWindow : TALSALIADrawingComponentBase
    {
        /// <summary>
        /// The record that getWindowData read.
        /// </summary>
        protected BayWindowTwoHoleData m_windowData;

        #region 尺寸数据
        protected double LBoardWidth;//左侧板宽度
        protected double RBoardWidth;//右侧板宽
        protected double BoardHeight;//副板高度
        protected double LeftOuterLeafWidth;//左侧外叶宽度
        protected double RightOuterLeafWidth;//右侧外叶宽
        protected double HoleButtomHeight;//窗户开孔距底部高度
        protected double HoleHeight;//窗户开孔高度
        #endregion

        #region 构件数量信息
        string m_strPCNo = "";
        List<CountData> m_aryPCcountData;//每栋数量
        string m_strWeight = "";//质量
        int m_intTotalCount = 0;//总数量
        string m_strVolume = "";//体积
        #endregion

        public virtual bool getWindowData(JObject objData)
        {
            m_windowData = CDrawingMgr.DeserializeJsonToObject<BayWindowTwoHoleData>(objData.ToString());
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            // Stops at the first size that fails and returns false, leaving the later fields as
            // they were.
            return parseSize(m_windowData.LBoardWidth, out LBoardWidth)
                && parseSize(m_windowData.RBoardWidth, out RBoardWidth)
                && parseSize(m_windowData.BoardHeight, out BoardHeight)
                && parseSize(m_windowData.LeftOuterLeafWidth, out LeftOuterLeafWidth)
                && parseSize(m_windowData.RightOuterLeafWidth, out RightOuterLeafWidth)
                && parseSize(m_windowData.HoleButtomHeight, out HoleButtomHeight)
                && parseSize(m_windowData.HoleHeight, out HoleHeight);
        }

        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            double dWidth = LBoardWidth + RBoardWidth;
            addRectangle(ptInsert, 0, 0, dWidth, BoardHeight);
            // Example: boards of 10 and 10 give a width of 20. Leaves of 2 and 3 put the opening
            // from x 2 to 17, and with HoleButtomHeight 1 and HoleHeight 5 it runs from y 1 to 6.
            drawOpening(ptInsert, LeftOuterLeafWidth, dWidth - RightOuterLeafWidth);
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }

        /// <summary>
        /// The window opening from dLeft to dRight.
        /// </summary>
        protected virtual void drawOpening(Point3d ptInsert, double dLeft, double dRight)
        {
            addRectangle(ptInsert, dLeft, HoleButtomHeight, dRight - dLeft, HoleHeight);
        }
    }
}
