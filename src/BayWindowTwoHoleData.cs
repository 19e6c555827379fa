using System.Collections.Generic;

namespace DalviVik
{
    /// <summary>
    /// 二连窗数据类
    /// </summary>
    public class BayWindowTwoHoleData
    {

        /// <summary>
        /// Leaves every property unset, so BuildingCount and yumaijianData are null until assigned.
        /// Dimensions, cut lengths, opening heights and Ismirrored are stored as text, so callers
        /// must parse them before building geometry. Nothing here keeps TotalCount equal to the sum
        /// over BuildingCount.
        /// </summary>
        public BayWindowTwoHoleData() { }

        /// <summary>
        /// 产品类型
        /// </summary>
        public string FamilyName { get; set; }
        /// <summary>
        /// 号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 是否需要镜像
        /// </summary>
        public string Ismirrored { get; set; }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 体积
        /// </summary>
        public double Volumn { get; set; }
        /// <summary>
        /// 重量
        /// </summary>
        public double Weight { get; set; }
        /// <summary>
        /// 设置数量
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 楼层数据
        /// </summary>
        public List<CountData> BuildingCount { get; set; }

        //其他参数
        /// <summary>
        /// 副板高度
        /// </summary>
        public string BoardHeight { get; set; }
        /// <summary>
        /// 左侧板宽度
        /// </summary>
        public string LBoardWidth { get; set; }
        /// <summary>
        /// 右侧板宽
        /// </summary>
        public string RBoardWidth { get; set; }
        /// <summary>
        /// 板厚度
        /// </summary>
        public string BoardThick { get; set; }
        /// <summary>
        /// 窗台板深
        /// </summary>
        public string BayWindowDepth { get; set; }
        /// <summary>
        /// 左肋板厚
        /// </summary>
        public string LeftRibThick { get; set; }
        /// <summary>
        /// 中肋板厚度
        /// </summary>
        public string MidRibThick { get; set; }
        /// <summary>
        /// 右肋板厚
        /// </summary>
        public string RightRibThick { get; set; }
        /// <summary>
        /// 左侧板左侧切割
        /// </summary>
        public string LBLeftChopLength { get; set; }
        /// <summary>
        /// 左侧板右侧切割
        /// </summary>
        public string LBRightChopLength { get; set; }
        /// <summary>
        /// 右侧板左侧切割
        /// </summary>
        public string RBLeftChopLength { get; set; }
        /// <summary>
        /// 右侧板右侧切割
        /// </summary>
        public string RBRightChopLength { get; set; }
        /// <summary>
        /// 铜管切割宽度
        /// </summary>
        public string ChopWidth { get; set; }
        /// <summary>
        /// 窗户开孔高度
        /// </summary>
        public string HoleHeight { get; set; }
        /// <summary>
        /// 窗户开孔距底部高度（窗户底部到副板上面的距离）
        /// </summary>
        public string HoleButtomHeight { get; set; }
        /// <summary>
        /// 上板厚
        /// </summary>
        public string UpperBoardThick { get; set; }
        /// <summary>
        /// 下板厚
        /// </summary>
        public string LowerBoardThick { get; set; }
        /// <summary>
        /// 左侧外叶宽度
        /// </summary>
        public string LeftOuterLeafWidth { get; set; }
        /// <summary>
        /// 右侧外叶宽
        /// </summary>
        public string RightOuterLeafWidth { get; set; }
        /// <summary>
        /// 左侧肋板上削斜长
        /// </summary>
        public string LeftRibUpperCut { get; set; }
        /// <summary>
        /// 左侧肋板下削斜长
        /// </summary>
        public string LeftRibLowerCut { get; set; }
        /// <summary>
        /// 中侧肋板上削斜长
        /// </summary>
        public string MidRibUpperCut { get; set; }
        /// <summary>
        /// 中侧肋板下削斜长
        /// </summary>
        public string MidRibLowerCut { get; set; }
        /// <summary>
        /// 右侧肋板上削斜长
        /// </summary>
        public string RightRibUpperCut { get; set; }
        /// <summary>
        /// 右侧肋板下削斜长
        /// </summary>
        public string RightRibLowerCut { get; set; }
        /// <summary>
        /// 上侧窗开孔高度
        /// </summary>
        public string UpperWindowChopHeight { get; set; }
        /// <summary>
        /// 下侧窗开孔高度
        /// </summary>
        public string LowerWindowChopHeight { get; set; }
        /// <summary>
        /// Null until a caller assigns it; nothing here checks it against the panel dimensions.
        /// </summary>
        public YumaijianData yumaijianData { get; set; }
    }
}
