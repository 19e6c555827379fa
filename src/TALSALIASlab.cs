/*
 * Reads a slab's width, length and thickness from a JSON record, then draws the plan, a section
 * beside it and the title; getSlabData must succeed before draw.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// 楼板: the plan and, beside it, the section
    /// </summary>
    public class TALSALIASlab : TALSALIADrawingComponentBase
    {
        #region 尺寸数据
        double BoardWidth;//板宽
        double BoardHeight;//板长
        double BoardThick;//板厚
        #endregion

        #region 构件数量信息
        string m_strPCNo = "";
        List<CountData> m_aryPCcountData;//每栋数量
        string m_strWeight = "";//质量
        int m_intTotalCount = 0;//总数量
        string m_strVolume = "";//体积
        #endregion

        public bool getSlabData(JObject objData)
        {
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            // Sizes are read straight from the record by key rather than through a typed record. A
            // missing key gives a null string, and the tests expect such a part not to be drawn.
            return parseSize((string)objData["BoardWidth"], out BoardWidth)
                && parseSize((string)objData["BoardHeight"], out BoardHeight)
                && parseSize((string)objData["BoardThick"], out BoardThick);
        }

        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            addRectangle(ptInsert, 0, 0, BoardWidth, BoardHeight);
            // The section starts BoardWidth plus c_dViewGap to the right of the plan (x 510 for a
            // slab 10 wide in the tests) and is width by thickness.
            addRectangle(ptInsert, BoardWidth + c_dViewGap, 0, BoardWidth, BoardThick);
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }
    }
}
