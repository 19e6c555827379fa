using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;

// The tests share the stand-in's active document and standard input.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalviVik.Tests
{
    /// <summary>
    /// Opens a drawing in a new folder through the AutoCAD stand-in, and reads back what was drawn.
    /// </summary>
    static class TestDrawing
    {
        public static Document Open(string strName = "StructureDesignHelper1234.dwg")
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "DalviVik.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return Application.DocumentManager.Open(Path.Combine(strFolder, strName));
        }

        /// <summary>The entities of the current space, in the order they were added.</summary>
        public static List<Entity> Entities(Database db)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                return space.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        /// <summary>Each closed polyline's corners, as "x,y x,y ...", relative to (dX, dY).</summary>
        public static List<string> Outlines(Database db, double dX = 0, double dY = 0)
        {
            return Entities(db).OfType<Polyline>().Where(p => p.Closed)
                .Select(p => string.Join(" ", Enumerable.Range(0, p.NumberOfVertices)
                    .Select(i => $"{p.GetPoint2dAt(i).X - dX},{p.GetPoint2dAt(i).Y - dY}")))
                .ToList();
        }

        public static List<string> Texts(Database db)
        {
            return Entities(db).OfType<DBText>().Select(t => t.TextString).ToList();
        }
    }

    /// <summary>
    /// Starts stubs/WebApi on a free port of 127.0.0.1, on a drawing table of the test's, and points
    /// the web service's address at it.
    /// </summary>
    sealed class WebApi : IDisposable
    {
        readonly Process m_process;

        public WebApi(string strTableJson)
        {
            string strTable = Path.GetTempFileName();
            File.WriteAllText(strTable, strTableJson);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string strRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(strRoot, "stubs")))
                strRoot = Path.GetDirectoryName(strRoot.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo info = new ProcessStartInfo("python3", Path.Combine(strRoot, "stubs", "WebApi", "server.py"))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["WEBAPI_PORT"] = nPort.ToString();
            info.EnvironmentVariables["WEBAPI_DATA"] = strTable;
            m_process = Process.Start(info);
            m_process.ErrorDataReceived += (s, e) => { };
            m_process.BeginErrorReadLine();
            Environment.SetEnvironmentVariable("TORVIRO_WEBAPI_URL", $"http://127.0.0.1:{nPort}");

            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", nPort))
                        return;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            m_process.Kill();
            m_process.WaitForExit();
        }
    }
}
