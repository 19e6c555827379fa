/*
 * Checks that drawByJson picks the part from the type key in a JSON record and draws the expected
 * closed outlines and title texts, and that a part with a bad size draws nothing. Each case builds
 * the record from the type key set to 1, then a part number, then the sizes, so the sizes always
 * come last. Every draw goes into a fresh drawing from TestDrawing.Open, whose helpers list the
 * outlines, texts and entities afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DalviVik.Tests
{
    public class DrawerTests
    {
        /// <summary>
        /// Shared by the four stair keys, which all expect the same profile.
        /// </summary>
        const string c_strStair = "\"TB_Amount\":\"2\",\"TB_Depth\":\"3\",\"TB_High\":\"2\",\"B_T\":\"1\"";
        const string c_strStairProfile = "0,0 0,2 3,2 3,4 6,4 6,3 0,-1";

        /// <summary>
        /// Type key, the part's sizes, and the closed polylines drawn from the insertion point:
        /// the outline first, then the openings, the notch or the second view.
        /// </summary>
        public static IEnumerable<object[]> Parts => new List<object[]>
        {
            new object[] { "BWINDOW", "\"LBoardWidth\":\"10\",\"RBoardWidth\":\"10\",\"BoardHeight\":\"8\",\"LeftOuterLeafWidth\":\"2\",\"RightOuterLeafWidth\":\"3\",\"HoleButtomHeight\":\"1\",\"HoleHeight\":\"5\"",
                new[] { "0,0 20,0 20,8 0,8", "2,1 17,1 17,6 2,6" } },
            new object[] { "BWINDOWTWOHOLE", "\"LBoardWidth\":\"10\",\"RBoardWidth\":\"10\",\"BoardHeight\":\"8\",\"LeftOuterLeafWidth\":\"2\",\"RightOuterLeafWidth\":\"3\",\"HoleButtomHeight\":\"1\",\"HoleHeight\":\"5\",\"MidRibThick\":\"2\"",
                new[] { "0,0 20,0 20,8 0,8", "2,1 9,1 9,6 2,6", "11,1 17,1 17,6 11,6" } },
            new object[] { "BUNDERBOARD", "\"HoriBoardWidth\":\"10\",\"HoriBoardHeight\":\"4\"", new[] { "0,0 10,0 10,4 0,4" } },
            new object[] { "BUNDERBOARDUTYPEONE", "\"HoriBoardWidth\":\"10\",\"HoriBoardThick\":\"2\",\"SideBoardWidth\":\"5\",\"SideBoardThick\":\"1\"",
                new[] { "0,0 10,0 10,2 1,2 1,5 0,5" } },
            new object[] { "BUNDERBOARDUTYPETWO", "\"HoriBoardWidth\":\"10\",\"HoriBoardThick\":\"2\",\"SideBoardWidth\":\"5\",\"SideBoardThick\":\"1\"",
                new[] { "0,0 10,0 10,5 9,5 9,2 1,2 1,5 0,5" } },
            new object[] { "BUNDERBOARDUTYPENONE", "\"HoriBoardWidth\":\"10\",\"HoriBoardThick\":\"2\"", new[] { "0,0 10,0 10,2 0,2" } },
            new object[] { "BSLAB", "\"BoardWidth\":\"10\",\"BoardHeight\":\"6\",\"BoardThick\":\"1\"", new[] { "0,0 10,0 10,6 0,6", "510,0 520,0 520,1 510,1" } },
            new object[] { "BSTAIRSINGLEBEAM", c_strStair, new[] { c_strStairProfile } },
            new object[] { "BSTAIRSINGLEBOARD", c_strStair, new[] { c_strStairProfile } },
            new object[] { "BSTAIRDOUBLEBOARD", c_strStair, new[] { c_strStairProfile } },
            new object[] { "BSTAIRSINGLEBOARDSEAMLESS", c_strStair, new[] { c_strStairProfile } },
            new object[] { "BUTTRESS", "\"BoardWidth\":\"20\",\"BoardHeight\":\"10\",\"LeftHoleWidth\":\"4\",\"LeftHoleHeight\":\"5\",\"LeftHoleLeftSideLength\":\"2\",\"LeftHoleBottomHeight\":\"3\",\"RightHoleWidth\":\"3\",\"RightHoleHeight\":\"6\",\"RightHoleRightSideLength\":\"1\",\"RightHoleBottomHeight\":\"2\"",
                new[] { "0,0 20,0 20,10 0,10", "2,3 6,3 6,8 2,8", "16,2 19,2 19,8 16,8" } },
            new object[] { "BSHEARWALLNOOUTSIDENOHOLE", "\"BoardWidth\":\"10\",\"BoardHeight\":\"8\",\"BoardThick\":\"2\"", new[] { "0,0 10,0 10,8 0,8", "510,0 520,0 520,2 510,2" } },
            new object[] { "BBEAMNOTCH", "\"BeamLength\":\"10\",\"BeamHeight\":\"5\",\"BeamWidth\":\"3\",\"NotchDepth\":\"2\",\"NotchThick\":\"1\"",
                new[] { "0,0 10,0 10,5 0,5", "8,4 10,4 10,5 8,5", "510,0 513,0 513,5 510,5" } },
        };

        /// <summary>
        /// Each row of Parts runs once. In the two-hole window row, the openings leave a gap from x
        /// 9 to 11, as wide as MidRibThick 2, where the left board ends.
        /// </summary>
        [Theory]
        [MemberData(nameof(Parts))]
        public void drawByJson_draws_the_part_of_each_type_key(string strTypeKey, string strSizes, string[] aryOutline)
        {
            Database db = TestDrawing.Open().Database;
            JObject objData = JObject.Parse("{\"" + strTypeKey + "\":1,\"No\":\"N1\"," + strSizes + "}");

            // Drawn at (100, 200) with the prefix "F-", so the title must hold "F-N1".
            new CDrawingMgr().drawByJson(objData, new Point3d(100, 200, 0), new GeneralSettings(), "F-");

            Assert.Equal(aryOutline, TestDrawing.Outlines(db, 100, 200));
            Assert.Contains("F-N1", TestDrawing.Texts(db));
        }

        [Fact]
        public void the_title_holds_the_count_volume_weight_and_the_settings_that_are_set()
        {
            Database db = TestDrawing.Open().Database;
            // The count, volume and weight come from TotalCount, Volumn and Weight as JSON
            // numbers, while the sizes follow as strings.
            JObject objData = JObject.Parse("{\"BSLAB\":1,\"No\":\"N1\",\"TotalCount\":3,\"Volumn\":0.5,\"Weight\":1.2," +
                "\"BoardWidth\":\"10\",\"BoardHeight\":\"6\",\"BoardThick\":\"1\"}");

            new CDrawingMgr().drawByJson(objData, new Point3d(0, 0, 0), new GeneralSettings { strProjectName = "P1", strAudit = "" }, "");

            // Exactly these three texts, in this order. The empty prefix leaves the number as
            // "N1", and strAudit set to an empty string adds no text.
            Assert.Equal(new[] { "N1", "数量:3 体积:0.5 重量:1.2", "P1" }, TestDrawing.Texts(db));
        }

        [Fact]
        public void a_part_with_a_size_missing_or_not_a_number_is_not_drawn()
        {
            foreach (JObject objData in Parts.Select(p => JObject.Parse("{\"" + p[0] + "\":1,\"No\":\"N1\"," + p[1] + "}")))
            {
                // Last() is always a size, because each record starts with the type key and the
                // part number.
                JProperty size = objData.Properties().Last();
                // The same record is changed in place: the null pass removes the size, then the
                // "abc" pass adds it back with a value that is not a number.
                foreach (JToken bad in new JToken[] { null, "abc" })
                {
                    Database db = TestDrawing.Open().Database;
                    if (bad == null)
                        objData.Remove(size.Name);
                    else
                        objData[size.Name] = bad;

                    new CDrawingMgr().drawByJson(objData, new Point3d(0, 0, 0), new GeneralSettings(), "");

                    // Not even the title may be drawn, so the sizes must be checked before
                    // anything is added.
                    Assert.Empty(TestDrawing.Entities(db));
                }
            }
        }
    }
}
