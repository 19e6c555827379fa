/*
 * Lists the shared drawing entries in a check-box grid, with a header box that ticks or clears all
 * of them. The draw button hides the form and asks for an insertion point. It then has CDrawingMgr
 * draw each ticked entry with a null layer id, placing them 1500 units apart along X. On cancel or
 * when nothing is ticked the form is shown again; otherwise a message is shown and the form
 * closes. testDraw repeats the button's flow with a different finishing message.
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
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace DalviVik
{
    /// <summary>
    /// FormPCComponentMsg.xaml 的交互逻辑
    /// </summary>
    public partial class FormPCComponentMsg : Window
    {
        /// <summary>
        /// Each form has its own drawing manager, which both drawing paths call.
        /// </summary>
        CDrawingMgr drawingMgr = new CDrawingMgr();

        bool m_bHeaderChecked = true;
        /// <summary>
        /// This is the shared list itself, not a copy, so ticking rows here also changes IsSelected
        /// in the shared component data.
        /// </summary>
        List<CDrawingMgr.TALSALIADrawingNoMes> m_aryDrawingData = BIMWindow.g_CComponentData.m_aryDrawingMes;
        


        public FormPCComponentMsg()
        {
            InitializeComponent();
            // The grid shows the shared list itself, so row i is element i.
            this.DGComponentMes.ItemsSource = m_aryDrawingData;
        }

        /// <summary>
        /// The row's check box in the column.
        /// </summary>
        private CheckBox getcheckByIndex(int nRowIndex, int nColumnIndex)
        {
            // Rows that are not yet generated come back null; scrolling to the item and updating
            // layout creates them.
            DataGridRow objRow = (DataGridRow)this.DGComponentMes.ItemContainerGenerator.ContainerFromIndex(nRowIndex);
            if (objRow == null)
            {
                this.DGComponentMes.ScrollIntoView(this.DGComponentMes.Items[nRowIndex]);
                this.DGComponentMes.UpdateLayout();
                objRow = (DataGridRow)this.DGComponentMes.ItemContainerGenerator.ContainerFromIndex(nRowIndex);
            }
            // The hard cast throws InvalidCastException if the column is not a template column.
            DataGridTemplateColumn objColumn = (DataGridTemplateColumn)this.DGComponentMes.Columns[nColumnIndex];
            return (CheckBox)objColumn.CellTemplate.FindName("chk", objColumn.GetCellContent(objRow));
        }

        private void checkBoxHeaderClick(object sender, RoutedEventArgs e)
        {
            int nRowCnt = this.DGComponentMes.Items.Count;
            // The cast throws if the header box is in the null state.
            bool bIsChecked = (bool)((CheckBox)e.Source).IsChecked;

            for (int i = 0; i < nRowCnt; i++)
            {
                // Each entry is set directly, and the row's box is also set so the grid shows it
                // at once.
                this.m_aryDrawingData[i].IsSelected = bIsChecked;
                this.getcheckByIndex(i, 0).IsChecked = bIsChecked;
            }

            // Clearing and rebinding ItemsSource makes the grid rebuild its rows from the updated
            // IsSelected values.
            this.DGComponentMes.ItemsSource = null;
            this.DGComponentMes.ItemsSource = m_aryDrawingData;
            m_bHeaderChecked = !bIsChecked;
        }

        private void btnDrawingClick(object sender, RoutedEventArgs e)
        {
            // The document is fetched before the null check, so it is taken even when the handler
            // returns early.
            Document doc = Application.DocumentManager.MdiActiveDocument;

            if (m_aryDrawingData == null)
            {
                return;
            }

            // The form is hidden while the user picks a point. It is shown again on cancel or when
            // no row is ticked, and closed after drawing.
            this.Hide();

            PromptPointOptions InsertPointOption = new PromptPointOptions("\n选择插入点：");
            // Even with no row ticked, the user still picks a point before being told to tick one.
            PromptPointResult ret = doc.Editor.GetPoint(InsertPointOption);
            if (ret.Status != PromptStatus.OK) 
            {
                this.Show();
                return; 
            }
            Point3d ptInsert = ret.Value;

            bool bSuccess = false;

            for (int i = 0; i < m_aryDrawingData.Count(); i++)
            {
                if (m_aryDrawingData[i].IsSelected)
                {
                    bSuccess = true;
                    // ObjectId.Null is passed as the layer id, unlike the other form, which looks
                    // up a layer by strNo.
                    this.drawingMgr.addComponent2Block(ObjectId.Null, ref ptInsert, m_aryDrawingData[i]);
                    // If addComponent2Block leaves the point unchanged, entries from (0,0) land at
                    // (0,0), (1500,0), (3000,0).
                    ptInsert = new Point3d(ptInsert.X + 1500, ptInsert.Y, ptInsert.Z);
                }
            } 

            // bSuccess is true if at least one entry was ticked and drawn.
            if (bSuccess == false)
            {
                System.Windows.MessageBox.Show("请选择至少一个构件！");
                this.Show();
                return;
            }
            else
            {                
                System.Windows.MessageBox.Show("施工图构件生成完毕！");                
            }

            this.Close();
        }

        /// <summary>
        /// Follows the same steps as btnDrawingClick and differs only in the finishing message;
        /// being public, it can be called from outside the form.
        /// </summary>
        public void testDraw()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            if (m_aryDrawingData == null)
            {
                return;
            }

            this.Hide();

            PromptPointOptions InsertPointOption = new PromptPointOptions("\n选择插入点：");
            PromptPointResult ret = doc.Editor.GetPoint(InsertPointOption);
            if (ret.Status != PromptStatus.OK) 
            { 
                this.Show();
                return; 
            }
            Point3d ptInsert = ret.Value;

            bool bSuccess = false;

            for (int i = 0; i < m_aryDrawingData.Count(); i++)
            {
                if (m_aryDrawingData[i].IsSelected)
                {
                    bSuccess = true;
                    this.drawingMgr.addComponent2Block(ObjectId.Null, ref ptInsert, m_aryDrawingData[i]);
                    ptInsert = new Point3d(ptInsert.X + 1500, ptInsert.Y, ptInsert.Z);
                }
            } 

            if (bSuccess == false)
            {
                System.Windows.MessageBox.Show("请选择至少一个构件！");
                this.Show();
                return;
            }
            else
            {                
                System.Windows.MessageBox.Show("施工图生成完毕！");                
            }

            this.Close();
        }

    }
}
