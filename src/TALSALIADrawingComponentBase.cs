#region Using directives

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System.Windows.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.AutoCAD.EditorInput;

#endregion Using directives

namespace DalviVik
{
    public class TALSALIADrawingComponentBase
    {
        /// <summary>
        /// Does nothing by itself. A drawing happens only where a derived class overrides this
        /// method.
        /// </summary>
        public virtual void drawByJson(string strData, Point3d position, GeneralSettings generalSettings, string strDrawingNoFront)
        {
        }
    }
}
