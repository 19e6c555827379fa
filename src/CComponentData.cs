using System.Collections.Generic;
using System.Data;
using System.IO;
using TorviroCommon.Common;

namespace DalviVik
{
    /// <summary>
    /// The loaded drawing list and the drawing notes that the windows share. The list is loaded when
    /// the data is made, so a failure to load reaches the command that opens the window.
    /// </summary>
    class CComponentData
    {
        public List<CDrawingMgr.TALSALIADrawingNoMes> m_aryDrawingMes = new CDrawingMgr().getAllDrawingData();

        public DataTable dtBimDrawingNotes = new DataTable("BimDrawingNotes");
        public DataTable dtBimDrawingNotesAll = new DataTable("BimDrawingNotes");

        /// <summary>
        /// Merges the current notes into all and writes all beside the active drawing, with its name
        /// and the extension .notes.xml.
        /// </summary>
        public void saveImageByAllDrawingDataGridAndNotes(DataTable dtAll, DataTable dtCurrent)
        {
            dtAll.Merge(dtCurrent);
            dtAll.WriteXml(Path.ChangeExtension(CmdUtility.GetSpecDocument().Name, ".notes.xml"));
        }
    }
}
