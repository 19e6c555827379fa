/*
 * Loads a project's precast part list and draws those parts into the active AutoCAD drawing.
 * getProjectId takes the project number from the open drawing's name. getJsonText sends that
 * number through HTTPHelper and then returns the local JSON cache. getAllDrawingData turns each
 * cached item into a TALSALIADrawingNoMes, adding chamfer flags from the drawing first and from
 * the item's DRAWINGDATA second. drawByJson picks a part reader by the first type key present,
 * tried in the same order getAllDrawingData uses, and draws the part; testDraw lays the selected
 * entries out in a row, and addComponent2Block draws one entry on a chosen layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TorviroCommon.Common;
using TorviroCommon.WebAPI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Interop;

namespace DalviVik
{
    /// <summary>
    /// Has no instance fields, so a new instance per command behaves the same as a shared one; each
    /// call works from the server, the cache file and the active document.
    /// </summary>
    class CDrawingMgr
    {
        /// <summary>
        /// List entry for one drawing number: its number, family name, weight and count, its raw
        /// DRAWINGDATA object, and per-edge flags. Each flag setter raises PropertyChanged with its
        /// own property name, so a bound view sees the change. strNo, strFamilyName, dWeight,
        /// nCount and objData raise nothing, and writing bChecked directly skips the event.
        /// </summary>
        public class TALSALIADrawingNoMes : INotifyPropertyChanged
        {
            public bool bChecked = true;

            public string strNo { set; get; }
            public string strFamilyName { set; get; }
            public double dWeight { set; get; }
            public int nCount { set; get; }

            /// <summary>
            /// testDraw draws only entries whose IsSelected is true. A new entry starts as true.
            /// </summary>
            public bool IsSelected
            {
                get
                {
                    return bChecked;
                }
                set
                {
                    bChecked = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Does nothing when no handler is attached.
            /// </summary>
            void OnPropertyChanged(string name) { 
	            if (PropertyChanged != null) { 
		            PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }

            /// <summary>
            /// Chamfer flags start false. setDrawingDataByDwgData may set or clear them, but
            /// setChamferDataByObjData only ever sets them.
            /// </summary>
            bool bLeftChamfer = false;
            public bool IsLeftChamfer
            {
                get
                {
                    return bLeftChamfer;
                }
                set
                {
                    bLeftChamfer = value;
                    Console.WriteLine("left set method" + value);
                    OnPropertyChanged("IsLeftChamfer");
                }
            }

            bool bRightChamfer = false;
            public bool IsRightChamfer
            {
                get
                {
                    return bRightChamfer;
                }
                set
                {
                    bRightChamfer = value;
                    OnPropertyChanged("IsRightChamfer");
                }
            }

            bool bTopChamfer = false;
            public bool IsTopChamfer
            {
                get
                {
                    return bTopChamfer;
                }
                set
                {
                    bTopChamfer = value;
                    OnPropertyChanged("IsTopChamfer");
                }
            }

            bool bBottomChamfer = false;
            public bool IsBottomChamfer
            {
                get
                {
                    return bBottomChamfer;
                }
                set
                {
                    bBottomChamfer = value;
                    OnPropertyChanged("IsBottomChamfer");
                }
            }

            /// <summary>
            /// Unlike the chamfer flags, the cast-in-concrete and extend-rebar flags are set by no
            /// method of CDrawingMgr, so they stay false unless a bound view or another caller
            /// changes them.
            /// </summary>
            bool bLeftCastInConcrete = false;
            public bool IsLeftCastInConcrete
            {
                get
                {
                    return bLeftCastInConcrete;
                }
                set
                {
                    bLeftCastInConcrete = value;
                    Console.WriteLine("left set method" + value);
                    OnPropertyChanged("IsLeftCastInConcrete");
                }
            }

            bool bRightCastInConcrete = false;
            public bool IsRightCastInConcrete
            {
                get
                {
                    return bRightCastInConcrete;
                }
                set
                {
                    bRightCastInConcrete = value;
                    OnPropertyChanged("IsRightCastInConcrete");
                }
            }

            bool bLeftExtendRebar = false;
            public bool IsLeftExtendRebar
            {
                get
                {
                    return bLeftExtendRebar;
                }
                set
                {
                    bLeftExtendRebar = value;
                    Console.WriteLine($"IsLeftExtendRebar set, value = {value}");
                    OnPropertyChanged("IsLeftExtendRebar");
                }
            }

            bool bRightExtendRebar = false;
            public bool IsRightExtendRebar
            {
                get
                {
                    return bRightExtendRebar;
                }
                set
                {
                    bRightExtendRebar = value;
                    OnPropertyChanged("IsRightExtendRebar");
                }
            }

            /// <summary>
            /// The item's DRAWINGDATA object, kept as it is; drawByJson reads it again when the
            /// entry is drawn.
            /// </summary>
            public JObject objData { set; get; }

            public TALSALIADrawingNoMes() { }
        }

        public static bool s_bChamfer { set; get; } = false;

        /// <summary>
        /// 获取当前图纸的id
        /// </summary>
        public static string getProjectId()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = CmdUtility.GetSpecDocument();
            string strFileName = doc.Name;

            // Matches the literal prefix followed by one or more digits. The first 21 characters,
            // as many as StructureDesignHelper has, are cut off, so an entry
            // StructureDesignHelper1024 yields 1024.
            string strPatternToFind = @"StructureDesignHelper\d+";
            List<string> filenameList;
            bool bfind = CmdUtility.ContainsPattern(strFileName, strPatternToFind, out filenameList);
            if (bfind && filenameList.Count>0)
            {
                string filename = filenameList[0];
                return filename.Substring(21,filename.Length-21);
            }
            // Also thrown when the list comes back empty; getJsonText does not catch it, so the
            // whole load stops here.
            throw new ArgumentException("找不到项目ID");
        }

        /// <summary>
        /// Asks the server for the project's drawings, then returns the text of the local JSON
        /// cache file rather than the response. The response only serves as a gate: when it
        /// deserializes to no table, empty text is returned and the cache is not read.
        /// </summary>
        private string getJsonText()
        {
            string strProjectId = getProjectId();


            // Body built by concatenation; for project 42 it reads {"ProjectId":"42"}.
            string strData = "{\"ProjectId\":\"" + strProjectId + "\"}";
            string url = "/Management_CDrawingByProjectId";
            var client = new HTTPHelper(url, strData).Client;
            client.Timeout = -1;

            string strHtml = client.GetMessage();

            // A response that is not a JSON array of rows makes DeserializeObject throw, and that
            // exception leaves this method.
            DataTable jsonDataTable = JsonConvert.DeserializeObject<DataTable>(strHtml);
            if (jsonDataTable == null)
                return "";


            string strText;
            // The cache path comes from CmdUtility; the using block closes the file as soon as the
            // text has been read.
            using (StreamReader sr = new StreamReader(CmdUtility.GetJsonCacheLocalFilePath()))
            {
                strText = sr.ReadToEnd();
            }
            return strText;

        }

        /// <summary>
        /// Asks for a base point and draws each selected entry, stepping 10000 units along X after
        /// each one while Y and Z stay fixed. With a base at (0,0,0) and three selected entries,
        /// the entries go at X 0, 10000 and 20000.
        /// </summary>
        public void testDraw()
        {
            // Loading comes before the prompt, so the server request and any parse error happen
            // before the user picks a point.
            List<TALSALIADrawingNoMes> listNoMes = getAllDrawingData();


            Document doc = CmdUtility.GetSpecDocument();
            PromptPointOptions pPtOpts = new PromptPointOptions("");
            // Prompt for the start point
            pPtOpts.Message = "\n制作图_基点(起点): ";

            PromptPointResult pPtRes = doc.Editor.GetPoint(pPtOpts);
            // Cancel, or any other status that is not OK, ends the command before anything is
            // drawn.
            if (pPtRes.Status != PromptStatus.OK)
                return;
            Point3d ptStart = pPtRes.Value;


            // One settings object is shared by every part drawn in this run.
            GeneralSettings generalSettings = new GeneralSettings();
            foreach (var drawingMes in listNoMes)
            {
                // Entries the user unticked are skipped and do not move the insertion point.
                if (drawingMes.IsSelected == false)
                    continue;



                drawByJson(drawingMes.objData, ptStart, generalSettings, "");
                // The step follows every selected entry, even one for which drawByJson draws
                // nothing, such as an entry with no known type key or one whose reader returns
                // false; such an entry leaves an empty slot in the row.
                ptStart = new Point3d(ptStart.X + 10000, ptStart.Y, ptStart.Z);

            }

        }

        /// <summary>
        /// Draws one entry at ptInsert, as testDraw does, on the layer layerId unless it is Null.
        /// The layer is the database's current layer while the entry is drawn, and is set back
        /// after.
        /// </summary>
        public void addComponent2Block(ObjectId layerId, ref Point3d ptInsert, TALSALIADrawingNoMes drawingMes)
        {
            Database db = CmdUtility.GetSpecDocument().Database;
            // The previous current layer is saved so it can be put back; if drawByJson throws, the
            // restore is skipped and layerId stays current.
            ObjectId oldLayerId = db.Clayer;
            if (!layerId.IsNull)
                db.Clayer = layerId;
            drawByJson(drawingMes.objData, ptInsert, new GeneralSettings(), "");
            db.Clayer = oldLayerId;
        }

        /// <summary>
        /// Copies the four chamfer flags the drawing holds for this drawing number, in the order
        /// left, right, top, bottom. It does so only for families whose name contains PC版_. A
        /// number missing from the map leaves the flags untouched, and a list with fewer than four
        /// entries makes the indexer throw.
        /// </summary>
        private void setDrawingDataByDwgData(ref TALSALIADrawingNoMes data, Dictionary<string, List<bool>> mapSlabChamfer)
        {
            if (!mapSlabChamfer.ContainsKey(data.strNo))
                return;
            List<bool> chamfer = mapSlabChamfer[data.strNo];
            if (data.strFamilyName.Contains("PC版_"))
            {
                data.IsLeftChamfer = chamfer[0];
                data.IsRightChamfer = chamfer[1];
                data.IsTopChamfer = chamfer[2];
                data.IsBottomChamfer = chamfer[3];
            }

        }

        /// <summary>
        /// Turns on each chamfer whose key holds 1 in the part data; any other value, or a missing
        /// key, keeps what the drawing gave. Data whose ISCOMPONENT is 1, or that has no
        /// ISCOMPONENT, is left alone. Every value goes through int.Parse, so text that is not a
        /// whole number throws FormatException and stops the whole load.
        /// </summary>
        private void setChamferDataByObjData(ref TALSALIADrawingNoMes data, JObject objData)
        {
            if (objData["ISCOMPONENT"] == null)
                return;

            int bComponent = int.Parse(objData["ISCOMPONENT"].ToString());
            if (bComponent == 1)
                return;

            if (objData["LEFTCHAMFER"] != null)
            {
                int bLeftChamfer = int.Parse(objData["LEFTCHAMFER"].ToString());
                if (bLeftChamfer == 1)
                    data.IsLeftChamfer = true;
            }
            if (objData["RIGHTCHAMFER"] != null)
            {
                int bRightChamfer = int.Parse(objData["RIGHTCHAMFER"].ToString());
                if (bRightChamfer == 1)
                    data.IsRightChamfer = true;
            }
            if (objData["TOPCHAMFER"] != null)
            {
                int bTopChamfer = int.Parse(objData["TOPCHAMFER"].ToString());
                if (bTopChamfer == 1)
                    data.IsTopChamfer = true;
            }
            if (objData["BOTTOMCHAMFER"] != null)
            {
                int bBottomChamfer = int.Parse(objData["BOTTOMCHAMFER"].ToString());
                if (bBottomChamfer == 1)
                    data.IsBottomChamfer = true;
            }

        }

        /// <summary>
        /// Builds one entry per item of the cached array. The fields come from DRAWINGNO,
        /// DRAWINGNAME, DWEIGHT and TOTALNUN, with empty text or 0 when a key is absent.
        /// </summary>
        public List<TALSALIADrawingNoMes> getAllDrawingData()
        {
            string strText = getJsonText();

            // JArray.Parse throws a reader exception on text that is not a JSON array.
            JArray jsonArray = JArray.Parse(strText);
            if (jsonArray == null)
                throw new System.ApplicationException("json解析错误");

            List<TALSALIADrawingNoMes> drawingNoList = new List<TALSALIADrawingNoMes>();
            foreach (var item in jsonArray)
            {
                TALSALIADrawingNoMes dno = new TALSALIADrawingNoMes();
                // DRAWINGDATA must be a JSON object. Another token type makes the cast throw, and
                // a missing key leaves objData null, which the chamfer and type steps below go on
                // to read.
                JObject objData = (JObject)item["DRAWINGDATA"];
                item.ToObject<TALSALIADrawingNoMes>();

                string strNo = item["DRAWINGNO"] == null ? "" : item["DRAWINGNO"].ToString();//图号
                string strFamilyName = item["DRAWINGNAME"] == null ? "" : item["DRAWINGNAME"].ToString();//系列，预制构件名
                // Weight and count are parsed with the current culture: 12.5 and 3 parse, but a
                // count written as 3.0 makes int.Parse throw FormatException.
                string dWeight = item["DWEIGHT"] == null ? "0" : item["DWEIGHT"].ToString();//重量

                string nCount = item["TOTALNUN"] == null ? "0" : item["TOTALNUN"].ToString();//用量

                dno.strNo = strNo;
                dno.strFamilyName = strFamilyName;
                dno.dWeight = double.Parse(dWeight);
                dno.nCount = int.Parse(nCount);
                dno.objData = objData;

                //从dwg图获取倒角
                Dictionary<string, List<bool>> SlabChamfer = CmdUtility.GetMapSlabChamfer();
                setDrawingDataByDwgData(ref dno, SlabChamfer);
                //从数据库读取倒角
                setChamferDataByObjData(ref dno, objData);
                // Type keys are tried in a fixed order and only the first one present counts, so
                // data carrying both BWINDOW and BSLAB is treated as a window. The matching reader
                // parses the data once as a check, the entry is kept only when that read returns
                // true, and the reader itself is discarded.
                JToken token = null;
                objData.TryGetValue("BWINDOW", out token);
                if (token != null)
                {
                    TALSALIAWindow pcWindow = new TALSALIAWindow();
                    if (pcWindow.getWindowData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BWINDOWTWOHOLE", out token);
                if (token != null)
                {
                    TALSALIAWindowTwoHole pcWindowTwo = new TALSALIAWindowTwoHole();
                    if (pcWindowTwo.getWindowData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BUNDERBOARD", out token);
                if (token != null)
                {
                    TALSALIAUnderBoard pCUnderBoard = new TALSALIAUnderBoard();
                    if (pCUnderBoard.getUnderBoardData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BUNDERBOARDUTYPETWO", out token);
                if (token != null)
                {
                    TALSALIAUnderBoardUTypeTwo pCUnderBoardUTypeTwo = new TALSALIAUnderBoardUTypeTwo();
                    if (pCUnderBoardUTypeTwo.getUnderBoardUTypeTwoData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BUNDERBOARDUTYPEONE", out token);
                if (token != null)
                {
                    TALSALIAUnderBoardUTypeOne pCUnderBoardUTypeOne = new TALSALIAUnderBoardUTypeOne();
                    if (pCUnderBoardUTypeOne.getUnderBoardUTypeData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BUNDERBOARDUTYPENONE", out token);
                if (token != null)
                {
                    TALSALIAUnderBoardUTypeNone pCUnderBoardUTypeNone = new TALSALIAUnderBoardUTypeNone();
                    if (pCUnderBoardUTypeNone.getUnderBoardUTypeNoneData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BSLAB", out token);
                if (token != null)
                {
                    TALSALIASlab pCSlab = new TALSALIASlab();
                    if (pCSlab.getSlabData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BSTAIRSINGLEBOARD", out token);
                if (token != null)
                {
                    TALSALIAStairSingleBoard pCStairSingleBoard = new TALSALIAStairSingleBoard();
                    if (pCStairSingleBoard.getStairSingleBoardData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BSTAIRSINGLEBEAM", out token);
                if (token != null)
                {
                    TALSALIAStairSingleBeam pCStairSingleBeam = new TALSALIAStairSingleBeam();
                    if (pCStairSingleBeam.getStairSingleBeamData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BSTAIRDOUBLEBOARD", out token);
                if (token != null)
                {
                    TALSALIAStairDoubleBoard pCStairDoubleBoard = new TALSALIAStairDoubleBoard();
                    if (pCStairDoubleBoard.getStairDoubleBoardData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                objData.TryGetValue("BSTAIRSINGLEBOARDSEAMLESS", out token);
                if (token != null)
                {
                    TALSALIAStairSingleBoardSeamless pCStairSingleBoardSeamless = new TALSALIAStairSingleBoardSeamless();
                    if (pCStairSingleBoardSeamless.getStairSingleBoardSeamlessData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                // The BUTTRESS key is read with TALSALIAOutsideBoardTwo; drawByJson pairs them the
                // same way.
                objData.TryGetValue("BUTTRESS", out token);
                if (token != null)
                {
                    TALSALIAOutsideBoardTwo pCOutsideBoardTwo = new TALSALIAOutsideBoardTwo();
                    if (pCOutsideBoardTwo.getOutsideBoardTwoData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                //剪力墙
                objData.TryGetValue("BSHEARWALLNOOUTSIDENOHOLE", out token);
                if(token != null)
                {
                    TALSALIAShearWallNoOutsideNoHole pCShearWallNoOutsideNoHole = new TALSALIAShearWallNoOutsideNoHole();
                    if(pCShearWallNoOutsideNoHole.getShearWallNoOutsideNoHoleData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                // BBEAMNOTCH is the last key checked here, and drawByJson checks it last as well.
                objData.TryGetValue("BBEAMNOTCH", out token);
                if(token != null)
                {
                    TALSALIABeam_Notch pCBeam_Notch = new TALSALIABeam_Notch();
                    if(pCBeam_Notch.getBeamNotchData(objData))
                        drawingNoList.Add(dno);
                    continue;
                }

                //没有预埋件等元素的构件
                drawingNoList.Add(dno);


            }
            // Keeps the order of the cached array, minus items whose reader returned false.
            return drawingNoList;
        }

        /// <summary>
        /// Draws one part at ptInsert. Each branch builds a fresh reader, reads jsonObj again and
        /// draws only when that read returns true. Data with no known key falls through and draws
        /// nothing. Because the key order matches getAllDrawingData, an entry kept there reaches
        /// the same reader here. strDrawingNoFront is passed unchanged to draw, and both callers in
        /// this class pass empty text.
        /// </summary>
        public void drawByJson(JObject jsonObj, Point3d ptInsert, GeneralSettings generalSettings, string strDrawingNoFront)
        {
            JToken token = null;
            jsonObj.TryGetValue("BWINDOW", out token);
            if (token != null)
            {
                TALSALIAWindow pcWindow = new TALSALIAWindow();
                if (pcWindow.getWindowData(jsonObj))
                    pcWindow.draw(ptInsert, generalSettings, strDrawingNoFront);
                // Returning here stops the later keys from being tried, even when the read failed
                // and nothing was drawn.
                return;
            }

            jsonObj.TryGetValue("BWINDOWTWOHOLE", out token);
            if (token != null)
            {
                TALSALIAWindowTwoHole pcWindowTwo = new TALSALIAWindowTwoHole();
                if (pcWindowTwo.getWindowData(jsonObj))
                    pcWindowTwo.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }
            jsonObj.TryGetValue("BUNDERBOARD", out token);
            if (token != null)
            {
                TALSALIAUnderBoard pCUnderBoard = new TALSALIAUnderBoard();
                if (pCUnderBoard.getUnderBoardData(jsonObj))
                    pCUnderBoard.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BUNDERBOARDUTYPETWO", out token);
            if (token != null)
            {
                TALSALIAUnderBoardUTypeTwo pCUnderBoardUTypeTwo = new TALSALIAUnderBoardUTypeTwo();
                if (pCUnderBoardUTypeTwo.getUnderBoardUTypeTwoData(jsonObj))
                    pCUnderBoardUTypeTwo.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BUNDERBOARDUTYPEONE", out token);
            if (token != null)
            {
                TALSALIAUnderBoardUTypeOne pCUnderBoardUTypeOne = new TALSALIAUnderBoardUTypeOne();
                if (pCUnderBoardUTypeOne.getUnderBoardUTypeData(jsonObj))
                    pCUnderBoardUTypeOne.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BUNDERBOARDUTYPENONE", out token);
            if (token != null)
            {
                TALSALIAUnderBoardUTypeNone pCUnderBoardUTypeNone = new TALSALIAUnderBoardUTypeNone();
                if (pCUnderBoardUTypeNone.getUnderBoardUTypeNoneData(jsonObj))
                    pCUnderBoardUTypeNone.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BSLAB", out token);
            if (token != null)
            {
                TALSALIASlab pCSlab = new TALSALIASlab();
                if (pCSlab.getSlabData(jsonObj))
                    pCSlab.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BSTAIRSINGLEBOARD", out token);
            if (token != null)
            {
                TALSALIAStairSingleBoard pCStairSingleBoard = new TALSALIAStairSingleBoard();
                if (pCStairSingleBoard.getStairSingleBoardData(jsonObj))
                    pCStairSingleBoard.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BSTAIRSINGLEBEAM", out token);
            if (token != null)
            {
                TALSALIAStairSingleBeam pCStairSingleBeam = new TALSALIAStairSingleBeam();
                if (pCStairSingleBeam.getStairSingleBeamData(jsonObj))
                    pCStairSingleBeam.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BSTAIRDOUBLEBOARD", out token);
            if (token != null)
            {
                TALSALIAStairDoubleBoard pCStairDoubleBoard = new TALSALIAStairDoubleBoard();
                if (pCStairDoubleBoard.getStairDoubleBoardData(jsonObj))
                    pCStairDoubleBoard.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BSTAIRSINGLEBOARDSEAMLESS", out token);
            if (token != null)
            {
                TALSALIAStairSingleBoardSeamless pCStairSingleBoardSeamless = new TALSALIAStairSingleBoardSeamless();
                if (pCStairSingleBoardSeamless.getStairSingleBoardSeamlessData(jsonObj))
                    pCStairSingleBoardSeamless.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            jsonObj.TryGetValue("BUTTRESS", out token);
            if (token != null)
            {
                TALSALIAOutsideBoardTwo pCOutsideBoardTwo = new TALSALIAOutsideBoardTwo();
                if (pCOutsideBoardTwo.getOutsideBoardTwoData(jsonObj))
                    pCOutsideBoardTwo.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            //剪力墙
            jsonObj.TryGetValue("BSHEARWALLNOOUTSIDENOHOLE", out token);
            if (token != null)
            {
                TALSALIAShearWallNoOutsideNoHole pCShearWallNoOutsideNoHole = new TALSALIAShearWallNoOutsideNoHole();
                if (pCShearWallNoOutsideNoHole.getShearWallNoOutsideNoHoleData(jsonObj))
                    pCShearWallNoOutsideNoHole.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }

            //掉板
            jsonObj.TryGetValue("BBEAMNOTCH", out token);
            if (token != null)
            {
                TALSALIABeam_Notch pCBeam_Notch = new TALSALIABeam_Notch();
                if (pCBeam_Notch.getBeamNotchData(jsonObj))
                    pCBeam_Notch.draw(ptInsert, generalSettings, strDrawingNoFront);
                return;
            }
        }


        /// <summary>
        /// Reads json into a T with a fresh serializer. NullValueHandling.Ignore skips JSON nulls,
        /// so those members keep their default values instead of being set to null. The as cast
        /// gives null when the result is not a T, for example when json is the literal null.
        /// </summary>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            serializer.NullValueHandling = NullValueHandling.Ignore;

            //读取json数据
            StringReader sr = new StringReader(json);

            //用serializer进行反序列化
            return serializer.Deserialize(new JsonTextReader(sr), typeof(T)) as T;
        }

        /// <summary>
        /// Works like DeserializeJsonToObject but for a JSON array, giving a List&lt;T&gt;; null
        /// properties inside each element are skipped in the same way.
        /// </summary>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            serializer.NullValueHandling = NullValueHandling.Ignore;

            //读取json数据
            StringReader sr = new StringReader(json);

            //用serializer进行反序列化
            return serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>)) as List<T>;
        }

        /// <summary>
        /// Folder holding the running assembly. CodeBase is a URI, so UriBuilder takes out its
        /// path, UnescapeDataString turns escapes such as %20 back into spaces, and
        /// GetDirectoryName drops the file name; a CodeBase ending in My%20Tools/a.dll yields a
        /// folder ending in My Tools.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                string strCodeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(strCodeBase);
                string strPath = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(strPath);
            }
        }
    }
}
