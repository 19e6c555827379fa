/*
 * Reads the horizontal board's width and height from a JSON record and draws them as a single
 * rectangle at the insertion point, followed by the title.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Bay window under-board: the front of its horizontal board
    /// </summary>
    public class TALSALIAUnderBoard : TALSALIADrawingComponentBase
    {
        #region 尺寸数据
        double HoriBoardWidth;//横ボード幅
        double HoriBoardHeight;//横ボード高さ
        #endregion

        #region 构件数量信息
        string m_strPCNo = "";
        List<CountData> m_aryPCcountData;//每栋数量
        string m_strWeight = "";//质量
        int m_intTotalCount = 0;//总数量
        string m_strVolume = "";//体积
        #endregion

        public bool getUnderBoardData(JObject objData)
        {
            BayUnderBoardData_U data = CDrawingMgr.DeserializeJsonToObject<BayUnderBoardData_U>(objData.ToString());
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            // Returns false at the first size that fails to parse; the count details read just
            // before stay filled either way.
            return parseSize(data.HoriBoardWidth, out HoriBoardWidth)
                && parseSize(data.HoriBoardHeight, out HoriBoardHeight);
        }

        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            addRectangle(ptInsert, 0, 0, HoriBoardWidth, HoriBoardHeight);
            // The drawing number is the prefix passed in followed by the part number, so "F-" and
            // "N1" give "F-N1".
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }
    }
}
