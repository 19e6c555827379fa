/*
 * Registers the AutoCAD command CmdPCDrawing, which opens a PCComponentForm2 window and returns at
 * once without waiting for it to close.
 */
#region Using directives

using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Interop;

#endregion Using directives

namespace DalviVik
{
    public class CmdPCDrawing
    {
        [CommandMethod("CmdPCDrawing")]
        public void drawPCDrawing()
        {
            // Create and display the form dialog.
            PCComponentForm2 form = new PCComponentForm2();
            IntPtr acadHandle = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle;
            WindowInteropHelper wih = new WindowInteropHelper(form);
            // Making AutoCAD's main window the owner keeps the form above it and minimizes it
            // along with AutoCAD.
            wih.Owner = acadHandle;
            form.Show();
        }
    }
}
