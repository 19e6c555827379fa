using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json.Linq;
using System.Web;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;

namespace DalviVik
{
    /// <summary>
    /// Data record for one shear wall without outside board or hole; every value is a public
    /// property.
    /// </summary>
    public class ShearWall_NoOutsideNoHole
    {
        public string FamilyName { get; set; } //型式
        public string No { get; set; } //構件號
        public string Ismirrored { get; set; } //正反打
        public string ProductCode { get; set; } //產品代碼
        public double Volumn { get; set; } //體積
        public int TotalCount { get; set; } //一個工程的個數
        public List<CountData> BuildingCount { get; set; } // 每棟數量

        /// <summary>
        /// Sizes are strings here but doubles in TALSALIAShearWallNoOutsideNoHole under the same names,
        /// so copying them needs a parse or format step.
        /// </summary>
        public string BoardHeight { get; set; }//板高
        public string BoardWidth { get; set; }//板宽
        public string BoardThick { get; set; }//板厚
    }
    /// <summary>
    /// Shear Wall(not Outside Board, no hole
    /// </summary>
    public class TALSALIAShearWallNoOutsideNoHole : TALSALIADrawingComponentBase
    {
        #region ComponentData

        private int num_taotong = 0;//套筒数量
        private int num_1 = 0;
        private int num_4 = 0;
        private int num_6 = 0;//连结筋个数;
        private int num_6a = 0;

        /// <summary>
        /// Public, unlike the private talsaLiaUnderBoardUTypeTwo; the field shares its type's name,
        /// which C# allows.
        /// </summary>
        public TALSALIAOutsideBoardTwo TALSALIAOutsideBoardTwo;
        TALSALIAUnderBoardUTypeTwo talsaLiaUnderBoardUTypeTwo;
        Dictionary<string, string> dic_EmbeddedPartsInfo;//埋件数
        Dictionary<string, string> dic_RebarInfo;//配筋数
        #endregion

        #region 构件数量信息
        string m_strPCNo = "";
        List<CountData> m_aryPCcountData;//每栋数量
        string m_strWeight = "";//质量    
        int m_intTotalCount = 0;//总数量
        /// <summary>
        /// Volume is a string here but the double Volumn in ShearWall_NoOutsideNoHole.
        /// </summary>
        string m_strVolume = "";//体积
        #endregion

        #region 尺寸数据
        public double BoardHeight;//板高
        public double BoardWidth;//板宽
        public double BoardThick;//板厚
        #endregion

        public bool getShearWallNoOutsideNoHoleData(JObject objData)
        {
            ShearWall_NoOutsideNoHole data = CDrawingMgr.DeserializeJsonToObject<ShearWall_NoOutsideNoHole>(objData.ToString());
            readCountData(objData, out m_strPCNo, out m_aryPCcountData, out m_strWeight, out m_intTotalCount, out m_strVolume);
            return parseSize(data.BoardHeight, out BoardHeight)
                && parseSize(data.BoardWidth, out BoardWidth)
                && parseSize(data.BoardThick, out BoardThick);
        }

        /// <summary>
        /// The front, and beside it the section.
        /// </summary>
        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            addRectangle(ptInsert, 0, 0, BoardWidth, BoardHeight);
            addRectangle(ptInsert, BoardWidth + c_dViewGap, 0, BoardWidth, BoardThick);
            drawTitle(ptInsert, generalSettings, strDrawingNoFront + m_strPCNo, m_intTotalCount, m_strVolume, m_strWeight);
        }
    }

}
