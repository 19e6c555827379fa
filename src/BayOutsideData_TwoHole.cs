/*
 * Holds one part's data as settable properties with no logic of its own: identity text, volume and
 * weight as numbers, a total count, a list of CountData, and every board and hole size as text.
 * The public parameterless constructor lets a serializer such as Json.NET create the object and
 * fill the properties by name. No, BuildingCount, Weight, TotalCount and Volumn are the same names
 * that readCountData looks up in the part data.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DalviVik
{
    public class BayOutsideData_TwoHole
    {
        public string FamilyName { set; get; }// 族名
        public string No { set; get; }// 图号
        public string Ismirrored { set; get; } // 图规格编号 
        public string ProductCode { set; get; }// 产品号
        public double Volumn { set; get; }// 体积
        public double Weight { set; get; }// 重量
        public int TotalCount { set; get; }// 个数
        public List<CountData> BuildingCount { set; get; }// 个数
        public string BoardHeight { set; get; }// 板高
        public string BoardWidth { set; get; }// 板宽
        public string BoardThick { set; get; }// 板厚
        public string LeftHoleHeight { set; get; }// 左窗口高
        public string LeftHoleWidth { set; get; }// 左窗口宽
        public string LeftHoleBottomHeight { set; get; }// 左窗口底部高度
        public string LeftHoleLeftSideLength { set; get; }// 左窗口距离左边距离
        public string RightHoleHeight { set; get; }// 右窗口高
        public string RightHoleWidth { set; get; }// 右窗口宽
        public string RightHoleBottomHeight { set; get; }// 右窗口底部高度
        public string RightHoleRightSideLength { set; get; }// 右窗口距离右边距离
        public string LeftCornerBoardWide { set; get; }// 左边板宽度
        public string RightCornerBoardWide { set; get; }// 右边板宽度

        public BayOutsideData_TwoHole() { }
    }
}
