using System.Collections.Generic;

namespace DalviVik
{
    /// <summary>
    /// State that the drawing windows share.
    /// </summary>
    static class BIMWindow
    {
        static CComponentData s_componentData;

        /// <summary>
        /// The project's drawing data, loaded on first use and again after Reset.
        /// </summary>
        public static CComponentData g_CComponentData
        {
            get
            {
                if (s_componentData == null)
                    s_componentData = new CComponentData();
                return s_componentData;
            }
        }

        /// <summary>
        /// Properties[0] is the name of the active view.
        /// </summary>
        public static UIData m_uid = new UIData();

        /// <summary>
        /// The folder that the drawing step works in.
        /// </summary>
        public static string g_oAutoCADWorkPath = CDrawingMgr.AssemblyDirectory;

        public static PCComponentForm2 pcform;

        /// <summary>
        /// Drops the loaded data, so that the window loads it again next time.
        /// </summary>
        public static void Reset()
        {
            s_componentData = null;
        }

        public class UIData
        {
            public List<string> Properties = new List<string> { "Model" };
        }
    }
}
