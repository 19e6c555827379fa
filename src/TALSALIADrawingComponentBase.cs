#region Using directives

using Autodesk.AutoCAD.Runtime;
using System.Windows.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.AutoCAD.EditorInput;
using System.Collections.Generic;
using System.Linq;
using TorviroCommon.Common;

#endregion Using directives

namespace DalviVik
{
    public class TALSALIADrawingComponentBase
    {
        /// <summary>
        /// The gap between two views of a part.
        /// </summary>
        protected const double c_dViewGap = 500;

        /// <summary>
        /// The height of the title's texts, and the step from one title line to the next.
        /// </summary>
        const double c_dTextHeight = 100;
        const double c_dTitleLineStep = 250;

        /// <summary>
        /// Does nothing by itself. A drawing happens only where a derived class overrides this
        /// method.
        /// </summary>
        public virtual void drawByJson(string strData, Point3d position, GeneralSettings generalSettings, string strDrawingNoFront)
        {
        }

        /// <summary>
        /// Reads the part's count data from its DRAWINGDATA object, under the names of the data
        /// records' properties.
        /// </summary>
        protected static void readCountData(JObject objData, out string strPCNo, out List<CountData> aryPCcountData,
            out string strWeight, out int intTotalCount, out string strVolume)
        {
            strPCNo = (string)objData["No"];
            aryPCcountData = objData["BuildingCount"]?.ToObject<List<CountData>>();
            strWeight = (string)objData["Weight"];
            intTotalCount = (int?)objData["TotalCount"] ?? 0;
            strVolume = (string)objData["Volumn"];
        }

        /// <summary>
        /// Parses a size held as text; false when it is missing or not a number.
        /// </summary>
        protected static bool parseSize(string strSize, out double dSize)
        {
            return double.TryParse(strSize, out dSize);
        }

        /// <summary>
        /// Adds a closed polyline to the current space of the active drawing, through the corners
        /// given as x, y pairs from ptOrigin.
        /// </summary>
        protected static void addClosedPolyline(Point3d ptOrigin, params double[] aryXY)
        {
            Polyline polyline = new Polyline();
            for (int i = 0; i < aryXY.Length / 2; i++)
                polyline.AddVertexAt(i, new Point2d(ptOrigin.X + aryXY[2 * i], ptOrigin.Y + aryXY[2 * i + 1]), 0, 0, 0);
            polyline.Closed = true;
            CmdUtility.GetSpecDocument().Database.AddEntity(polyline);
        }

        /// <summary>
        /// Adds a rectangle, dWidth by dHeight, whose lower left corner lies dX, dY from ptOrigin.
        /// </summary>
        protected static void addRectangle(Point3d ptOrigin, double dX, double dY, double dWidth, double dHeight)
        {
            addClosedPolyline(ptOrigin, dX, dY, dX + dWidth, dY, dX + dWidth, dY + dHeight, dX, dY + dHeight);
        }

        /// <summary>
        /// Writes the part's title under ptBottom, a line each: the drawing number, the count,
        /// volume and weight, and every general setting that is not empty.
        /// </summary>
        protected static void drawTitle(Point3d ptBottom, GeneralSettings generalSettings, string strDrawingNo,
            int nCount, string strVolume, string strWeight)
        {
            List<string> aryLine = new List<string> { strDrawingNo, $"数量:{nCount} 体积:{strVolume} 重量:{strWeight}" };
            aryLine.AddRange(typeof(GeneralSettings).GetProperties()
                .Select(p => (string)p.GetValue(generalSettings)).Where(s => !string.IsNullOrEmpty(s)));

            Database db = CmdUtility.GetSpecDocument().Database;
            for (int i = 0; i < aryLine.Count; i++)
            {
                DBText text = new DBText();
                text.Position = new Point3d(ptBottom.X, ptBottom.Y - c_dTitleLineStep * (i + 1), ptBottom.Z);
                text.Height = c_dTextHeight;
                text.TextString = aryLine[i];
                db.AddEntity(text);
            }
        }
    }
}
