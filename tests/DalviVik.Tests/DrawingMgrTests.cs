/*
 * Tests CDrawingMgr's reading of the cached drawing list, its test drawing command, its layer
 * handling and block insertion, and CComponentData's saving of notes. Each test opens a fresh
 * drawing with TestDrawing.Open. Where the cache is read, the test first overwrites the cache file
 * through writeCache, and WebApi is created around the calls that need it, with the JSON it is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json.Linq;
using TorviroCommon.Common;
using Xunit;

namespace DalviVik.Tests
{
    public class DrawingMgrTests
    {
        /// <summary>
        /// A complete slab record, S2, reused wherever a part must be drawn or listed.
        /// </summary>
        const string c_strSlab = "{\"BSLAB\":1,\"No\":\"S2\",\"BoardWidth\":\"10\",\"BoardHeight\":\"6\",\"BoardThick\":\"1\"}";

        static void writeCache(string strItemsJson)
        {
            // Overwrites the whole file, so each test sees only the items it wrote.
            File.WriteAllText(CmdUtility.GetJsonCacheLocalFilePath(), strItemsJson);
        }

        [Fact]
        public void getProjectId_is_the_digits_after_StructureDesignHelper()
        {
            TestDrawing.Open("Tower_StructureDesignHelper1234.dwg");
            Assert.Equal("1234", CDrawingMgr.getProjectId());

            TestDrawing.Open("Tower.dwg");
            Assert.Throws<ArgumentException>(() => CDrawingMgr.getProjectId());
        }

        [Fact]
        public void getAllDrawingData_reads_the_cache_with_the_chamfers_and_leaves_out_parts_that_fail()
        {
            Document doc = TestDrawing.Open();
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                DBDictionary nod = (DBDictionary)tr.GetObject(doc.Database.NamedObjectsDictionaryId, OpenMode.ForWrite);
                DBDictionary slabChamfer = new DBDictionary();
                // The drawing holds a SLABCHAMFER dictionary with an Xrecord for S1 of four flags:
                // 1, 0, 0, 1.
                nod.SetAt("SLABCHAMFER", slabChamfer);
                slabChamfer.SetAt("S1", new Xrecord { Data = new ResultBuffer(
                    new TypedValue(70, 1), new TypedValue(70, 0), new TypedValue(70, 0), new TypedValue(70, 1)) });
                tr.Commit();
            }
            // Three cache items in the order S1, S3, S2. S1 has no part type key and ISCOMPONENT 0
            // yet is kept, S3 names BSLAB without sizes and is left out, and S2 is a complete
            // slab.
            writeCache("[" +
                "{\"DRAWINGNO\":\"S1\",\"DRAWINGNAME\":\"PC版_S1\",\"DWEIGHT\":\"2.5\",\"TOTALNUN\":\"3\"," +
                " \"DRAWINGDATA\":{\"ISCOMPONENT\":0,\"LEFTCHAMFER\":0,\"RIGHTCHAMFER\":1,\"TOPCHAMFER\":0}}," +
                "{\"DRAWINGNO\":\"S3\",\"DRAWINGNAME\":\"PC版_S3\",\"DRAWINGDATA\":{\"BSLAB\":1,\"No\":\"S3\"}}," +
                "{\"DRAWINGNO\":\"S2\",\"DRAWINGNAME\":\"PC版_S2\",\"DRAWINGDATA\":" + c_strSlab + "}]");

            List<CDrawingMgr.TALSALIADrawingNoMes> list;
            using (new WebApi("[{\"ProjectId\":\"1234\",\"DrawingNo\":\"S1\"},{\"ProjectId\":\"99\",\"DrawingNo\":\"X\"}]"))
                list = new CDrawingMgr().getAllDrawingData();

            // The result keeps the cache order, with S3 dropped.
            Assert.Equal(new[] { "S1", "S2" }, list.Select(d => d.strNo));
            CDrawingMgr.TALSALIADrawingNoMes s1 = list[0];
            Assert.Equal(("PC版_S1", 2.5, 3), (s1.strFamilyName, s1.dWeight, s1.nCount));
            // S2 has no DWEIGHT or TOTALNUN, so its weight and count stay zero.
            Assert.Equal((0.0, 0), (list[1].dWeight, list[1].nCount));
            // Left and bottom from the drawing, right from the record; the record's 0 clears none.
            Assert.Equal((true, true, false, true), (s1.IsLeftChamfer, s1.IsRightChamfer, s1.IsTopChamfer, s1.IsBottomChamfer));
            Assert.All(list, d => Assert.True(d.IsSelected));
        }

        [Fact]
        public void testDraw_draws_every_entry_from_the_typed_point_10000_apart()
        {
            Document doc = TestDrawing.Open();
            writeCache("[{\"DRAWINGNO\":\"S2\",\"DRAWINGDATA\":" + c_strSlab + "}," +
                "{\"DRAWINGNO\":\"S2\",\"DRAWINGDATA\":" + c_strSlab + "}]");
            TextReader stdin = Console.In;
            // The point typed at the prompt is given through standard input; the finally block
            // puts the real reader back even if testDraw throws.
            Console.SetIn(new StringReader("100,200\n"));
            try
            {
                using (new WebApi("[]"))
                    new CDrawingMgr().testDraw();
            }
            finally
            {
                Console.SetIn(stdin);
            }

            List<string> outlines = TestDrawing.Outlines(doc.Database);
            // Two slabs of two outlines each: the plan and section of the first, then those of the
            // second, whose plan starts at 100 + 10000 = 10100.
            Assert.Equal(4, outlines.Count);
            Assert.StartsWith("100,200 ", outlines[0]);
            Assert.StartsWith("10100,200 ", outlines[2]);
        }

        [Fact]
        public void addComponent2Block_draws_on_the_layer_passed_and_sets_the_current_layer_back()
        {
            Document doc = TestDrawing.Open();
            Database db = doc.Database;
            ObjectId layerId;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                layerId = lt.Add(new LayerTableRecord { Name = "S2" });
                tr.Commit();
            }
            ObjectId layer0 = db.Clayer;
            CDrawingMgr.TALSALIADrawingNoMes entry = new CDrawingMgr.TALSALIADrawingNoMes { objData = JObject.Parse(c_strSlab) };
            Point3d ptInsert = new Point3d(0, 0, 0);

            // ptInsert is passed by ref, so the second call starts from wherever the first one
            // left it.
            new CDrawingMgr().addComponent2Block(layerId, ref ptInsert, entry);
            // Taken as a list before the second call, so Skip(onLayer.Count) below sees only the
            // second call's entities.
            List<Entity> onLayer = TestDrawing.Entities(db);
            new CDrawingMgr().addComponent2Block(ObjectId.Null, ref ptInsert, entry);

            Assert.NotEmpty(onLayer);
            Assert.All(onLayer, e => Assert.Equal(layerId, e.LayerId));
            // AppendEntity gives an entity appended without a layer the current layer, so this
            // holds whether the code sets layer 0 or no layer at all.
            Assert.All(TestDrawing.Entities(db).Skip(onLayer.Count), e => Assert.Equal(layer0, e.LayerId));
            Assert.Equal(layer0, db.Clayer);
        }

        [Fact]
        public void the_notes_are_merged_into_all_and_written_beside_the_drawing()
        {
            Document doc = TestDrawing.Open();
            writeCache("[]");
            CComponentData data;
            using (new WebApi("[]"))
                data = new CComponentData();
            // Only the notes table gets the Note column; reading Note from the merged table below
            // throws unless the merge brings the column too.
            data.dtBimDrawingNotes.Columns.Add("Note");
            data.dtBimDrawingNotes.Rows.Add("note of S1");

            data.saveImageByAllDrawingDataGridAndNotes(data.dtBimDrawingNotesAll, data.dtBimDrawingNotes);

            Assert.Equal("note of S1", Assert.Single(data.dtBimDrawingNotesAll.Rows.Cast<DataRow>())["Note"]);
            // The notes file is the drawing's path with its extension replaced, so a drawing a.dwg
            // gives a.notes.xml.
            Assert.Contains("note of S1", File.ReadAllText(Path.ChangeExtension(doc.Name, ".notes.xml")));
        }

        [Fact]
        public void AddBlock_puts_a_reference_to_the_block_at_the_point_in_the_current_space_and_returns_it()
        {
            Database db = TestDrawing.Open().Database;
            ObjectId blockId;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                blockId = bt.Add(new BlockTableRecord { Name = "TITLE" });
                tr.Commit();
            }

            Entity returned = db.AddBlock("TITLE", new Point3d(5, 6, 0));

            BlockReference reference = Assert.IsType<BlockReference>(Assert.Single(TestDrawing.Entities(db)));
            Assert.Same(reference, returned);
            Assert.Equal(blockId, reference.BlockTableRecord);
            Assert.Equal((5.0, 6.0), (reference.Position.X, reference.Position.Y));

            // A block not defined yet gets an empty definition of that name.
            BlockReference missing = Assert.IsType<BlockReference>(db.AddBlock("NOTE", new Point3d(1, 2, 0)));
            using (Transaction tr = db.TransactionManager.StartTransaction())
                Assert.Equal(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))["NOTE"], missing.BlockTableRecord);
            // Only the two references are in the current space, so defining NOTE added nothing
            // there, and they come in the order they were added.
            Assert.Equal(new Entity[] { reference, missing }, TestDrawing.Entities(db));
        }
    }
}
