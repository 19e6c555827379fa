// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime: the attribute that marks a command; stubs/Host looks it up.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }
}
