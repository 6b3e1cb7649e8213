/*
 * Turns a level's object script into spawned objects and a position grid, and on the first visit
 * seeds the level's save. LoadPlaceData picks the level class. BuildAllThings then parses that
 * class's script lines and, for an initialized level, merges in SqliteUtil's saved rows, filing
 * each PlaceParam under its truncated x and z. GameData.gameLevel selects the level for every
 * database and prefs call, so it must be set before building.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class PlaceUtil : MonoBehaviour {

    /// <summary>
    /// Ids 1 to 4 map to Place1 to Place4; any other id returns null, so callers must check.
    /// </summary>
    public static BasePlace LoadPlaceData(int id){
        if(id == 4){
            return new Place4();
        }else if (id == 3){
            return new Place3();
        }else if (id == 2){
            return new Place2();
        }else if (id == 1){
            return new Place1();
        }
        return null;
    }

    /// <summary>
    /// datas and birdPoints are filled in place. With initBird false, hasInit stays true, so a
    /// rebuild never reseeds the save and always reads the saved rows.
    /// </summary>
    public static void BuildAllThings(Dictionary<int, Dictionary<int, List<PlaceParam>>> datas, Dictionary<float, Vector3[]> birdPoints, BasePlace basePlace, bool initBird){
        if(!Constants.sceneInfoMap.ContainsKey(GameData.gameLevel)){
            return;
        }
        bool hasInit = true;
        if(initBird){
            hasInit = SqliteUtil.IfLevelHasInit(GameData.gameLevel);
        }
        // Dictionary.Add throws on a key already present, so birdPoints must not already hold the
        // level's keys.
        if(initBird){
            foreach(KeyValuePair<float, Vector3[]> kv in basePlace.ListBirdPoints()){
                birdPoints.Add(kv.Key, kv.Value);
            }
        }

        string[] objDatas = basePlace.ListNewObjDatas();
        for(int i = 0; i < objDatas.Length; i++){
            // Each line is type,scale,x,y,z. Shorter lines are skipped, extra fields are ignored,
            // and a non-numeric field makes Convert.ToSingle throw. Example: "52,1,10.7,0,-3.2"
            // gives type 52, scale 1, at (10.7, 0, -3.2).
            string[] parts = objDatas[i].Split(',');
            if(parts.Length < 5){
                continue;
            }
            float[] values = new float[]{Convert.ToSingle(parts[0], CultureInfo.InvariantCulture), Convert.ToSingle(parts[1], CultureInfo.InvariantCulture), Convert.ToSingle(parts[2], CultureInfo.InvariantCulture), Convert.ToSingle(parts[3], CultureInfo.InvariantCulture), Convert.ToSingle(parts[4], CultureInfo.InvariantCulture)};
            if(!PlaceConstants.prefabMap.ContainsKey(values[0])){
                continue;
            }
            if(hasInit && PlaceConstants.flushMap.ContainsKey(values[0])){
                continue;
            }
            PlaceParam param = new PlaceParam();
            param.wpType = values[0];
            param.prefabName = PlaceConstants.prefabMap[values[0]];
            param.scale = values[1];
            param.pos = new Vector3(values[2], values[3], values[4]);
            // Tags come from the line index, so skipped lines still use up numbers, and reordering
            // the script changes every later tag.
            param.wpTag = "tag_" + i;
            // Sea and swamp water are placed once, when the level starts, and never filed into
            // the grid, so a rebuild after a save does not show them twice.
            if(!initBird && PlaceConstants.alwaysShow.Contains(values[0])){
                continue;
            }
            if(initBird && PlaceConstants.alwaysShow.Contains(values[0])){
                GameObject waterFloor = PrefabUtil.ProducePrefab(param.prefabName);
                waterFloor.GetComponent<BaseWupi>().wpType = param.wpType;
                waterFloor.GetComponent<BaseWupi>().BeShow(param.pos, param.scale, param.wpTag, param.status, true);
            }else{
                // The int cast truncates toward zero, so x 10.7 and z -3.2 file under cell (10,
                // -3), and -0.5 shares cell 0 with 0.5.
                int keyX = (int)values[2];
                int keyZ = (int)values[4];
                if(!datas.ContainsKey(keyX)){
                    datas.Add(keyX, new Dictionary<int, List<PlaceParam>>());
                }
                if(!datas[keyX].ContainsKey(keyZ)){
                    datas[keyX].Add(keyZ, new List<PlaceParam>());
                }
                datas[keyX][keyZ].Add(param);
            }
        }

        // First visit: the grid built above, flushMap codes included, is written as the level's
        // save, and the player gets two Shiban and one BigLeaf.
        if(!hasInit){
            SqliteUtil.InitSaveLevelData(GameData.gameLevel, datas);
            // The level counts as played from its first visit (status 1).
            PrefsUtil.SetLevelStatus(GameData.gameLevel, 1);
            HandWupingManager.instance.AddHandThing(Wuping.Shiban, 2);
            HandWupingManager.instance.AddHandThing(Wuping.BigLeaf, 1);
        }else{
            // Each saved row is keyed by its tag and holds type, scale, x, y, z and status in that
            // order; rows with unknown types are skipped.
            Dictionary<string, float[]> levelDatas = SqliteUtil.GetLevelDatas(GameData.gameLevel);
            foreach(KeyValuePair<string, float[]> kv in levelDatas){
                if(!PlaceConstants.prefabMap.ContainsKey(kv.Value[0])){
                    continue;
                }
                PlaceParam param = new PlaceParam();
                param.wpType = kv.Value[0];
                param.prefabName = PlaceConstants.prefabMap[kv.Value[0]];
                param.scale = kv.Value[1];
                param.pos = new Vector3(kv.Value[2], kv.Value[3], kv.Value[4]);
                param.wpTag = kv.Key;
                param.status = (int)kv.Value[5];
                int keyX = (int)kv.Value[2];
                int keyZ = (int)kv.Value[4];
                if(!datas.ContainsKey(keyX)){
                    datas.Add(keyX, new Dictionary<int, List<PlaceParam>>());
                }
                if(!datas[keyX].ContainsKey(keyZ)){
                    datas[keyX].Add(keyZ, new List<PlaceParam>());
                }
                datas[keyX][keyZ].Add(param);
            }
        }
    }

}
