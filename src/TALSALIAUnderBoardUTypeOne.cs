using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using TorviroCommon;
using System.Collections.Generic;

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
    }
}
