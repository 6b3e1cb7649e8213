/*
 * Lookup tables and plain records for placing world objects, keyed by a numeric type code held as
 * a float. PlaceUtil.BuildAllThings reads lines of a level script and skips any type missing from
 * prefabMap. It turns the rest into PlaceParam records and checks flushMap and alwaysShow to
 * decide where each one goes. The other tables tie item kinds and marker sets to the same codes,
 * and each code they list is a prefabMap key. Codes are matched by exact float equality, which
 * holds for whole numbers such as 252 parsed from text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain holder of three food amounts, each a float that defaults to 0.
/// </summary>
public class PlaceFood{
    public float meatFoodValue;
    public float fruitFoodValue;
    public float co3FoodValue;
}
/// <summary>
/// Flat record of one placed object: a name, a world position as three separate floats, a data
/// string, two integer day fields and isEnd, which is an int rather than a bool.
/// </summary>
public class PlaceSave{
    public string wpName;
    public float x;
    public float y;
    public float z;
    public string saveData;
    public int lastPutDay;
    public int checkPutDay;
    public int isEnd;
}
/// <summary>
/// Record of a change to a placed object: the type code (a float, like the table keys below), two
/// integer day fields, a new position and a status.
/// </summary>
public class PlaceChange{
    public float wpType;
    public int beChangeDay;
    public int beRelifeNextDay;
    public Vector3 newPos;
    public int status;
}
/// <summary>
/// One object to place, built by BuildAllThings: wpType is the table key and prefabName its
/// prefabMap path. wpTag is "tag_" plus the script line index for entries read from the script, or
/// the saved key for entries restored from the level data. status stays 0 unless it came from saved
/// data.
/// </summary>
public class PlaceParam{
    public string wpTag;
    public float wpType;
    public string prefabName;
    public Vector3 pos;
    public float scale;
    public int status;
}
public class PlaceConstants{

    /// <summary>
    /// Codes 14, 25 and 1004; each is also a flushMap key.
    /// </summary>
    public static List<float> needSaveOldPos = new List<float>( new float[]{14, 25, 1004});

    /// <summary>
    /// Only code 252, the bird home, which is also a flushMap key.
    /// </summary>
    public static List<float> birdBirth = new List<float>( new float[]{252});

    /// <summary>
    /// Codes 6 and 505. Neither is a flushMap key, so BuildAllThings reads them from the script on
    /// every load, spawns them only when initBird is set and never files them into the grid.
    /// </summary>
    public static List<float> alwaysShow = new List<float>( new float[]{6, 505});

    /// <summary>
    /// Codes that BuildAllThings drops from the level script once SqliteUtil reports the level
    /// initialized, so on those loads the saved level data is their only source. Each value is a
    /// pair with the smaller number first. The pairs for 1004 and 1008 (999999, 1000000) are far
    /// above all others, which top out at 30. Every key here is also a prefabMap key, which matters
    /// because a code missing from prefabMap is skipped before this check.
    /// </summary>
    public static Dictionary<float, int[]> flushMap = new Dictionary<float, int[]>(){
        {13,new int[]{15,25}},
        {24,new int[]{15,25}},
        {14,new int[]{7,12}},
        {18,new int[]{18,24}},
        {23,new int[]{20,30}},
        {25,new int[]{7,12}},
        {26,new int[]{15,26}},
        {31,new int[]{18,24}},

        {52, new int[]{4,10}},
        {53, new int[]{4,7}},
        {54, new int[]{10,16}},
        {55, new int[]{9,16}},
        {56, new int[]{4,7}},
        {68, new int[]{8,16}},
        {69, new int[]{8,16}},

        {150,new int[]{15,26}},
        {151, new int[]{5,10}},
        {152, new int[]{10,15}},
        {153, new int[]{10,15}},
        {154, new int[]{12,20}},
        {155,new int[]{12,18}},
        {156, new int[]{3,7}},

        {170, new int[]{15,20}},
        {171, new int[]{9,15}},
        {172, new int[]{8,12}},
        {173, new int[]{6,10}},
        {174, new int[]{9,18}},
        {175, new int[]{9,18}},
        {176, new int[]{15,25}},
        {177, new int[]{13,25}},
        {178, new int[]{10,22}},
        {179, new int[]{5,12}},
        {180, new int[]{13,25}},
        {181, new int[]{10,22}},
        {182, new int[]{6,12}},
        {183, new int[]{15,25}},
        {184, new int[]{5,10}},
        {185, new int[]{5,10}},
        {186, new int[]{15,25}},
        {187, new int[]{9,15}},

        {201, new int[]{9,18}},
        {202, new int[]{2,5}},

        {250, new int[]{2,4}},
        {251, new int[]{2,5}},
        {252, new int[]{2,4}},
        {253, new int[]{2,6}},
        {254, new int[]{2,5}},
        {255, new int[]{2,4}},
        {256, new int[]{2,5}},
        {257, new int[]{2,5}},
        {258, new int[]{2,6}},
        {259, new int[]{4,7}},
        {260, new int[]{5,12}},
        {261, new int[]{2,5}},
        {262, new int[]{2,5}},
        {263, new int[]{2,5}},

        {1100, new int[]{2,4}},
        {1004, new int[]{999999,1000000}},
        {1008, new int[]{999999,1000000}},
        {1011, new int[]{6,20}},
    };

    /// <summary>
    /// Tags floor codes 5 and 6 with Water and Sea; no other code has an entry.
    /// </summary>
    public static Dictionary<float, MapThing> mapTag = new Dictionary<float, MapThing>(){
        {5,MapThing.Water},
        {6,MapThing.Sea},
    };

    /// <summary>
    /// Twelve item kinds, each a key in couldFindWuping, so every one maps to at least one
    /// spawnable code.
    /// </summary>
    public static List<Wuping> trainCouldFindWuping = new List<Wuping>(){
        Wuping.HardLittleWood, Wuping.FireGrass, Wuping.FireWood, Wuping.FloorTree,
        Wuping.BigLeaf, Wuping.Tengtiao, Wuping.Shuzhi, Wuping.SharpStone,
        Wuping.ZhuziTree, Wuping.GrassJiaobai, Wuping.GrassMoguFresh, Wuping.GrassZushun,
    };

    /// <summary>
    /// Maps an item kind to the type codes whose objects can yield it. Several kinds list two or
    /// three codes; for example, BigLeaf maps to 150, 26 and 153. Every code here is a flushMap
    /// key, so these objects come only from saved level data after the first visit.
    /// </summary>
    public static Dictionary<Wuping, float[]> couldFindWuping = new Dictionary<Wuping, float[]>(){
        {Wuping.HardLittleWood, new float[]{55}},
        {Wuping.FireGrass, new float[]{52}},
        {Wuping.FireWood, new float[]{53}},
        {Wuping.FloorTree, new float[]{14}},
        {Wuping.Shupi, new float[]{18, 31}},
        {Wuping.BigLeaf, new float[]{150, 26, 153}},
        {Wuping.Shiban, new float[]{151}},
        {Wuping.Tengtiao, new float[]{54, 155}},
        {Wuping.Shuzhi, new float[]{56}},
        {Wuping.SharpStone, new float[]{201}},
        {Wuping.ZhuziTree, new float[]{13, 24}},
        {Wuping.GrassJiaobai, new float[]{170}},
        {Wuping.GrassYecaomei, new float[]{171}},
        {Wuping.GrassMoguFresh, new float[]{172}},
        {Wuping.GrassZushun, new float[]{173}},
        {Wuping.Shengjiang, new float[]{174}},
        {Wuping.Digua, new float[]{175}},
        {Wuping.Niaodan, new float[]{176, 186}},
        {Wuping.Houmianbao, new float[]{177, 178}},
        {Wuping.HoumianbaoGen, new float[]{179}},

        {Wuping.DirtyWater, new float[]{152}},

        {Wuping.XianrenzhuGuoshi, new float[]{23}},
        {Wuping.Yelvcao, new float[]{68}},

        {Wuping.FloorStone, new float[]{25}},

        {Wuping.Bingcao, new float[]{69}},

        {Wuping.YeziGuoshi, new float[]{180, 181}},

        {Wuping.Haicao, new float[]{182}},
        {Wuping.YunaiFresh, new float[]{183}},
        {Wuping.Beilei, new float[]{184, 185}},

        {Wuping.YunshanLeaf, new float[]{154}},
        {Wuping.Lajiao, new float[]{187}},
        {Wuping.ShuihuluHua, new float[]{1011}},
    };

    /// <summary>
    /// Prefab path for each type code, stored as PlaceParam.prefabName; BuildAllThings passes it to
    /// PrefabUtil.ProducePrefab for alwaysShow codes. Codes fall in ranges roughly by folder:
    /// floors at 0 to 8 and 500 to 510, trees 9 to 31, grasses 49 to 76, large plants 150 to 156,
    /// food 170 to 187, stones 198 to 205, animal homes 250 to 263, walls 350 to 359, and 1000
    /// upward for the HideTask folder. A script line whose code has no entry here is skipped
    /// entirely.
    /// </summary>
    public static Dictionary<float, string> prefabMap = new Dictionary<float, string>(){
        {0, "Prefab/Floor/floor1"},
        {1, "Prefab/Floor/foor2"},
        {2,"Prefab/Floor/floor3" },
        {3, "Prefab/Floor/floor4"},
        {4, "Prefab/Floor/floor5"},
        {5, "Prefab/Floor/shuitang1"},
        {6, "Prefab/Floor/haishui1"},
        {7, "Prefab/Floor/seaButtomfloor"},
        {8, "Prefab/Floor/inseaTrigger"},
        {500, "Prefab/Floor/seaTopfloor"},
        {501, "Prefab/Floor/floor6"},
        {502, "Prefab/Floor/HailangSound"},
        {503 ,"Prefab/Floor/floor7"},
        {504, "Prefab/Floor/zaozeTrigger"},
        {505, "Prefab/Floor/zaozeWater"},
        {506, "Prefab/Floor/zaozeBottomGrass"},
        {507, "Prefab/Floor/zaozeFloorMiaobi"},
        {508, "Prefab/Floor/zaozeFloorBottomMiaobi"},
        {509 ,"Prefab/Floor/floor8"},
        {510, "Prefab/Floor/zaozeTopfloor"},

        {9, "Prefab/Tree/HoumianbaoTree"},
        {10, "Prefab/Tree/Tree1"},
        {11, "Prefab/Tree/Tree2"},
        {12, "Prefab/Tree/LittleTree1"},
        {13, "Prefab/Tree/ZuziTree"},
        {14, "Prefab/Tree/FloorTree1"},
        {15, "Prefab/Tree/Tree3"},
        {16, "Prefab/Tree/Tree4"},
        {17,"Prefab/Tree/Tree5"},
        {18, "Prefab/Tree/Shupi"},
        {19, "Prefab/Tree/FeizhouTree1"},
        {20, "Prefab/Tree/FeizhouTree2"},
        {21, "Prefab/Tree/FeizhouBigZhuzi"},
        {22, "Prefab/Tree/SmallXianrenzhu"},
        {23, "Prefab/Tree/BigXianrenzhu"},
        {24, "Prefab/Tree/FeizhouZuziTree"},
        {25,"Prefab/Stone/FloorStone"},
        {26,"Prefab/Tree/HaitanTree1"},
        {27,"Prefab/Tree/HaitanTree2"},
        {28,"Prefab/Tree/HaitanTree3"},
        {29, "Prefab/Tree/ZaozeTree1" },
        {30, "Prefab/Tree/ZaozeTree2" },
        {31, "Prefab/Tree/Shupi2"},

        {49 , "Prefab/Grass/Grass1Group3"},
        {50 , "Prefab/Grass/Grass1Group1"},
        {51 , "Prefab/Grass/Grass1Group2"},
        {52 , "Prefab/Grass/FireGrass"},
        {53 , "Prefab/Grass/FireWood"},
        {54, "Prefab/Grass/Tengtiao"},
        {55, "Prefab/Grass/HardLittleWood"},
        {56 , "Prefab/Grass/Shuzhi"},
        {57 , "Prefab/Grass/Grass2Group1"},
        {58 , "Prefab/Grass/Grass3"},
        {59 , "Prefab/Grass/Grass4"},
        {60 , "Prefab/Grass/Grass5"},
        {61 , "Prefab/Grass/Grass6"},
        {62 , "Prefab/Grass/Grass7"},
        {63 , "Prefab/Grass/Grass8"},
        {64 , "Prefab/Grass/Grass9"},
        {65 , "Prefab/Grass/Grass10"},
        {66, "Prefab/Grass/FeizhouBigGrass"},
        {67, "Prefab/Grass/FeizhouSmallGrass"},
        {68, "Prefab/Grass/YelvCao"},
        {69, "Prefab/Food/GrassBingCao"},
        {70, "Prefab/Grass/HaitanGrass"},
        {71, "Prefab/Grass/SeaHaitanGrass"},
        {72, "Prefab/Grass/ZaozeGrass" },
        {73, "Prefab/Grass/ZaozeWaterGrass" },
        {74 , "Prefab/Grass/ZaozeWaterGrass2" },
        {75 , "Prefab/Grass/Shuihulu" },
        {76 , "Prefab/Grass/ZaozeMoveGrass" },

        {150, "Prefab/GrassBig/GrassBig1"},
        {151, "Prefab/Stone/Shiban"},
        {152, "Prefab/GrassBig/DirtyWater"},
        {153, "Prefab/GrassBig/FloorBigLeaf"},
        {154 , "Prefab/Tree/YunshanTree"},
        {155 , "Prefab/Grass/UpTengtiao" },
        {156 , "Prefab/GrassBig/BigShuihulu" },

        {170, "Prefab/Food/GrassJiaobai"},
        {171, "Prefab/Food/GrassYecaomei"},
        {172, "Prefab/Food/GrassMogu"},
        {173, "Prefab/Food/GrassZushun"},
        {174, "Prefab/Food/GrassShengjiang"},
        {175, "Prefab/Food/GrassDigua"},
        {176, "Prefab/Food/NiaoWo"},
        {177 , "Prefab/Food/SmallHoumianbaoTree" },
        {178 , "Prefab/Food/FloorHoumianbao" },
        {179 , "Prefab/Food/HoumianbaoGen" },
        {180 , "Prefab/Food/SmallYeziTree" },
        {181 , "Prefab/Food/FloorYeziGuoshi" },
        {182 , "Prefab/Food/Haicao" },
        {183 , "Prefab/Food/GrassYunai" },
        {184 , "Prefab/Food/BeileiOutSea" },
        {185 , "Prefab/Food/BeileiInSea" },
        {186, "Prefab/Food/DownNiaoWo"},
        {187 , "Prefab/Food/GrassLajiao" },

        {198 ,"Prefab/Stone/Stone3"},
        {199 ,  "Prefab/Stone/Stone2"},
        {200 ,"Prefab/Stone/Stone1"},
        {201 ,"Prefab/Stone/SharpStone"},
        {202 , "Prefab/Build/ThrowStone"},
        {203 , "Prefab/Stone/FeizhouStone3"},
        {204 , "Prefab/Stone/FeizhouStone2"},
        {205, "Prefab/Stone/FeizhouStone1"},

        {250 , "Prefab/Animals/FrogHome"},
        {251 , "Prefab/Animals/FishHome"},
        {252 , "Prefab/Animals/BirdHome" },
        {253 , "Prefab/Animals/TuziHome"},
        {254 , "Prefab/Animals/WolfHome"},
        {255 , "Prefab/Animals/SijiaosheHome"},
        {256 , "Prefab/Animals/LiegouHome"},
        {257 , "Prefab/Animals/SeaLuyuHome" },
        {258 , "Prefab/Animals/PangxieHome" },
        {259 , "Prefab/Animals/YezixieHome" },
        {260 , "Prefab/Animals/DalongxiaHome" },
        {261 , "Prefab/Animals/DaeyuHome" },
        {262 , "Prefab/Animals/NianyuHome" },
        {263 , "Prefab/Animals/YeyaHome" },

        {350 , "Prefab/Floor/Wall1Group1"},
        {351 , "Prefab/Floor/Wall1Group2"},
        {352 , "Prefab/Floor/Wall1Group3"},
        {353 , "Prefab/Floor/Wall1Group4"},
        {354 , "Prefab/Floor/FeizhouWall1Group1" },
        {355, "Prefab/Floor/FeizhouWall1Group2"},
        {356 , "Prefab/Floor/FeizhouWall1Group3" },
        {357 , "Prefab/Floor/FeizhouWall1Group4" },
        {358 , "Prefab/Floor/SeaWall1Group1" },
        {359 , "Prefab/Floor/SeaWall1Group2" },

        {1000 ,"Prefab/HideTask/HideTaskTurtleHole"},
        {1001 ,"Prefab/HideTask/DaliuTree" },
        {1002 ,"Prefab/HideTask/OldMan"},
        {1003 ,"Prefab/HideTask/DogBefore"},
        {1004 ,"Prefab/HideTask/WaterSignFloorStone"},
        {1005 ,"Prefab/HideTask/FeiZhoushuitang"},
        {1006 ,"Prefab/HideTask/ChuanSanjiaMarooned"},
        {1007 ,"Prefab/HideTask/ChuanSanjiaFindThing"},
        {1008, "Prefab/HideTask/SeaStar"},
        {1009, "Prefab/HideTask/XiaolongxiaHome" },
        {1010, "Prefab/HideTask/HideTaskFengmi" },
        {1011, "Prefab/HideTask/ShuihuluHua"},

        {1100, "Prefab/Stone/Baoxiang" },
    };

}
