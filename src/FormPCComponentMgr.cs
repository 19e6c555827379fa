/*
 * Shows the shared list of drawing entries in a check-box DataGrid and, on OK, asks for an
 * insertion point in AutoCAD and has CDrawingMgr draw each ticked entry in turn. The active list
 * is the same list object held in the shared component data, so ticking rows changes IsSelected on
 * those shared entries. Check boxes are found inside the rows the grid generates, through the
 * column's cell template, and setObjDataByDataGrid copies their state into the entries. While
 * drawing, the form switches the working directory and locks the document, then undoes both, saves
 * images and notes, and closes. Closing clears BIMWindow.pcform and calls BIMWindow.Reset.
 * GeneralSettings holds header and footer text, and PCComponentForm only builds its controls.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TorviroCommon.Controls;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace DalviVik
{
    /// <summary>
    /// PCComponentForm2.xaml 的交互逻辑
    /// </summary>
    public partial class PCComponentForm2 : System.Windows.Window
    {
        double distance;
        /// <summary>
        /// Each form has its own drawing manager; btn_ok_Click passes every ticked entry to it.
        /// </summary>
        CDrawingMgr drawingMgr = new CDrawingMgr();

        /// <summary>
        /// After a header click this holds the opposite of the header box's new state.
        /// </summary>
        bool m_bHeaderChecked = true;
        bool m_bIsChildTreeView;
        /// <summary>
        /// This is read when the field is initialised, so the form sees whatever list the shared
        /// data holds at construction. The reference is stored, not a copy.
        /// </summary>
        List<CDrawingMgr.TALSALIADrawingNoMes> m_aryDrawingDataAll = BIMWindow.g_CComponentData.m_aryDrawingMes;
        /// <summary>
        /// The constructor sets this to the same list, and the grid is bound to it, so grid row i
        /// and element i are the same entry.
        /// </summary>
        List<CDrawingMgr.TALSALIADrawingNoMes> m_aryDrawingDataActive;

        /// <summary>
        /// These statics belong to the type, not to a form instance, so every form instance and
        /// outside code share one value each.
        /// </summary>
        public static bool m_bHasMubantu1;
        public static bool m_bHasMubantu2;
        public static bool m_bHasPeijintu1;
        public static bool m_bHasMubantu1UB;
        public static bool m_bHasMubantu2UB;
        public static bool m_bHasPeijintu1UB;
        public static bool isShowTemplate1UnderBoardUType;
        public static bool isShowTemplate2UnderBoardUType;
        public static bool isAllotRebarUnderBoardUType;
        public static bool isAllotRebarOutsideBoard_2;
        public static bool isShowTemplate1OutsideBoard_2;
        public static bool isShowTemplate2OutsideBoard_2;
        public static bool isAllotRebarShearWall_noOutNoHole;
        public static bool isShowTemplate1ShearWall_noOutNoHole;
        public static bool isShowTemplate2ShearWall_noOutNoHole;
        public static double standardHeight;
        public static double buttomOffset;
        public static string bottomChamferingType;
        public static double m_dButtomOffset;
        public static double m_dFloorHeight;
        public static List<Tuple<string, bool, bool>> m_aryBayWindowCastInConcreteData;
        public static List<Tuple<string, bool, bool>> m_aryBayUnderBoardExtendRebarData;
        public static WindowType m_enumWindowType;

        List<string> m_aryWindowsStyle;
        List<string> m_arybottomStructure;
        static bool s_bChamfer;

        #region 新界面
        public PCComponentForm2()
        {
            InitializeComponent();
            // The active list and the full list are one object from here on.
            m_aryDrawingDataActive = m_aryDrawingDataAll;
            this.dg_myDatagrid.ItemsSource = m_aryDrawingDataActive;
        }
        #endregion

        #region all tab中data grid的操作相关实现
        /// <summary>
        /// Rows are matched to m_aryDrawingDataActive by index, so the grid must list the active
        /// items in the same order.
        /// </summary>
        private void setObjDataByDataGrid()
        {
            // The loop runs up to the grid's item count but indexes the active list; the two match
            // only while the grid stays bound to that list.
            for (int i = 0; i < this.dg_myDatagrid.Items.Count; i++)
            {
                // The explicit cast to bool throws InvalidOperationException if a box is in the
                // null (indeterminate) state.
                m_aryDrawingDataActive[i].IsSelected = (bool)this.getcheckByIndex(i, 0).IsChecked;
            }
        }

        /// <summary>
        /// 生成构件菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            // Saved here and written back after drawing.
            string tmpActive = BIMWindow.m_uid.Properties[0];
            // Checked before the working directory is changed, so this early return has nothing to
            // restore.
            if (m_aryDrawingDataActive == null)
            {
                return;
            }
            // 获取当前工作目录
            string strSDFWorkPath = System.IO.Directory.GetCurrentDirectory();
            // The working directory is switched to the AutoCAD work path for drawing. It is
            // restored on cancel, and at the end when the saved path is non-empty.
            System.IO.Directory.SetCurrentDirectory(BIMWindow.g_oAutoCADWorkPath);

            //插入点
            Document doc = Application.DocumentManager.MdiActiveDocument;
            PromptPointOptions InsertPointOption = new PromptPointOptions("\n选择插入点：");
            // The window is hidden while the point is picked, so the drawing is in view.
            this.Hide();
            PromptPointResult ret = doc.Editor.GetPoint(InsertPointOption);
            if (ret.Status != PromptStatus.OK)
            {
                // On cancel the hidden form is reopened modally.
                System.IO.Directory.SetCurrentDirectory(strSDFWorkPath);
                // ShowDialog blocks until the form closes again, so this handler returns only
                // after that second session ends.
                this.ShowDialog();
                return;
            }
            Point3d ptInsert = ret.Value;

            TorviroProgressBar torviroProgressBar1 = new TorviroProgressBar();
            // Forced pick stays on for the whole drawing loop and is turned off after it.
            doc.Editor.TurnForcedPickOn();
                doc.Editor.Regen();
            doc.Editor.UpdateScreen();
            
            Editor ed = doc.Editor;
            // The lock is held through all drawing calls and released only after the final zoom
            // extents.
            DocumentLock acLckDoc = doc.LockDocument();
           
            // The zoom window is 1000 by 800 units from the picked point, the same size as the
            // step between drawings.
            ed.Command("_Zoom", "W", ptInsert, new Point3d(ptInsert.X + 1000, ptInsert.Y + 800, ptInsert.Z));
           
            ed.UpdateScreen();
            var loaderForm = torviroProgressBar1.ShowProgress(0, 30 - 1, "正在构建施工图,这需要一两分钟,请耐心等待...", false);
            // The bar is moved through all 30 positions (0 to 29) before any drawing starts.
            for (int nTimes = 0; nTimes < 30; nTimes++)
            {
                torviroProgressBar1.SetProgressPosition(nTimes);
                
            }
            // Cleared so the notes table passed to the save call below starts empty for this run.
            BIMWindow.g_CComponentData.dtBimDrawingNotes.Clear();
            //选中的图纸
            for (int i = 0; i < m_aryDrawingDataActive.Count(); i++)
            {
                if (m_aryDrawingDataActive[i].IsSelected)
                {
                    // The layer is looked up by the entry's strNo; when no layer has that name
                    // GetLayerId returns ObjectId.Null.
                    this.drawingMgr.addComponent2Block(
                        this.GetLayerId(m_aryDrawingDataActive[i].strNo), ref ptInsert,
                        m_aryDrawingDataActive[i]);
                    // ptInsert goes by ref, so addComponent2Block may move it before this step. If
                    // it does not, drawings picked at (0,0) land at (0,0), (1000,-800),
                    // (2000,-1600), and so on.
                    ptInsert = new Point3d(ptInsert.X + 1000, ptInsert.Y - 800, ptInsert.Z);
                }

            }

            doc.Editor.UpdateScreen();
            
            doc.Editor.TurnForcedPickOff();

            loaderForm.Close();
            // Zooms to extents so every drawing just added is in view.
            ed.Command("_Zoom", "E");
            // 解锁当前文档，允许用户对当前文档进行编辑 
            acLckDoc.Dispose();
            if (!String.IsNullOrEmpty(strSDFWorkPath))
            {
                System.IO.Directory.SetCurrentDirectory(strSDFWorkPath);
            }

            //绘制完成后，会把绘画切换到AutoCAD工程图界面，如果只是生成图纸，则不必切换视图。
            BIMWindow.m_uid.Properties[0] = tmpActive;
            BIMWindow.g_CComponentData.saveImageByAllDrawingDataGridAndNotes(
                    BIMWindow.g_CComponentData.dtBimDrawingNotesAll,
                    BIMWindow.g_CComponentData.dtBimDrawingNotes);

            // Closing raises Window_Closed, which resets the shared window state.
            this.Close();
        }
        #endregion

        #region all tab中DataGrid的check控件常见操作
        #region 设置mainTab中每行构件的check按钮状态
        /// <summary>
        /// all tab数据grid的表头check控件Click操作实现 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxHeaderClick(object sender, RoutedEventArgs e)
        {
            // Each header click sets every row box to the header state, then copies the grid state
            // into the active list so IsSelected follows it.
            int nRowCnt = this.dg_myDatagrid.Items.Count;
            // The cast throws if the header box is in the null state.
            bool bIsChecked = (bool)((CheckBox)e.Source).IsChecked;

            for (int i = 0; i < nRowCnt; i++)
            {
                this.getcheckByIndex(i, 0).IsChecked = bIsChecked;
                // This copies every row's state on each pass, so rows not yet set get their old
                // state copied and are corrected on later passes; only after the last pass does
                // every IsSelected match the header.
                this.setObjDataByDataGrid();
            }

            m_bHeaderChecked = !bIsChecked;
        }
        #endregion

        /// <summary>
        /// all tab数据grid的check控件Click操作实现 设置all tab中主界面节点是非check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxCellClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 根据行、列索引获取行中的check控件
        /// </summary>
        private CheckBox getcheckByIndex(int nRowIndex, int nColumnIndex)
        {
            // ContainerFromIndex returns null for a row the grid has not generated, such as one
            // scrolled out of view with virtualisation.
            DataGridRow objRow = (DataGridRow)dg_myDatagrid.ItemContainerGenerator.ContainerFromIndex(nRowIndex);
            if (objRow == null)
            {
                // Scrolling the item into view and forcing a layout makes the grid create the row,
                // so the second lookup can find it.
                dg_myDatagrid.ScrollIntoView(dg_myDatagrid.Items[nRowIndex]);
                dg_myDatagrid.UpdateLayout();
                objRow = (DataGridRow)dg_myDatagrid.ItemContainerGenerator.ContainerFromIndex(nRowIndex);
            }
            return getcheckByIndexAndName(objRow, nColumnIndex, "chk");
        }

        /// <summary>
        /// 根据列索引和名称获取行中的check控件
        /// </summary>
        /// <param name="objRow"></param>
        /// <param name="nColumnIndex"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        private CheckBox getcheckByIndexAndName(DataGridRow objRow, int nColumnIndex, string strName)
        {
            // The column must be a DataGridTemplateColumn whose cell template names the box "chk";
            // with any other column type objColumn is null and the next line throws.
            FrameworkElement cellContent = dg_myDatagrid.Columns[nColumnIndex].GetCellContent(objRow);
            DataGridTemplateColumn objColumn = dg_myDatagrid.Columns[nColumnIndex] as DataGridTemplateColumn;
            return (CheckBox)objColumn.CellTemplate.FindName(strName, cellContent);

        }

        /// <summary>
        /// 设置check控件是否可用
        /// </summary>
        /// <param name="chk"></param>
        /// <param name="bEnable"></param>
        private void setCheckEnable(System.Windows.Controls.CheckBox chk, bool bEnable)
        {
            // A null box is ignored, so callers can pass a lookup result without checking it.
            if (chk == null)
            {
                return;
            }
            if (bEnable)
            {
                chk.IsEnabled = true;
                chk.Foreground = System.Windows.Media.Brushes.Black;
                chk.IsThreeState = false;
            }
            else
            {
                // A disabled box is unchecked first and then made three-state and disabled, so it
                // reads false rather than null.
                chk.IsChecked = false;
                chk.IsThreeState = true;
                chk.IsEnabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Searches the layer table by name
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        public ObjectId GetLayerId(string layerName)
        {
            // Uses the active document's database, so the result belongs to whichever drawing is
            // current at the call.
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId result = ObjectId.Null;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId oj in lt)
                {
                    LayerTableRecord ltr = tr.GetObject(oj, OpenMode.ForRead) as LayerTableRecord;
                    // The match is exact and case-sensitive, and the first match ends the scan; if
                    // no layer matches, ObjectId.Null is returned.
                    if (ltr.Name == layerName)
                    {
                        result = ltr.Id;
                        break;
                    }
                }
                // The transaction only reads; committing it ends it before the id is returned.
                tr.Commit();
                return result;
                
            }
        }

        /// <summary>
        /// Dispose closure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Clearing the static reference lets code that checks BIMWindow.pcform open a new
            // form.
            BIMWindow.pcform = null;
            BIMWindow.Reset();
            
        }

        /// <summary>
        /// The two members have fixed values 0 and 1.
        /// </summary>
        public enum WindowType
        {
            YuMai = 0,
            QiKou = 1,
        }
    }
    /// <summary>
    /// Save general settings with header and footer data
    /// </summary>
    public class GeneralSettings
    {
        #region 页眉属性
        /// <summary>
        /// Plain get/set properties with no checks; any of them may be null.
        /// </summary>
        public string strProjectName { get; set; }
        public string strConstructionUnit { get; set; }
        public string strProjectDate { get; set; }
        #endregion
        #region 页脚属性
        public string strJudgement { get; set; }
        public string strAudit { get; set; }
        public string strProjecResponsible { get; set; }
        public string strProfessionResponsible { get; set; }
        public string strProofreading { get; set; }
        public string strDesign { get; set; }
        public string strDrawing { get; set; }
        #endregion
    }


    /// <summary>
    /// FormPCComponentMgr.xaml 的交互逻辑
    /// </summary>
    public partial class PCComponentForm : Window
    {
        CDrawingMgr drawingMgr;

        bool m_bHeaderChecked;
        List<CDrawingMgr.TALSALIADrawingNoMes> m_aryDrawingData;

        /// <summary>
        /// Only the controls from the XAML are built; drawingMgr, m_bHeaderChecked and
        /// m_aryDrawingData are not set here.
        /// </summary>
        public PCComponentForm()
        {
            InitializeComponent();
        }
    }

}
