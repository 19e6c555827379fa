using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;

namespace DalviVik
{
    /// <summary>
    /// 二连窗: the bay window board whose opening the middle rib splits in two
    /// </summary>
    public class TALSALIAWindowTwoHole : TALSALIAWindow
    {
        double MidRibThick;//中肋板厚度

        public override bool getWindowData(JObject objData)
        {
            return base.getWindowData(objData) && parseSize(m_windowData.MidRibThick, out MidRibThick);
        }

        /// <summary>
        /// The middle rib, centred at LBoardWidth, splits the opening.
        /// </summary>
        protected override void drawOpening(Point3d ptInsert, double dLeft, double dRight)
        {
            base.drawOpening(ptInsert, dLeft, LBoardWidth - MidRibThick / 2);
            base.drawOpening(ptInsert, LBoardWidth + MidRibThick / 2, dRight);
        }
    }
}
