/*
 * getAllJsonData returns a new, empty list on every call; it reads no server, file or drawing.
 */
using TorviroCommon.Common;
using TorviroCommon.WebAPI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace DalviVik
{
    class CJsonDataMgr
    {
        public static List<JObject> getAllJsonData()
        {
            List<JObject> jsonObjectList = new List<JObject>();
            return jsonObjectList;
        }
    }
}
