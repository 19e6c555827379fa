using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// Data record for one notched beam; every value is a public property.
    /// </summary>
    public class Seam_Notch
    {
        public string FamilyName { get; set; } //型式
        public string No { get; set; } //構件號
        public string Ismirrored { get; set; } //正反打
        public string ProductCode { get; set; } //產品代碼
        public double Volumn { get; set; } //體積
        public int TotalCount { get; set; } //一個工程的個數
        public List<CountData> BuildingCount { get; set; } // 每棟數量

        /// <summary>
        /// Sizes are strings here but doubles in TALSALIABeam_Notch under the same names, so copying
        /// them needs a parse or format step.
        /// </summary>
        public string BeamLength { get; set; }//梁长
        public string BeamHeight { get; set; }//梁高
        public string BeamWidth { get; set; }//梁宽

        public string NotchDepth { get; set; }//Notch长
        public string NotchThick { get; set; }//Notch高
    }

    /// <summary>
    /// 梁Notch
    /// </summary>
    public class TALSALIABeam_Notch : TALSALIADrawingComponentBase
    {
        Dictionary<string, string> dic_RebarInfo;//配筋数

        TALSALIAUnderBoardUTypeTwo talsaLiaUnderBoardUTypeTwo;
        TALSALIAOutsideBoardTwo talsaLiaOutsideBoardTwo;

        #region ComponentData
        public double BeamLength;//梁长
        public double BeamHeight;//梁高
        public double BeamWidth;//梁宽

        public double NotchDepth;//Notch长
        public double NotchThick;//Notch高

        /// <summary>
        /// Offset of 50 for dimension lines; Seam_Notch holds no matching value.
        /// </summary>
        double length = 50;//尺寸线偏移长度

        int num3 = 0;//梁内组合筋数量

        #endregion

        #region 构件数量信息
        string m_strPCNo = "";
        List<CountData> m_aryPCcountData;//每栋数量
        string m_strWeight = "";//质量    
        int m_intTotalCount = 0;//总数量
        /// <summary>
        /// Volume is a string here but the double Volumn in Seam_Notch.
        /// </summary>
        string m_strVolume = "";//体积
        #endregion

        public bool getBeamNotchData(JObject objData)
        {
            Seam_Notch data = CDrawingMgr.DeserializeJsonToObject<Seam_Notch>(objData.ToString());
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            return parseSize(data.BeamLength, out BeamLength)
                && parseSize(data.BeamHeight, out BeamHeight)
                && parseSize(data.BeamWidth, out BeamWidth)
                && parseSize(data.NotchDepth, out NotchDepth)
                && parseSize(data.NotchThick, out NotchThick);
        }

        /// <summary>
        /// The front with the notch cut from its top at the right end, and beside it the section.
        /// </summary>
        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            addRectangle(ptInsert, 0, 0, BeamLength, BeamHeight);
            addRectangle(ptInsert, BeamLength - NotchDepth, BeamHeight - NotchThick, NotchDepth, NotchThick);
            addRectangle(ptInsert, BeamLength + c_dViewGap, 0, BeamWidth, BeamHeight);
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }
    }
}
