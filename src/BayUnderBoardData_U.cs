using System.Collections.Generic;

namespace DalviVik
{
    /// <summary>
    /// Plain data holder for one U-shaped under-window board. Every property is a public
    /// auto-property, and the dimensions are strings, so callers parse them before any arithmetic.
    /// </summary>
    public class BayUnderBoardData_U
    {
        public string FamilyName { get; set; }

        public string No { get; set; }

        /// <summary>
        /// This is a string, not a bool, so readers must compare or parse its text.
        /// </summary>
        public string Ismirrored { get; set; }

        public string ProductCode { get; set; }

        /// <summary>
        /// Unlike the dimension properties, volume is held as a number.
        /// </summary>
        public double Volumn { get; set; }
        public int TotalCount { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until set; check it before iterating.
        /// </summary>
        public List<CountData> BuildingCount { get; set; }

        /// <summary>
        /// 横ボード高さ
        /// </summary>
        public string HoriBoardHeight { get; set; }

        /// <summary>
        /// 横ボード幅
        /// </summary>
        public string HoriBoardWidth { get; set; }

        /// <summary>
        /// 横ボード厚
        /// </summary>
        public string HoriBoardThick { get; set; }

        /// <summary>
        /// 切妻側壁ボード幅
        /// </summary>
        public string SideBoardWidth { get; set; }

        /// <summary>
        /// 切妻側壁ボード厚
        /// </summary>
        public string SideBoardThick { get; set; }

        /// <summary>
        /// 幅部材幅
        /// </summary>
        public string UpperBoardWidth { get; set; }

        /// <summary>
        /// 幅部材厚
        /// </summary>
        public string UpperBoardThick { get; set; }

        /// <summary>
        /// 天井幅部材
        /// </summary>
        public string UpperBoardHeight { get; set; }

        /// <summary>
        /// 幅部材幅
        /// </summary>
        public string LowerBoardWidth { get; set; }

        /// <summary>
        /// 幅部材厚
        /// </summary>
        public string LowerBoardThick { get; set; }

        /// <summary>
        /// 幅部材高さ
        /// </summary>
        public string LowerBoardHeight { get; set; }

        /// <summary>
        /// ビーム類天井幅部材
        /// </summary>
        public string MidBeamHeight { get; set; }

        /// <summary>
        /// ビーム類幅
        /// </summary>
        public string MidBeamWidth { get; set; }

        /// <summary>
        /// ビーム類高さ
        /// </summary>
        public string SideBeamHeight { get; set; }

        /// <summary>
        /// ビーム類幅
        /// </summary>
        public string SideBeamWidth { get; set; }
    }
}
