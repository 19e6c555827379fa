using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Drawing component for the U-shaped board. Its dimensions are doubles, while
    /// BayUnderBoardData_U carries the same values as strings, so they must be converted when
    /// copied across.
    /// </summary>
    public class TALSALIAUnderBoardUTypeOne : TALSALIADrawingComponentBase
    {

        /// <summary>
        /// 横ボード高さ
        /// </summary>
        private double horiBoardHeight;

        /// <summary>
        /// 横ボード幅
        /// </summary>
        private double horiBoardWidth;

        /// <summary>
        /// 横ボード厚
        /// </summary>
        private double horiBoardThick;

        /// <summary>
        /// 切妻側壁ボード幅
        /// </summary>
        private double sideBoardWidth;

        /// <summary>
        /// 切妻側壁ボード厚
        /// </summary>
        private double sideBoardThick;

        /// <summary>
        /// Unlike the other dimensions, this has no matching property in BayUnderBoardData_U.
        /// </summary>
        private double sideBoardTilt;

        /// <summary>
        /// 幅部材幅
        /// </summary>
        private double upperBoardWidth;

        /// <summary>
        /// 幅部材厚
        /// </summary>
        private double upperBoardThick;

        /// <summary>
        /// 天井幅部材
        /// </summary>
        private double upperBoardHeight;

        /// <summary>
        /// 幅部材幅
        /// </summary>
        private double lowerBoardWidth;

        /// <summary>
        /// 幅部材厚
        /// </summary>
        private double lowerBoardThick;

        /// <summary>
        /// 幅部材高さ
        /// </summary>
        private double lowerBoardHeight;

        /// <summary>
        /// ビーム類天井幅部材
        /// </summary>
        private double midBeamHeight;

        /// <summary>
        /// ビーム類幅
        /// </summary>
        private double midBeamWidth;

        /// <summary>
        /// ビーム類高さ
        /// </summary>
        private double sideBeamHeight;

        /// <summary>
        /// ビーム類幅
        /// </summary>
        private double sideBeamWidth;

        private string m_strPCNo;

        /// <summary>
        /// Null until assigned. It is the same CountData list type as
        /// BayUnderBoardData_U.BuildingCount.
        /// </summary>
        private List<CountData> m_aryPCcountData;

        private string m_strWeight;

        private int m_intTotalCount;

        private string m_strVolume;

        /// <summary>
        /// Null until assigned, like every reference field here.
        /// </summary>
        private TALSALIAUnderBoardUTypeTwo talsaLiaUnderBoardUTypeTwo;

        /// <summary>
        /// The ends that carry a side board: the left one here, both in type two, none in type none.
        /// </summary>
        protected bool m_bLeftSideBoard = true;
        protected bool m_bRightSideBoard = false;

        public bool getUnderBoardUTypeData(JObject objData)
        {
            BayUnderBoardData_U data = CDrawingMgr.DeserializeJsonToObject<BayUnderBoardData_U>(objData.ToString());
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            return parseSize(data.HoriBoardWidth, out horiBoardWidth)
                && parseSize(data.HoriBoardThick, out horiBoardThick)
                && (!m_bLeftSideBoard && !m_bRightSideBoard
                    || parseSize(data.SideBoardWidth, out sideBoardWidth) && parseSize(data.SideBoardThick, out sideBoardThick));
        }

        /// <summary>
        /// The plan: the horizontal board, with a side board standing SideBoardWidth deep at each
        /// end that carries one.
        /// </summary>
        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            List<double> aryXY = new List<double> { 0, 0, horiBoardWidth, 0 };
            if (m_bRightSideBoard)
                aryXY.AddRange(new[] { horiBoardWidth, sideBoardWidth, horiBoardWidth - sideBoardThick, sideBoardWidth,
                    horiBoardWidth - sideBoardThick, horiBoardThick });
            else
                aryXY.AddRange(new[] { horiBoardWidth, horiBoardThick });
            if (m_bLeftSideBoard)
                aryXY.AddRange(new[] { sideBoardThick, horiBoardThick, sideBoardThick, sideBoardWidth, 0, sideBoardWidth });
            else
                aryXY.AddRange(new[] { 0, horiBoardThick });
            addClosedPolyline(ptInsert, aryXY.ToArray());
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }
    }
}
