// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices: the host's documents.
// A document is opened by name only: it gets an empty in-memory database and nothing is read from the file.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static MainWindow MainWindow { get; } = new MainWindow();
    }

    /// <summary>AutoCAD's main window; there is none here, so its handle is zero.</summary>
    public class MainWindow
    {
        public IntPtr Handle => IntPtr.Zero;
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; private set; }

        public Document Open(string fileName) => MdiActiveDocument = new Document(fileName);
    }

    public class Document
    {
        internal Document(string name) { Name = name; }

        public string Name { get; }
        public Database Database { get; } = new Database();
        public Editor Editor { get; } = new Editor();
        public DocumentLock LockDocument() => new DocumentLock();
    }

    public sealed class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }
}
