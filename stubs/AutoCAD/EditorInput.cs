// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput: the command line is standard input and output.
// There is no view, so the calls that act on one do nothing.
using System;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK, Cancel }

    public class PromptPointOptions
    {
        public PromptPointOptions(string message) { Message = message; }
        public string Message { get; set; }
    }

    public class PromptPointResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public Point3d Value { get; }
    }

    public class Editor
    {
        /// <summary>
        /// Prints the prompt and reads the point typed as "x,y" or "x,y,z"; an empty line or the end
        /// of input cancels, anything else asks again.
        /// </summary>
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                Console.Write(options.Message);
                string line = Console.ReadLine();
                if (string.IsNullOrWhiteSpace(line))
                    return new PromptPointResult(PromptStatus.Cancel, new Point3d());
                string[] parts = line.Split(',');
                double[] c = new double[3];
                if (parts.Length >= 2 && parts.Length <= 3
                    && parts.Select((s, i) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out c[i])).All(ok => ok))
                    return new PromptPointResult(PromptStatus.OK, new Point3d(c[0], c[1], c[2]));
                Console.WriteLine("\n点无效。");
            }
        }

        public void TurnForcedPickOn() { }
        public void TurnForcedPickOff() { }
        public void Regen() { }
        public void UpdateScreen() { }
        public void Command(params object[] parameter) { }
    }
}
