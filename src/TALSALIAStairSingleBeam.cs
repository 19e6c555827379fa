/*
 * Reads a single-beam stair's step count, tread depth, riser height and base thickness from a JSON
 * object, then draws its side view as one closed polyline with a title block below it.
 * getStairSingleBeamData must run before draw, since draw reads only the fields that method fills;
 * otherwise the sizes stay zero and the title strings stay null. Most other size and rebar fields
 * are declared here but are not read by either method.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace DalviVik
{
    public class TALSALIAStairSingleBeam : TALSALIADrawingComponentBase
    {
        private double YLTHigh;

        //台階左右寸法(POLY線長さ)
        private double YLTWidth;

        private double TB_Depth;

        //踏面数量（雛段）
        private double TB_Amount;

        //踏面厚さ
        private double TB_Thick;

        //底辺厚さ=踊り場厚さ
        private double B_T;

        //D部寸法（下）
        private double D_L;

        //U部寸法（下）
        private double U_L;

        //U部厚さ
        private double U_T;

        //D部厚さ
        private double D_T;

        //上踏面横寸法
        private double TL_B;

        //上踏面縦寸法
        private double TL_H;

        //U部分横寸法
        private double UL_B;

        //U部分縦寸法
        private double UL_H;

        //D部分横寸法
        private double DL_B;

        //D部分縦寸法
        private double DL_H;

        //蹴上げ
        private double TB_High;

        //踏面長さ
        private double YLTLength;

        //鉄筋
        private double Rebar1;
        private double Rebar1_C;
        private double Rebar3;
        private double Rebar3_C;
        private double Rebar8;
        private double Rebar8_Gap;
        private double Rebar2;
        private double Rebar4;
        private double Rebar5;
        private double ReBar5_Gap;
        private double Rebar6;
        private double Rebar7;
        private double ReBar7_Gap;
        private double Rebar10;
        private double ReBar10_Gap;
        private double Rebar11;
        private double Rebar12;
        private double Rebar13;

        //穴径
        private double hole;

        //穴間ピッチ
        private double hole_dis;

        //穴位置
        private double D_position;

        private double U_position;

        //穴寸法
        private double[] DB_dis;

        private double DM_dis;
        private double UU;
        private double DD;
        private double TL_L;
        private double UB;
        private double DB;

        //鉄筋位置
        //主筋
        private double RL10_1;
        private double RL10_2;
        private double RL10_3;
        private double RL10A_1;
        private double RL10A_2;
        private double RL10A_3;
        private double RD11;
        private double RL1_2;
        private double RL1_3;

        //補強筋
        private double RL2_2;

        private double RL3_1;
        private double RL3_2;
        private double RL4_2;

        //吊り金物補強筋
        private double RD8;

        private double RD8A;
        private double RD5;
        private double RD5A;
        private double RD6;
        private double RD6A;
        private double RD7;
        private double RD7A;
        private double RD10;
        private double RL12_1;
        private double RL12_2;

        //部材名、名称
        private string strPCNo;

        private string strWeight;

        private int intTotalCount;

        //各PCの材料情報
        private List<CountData> aryPCcountData;

        /// <summary>
        /// Returns false when any of the four sizes fails to parse; the part number, weight, count
        /// and material list are read first, whether or not the sizes parse.
        /// </summary>
        public bool getStairSingleBeamData(JObject objData)
        {
            // The fifth output of readCountData is discarded.
            readCountData(objData, out strPCNo, out aryPCcountData, out strWeight, out intTotalCount, out _);
            // The && chain stops at the first failed parse, so later sizes are not read and keep
            // their earlier values.
            return parseSize((string)objData["TB_Amount"], out TB_Amount)
                && parseSize((string)objData["TB_Depth"], out TB_Depth)
                && parseSize((string)objData["TB_High"], out TB_High)
                && parseSize((string)objData["B_T"], out B_T);
        }

        /// <summary>
        /// The side view: the steps up from ptInsert, closed by the soffit, B_T below the line from
        /// the first riser's foot to the last tread's end.
        /// </summary>
        public void draw(Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            // The cast truncates, so a step count of 3.7 draws 3 steps.
            int nAmount = (int)TB_Amount;
            // A flat list of alternating x, y offsets from ptInsert, starting at the first riser's
            // foot.
            List<double> aryXY = new List<double> { 0, 0 };
            for (int i = 1; i <= nAmount; i++)
                aryXY.AddRange(new[] { (i - 1) * TB_Depth, i * TB_High, i * TB_Depth, i * TB_High });
            // With 2 steps and B_T 150, this adds (500,210) under the last tread and (0,-150)
            // under the start; closing the polyline joins that point back to (0,0).
            aryXY.AddRange(new[] { nAmount * TB_Depth, nAmount * TB_High - B_T, 0, -B_T });
            addClosedPolyline(ptInsert, aryXY.ToArray());
            // The title sits B_T below ptInsert, level with the soffit's lowest corner, and its
            // drawing number is strDrawingNoFront followed by the part number.
            drawTitle(new Point3d(ptInsert.X, ptInsert.Y - B_T, ptInsert.Z), generalSettings,
                strDrawingNoFront + strPCNo, intTotalCount, "", strWeight);
        }
    }
}
