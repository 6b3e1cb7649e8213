/*
 * Keeps the static lookup data for craftable things, inventory items and player stats. Hard-coded
 * string arrays store each entry's icon resource path, an optional prefab path, and its name and
 * description in simplified Chinese, traditional Chinese and English. Text getters pick a column
 * from GameData.lang and fall back to English for any other language. Sprite getters load an icon
 * through Resources.Load on the first request and reuse it from a per-kind dictionary afterwards.
 * GetBuildEnity turns a numeric recipe id into a newly built BuildEnity with its materials, cost
 * entries and tool or fire flags. Unknown keys give null from every getter except GetMapSprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so nothing depends on an instance. The caches below therefore live for
/// the whole run and are shared by all callers.
/// </summary>
public class BuildUtil
{
    /// <summary>
    /// Maps each BuildThing to eight strings: index 0 is the icon resource path, 1 the prefab path,
    /// 2 to 4 the name and 5 to 7 the description. Each group of three is ordered simplified
    /// Chinese, traditional Chinese, English. Only Fire, GreenHouse, YunshanLeafHouse, StoneHouse,
    /// Guolvqi and Lubiao carry a prefab path; the rest hold null there. The getters index these
    /// positions directly, so a shorter array throws IndexOutOfRangeException on lookup. The
    /// initializer calls Add, so a repeated key throws while the static fields initialize, and then
    /// no member of the class can be used.
    /// </summary>
    static Dictionary<BuildThing, string[]> buildSpriteMap = new Dictionary<BuildThing, string[]>(){
        {
            BuildThing.Fire,new string[]{"IconUI/huoyanitem","Prefab/Build/Fire","篝火","篝火","Campfire","能烹饪食物、提供照明等。制作有些东西也需要篝火。","能烹饪食物、提供照明等。製作有些東西也需要篝火。","Can cook,provide lighting and making some tools."}
        },
        {
            BuildThing.GreenHouse,new string[]{"IconUI/yingdi1Item", "Prefab/Build/Yingdi1","绿色棚屋","綠色棚屋","Green Shack","在营地里能睡觉休息恢復体力值，携带物品太多时能进行存储。","在營地里能睡覺休息恢復體力值，攜帶物品太多時能進行存儲。","Can have a rest and store things."}
        },
        {
            BuildThing.YunshanLeafHouse,new string[]{"IconUI/yingdi3Item", "Prefab/Build/Yingdi3","云杉叶棚屋","雲杉葉棚屋","Spruce Shack","在营地里能睡觉休息恢復体力值，携带物品太多时能进行存储。","在營地里能睡覺休息恢復體力值，攜帶物品太多時能進行存儲。","Can have a rest and store things."}
        },
        {
            BuildThing.StoneHouse,new string[]{"IconUI/yingdi2Item", "Prefab/Build/Yingdi2","石屋","石屋","Stone House","在营地里能睡觉休息恢復体力值，携带物品太多时能进行存储。","在營地里能睡覺休息恢復體力值，攜帶物品太多時能進行存儲。","Can have a rest and store things."}
        },
        {
            BuildThing.Guolvqi,new string[]{"IconUI/GuolvqiIcon", "Prefab/Build/Guolvqi","淡水过滤器","淡水過濾器","Fresh Water Filter","可以将海水或浊水过滤成可饮用的水。建造时候最好靠近篝火旁边，因为需要火。","可以將海水或濁水過濾成可飲用的水。建造時候最好靠近篝火旁邊，因爲需要火。","Seawater or muddy water can be filtered into fresh water width fire."}
        },
        {
            BuildThing.Lubiao,new string[]{"IconUI/lubiaoIcon", "Prefab/Build/Lubiao","路标","路標","Road Sign","标记所在的地点，在地图上会有一个标记使你不会迷失方向。","標記所在的地點，在地圖上會有一個標記使你不會迷失方向。","To mark the place on the map,so that you won't get lost."}
        },
        {
            BuildThing.StoneKnife,new string[]{"IconUI/stoneKnifeIcon",null,"石刀","石刀","Stone Knife","可切割一些东西，有些工具的制作、东西的采集、切割猎物都需要用到石刀。","可切割一些東西，有些工具的制作、東西的采集、切割獵物都需要用到石刀。","Can cut the preys and some other things,make some tools ,and collet something."}
        },
         {
            BuildThing.StoneAx,new string[]{"IconUI/stoneAxIcon",null,"石斧","石斧","Stone Axe","可砍伐一些小型的树木或分解一些笨重的东西。","可砍伐一些小型的樹木或分解一些笨重的東西。","Can cut down some small trees or break down some bulky things."}
        },
        {
            BuildThing.Wadiqi,new string[]{"IconUI/wadiqiIcon",null,"木锄","木鋤","Wooden Hoe","挖取一些在地底下的东西。","挖取一些在地底下的東西。","Can dig some things under the ground."}
        },
        {
            BuildThing.HighTool,new string[]{"IconUI/hightool",null,"竹竿套索","竹竿套索","Bamboo Pole","可以拿取高处的一些东西。","可以拿取高處的一些東西。","Can take some things high up."}
        },
        {
            BuildThing.BambooFork,new string[]{"IconUI/zuziicon",null,"竹叉","竹叉","Bamboo Fork","可以抓捕地面或水中的猎物。","可以抓捕地面或水中的獵物。","Can catch prey on the ground or in the water."}
        },
        {
            BuildThing.Gong,new string[]{"IconUI/gongjianicon",null,"弓","弓","Bow","可以射击地面或树上的猎物。","可以射擊地面或樹上的獵物。","Can shoot prey on the ground or in the tree."}
        },
        {
            BuildThing.Arrow,new string[]{"IconUI/arrowIcon",null,"箭","箭","Arrow","用弓射击必须要有箭。","用弓射擊必須要有箭。","An arrow is needed when shooting with a bow."}
        },
        {
            BuildThing.SmallWaterTrap,new string[]{"IconUI/smallWaterTrapIcon",null,"小型捕鱼陷阱","小型捕魚陷阱","Small Fishing Trap","能捕捉一些小型的水产生物，进入陷阱的口就很难再逃脱。","能捕捉一些小型的水産生物，進入陷阱的口就很難再逃脫。","Can capture some small water-generating products."}
        },
        {
            BuildThing.XiaTrap,new string[]{"IconUI/longxiaTrapIcon",null,"虾巢","蝦巢","Shrimp Trap","专门用来捕捉虾类的陷阱，虾类喜欢把这个当做栖息地。","專門用來捕捉蝦類的陷阱，蝦類喜歡把這個當做棲息地。","A trap for caputuring shrimps. It looks like a house."}
        },
        {
            BuildThing.SmallBirdTrap,new string[]{"IconUI/SmallBirdTrapIcon",null,"小型捕鸟陷阱","小型捕鳥陷阱","Small Bird Trap","能捕捉一些小型的鸟类和地面上的小动物。","能捕捉一些小型的鳥類和地面上的小動物。","Can capture some small birds and small animals on the ground."}
        },
        {
            BuildThing.BigWaterTrap,new string[]{"IconUI/BigWaterTrapIcon",null,"大渔网","大漁網","Fishing Net","能捕捉一些大型的水产生物。","能捕捉一些大型的水産生物。","Can capture some big aquatic animals ."}
        },
        {
            BuildThing.BigBirdTrap,new string[]{"IconUI/BigBirdTrapIcon",null,"弹簧式捕鸟陷阱","彈簧式捕鳥陷阱","Big Bird Trap","小型或大型的鸟类动物都可以捕捉。","小型或大型的鳥類動物都可以捕捉。","Small or big birds can be caught."}
        },
        {
            BuildThing.StoneTrap,new string[]{"IconUI/StoneTrapIcon",null,"石板陷阱","石板陷阱","Stone Trap","能捕捉经常在地面上出现的一些动物。","能捕捉經常在地面上出現的一些動物。","Can capture some animals that often appear on the ground."}
        },
        {
            BuildThing.HandFire,new string[]{"IconUI/huobaIcon",null,"火把","火把","Torch","夜晚去野外探险的必备物品。","夜晚去野外探險的必備物品。","The essential thing when exploring at night."}
        },
        {
            BuildThing.ProtectFire,new string[]{"IconUI/protectFireIcon",null,"篝火遮罩","篝火遮罩","Campfire Mask",string.Empty,string.Empty,string.Empty}
        },
        {
            BuildThing.ShuLine,new string[]{"CailiaoUI/lineCailiao",null,"绳索","繩索","Rope","很多东西的制作都离不开绳索","很多東西的制作都離不開繩索","A lot of things can't be made without ropes."}
        },
        {
            BuildThing.BambooBox,new string[]{"IconUI/zuziBox",null,"竹筒","竹筒","Bamboo Tube","用竹子做成的容器，可以用来盛水。","用竹子做成的容器，可以用來盛水。","A container made of bamboo that can hold water."}
        },
        {
            BuildThing.ShupiBox,new string[]{"IconUI/shupiBox",null,"树皮碗","樹皮碗","Bark Bowl","用树皮做成的容器，可以用来盛水。","用樹皮做成的容器，可以用來盛水。","A container made of bark that can hold water."}
        },
        {
            BuildThing.BambooBoxWithWater,new string[]{"IconUI/zuziBoxWithWater",null,"一筒水","一筒水","One Tube Of Water","竹筒里盛着的浊水可以用干草和篝火中的木炭进行过滤成清水","竹筒裏盛著的濁水可以用幹草和篝火中的木炭進行過濾成清水","The muddy water can be filtered into fresh water with hay and charcoal."}
        },
        {
            BuildThing.BigAnimalTrap,new string[]{"IconUI/BigAnimalTrapIcon",null,"双弹绳套陷阱","雙彈繩套陷阱","Big Animal Trap","可以捕捉体型比较大的猎物,例如野猪，野兔。","可以捕捉體型比較大的獵物，例如野豬，野兔。","Can capture large prey，such as wild boars and hares."}
        },
        {
            BuildThing.YeziTrap,new string[]{"IconUI/YeziTrapIcon",null,"椰子蟹陷阱","椰子蟹陷阱","Coconut Crab Trap","可以捕捉椰子蟹的陷阱。","可以捕捉椰子蟹的陷阱。","Can catch coconut crab."}
        },
        {
            BuildThing.CookSenlinShanzhen,new string[]{"CookUI/CookSanzhen",null,"炖山珍","炖山珍","Stewed Vegetables","丛林里各种各样的山珍炖出来的野生蔬菜汤，健康值+4。","叢林裏各種各樣的山珍炖出來的野生蔬菜湯，健康值+4。","Collect different kinds of vegetables to cook soup. Health +4."}
        },
        {
            BuildThing.CookShengjiangHongmeiTang,new string[]{"CookUI/CookShengjiangHongmeiTang",null,"红霉姜汤","紅黴姜湯","Ginger Soup","两种食材的结合煲成的汤具有很好的治疗疾病的效果，健康值+9。","兩種食材的結合煲成的湯具有很好的治療疾病的效果，健康值+9。","This soup has a very good effect on the treatment of diseases. Health +9."}
        },
        {
            BuildThing.CookWaterFish,new string[]{"CookUI/CookWaterZhuFish",null,"水煮鱼","水煮魚","Boiled Fish","由各种河鲜煮出来的美味的鱼汤，健康值+5。","由各種河鮮煮出來的美味的魚湯，健康值+5。","Fish soup boiled together with some other food in water. Health +5."}
        },
         {
            BuildThing.CookTuziDunZushun,new string[]{"CookUI/CookYetuDunZushun",null,"野兔炖竹笋","野兔炖竹筍","Stewed Hare","野兔加上竹笋熬制的非常美味的一道菜，健康值+6。","野兔加上竹筍熬制的非常美味的一道菜，健康值+6。","The hare stewed with bamboo shoots is a very delicious dish. Health +6."}
        },
        {
            BuildThing.CookSanjiDunMogu,new string[]{"CookUI/CookShanjiDunMogu",null,"山鸡炖蘑菇","山雞炖蘑菇","Stewed Pheasant","山鸡加上蘑菇熬制的非常美味的一道菜，健康值+9。","山雞加上蘑菇熬制的非常美味的一道菜，健康值+9。","Pheasant stewed with mushroom is a very tasty dish. Health +9."}
        },
        {
            BuildThing.CookFrogZhou,new string[]{"CookUI/CookFrogZhou",null,"田鸡番薯糊","田雞番薯糊","Frog Porridge","青蛙肉和番薯在竹筒里蒸煮出来的一道美味的粥，健康值+3。","青蛙肉和番薯在竹筒裏蒸煮出來的一道美味的粥，健康值+3。","Boiled frog and sweet potatoes together in a bamboo tube. Health +3."}
        },
          {
            BuildThing.CookXunRou,new string[]{"CookUI/CookXunrou",null,"精制熏肉","精制熏肉","Bacon","由健康的绿色叶片包裹着肥美的肉在火中熏制而成的肉，健康值+3。","由健康的綠色葉片包裹著肥美的肉在火中熏制而成的肉，健康值+3。","The meat is wrapped with green leaves and smoked by the fire. Health +3."}
        },
         {
            BuildThing.CookShala,new string[]{"CookUI/CookShuguoShala",null,"蔬果沙拉","蔬果沙拉","Vegetable Salad","由冰草和可口的果实切片制作而成的美味沙拉，健康值+4。","由冰草和可口的果實切片而成的美味沙拉，健康值+4。","A delicious salad made of wheatgrass and delicious fruit. Health +4."}
        },
        {
            BuildThing.CookPidan,new string[]{"CookUI/CookPidan",null,"腌制皮蛋","腌制皮蛋","Pickled Eggs","将鸟蛋放置在特殊的浊水中加上调料腌制而成，健康值+6。","將鳥蛋放置在特殊的濁水中加上調料腌制而成，健康值+6。","Put eggs in special muddy water and marinate them. Health +6."}
        },
        {
            BuildThing.CookShanjiDunYeguo,new string[]{"CookUI/CookShanjiDunYeguo",null,"野鸡炖野果","野雞炖野果","Stewed Pheasant","两种野外不同类型的食材熬制而成的美味菜肴，健康值+6。","兩種野外不同類型的食材熬制而成的美味菜肴，健康值+6。","Made of two different types of ingredients from the wild. Health +6."}
        },
        {
            BuildThing.CookTurouDunYeguo,new string[]{"CookUI/CookYetuDunYeguo",null,"野兔炖野果","野兔炖野果","Stewed Hare","两种野外不同类型的食材熬制而成的美味菜肴，健康值+6。","兩種野外不同類型的食材熬制而成的美味菜肴，健康值+6。","Made of two different types of ingredients from the wild. Health +6."}
        },
        {
            BuildThing.CookWaterLuyu,new string[]{"CookUI/CookWaterZhuSeaLuFish",null,"水煮鲈鱼","水煮鲈魚","Boiled Bass","由海草和海鲈鱼煮出来的美味的鱼汤，健康值+3。","由海草和海鲈魚煮出來的美味的魚湯，健康值+3。","Delicious fish soup made of seaweed and sea bass. Health +3."}
        },
        {
            BuildThing.CookSeaBirdDinner,new string[]{"CookUI/CookHainiaoDacan",null,"海鸟大餐","海鳥大餐","Seabird Dinner","海鸟肉加上新鲜的食材炖制的菜肴，健康值+6。","海鳥肉加上新鮮的食材炖制的菜肴，健康值+6。","Made of seabird meat and fresh vegetables. Health +6."}
        },
        {
            BuildThing.CookZhusunDunYunai,new string[]{"CookUI/CookZhusunDunYunai",null,"竹笋炖芋艿","竹筍炖芋艿","Stewed Taro","芋艿加上竹笋炖制而成的非常美味的一道菜，健康值+2。","芋艿加上竹筍炖制而成的非常美味的一道菜，健康值+2。","Made of bamboo shoots and taros. Health +2."}
        },
        {
            BuildThing.CookSercetPangxie,new string[]{"CookUI/CookMizhiPangxie",null,"秘制螃蟹","秘制螃蟹","Marinated Crab","两种蟹用特殊的腌制方式制作而成美味菜肴，健康值+3。","兩種蟹用特殊的腌制方式制作而成美味菜肴，健康值+3。","Made of two kinds of crabs which are marinated in a special way. Health +3."}
        },
        {
            BuildThing.CookDelisLongxia,new string[]{"CookUI/CookMeiweiLongxia",null,"美味龙虾","美味龍蝦","Delicious Lobster","大龙虾加上竹笋炖制而成的非常美味的一道菜，健康值+6。","大龍蝦加上竹筍炖制而成的非常美味的一道菜，健康值+6。","A very delicious dish made of lobster and bamboo shoots. Health +6."}
        },
        {
            BuildThing.CookHaixianDacan,new string[]{"CookUI/CookHaixianDacan",null,"海鲜大餐","海鮮大餐","Seafood Dinner","各种海里的生鲜食物加上大龙虾制作而成的一道大餐，健康值+10。","各種海裏的生鮮食物加上大龍蝦制作而成的一道大餐，健康值+10。","A dish made of variety of seafood and a lobster. Health +10."}
        },
        {
            BuildThing.CookMalaXiaolongxia,new string[]{"CookUI/CookMalaXiaolongxia",null,"麻辣小龙虾","麻辣小龍蝦","Spicy Crayfish","红色的小龙虾和辣椒，一盘地道的中国菜，健康值+2。","紅色的小龍蝦和辣椒，一盤地道的中國菜，健康值+2。","Red crayfishes and chillis, an Chinese dish. Health +2."}
        },
        {
            BuildThing.CookHexianhui,new string[]{"CookUI/CookHexianhui",null,"河鲜汇","河鮮彙","Fish Feast","两种鱼类加上小虾的点缀，煮出来的味道一定非常不错，健康值+4。","兩種魚類加上小蝦的點綴，煮出來的味道一定非常不錯，健康值+4。","Two kinds of fish and some shrimps, it must be very delicious. Health +4."}
        },
        {
            BuildThing.CookYeyaDunZushun,new string[]{"CookUI/CookYetuDunZushun",null,"野鸭炖竹笋","野鴨炖竹筍","Stewed Duck","野鸭加上竹笋熬制的非常美味的一道菜，健康值+6。","野鴨加上竹筍熬制的非常美味的一道菜，健康值+6。","The duck stewed with bamboo shoots is a very delicious dish. Health +6."}
        },
        {
            BuildThing.CookYeweiYunaiZhou,new string[]{"CookUI/CookFrogZhou",null,"野味芋艿糊","野味芋艿糊","Wild Porridge","青蛙、黄鳝肉和芋艿在竹筒里蒸煮出来的一道美味的粥，健康值+3。","青蛙、黃鳝肉和芋艿在竹筒裏蒸煮出來的一道美味的粥，健康值+3。","A delicious porridge with frog, eel and taro in a bamboo tube. Health +3."}
        },
        {
            BuildThing.CookFengmiBing,new string[]{"CookUI/CookFengmibing",null,"蜂蜜芋艿饼","蜂蜜芋艿餅","Honey Pie","烤熟的芋艿捏成饼状，再加上蜂蜜的点缀和清爽叶片的包裹，一块美味的蜂蜜饼，健康值+6。","烤熟的芋艿捏成餅狀，再加上蜂蜜的點綴和清爽葉片的包裹，一塊美味的蜂蜜餅，健康值+6。","Baked tube and honey wrapped in the leaves, a delicious cake. Health +6."}
        },
        {
            BuildThing.CookFengmiJiang,new string[]{"CookUI/CookFengmijiang",null,"秘制蜜糖浆","秘制蜜糖漿","Honey Syrup","蜂蜜加上特制的食材混合而成的超美味蜜糖浆，健康值+10。","蜂蜜加上特制的食材混合而成的超美味蜜糖漿，健康值+10。","A honey syrup made from honey and special ingredients. Health +10."}
        }
    };
/// <summary>
/// Maps each Wuping to seven strings: index 0 is the icon path, 1 to 3 the name and 4 to 6 the
/// description. The language order matches buildSpriteMap, but every position is one lower because
/// this table has no prefab column. Many rows store string.Empty as their descriptions. Some keys
/// share a name with a BuildThing yet are separate rows: Wuping.ShuLine and BuildThing.ShuLine use
/// the same icon path, but only the BuildThing row has description text. Editing one table
/// therefore never changes the other.
/// </summary>
static Dictionary<Wuping, string[]> cailiaoSpriteMap = new Dictionary<Wuping, string[]>(){
        {
            Wuping.HardLittleWood,new string[]{"CailiaoUI/jieshimugunCailiao","坚固的小棍","堅固的小棍","Solid Stick","可以用这个砖木取火，也可以作为一些工具的材料。","可以用這個磚木取火，也可以作爲一些工具的材料。","Can make fire and some tools."}
        },
        {
            Wuping.FireGrass,new string[]{"CailiaoUI/huorongCailiao","干草","幹草","Hay","干草是很好的火绒材料，部分陷阱的制作也需要干草。","幹草是很好的火絨材料，部分陷阱的制作也需要幹草。","Can make fire and some traps."}
        },
        {
            Wuping.FireWood,new string[]{"CailiaoUI/mucaiCailiao","木材","木材","Wood","生火的必备燃料，应该也有一些其他用途。","生火的必備燃料，應該也有一些其他用途。","The necessity of making fire."}
        },
        {
            Wuping.FloorTree,new string[]{"CailiaoUI/floorTreeCailiao","粗壮的木头","粗壯的木頭","Solid Wood","可以用来搭建营地，也能分解成很多木材。","可以用來搭建營地，也能分解成很多木材。","Can build a camp."}
        },
        {
            Wuping.FloorStone,new string[]{"CailiaoUI/floorStoneCailiao","沉重的岩石","沈重的岩石","Heavy Stone ","可以用来搭建营地，也能分解成很多石板。","可以用來搭建營地，也能分解成很多石板。","Can build a camp."}
        },
        {
            Wuping.BigLeaf,new string[]{"CailiaoUI/bigleafCailiao","大型叶片","大型葉片","Big Leaves","大叶片的作用非常广泛，多储备一些不是坏事。","大葉片的作用非常廣泛，多儲備一些不是壞事。","It is widely used."}
        },
        {
            Wuping.Tengtiao,new string[]{"CailiaoUI/tengtiaoCailiao","藤条","藤條","Rattan","藤条的作用非常广泛，多储备一些不是坏事。","藤條的作用非常广泛，多储备一些不是坏事。","It is very useful."}
        },
        {
            Wuping.Shuzhi,new string[]{"CailiaoUI/shuzhiCailiao","树脂","樹脂","Resin","制作火把的必备材料。","制作火把的必備材料。","The necessity of making torch."}
        },
        {
            Wuping.SharpStone,new string[]{"CailiaoUI/fengliStoneCailiao","锋利的石头","鋒利的石頭","Sharp Stone","切割类工具的必备材料。","切割類工具的必備材料。","The necessity of making cutting tools"}
        },
        {
            Wuping.ZhuziTree,new string[]{"CailiaoUI/zhuziCailiao","竹子","竹子","Bamboo","竹子的作用非常广泛。","竹子的作用非常廣泛。","Bamboo is widely used."}
        },
        {
            Wuping.Shupi,new string[]{"CailiaoUI/shupiCailiao","树皮","樹皮","Bark","可以切割成绳索，也可以制作其它东西。","可以切割成繩索，也可以制作其它東西。","Can be made into ropes."}
        },
        {
            Wuping.Shiban,new string[]{"CailiaoUI/shibanCailiao","石板","石板","Flagstone","石板有各种各样的用途，稍微采集一些吧。","石板有各種各樣的用途，稍微采集一些吧。","Fladstone has different kinds of function."}
        },
        {
            Wuping.YunshanLeaf,new string[]{"CailiaoUI/yunshanleafCailiao","云杉叶","雲杉葉","Spruce Leaves","云杉叶能搭建营地，也能用来制作陷阱。","雲杉葉能搭建營地，也能用來制作陷阱。","Can build a camp or trap."}
        },
        {
            Wuping.BigShuihulu,new string[]{"CailiaoUI/BigShuihuluIcon","大型水葫芦","大型水葫蘆","Water Hyacinth","这个大型水葫芦下可能会寄居着一些小生物。","這個大型水葫蘆下可能會寄居著一些小生物。","There may be some animals in it."}
        },
        {
            Wuping.ShuihuluHua,new string[]{"CailiaoUI/shuihuluHuaCailiao","水葫芦花","水葫蘆花","Flower","恶劣的环境中也有美丽的绽放","惡劣的環境中也有美麗的綻放","Flower..."}
        },
        {
            Wuping.ShuLine,new string[]{"CailiaoUI/lineCailiao","绳索","繩索","Rope",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BambooBox,new string[]{"IconUI/zuziBox","竹筒","竹筒","Bamboo Box",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.ShupiBox,new string[]{"IconUI/shupiBox","树皮碗","樹皮碗","Bark Bowl",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BambooBoxWithWater,new string[]{"IconUI/zuziBoxWithWater","一筒水","一筒水","Water",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.ShupiBoxWithWater,new string[]{"IconUI/shupiBoxWithWater","一碗水","一碗水","Water",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BambooBoxWithSeaWater,new string[]{"IconUI/zuziBoxWithSeaWater","一筒海水","一筒海水","Sea Water",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.ShupiBoxWithSeaWater,new string[]{"IconUI/shupiBoxWithSeaWater","一碗海水","一碗海水","Sea Water",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BambooBoxWithDirtyWater,new string[]{"IconUI/zuziBoxWithDirtyWater","一筒浊水","一筒濁水","Muddy Water",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.ShupiBoxWithDirtyWater,new string[]{"IconUI/shupiBoxWithDirtyWater","一碗浊水","一碗濁水","Muddy Water",string.Empty,string.Empty,string.Empty}
        },
         {
            Wuping.CookSenlinShanzhen,new string[]{"CookUI/CookSanzhen","炖山珍","炖山珍","Stewed Vegetables",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookShengjiangHongmeiTang,new string[]{"CookUI/CookShengjiangHongmeiTang","红霉姜汤","紅黴姜湯","Ginger Soup",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookWaterFish,new string[]{"CookUI/CookWaterZhuFish","水煮鱼","水煮魚","Boiled Fish",string.Empty,string.Empty,string.Empty}
        },
         {
            Wuping.CookTuziDunZushun,new string[]{"CookUI/CookYetuDunZushun","野兔炖竹笋","野兔炖竹筍","Stewed Hare",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookSanjiDunMogu,new string[]{"CookUI/CookShanjiDunMogu","山鸡炖蘑菇","山雞炖蘑菇","Stewed Pheasant",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookFrogZhou,new string[]{"CookUI/CookFrogZhou","田鸡番薯糊","田雞番薯糊","Frog Porridge",string.Empty,string.Empty,string.Empty}
        },
          {
            Wuping.CookXunRou,new string[]{"CookUI/CookXunrou","精制熏肉","精制熏肉","Bacon",string.Empty,string.Empty,string.Empty}
        },
         {
            Wuping.CookShala,new string[]{"CookUI/CookShuguoShala","蔬果沙拉","蔬果沙拉","Vegetable Salad",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookPidan,new string[]{"CookUI/CookPidan","腌制皮蛋","腌制皮蛋","Pickled Eggs",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookShanjiDunYeguo,new string[]{"CookUI/CookShanjiDunYeguo","野鸡炖野果","野雞炖野果","Stewed Pheasant",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookTurouDunYeguo,new string[]{"CookUI/CookYetuDunYeguo","野兔炖野果","野兔炖野果","Stewed Hare",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookWaterLuyu,new string[]{"CookUI/CookWaterZhuSeaLuFish","水煮鲈鱼","水煮鲈魚","Boiled Bass",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookSeaBirdDinner,new string[]{"CookUI/CookHainiaoDacan","海鸟大餐","海鳥大餐","Seabird Dinner",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookZhusunDunYunai,new string[]{"CookUI/CookZhusunDunYunai","竹笋炖芋艿","竹筍炖芋艿","Stewed Taro",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookSercetPangxie,new string[]{"CookUI/CookMizhiPangxie","秘制螃蟹","秘制螃蟹","Marinated Crab",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookDelisLongxia,new string[]{"CookUI/CookMeiweiLongxia","美味龙虾","美味龍蝦","Delicious Lobster",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookHaixianDacan,new string[]{"CookUI/CookHaixianDacan","海鲜大餐","海鮮大餐","Seafood Dinner",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookMalaXiaolongxia,new string[]{"CookUI/CookMalaXiaolongxia","麻辣小龙虾","麻辣小龍蝦","Spicy Crayfish",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookHexianhui,new string[]{"CookUI/CookHexianhui","河鲜汇","河鮮彙","Fish Feast",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookYeyaDunZushun,new string[]{"CookUI/CookYetuDunZushun","野鸭炖竹笋","野鴨炖竹筍","Stewed Duck",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookYeweiYunaiZhou,new string[]{"CookUI/CookFrogZhou","野味芋艿糊","野味芋艿糊","Wild Porridge",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookFengmiBing,new string[]{"CookUI/CookFengmibing","蜂蜜芋艿饼","蜂蜜芋艿餅","Honey Pie",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.CookFengmiJiang,new string[]{"CookUI/CookFengmijiang","秘制蜜糖浆","秘制蜜糖漿","Honey Pulp",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.GrassJiaobai,new string[]{"FoodUI/jiaobai","野生茭白","野生茭白","Cane Shoots","生长在淡水中的一种碳水化合物。","生長在淡水中的一種碳水化合物。","It contains carbohydrate."}
        },
        {
            Wuping.GrassYecaomei,new string[]{"FoodUI/yecaomei","野草莓","野草莓","Strawberry","这种野果在这个季节是非常常见的，味道也不错。","這種野果在這個季節是非常常見的，味道也不錯。","It's a common friut in this season."}
        },
        {
            Wuping.GrassMoguFresh,new string[]{"FoodUI/moguFresh","蘑菇","蘑菇","Mushroom","这类蘑菇没有绚丽的颜色，应该是可以吃的。","這類蘑菇沒有絢麗的顔色，應該是可以吃的。","This mushroom can be eaten."}
        },
        {
            Wuping.GrassMoguCanEat,new string[]{"FoodUI/moguCanEat","烤蘑菇","烤蘑菇","Baked Mushroom",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.GrassZushun,new string[]{"FoodUI/zhusun","竹笋","竹筍","Bamboo Shoots","有时候我也可以像一只熊猫一样生吃这个。","有時候我也可以像一只熊貓一樣生吃這個。","I can eat bamboo shoots like a panda does."}
        },
        {
            Wuping.Shengjiang,new string[]{"FoodUI/shengjiang","野生生姜","野生生姜","Wild Ginger","生姜是非常好的野外抗疾病食物。","生姜是非常好的野外抗疾病食物。","It is very good to cure disease."}
        },
        {
            Wuping.Digua,new string[]{"FoodUI/digua","地瓜","地瓜","Sweet Potato","在野外能得到地瓜这种食物是非常幸运的事。","在野外能得到地瓜這種食物是非常幸運的事。","Very lucky to get sweet potatoes."}
        },
        {
            Wuping.YunaiFresh,new string[]{"FoodUI/yunaiFresh","芋艿","芋艿","Taro","在野外能挖到芋头这种食物是非常幸运的事。","在野外能挖到芋頭這種食物是非常幸運的事。","Very lucky to get taros."}
        },
        {
            Wuping.YunaiCanEat,new string[]{"FoodUI/yunaiCanEat","烤芋艿","烤芋艿","Baked Taros",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.Beilei,new string[]{"FoodUI/beikeUI","野生贝类","野生貝類","Seashells","这好像是一种野生的贝类","這好像是一種野生的貝類","It is one kind of seashells."}
        },
        {
            Wuping.Lajiao,new string[]{"FoodUI/lajiaoIcon","野生辣椒","野生辣椒","Chilli","野外竟然会有这么惊爆的食材","野外竟然會有這麽驚爆的食材","I love the chilli."}
        },
        {
            Wuping.Houmianbao,new string[]{"FoodUI/houmianbaoguoshi","猴面包","猴面包","Baobab","非洲的生命之树的果实。","非洲的生命之樹的果實。","The fruit from the African life tree"}
        },
        {
            Wuping.HoumianbaoGen,new string[]{"FoodUI/genIcon","猴面包树根","猴面包樹根","Root of Baobabs","猴面包树的根含有大量的水分。","猴面包樹的根含有大量的水分。","Contain a lot of water"}
        },
        {
            Wuping.XianrenzhuGuoshi,new string[]{"FoodUI/xrzguoshiIcon","仙人柱果实","仙人柱果實","Fruit of Cactus","仙人柱上的果实一定非常可口好吃。","仙人柱上的果實一定非常可口好吃。","The fruits of cacti are very tasty"}
        },
        {
            Wuping.DirtyWater,new string[]{"CailiaoUI/zangWaterCailiao","浑浊的水","渾濁的水","Turbid Water","这里的土壤有点潮湿，应该能挖到水。","這裏的土壤有點潮濕，應該能挖到水。","Can dig some water here."}
        },
        {
            Wuping.Yelvcao,new string[]{"FoodUI/yelvcaoIcon","野驴草","野驢草","Tasty Weeds","好像是叫野驴草，不知道为什么这么叫。","好像是叫野驢草，不知道爲什麽這麽叫。","One kind of weeds with some water."}
        },
        {
            Wuping.Bingcao,new string[]{"FoodUI/bingcaoGrassUI","非洲冰草","非洲冰草","Ice Plant","这个强悍的植物好像是冰草。","這個強悍的植物好像是冰草。","It grows in the drought places."}
        },
        {
            Wuping.YeziGuoshi,new string[]{"FoodUI/yeziguoshiIcon","椰子果实","椰子果實","Coconut","在海岛上求生必须经常寻找这类果实。","在海島上求生必須經常尋找這類果實。","It is very useful when survive on island."}
        },
        {
            Wuping.YeziGuorou,new string[]{"FoodUI/yeziguorouIcon","椰子果肉","椰子果肉","Coconut",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.Haicao,new string[]{"FoodUI/haicaoUI","海草","海草","Seagrass","最喜欢采集海草这种食物了。","最喜歡采集海草這種食物了。","It can be eaten."}
        },
        {
            Wuping.FrogMeatFresh,new string[]{"MeatUI/FrogMeatFresh","蛙肉","蛙肉","Frog",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.FrogMeatCanEat,new string[]{"MeatUI/FrogMeatCanEat","烤蛙肉","烤蛙肉","Baked Frog",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.FishMeatFresh,new string[]{"MeatUI/FishMeatFresh","鲢鱼","鲢魚","Chub",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.FishMeatCanEat,new string[]{"MeatUI/FishMeatCanEat","烤鲢鱼","烤鲢魚","Baked Chub",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.LittleMeatFresh,new string[]{"MeatUI/LittleMeatFresh","肉条","肉條","Small Meat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.LittleMeatCanEat,new string[]{"MeatUI/LittleMeatCanEat","烤肉条","烤肉條","Small Baked Meat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BigMeatFresh,new string[]{"MeatUI/BigMeatFresh","大块肉","大塊肉","Big Meat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BigMeatCanEat,new string[]{"MeatUI/BigMeatCanEat","大块烤肉","大塊烤肉","Big Baked Meat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.GreatMeatFresh,new string[]{"MeatUI/GreatMeatFresh","肥美的肉","肥美的烤肉","Tasty Meat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.GreatMeatCanEat,new string[]{"MeatUI/GreatMeatCanEat","肥美的肉","肥美的烤肉","Tasty Baked Meat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.JiayuFresh,new string[]{"MeatUI/JiayuMeatFresh","甲鱼","甲魚","Green Turtle",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.JiayuCanEat,new string[]{"MeatUI/JiayuMeatCanEat","烤甲鱼","烤甲魚","Baked Turtle",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.Niaodan,new string[]{"FoodUI/niaodan","鸟蛋","鳥蛋","Eggs","长在树上的蛋白质","長在樹上的蛋白質","Eggs are Full of protein."}
        },
        {
            Wuping.SeaLuyuFresh,new string[]{"MeatUI/SeaLuyuFresh","海鲈鱼","海鲈魚","Sea Bass",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.SeaLuyuCanEat,new string[]{"MeatUI/SeaLuyuCanEat","烤鲈鱼","烤鲈魚","Baked Sea Bass",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.HaixiaFresh,new string[]{"MeatUI/haixiaFresh","海虾","海蝦","Prawn",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.HaixiaCanEat,new string[]{"MeatUI/haixiaCanEat","烤海虾","烤海蝦","Baked Prawn",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.PangxieFresh,new string[]{"MeatUI/pangxieFresh","螃蟹","螃蟹","Crab",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.PangxieCanEat,new string[]{"MeatUI/pangxieCanEat","烤螃蟹","烤螃蟹","Baked Crab",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.YezixieFresh,new string[]{"MeatUI/yezixieFresh","椰子蟹","椰子蟹","Coconut Crab",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.YezixieCanEat,new string[]{"MeatUI/yezixieCanEat","烤椰子蟹","烤椰子蟹","Baked Coconut Crab",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.DalongxiaFresh,new string[]{"MeatUI/dalongxiaFresh","大龙虾","大龍蝦","Big Lobster",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.DalongxiaCanEat,new string[]{"MeatUI/dalongxiaCanEat","烤大龙虾","烤大龍蝦","Baked Big Lobster",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.HuangshanFresh,new string[]{"MeatUI/huangshanFresh","黄鳝","黃鳝","Eel",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.HuangshanCanEat,new string[]{"MeatUI/huangshanCanEat","烤黄鳝","烤黃鳝","Baked Eel",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.XiaolongxiaFresh,new string[]{"MeatUI/xiaolongxiaFresh","小龙虾","小龍蝦","Crayfish",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.XiaolongxiaCanEat,new string[]{"MeatUI/xiaolongxiaCanEat","烤小龙虾","烤小龍蝦","Baked Crayfish",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.NianyuFresh,new string[]{"MeatUI/nianyuFresh","鲶鱼","鲶魚","Catfish",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.NianyuCanEat,new string[]{"MeatUI/nianyuCanEat","烤鲶鱼","烤鲶魚","Baked Catfish",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.Fengmi,new string[]{"FoodUI/fengmiIcon","蜂蜜","蜂蜜","Honey",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.LittleFishMeat,new string[]{"MeatUI/LittleFishMeat","鳟鱼","鳟魚","Trout",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.ShrimpMeat,new string[]{"MeatUI/XiaMeat","小虾米","小蝦米","Shrimp",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.SijiaosheObj,new string[]{"MeatUI/sijiaosheObj","四脚蛇","四腳蛇","Lizard",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.PigObj,new string[]{"MeatUI/pigObj","野猪","野豬","Wild Boar",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.LiegouObj,new string[]{"IconUI/liegouIcon","鬣狗","鬣狗","Hyena",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.WolfObj,new string[]{"IconUI/wolfIcon","狼","狼","Wolf",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.DaeyuObj,new string[]{"IconUI/eyuIcon","鳄鱼","鳄魚","Crocodile",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.XiaTrap,new string[]{"IconUI/longxiaTrapIcon","虾巢","蝦巢","Shrimp Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.SmallWaterTrap,new string[]{"IconUI/smallWaterTrapIcon","小型捕鱼陷阱","小型捕魚陷阱","Small Fishing Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.SmallBirdTrap,new string[]{"IconUI/SmallBirdTrapIcon","小型捕鸟陷阱","小型捕鳥陷阱","Small Bird Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BigWaterTrap,new string[]{"IconUI/BigWaterTrapIcon","大渔网","大漁網","Fishing Net",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BigBirdTrap,new string[]{"IconUI/BigBirdTrapIcon","弹簧式捕鸟陷阱","彈簧式捕鳥陷阱","Big Bird Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.StoneTrap,new string[]{"IconUI/StoneTrapIcon","石板陷阱","石板陷阱","Stone Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BigAnimalTrap,new string[]{"IconUI/BigAnimalTrapIcon","双弹绳套陷阱","雙彈繩套陷阱","Big Animal Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.YeziTrap,new string[]{"IconUI/YeziTrapIcon","椰子蟹陷阱","椰子蟹陷阱","Coconut Crab Trap",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.YeyaObj,new string[]{"MeatUI/yeyaObj","野鸭","野鴨","Wild Duck",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.TuziObj,new string[]{"MeatUI/tuziObj","野兔","野兔","Hare",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.BirdObject,new string[]{"MeatUI/BirdMeat","鸟","鳥","Bird",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.SanjiBirdObj,new string[]{"MeatUI/SanjiObj","野山鸡","野山雞","Pheasant",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.FrogObject,new string[]{"MeatUI/FrogObj","青蛙","青蛙","Frog",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.LaoshuObj,new string[]{"MeatUI/laoshuObj","野鼠","野鼠","Wild Rat",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.HainiaoObj,new string[]{"MeatUI/hainiaoObj","海鸟","海鳥","Seabird",string.Empty,string.Empty,string.Empty}
        },
        {
            Wuping.WaterSignFloorStone,new string[]{"CailiaoUI/floorStoneCailiao","奇怪的岩石","奇怪的岩石","Strange Rock","这块岩石上印着似乎是一种古老的文字。","這塊岩石上印著似乎是一種古老的文字。","Some anicent characters are on the rock."}
        },
        {
            Wuping.SeaStar ,new string[]{"IconUI/haixingIcon","海星","海星","Starfish","一颗非常漂亮的海星。","一顆非常漂亮的海星。","A very beautiful starfish."}
        }
    };

/// <summary>
/// Icons already requested for Wuping keys, filled only by GetWupingSprite. Nothing in this class
/// removes entries, so each loaded Sprite stays referenced until the process ends.
/// </summary>
static Dictionary<Wuping, Sprite> wupingDict = new Dictionary<Wuping, Sprite> ();
/// <summary>
/// Cache for GetSceneSprite, keyed by the same integer ids as Constants.sceneInfoMap.
/// </summary>
static Dictionary<int, Sprite> sceneIconDict = new Dictionary<int, Sprite> ();
/// <summary>
/// Cache for GetBuildSprite. It is kept apart from wupingDict because BuildThing and Wuping are
/// different key types, even where their names match.
/// </summary>
static Dictionary<BuildThing, Sprite> buildThingDict = new Dictionary<BuildThing, Sprite> ();
/// <summary>
/// Cache for GetMapSprite. It can hold any MapThing value, because values not matched by name are
/// still loaded and stored under their own key.
/// </summary>
static Dictionary<MapThing, Sprite> mapthingDict = new Dictionary<MapThing, Sprite> ();

  /// <summary>
  /// Returns element 1 of the BuildThing's row. A null result means either that the key is absent
  /// or that the row has no prefab, and callers cannot tell these apart. For example,
  /// GetPrefabName(BuildThing.Guolvqi) gives "Prefab/Build/Guolvqi", while BuildThing.Gong and a
  /// missing key both give null.
  /// </summary>
  public static string GetPrefabName (BuildThing bt)
    {
        // ContainsKey guards the indexer, which would otherwise throw KeyNotFoundException for an
        // absent key.
        if (buildSpriteMap.ContainsKey (bt)) {		
            return buildSpriteMap [bt] [1];
        }
        return null;
    }
    /// <summary>
    /// Picks the name column from GameData.lang: Language.Chinese reads element 2,
    /// Language.ChineseFt element 3, and any other value reads element 4. For example, with an
    /// English setting BuildThing.StoneKnife yields "Stone Knife". An absent key yields null before
    /// the language is looked at.
    /// </summary>
    public static string GetBuildName (BuildThing bt)
    {
        if (buildSpriteMap.ContainsKey (bt)) {		
            if (Language.Chinese.Equals (GameData.lang)) {
                return buildSpriteMap [bt] [2];
            } else if (Language.ChineseFt.Equals (GameData.lang)) {
                return buildSpriteMap [bt] [3];
            } else {
                return buildSpriteMap [bt] [4];
            }
        }
        return null;
    }
    
    /// <summary>
    /// Uses the same language selection as GetBuildName, but over the description columns 5, 6 and
    /// 7. BuildThing.ProtectFire stores string.Empty in all three, so it returns an empty string
    /// rather than the null returned for a missing key.
    /// </summary>
    public static string GetBuildMsg (BuildThing bt)
    {
        if (buildSpriteMap.ContainsKey (bt)) {	
            if (Language.Chinese.Equals (GameData.lang)) {
                return buildSpriteMap [bt] [5];
            } else if (Language.ChineseFt.Equals (GameData.lang)) {
                return buildSpriteMap [bt] [6];
            } else {
					return buildSpriteMap [bt] [7];
            }
        }
        return null;
    }

	/// <summary>
	/// Reads the name from cailiaoSpriteMap, where the name sits at elements 1 to 3, one lower than
	/// in buildSpriteMap. With Language.Chinese, Wuping.FireWood returns element 1; with an English
	/// setting it returns "Wood". A Wuping missing from the table gives null.
	/// </summary>
	public static string GetWupingName (Wuping wp)
    {
        if (cailiaoSpriteMap.ContainsKey (wp)) {		
            if (Language.Chinese.Equals (GameData.lang)) {
                return cailiaoSpriteMap [wp] [1];
            } else if (Language.ChineseFt.Equals (GameData.lang)) {
                return cailiaoSpriteMap [wp] [2];
            } else {
                return cailiaoSpriteMap [wp] [3];
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the description from elements 4 to 6 using the same language rule. Many rows, such as
    /// Wuping.ShuLine and every Cook entry, are filled with string.Empty, so they return an empty
    /// string, whereas a missing key gives null.
    /// </summary>
    public static string GetWupingMsg (Wuping wp)
    {
		if (cailiaoSpriteMap.ContainsKey (wp)) {
            if (Language.Chinese.Equals (GameData.lang)) {
                return cailiaoSpriteMap [wp] [4];
            } else if (Language.ChineseFt.Equals (GameData.lang)) {
                return cailiaoSpriteMap [wp] [5];
            } else {
                return cailiaoSpriteMap [wp] [6];
            }
        }
        return null;
    }

	/// <summary>
	/// Returns a cached Sprite when one exists. Otherwise it loads element 0 of the row through
	/// Resources.Load and stores the result, so the asset is loaded at most once per key. A key
	/// absent from cailiaoSpriteMap returns null and is not cached, so each later call repeats both
	/// lookups.
	/// </summary>
	public static Sprite GetWupingSprite (Wuping wp)
    {
        // A cached entry may hold null. Resources.Load gives null when no asset is found at the
        // path, and the as cast gives null when the asset is not a Sprite. That null is stored
        // too, and later calls return it here without loading again.
        if (wupingDict.ContainsKey (wp)) {
			Sprite sp;
			wupingDict.TryGetValue(wp, out sp);
				return sp;
        }
        if (cailiaoSpriteMap.ContainsKey (wp)) {
            string[] spinfo;
            // TryGetValue cannot fail here, because ContainsKey has just confirmed the key.
            cailiaoSpriteMap.TryGetValue (wp, out spinfo);			
            // The path is relative to a Resources folder and has no file extension. The as cast
            // yields null instead of throwing when the loaded asset is of another type.
            Sprite sprite = Resources.Load (spinfo [0], typeof(Sprite)) as Sprite;
			// Add cannot meet a duplicate key here, because the first branch returns whenever the
			// key is already cached.
			wupingDict.Add(wp,sprite);
            return sprite;
        }
        return null;
    }
   
    /// <summary>
    /// Uses the same load-once pattern, keyed by scene id, but the path comes from element 0 of
    /// Constants.sceneInfoMap[id]. An id present in neither dictionary returns null and stays
    /// uncached.
    /// </summary>
    public static Sprite GetSceneSprite (int id)
    {		
        if (sceneIconDict.ContainsKey (id)) {			
            return sceneIconDict [id];
        }			
        // Checked after the cache, so a scene icon that is already loaded never touches
        // sceneInfoMap again.
        if (Constants.sceneInfoMap.ContainsKey (id)) {
            // Only element 0 of the scene row is read here; the row's other elements are not used
            // by this method.
            Sprite sprite = Resources.Load (Constants.sceneInfoMap [id] [0], typeof(Sprite)) as Sprite;		
            // Stored even when the load gives null, so a path with no asset is tried only once per
            // id.
            sceneIconDict.Add(id,sprite);
            return sprite;
        }
        return null;
    }

	/// <summary>
	/// Load-once lookup for BuildThing icons, using element 0 of buildSpriteMap. Because this cache
	/// is separate from wupingDict, BuildThing.ShuLine and Wuping.ShuLine each trigger their own
	/// Resources.Load of the same path the first time they are asked for.
	/// </summary>
	public static Sprite GetBuildSprite (BuildThing bt)
    {		
        if (buildThingDict.ContainsKey (bt)) {			
            return buildThingDict [bt];
        }			
        if (buildSpriteMap.ContainsKey (bt)) {
            Sprite sprite = Resources.Load (buildSpriteMap [bt] [0], typeof(Sprite)) as Sprite;		
            // Cached even if null, as in GetWupingSprite, so a failed load is not retried.
            buildThingDict.Add(bt,sprite);
            return sprite;
        }
        return null;
    }

    /// <summary>
    /// Chooses a fixed icon path by MapThing value instead of reading a table: Home, Sea and Lubiao
    /// each have a path, and every other value reaches the last block. The result is cached per
    /// value, so each MapThing loads once. This getter has no null result for unknown keys; it
    /// returns null only when the load itself fails.
    /// </summary>
    public static Sprite GetMapSprite(MapThing thing)
    {
        if(mapthingDict.ContainsKey(thing))
        {
            return mapthingDict[thing];
        }
        // The values are tested one at a time with Equals; the first match loads its path, caches
        // the sprite and returns.
        if(MapThing.Home.Equals(thing))
        {
			Sprite sprite = Resources.Load ("IconUI/homeicon", typeof(Sprite)) as Sprite;		
            mapthingDict.Add(thing,sprite);
            return sprite;
        }
        if(MapThing.Sea.Equals(thing))
        {
			Sprite sprite = Resources.Load ("IconUI/seaIcon", typeof(Sprite)) as Sprite;		
            mapthingDict.Add(thing,sprite);
            return sprite;
        }
        // This path equals the icon stored for BuildThing.Lubiao in buildSpriteMap, but it goes
        // into a different cache, so the same path is requested through two separate dictionaries.
        if(MapThing.Lubiao.Equals(thing))
        {
			Sprite sprite = Resources.Load ("IconUI/lubiaoIcon", typeof(Sprite)) as Sprite;		
            mapthingDict.Add(thing,sprite);
            return sprite;
        }
        
        {
			// This bare block runs for any MapThing not matched above. A newly added MapThing
			// value gets this icon unless an explicit test is placed before it, and each such
			// value is cached under its own key.
			Sprite sprite = Resources.Load ("IconUI/drinkInRiverIcon", typeof(Sprite)) as Sprite;		
            mapthingDict.Add(thing,sprite);
            return sprite;
        }
       
    }


    /// <summary>
    /// Maps stat ids 0 to 3 to seven strings in the cailiaoSpriteMap layout: the icon path at 0,
    /// the name at 1 to 3 and the description at 4 to 6. The map is public, so other code may read
    /// it directly. Any row added must keep that seven-element order, or the getters below will
    /// index past the end.
    /// </summary>
    public static Dictionary<int, string[]> tinengSpriteMap = new Dictionary<int, string[]>(){
        {
            0,new string[]{"IconUI/foodIcon","饥饿度","饑餓度","Hunger","人在饥饿状态下的生命极限是7-10天，保持食物摄入能不断的提供能力来源。求生过程中会不断的消耗，需要寻找各种食物来源才能生存下去。","人在饑餓狀態下的生命極限是7-10天，保持食物攝入能不斷的提供能力來源。求生過程中會不斷的消耗，需要尋找各種食物來源才能生存下去。","One can survive maximum 7-10 days without eating anything. Having enough food will keep you fit."}
        },
        {
            1,new string[]{"IconUI/waterIcon","水分","水分","Water","水是比食物更加重要的求生因素，求生过程中必须有稳定的水分来源。不同的环境寻找水的来源也会不同，在雨天可以用工具接水，同时也会摄入一定的水分。","水是比食物更加重要的求生因素，求生過程中必須有穩定的水分來源。不同的環境尋找水的來源也會不同，在雨天可以用工具接水，同時也會攝入一定的水分。","Water is more important than food. You must have your own stable water source. Different enviorments,different water sources."}
        },
        {
            2,new string[]{"IconUI/tiliIcon","体力","體力","Vitality","体力值的上限是饥饿值加水分值的总和，有充足的体力必须先补充足够的食物和水分。求生会不断地消耗体力，没有体力就不能使用工具。在营地睡觉能快速恢复体力。","體力值的上限是饑餓值加水分值的總和，有充足的體力必須先補充足夠的食物和水分。求生會不斷地消耗體力，沒有體力就不能使用工具。在營地睡覺能快速恢複體力。","Physical power is Hunger plus Water. If you have no power, you can't use tools. And sleeping at the camp will be help you recover quickly."}
        },
        {
            3,new string[]{"IconUI/healthIcon","健康值","健康值","Health","长时间淋雨或夜晚不待在营地会降低健康值。保持肉类、蔬果类和碳水化合物食物的均衡摄入，烹饪菜肴能提高健康度。尽量远离危险动物，否则被攻击受伤会损失更多的健康值。","長時間淋雨或夜晚不待在營地會降低健康值。保持肉類、蔬果類和碳水化合物食物的均衡攝入，烹饪菜肴能提高健康度。盡量遠離危險動物，否則被攻擊受傷會損失更多的健康值。","Keep a balance diet with meat,vegetables and carbonhydrate food. Cooking meals can make you heathy.Stay away from dangerous animals."}
        }
    };

/// <summary>
/// Cache for GetTinengSprite, keyed by the same ids as tinengSpriteMap.
/// </summary>
static Dictionary<int, Sprite> tinengDict = new Dictionary<int, Sprite> ();

    
    /// <summary>
    /// Picks element 1 for Language.Chinese, element 2 for Language.ChineseFt and element 3 for any
    /// other language. With an English setting, id 1 gives "Water", while an id outside the map,
    /// such as 4 or -1, gives null.
    /// </summary>
    public static string GetTinengName (int id)
    {
        if (tinengSpriteMap.ContainsKey (id)) {
            if (GameData.lang.Equals (Language.Chinese)) {
                return tinengSpriteMap [id] [1];
            } else if (GameData.lang.Equals (Language.ChineseFt)) {
                return tinengSpriteMap [id] [2];
            } else {
                return tinengSpriteMap [id] [3];
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the same selection over the description columns 4, 5 and 6. All four rows carry text in
    /// every language, so none of the ids 0 to 3 returns an empty string.
    /// </summary>
    public static string GetTinengInfo (int id)
    {
        if (tinengSpriteMap.ContainsKey (id)) {
            if (GameData.lang.Equals (Language.Chinese)) {
                return tinengSpriteMap [id] [4];
            } else if (GameData.lang.Equals (Language.ChineseFt)) {
                return tinengSpriteMap [id] [5];
            } else {
                return tinengSpriteMap [id] [6];
            }
        }
        return null;
    }

    /// <summary>
    /// Load-once lookup for stat icons, using element 0 of tinengSpriteMap. An unknown id returns
    /// null without being cached, while a failed load is cached as null.
    /// </summary>
    public static Sprite GetTinengSprite (int id)
    {
        if (tinengDict.ContainsKey (id)) {
			Sprite sp;
			tinengDict.TryGetValue(id, out sp);
			return sp;
		}
		if (tinengSpriteMap.ContainsKey (id)) {
            string[] spinfo;
            tinengSpriteMap.TryGetValue (id, out spinfo);
            // Uses the same load and as cast as GetWupingSprite, so a missing or non-Sprite asset
            // is stored as null.
            Sprite sprite = Resources.Load (spinfo [0], typeof(Sprite)) as Sprite;
            tinengDict.Add (id, sprite);
            return sprite;
        }
        return null;
    }

    /// <summary>
    /// Builds a new BuildEnity for a recipe id on every call, with fresh needCailiao and needCost
    /// dictionaries, so a caller may change the result without affecting later calls. needCailiao
    /// maps each Wuping to an integer count, and needCost maps the integer keys 0, 1 and 2 to float
    /// amounts. The handled ids are -1, 0 to 4, 8 to 16, 20 to 27, 31 to 34, 50 to 71 and 99; any
    /// other id, such as 5 or 40, returns null. Fields that a branch leaves unset keep BuildEnity's
    /// own defaults.
    /// </summary>
    public static BuildEnity GetBuildEnity(int id)
    {
        // Returns buildThing Fire with three FireWood and an empty needCost dictionary rather than
        // a null one, so iterating needCost yields zero entries. Ids -1 and 0 both return Fire, so
        // the returned object alone does not show which id built it.
        if(id == -1)
        {
            //篝火遮罩
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Fire;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FireWood,3);
            be.needCost = new Dictionary<int, float>();
            return be;
        }       
        // Needs five material units of three kinds and sets all three cost keys, to 30, 20 and
        // 150. It sets neither needStoneKnife nor needFire. Like every branch below id 20, it
        // leaves buildResultNum and needPackageNum at their defaults.
        if(id == 0)
        {
            //篝火
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Fire;
            be.needCailiao = new Dictionary<Wuping, int> ();
            be.needCailiao.Add(Wuping.HardLittleWood,1);
			be.needCailiao.Add(Wuping.FireGrass,1);
			be.needCailiao.Add(Wuping.FireWood,3);			
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,30f);
            be.needCost.Add(1,20f);
            be.needCost.Add(2,150f);				
            return be;
        }
        // Ids 1, 3 and 4 each return a shelter whose needCost holds only keys 0 and 1, with 55 for
        // key 0 in all three. Key 2 is absent for them, so reading key 2 through the indexer would
        // throw KeyNotFoundException, while TryGetValue would report false.
        if(id == 1)
        {
            //绿色棚屋
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.GreenHouse;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FloorTree,5);
			be.needCailiao.Add (Wuping.BigLeaf, 13);
			be.needCailiao.Add (Wuping.Tengtiao, 3);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,55f);
            be.needCost.Add(1,40f);			
            return be;
        }
        // Consumes one each of FireWood, Shuzhi and Shupi. Shupi is also the only material of the
        // rope recipe, id 31, and one of the two materials of the ShupiBox recipe, id 33.
        if(id == 2)
        {
            //手持火种
			BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.HandFire;
			be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add (Wuping.FireWood, 1);
			be.needCailiao.Add (Wuping.Shuzhi, 1);
			be.needCailiao.Add (Wuping.Shupi, 1);					
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,10f);
            be.needCost.Add(1,10f);
            be.needCost.Add(2,50f);									
            return be;			
			
        }
         // The only recipe that consumes FloorStone, and the one that needs the most Shiban,
         // seven. Its cost keys are 55 and 45.
         if(id == 3)
        {
            //石屋
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.StoneHouse;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FloorTree,2);
			be.needCailiao.Add(Wuping.FloorStone,6);
			be.needCailiao.Add(Wuping.Shiban,7);												
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,55f);
            be.needCost.Add(1,45f);			
            return be;
        }
       
        // Consumes fifteen YunshanLeaf, the largest single material count in the method.
        // YunshanLeaf is also used by ids 27 and 66.
        if(id == 4)
        {
            //云杉叶棚屋
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.YunshanLeafHouse;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FloorTree,3);
			be.needCailiao.Add(Wuping.YunshanLeaf,15);			
			be.needCailiao.Add(Wuping.Tengtiao,2);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,55f);
            be.needCost.Add(1,40f);			
            return be;
        }
        // Ids 5, 6 and 7 have no branch and return null. Lubiao has the lowest costs among ids 0
        // to 16: 5, 5 and 10.
        if(id == 8)
        {
            //路标
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Lubiao;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shiban,2);
			be.needCailiao.Add(Wuping.BigLeaf,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,10f);					
            return be;
        }
        // Takes three ShuLine. Since id 31 yields two per craft, two rope crafts using two Shupi
        // give four ropes, one more than needed here. Its cost values 30, 20 and 150 match the
        // campfire's.
        if(id == 9)
        {
            //淡水过滤器
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Guolvqi;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.ZhuziTree,3);
			be.needCailiao.Add(Wuping.BigLeaf,8);
			be.needCailiao.Add (Wuping.ShuLine, 3);
			be.needCailiao.Add (Wuping.Tengtiao, 1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,30f);
            be.needCost.Add(1,20f);
            be.needCost.Add(2,150f);								
            return be;
        }
        // Does not set needStoneKnife itself. Ids 12, 13, 14, 24, 31, 32 and 56 set that flag.
        if(id == 10)
        {
            //石刀
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.StoneKnife;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.SharpStone,1);
			be.needCailiao.Add(Wuping.Shiban,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,20f);
            be.needCost.Add(1,10f);		
            be.needCost.Add(2,80f);				
            return be;
        }
        // Shares SharpStone with the knife recipe. Neither recipe sets needStoneKnife or needFire,
        // and this one costs 25, 15 and 120.
        if(id == 11)
        {
            //石斧
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.StoneAx;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.SharpStone,1);
			be.needCailiao.Add(Wuping.Tengtiao,1);
			be.needCailiao.Add(Wuping.FireWood,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,25f);
            be.needCost.Add(1,15f);
            be.needCost.Add(2,120f);									
            return be;
        }
        // The first branch to set needStoneKnife. The flag is a plain bool on the result, so a
        // branch that omits the assignment keeps BuildEnity's default.
        if(id == 12)
        {
            //竹叉
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.BambooFork;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.ZhuziTree,1);
			be.needCailiao.Add(Wuping.Tengtiao,1);							
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,20f);
            be.needCost.Add(1,10f);
            be.needCost.Add(2,40f);		
            be.needStoneKnife = true;
            return be;
        }
        // Has the highest key 0 and key 2 values in the method, 80 and 300. Its two ShuLine equal
        // exactly one craft of id 31.
        if(id == 13)
        {
            //弓
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Gong;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.ZhuziTree,1);
			be.needCailiao.Add(Wuping.ShuLine,2);					
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,80f);
            be.needCost.Add(1,60f);
            be.needCost.Add(2,300f);		
            be.needStoneKnife = true;
            return be;
        }
        // Takes one each of BigLeaf, HardLittleWood and ShuLine, and sets needStoneKnife.
        // buildResultNum is not assigned here.
        if(id == 14)
        {
            //箭
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Arrow;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.BigLeaf,1);
			be.needCailiao.Add(Wuping.HardLittleWood,1);
			be.needCailiao.Add(Wuping.ShuLine,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,15f);
            be.needCost.Add(1,10f);
            be.needCost.Add(2,60f);		
            be.needStoneKnife = true;
            return be;
        }
         // Costs 15, 15 and 60, the same as id 16, with two FireWood and one Tengtiao.
         if(id == 15)
        {
            //木锄 
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.Wadiqi;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FireWood,2);
			be.needCailiao.Add(Wuping.Tengtiao,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,15f);
            be.needCost.Add(1,15f);
            be.needCost.Add(2,60f);		
            return be;
        }
        // After this branch, ids 17, 18 and 19 fall through to null.
        if (id == 16) {
            //高级工具
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.HighTool;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.ZhuziTree,2);
			be.needCailiao.Add(Wuping.Tengtiao,2);						
            be.needCost = new Dictionary<int, float> ();
            be.needCost.Add (0, 15f);
            be.needCost.Add (1, 15f);
            be.needCost.Add (2, 60f);			
            return be;
        }
        // The first branch that sets buildResultNum and needPackageNum, both to 1. Later branches
        // repeat that pair except where noted.
        if(id == 20)
        {
           
            //小型捕鱼陷阱
            BuildEnity be = new BuildEnity ();					
			be.buildThing = BuildThing.SmallWaterTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.BigLeaf,4);
			be.needCailiao.Add(Wuping.Tengtiao,1);
			be.needCailiao.Add(Wuping.FireGrass,2);				
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,50f);
            be.needCost.Add(1,50f);
            be.needCost.Add(2,150f);												
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
        // Uses HardLittleWood, as ids 0, 14 and 23 also do. Its costs are 40, 40 and 120.
        if(id == 21)
        {
            //小型捕鸟陷阱
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.SmallBirdTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.BigLeaf,4);
			be.needCailiao.Add(Wuping.HardLittleWood,1);									
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,40f);
            be.needCost.Add(1,40f);
			be.needCost.Add(2,120f);												
			be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
         // Five ShuLine here means three crafts of id 31, which yield six ropes, leave one spare
         // and consume three Shupi.
         if(id == 22)
        {
            //大渔网
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.BigWaterTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Tengtiao,5);
			be.needCailiao.Add(Wuping.ShuLine,5);				
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,60f);
            be.needCost.Add(1,60f);
            be.needCost.Add(2,180f);													
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
        // Sets buildResultNum but not needPackageNum, so that field keeps BuildEnity's default,
        // while the other traps set it to 1.
        if(id == 23)
        {            
			//弹簧式大鸟陷阱
			BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.BigBirdTrap;
			be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.ShuLine,3);
			be.needCailiao.Add(Wuping.HardLittleWood,2);	
			be.needCailiao.Add(Wuping.ZhuziTree,1);				
			be.needCost = new Dictionary<int, float>();
			be.needCost.Add(0,60f);
			be.needCost.Add(1,60f);
			be.needCost.Add(2,180f);	
			be.buildResultNum = 1;											
            return be;
        }
        // The only trap branch that sets needStoneKnife. It also consumes ShuLine, whose own
        // recipe carries the same flag.
        if(id == 24)
        {
            //石板陷阱
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.StoneTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shiban,1);
			be.needCailiao.Add(Wuping.FireWood,2);
			be.needCailiao.Add(Wuping.ShuLine,2);				
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,30f);
            be.needCost.Add(1,30f);	
            be.needCost.Add(2,90f);											
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            be.needStoneKnife = true;
            return be;
        }
        // Takes five ShuLine and three ZhuziTree. ZhuziTree also feeds ids 9, 12, 13, 16, 23 and
        // 32.
        if(id == 25)
        {
            //双弹绳套陷阱
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.BigAnimalTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shiban,1);
			be.needCailiao.Add(Wuping.ZhuziTree,3);
			be.needCailiao.Add(Wuping.ShuLine,5);
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,50f);  	
            be.needCost.Add(1,50f);
			be.needCost.Add(2,120f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
         // Consumes two YeziGuorou, an item that id 61 also uses. Its costs of 25, 25 and 40 match
         // id 27.
         if(id == 26)
        {
            //椰子蟹陷阱
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.YeziTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shiban,1);
			be.needCailiao.Add(Wuping.FireWood,1);
			be.needCailiao.Add(Wuping.YeziGuorou,2);					
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,25f);
            be.needCost.Add(1,25f);
            be.needCost.Add(2,40f);																
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
        // After this branch, ids 28, 29 and 30 fall through to null.
        if(id == 27)
        {
            //虾巢
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.XiaTrap;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.YunshanLeaf,5);
			be.needCailiao.Add(Wuping.Tengtiao,2);					
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,25f);
            be.needCost.Add(1,25f);
            be.needCost.Add(2,40f);																
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }

        // The only branch with buildResultNum and needPackageNum set to 2, so one Shupi gives two
        // ShuLine. ShuLine is consumed by ids 9, 13, 14, 22, 23, 24 and 25; for example, the five
        // ropes of id 25 take three crafts.
        if(id == 31)
        {
            //绳索
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.ShuLine;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shupi,1);					
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,20f);
            be.needCost.Add(1,10f);
            be.needCost.Add(2,40f);	
            be.needStoneKnife = true;
            be.buildResultNum = 2;
            be.needPackageNum = 2;
            return be;
        }
        // Needs only one ZhuziTree plus the knife flag. No branch here consumes Wuping.BambooBox
        // directly; the recipes use its water-filled variants instead.
        if(id == 32)
        {
            //竹筒
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.BambooBox;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.ZhuziTree,1);							
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,30f);
            be.needCost.Add(1,20f);
            be.needCost.Add(2,80f);
            be.needStoneKnife = true;
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
         // The first branch to set needFire. No branch consumes Wuping.ShupiBox directly, while
         // fourteen cooking recipes consume ShupiBoxWithWater.
         if(id == 33)
        {
            //树皮碗
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.ShupiBox;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shupi,1);	
			be.needCailiao.Add(Wuping.Shuzhi,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,20f);
            be.needCost.Add(1,10f);
            be.needCost.Add(2,40f);	
            be.needFire = true;
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            return be;
        }
        // Consumes one BambooBoxWithDirtyWater and one FireGrass with fire, and returns
        // BuildThing.BambooBoxWithWater. Ids 55, 69 and 71 consume Wuping.BambooBoxWithWater, and
        // this method does not map one enum to the other. Ids 35 to 49 return null.
        if(id == 34)
        {
            //竹筒水过滤
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.BambooBoxWithWater;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.BambooBoxWithDirtyWater,1);	
			be.needCailiao.Add(Wuping.FireGrass,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,10f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;
            be.needFire = true;
            return be;
        }
       
        // Cooking recipes start here. Most cost 5, 5 and 20, set needFire and set both counts to
        // 1; the exceptions are noted on their own branches. Fourteen of them take one
        // ShupiBoxWithWater.
        if(id == 50)
        {
            //炖山珍
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookSenlinShanzhen;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.GrassJiaobai,3);	
			be.needCailiao.Add(Wuping.GrassZushun,3);	
			be.needCailiao.Add(Wuping.GrassMoguFresh,3);	
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;						
            be.needFire = true;
            return be;
        }
        // Shengjiang and GrassYecaomei appear in no other branch, and the four GrassYecaomei are
        // the largest count in this recipe.
        if(id == 51)
        {
            //红霉姜汤
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookShengjiangHongmeiTang;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Shengjiang,2);	
			be.needCailiao.Add(Wuping.GrassYecaomei,4);		
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);			
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;						
            be.needFire = true;
            return be;
        }
        // Shares FishMeatFresh and ShrimpMeat with id 67, while LittleFishMeat is consumed only
        // here.
        if(id == 52)
        {
            //水煮鱼
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookWaterFish;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FishMeatFresh,1);	
			be.needCailiao.Add(Wuping.ShrimpMeat,4);	
			be.needCailiao.Add(Wuping.LittleFishMeat,3);	
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // TuziObj is also consumed by id 59. GrassZushun appears in ids 50, 53, 62, 64 and 68.
        if(id == 53)
        {
            //野兔炖竹笋
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookTuziDunZushun;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.TuziObj,1);	
			be.needCailiao.Add(Wuping.GrassZushun,4);	
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        
        // SanjiBirdObj is also used by id 58, and Niaodan by ids 57 and 61.
        if(id == 54)
        {
            //山鸡炖蘑菇
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookSanjiDunMogu;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.SanjiBirdObj,1);	
			be.needCailiao.Add(Wuping.Niaodan,2);	
			be.needCailiao.Add(Wuping.GrassMoguFresh,3);		
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);			
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;						
            be.needFire = true;
            return be;
        }
        
        // The first cooking recipe to take BambooBoxWithWater rather than ShupiBoxWithWater.
        // FrogMeatFresh is also consumed by id 69.
        if(id == 55)
        {
            //田鸡番薯糊
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookFrogZhou;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FrogMeatFresh,3);	
			be.needCailiao.Add(Wuping.Digua,2);
			be.needCailiao.Add(Wuping.BambooBoxWithWater,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }

		 // Sits between ids 55 and 56. Each if tests one exact id and returns, so the position of
		 // this branch does not change which branch runs. BigMeatFresh and LittleMeatFresh are
		 // consumed only here.
		 if(id == 99)
        {
            //精制熏肉
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookXunRou;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.BigMeatFresh,2);	
			be.needCailiao.Add(Wuping.LittleMeatFresh,3);
			be.needCailiao.Add(Wuping.BigLeaf,2);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // Costs 3, 3 and 10 and sets needStoneKnife instead of needFire; it is the only cooking
        // recipe with the knife flag.
        if(id == 56)
        {
            //蔬果沙拉
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookShala;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.XianrenzhuGuoshi,2);	
			be.needCailiao.Add(Wuping.Bingcao,3);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,3f);
            be.needCost.Add(1,3f);
            be.needCost.Add(2,10f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;		
            be.needStoneKnife = true;					
            return be;
        }
        // Costs 3, 3 and 10 and sets neither needFire nor needStoneKnife. It consumes
        // BambooBoxWithDirtyWater, the same item that id 34 uses.
        if(id == 57)
        {
            //腌制皮蛋
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookPidan;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Niaodan,2);	
			be.needCailiao.Add(Wuping.Shuzhi,1);
			be.needCailiao.Add(Wuping.BambooBoxWithDirtyWater,1);		
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,3f);
            be.needCost.Add(1,3f);
            be.needCost.Add(2,10f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;	
            return be;
        }
        // XianrenzhuGuoshi is shared with id 56 and SanjiBirdObj with id 54.
        if(id == 58)
        {
            //野鸡炖野果
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookShanjiDunYeguo;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.SanjiBirdObj,1);	
			be.needCailiao.Add(Wuping.XianrenzhuGuoshi,3);	
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // Takes four kinds of material. HoumianbaoGen and Houmianbao are consumed only here, and
        // TuziObj also in id 53.
        if(id == 59)
        {
            //野兔炖野果
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookTurouDunYeguo;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.TuziObj,1);	
			be.needCailiao.Add(Wuping.Houmianbao,2);
			be.needCailiao.Add(Wuping.HoumianbaoGen,2);
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // SeaLuyuFresh and Haicao appear in no other branch.
        if(id == 60)
        {
            //水煮鲈鱼
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookWaterLuyu;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.SeaLuyuFresh,1);	
			be.needCailiao.Add(Wuping.Haicao,4);
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // HainiaoObj is consumed only here. Niaodan and YeziGuorou are shared with ids 54, 57 and
        // 26.
        if(id == 61)
        {
            //海鸟大餐
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookSeaBirdDinner;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.HainiaoObj,1);	
			be.needCailiao.Add(Wuping.Niaodan,2);	
			be.needCailiao.Add(Wuping.YeziGuorou,3);	
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
         // Costs 3, 3 and 10 but still sets needFire. YunaiFresh is also used by id 69, while id
         // 70 takes the separate key YunaiCanEat.
         if(id == 62)
        {
            //竹笋炖芋艿
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookZhusunDunYunai;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.GrassZushun,3);	
			be.needCailiao.Add(Wuping.YunaiFresh,3);			
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);			
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,3f);
            be.needCost.Add(1,3f);
            be.needCost.Add(2,10f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;						
            be.needFire = true;
            return be;
        }
        // Sets no needFire and is the only cooking recipe that consumes Shiban. PangxieFresh also
        // appears in id 65.
        if(id == 63)
        {
            //秘制螃蟹
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookSercetPangxie;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.YezixieFresh,1);	
			be.needCailiao.Add(Wuping.PangxieFresh,3);
			be.needCailiao.Add(Wuping.Beilei,3);	
			be.needCailiao.Add(Wuping.Shiban,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            return be;
        }
        // DalongxiaFresh is also consumed by id 65. Otherwise this recipe follows the id 53
        // pattern of four GrassZushun plus water.
        if(id == 64)
        {
            //美味龙虾
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookDelisLongxia;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.DalongxiaFresh,1);	
			be.needCailiao.Add(Wuping.GrassZushun,4);
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // Takes four kinds of material, including one DalongxiaFresh and two PangxieFresh.
        if(id == 65)
        {
            //海鲜大餐
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookHaixianDacan;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.DalongxiaFresh,1);	
			be.needCailiao.Add(Wuping.PangxieFresh,2);
			be.needCailiao.Add(Wuping.HaixiaFresh,4);	
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // Eight XiaolongxiaFresh is the largest ingredient count among the cooking recipes. It
        // takes no water container but still sets needFire, and Lajiao is shared with id 71.
        if(id == 66)
        {
            //麻辣小龙虾
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookMalaXiaolongxia;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.XiaolongxiaFresh,8);	
			be.needCailiao.Add(Wuping.Lajiao,4);
			be.needCailiao.Add(Wuping.YunshanLeaf,3);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // NianyuFresh is consumed only here. FishMeatFresh and ShrimpMeat are shared with id 52.
        if(id == 67)
        {
            //河鲜汇
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookHexianhui;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FishMeatFresh,1);	
			be.needCailiao.Add(Wuping.NianyuFresh,1);
			be.needCailiao.Add(Wuping.ShrimpMeat,4);
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);							
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
         // Has the same materials and costs as id 53, with YeyaObj in place of TuziObj.
         if(id == 68)
        {
            //野鸭炖竹笋
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookYeyaDunZushun;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.YeyaObj,1);	
			be.needCailiao.Add(Wuping.GrassZushun,4);
			be.needCailiao.Add(Wuping.ShupiBoxWithWater,1);								
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // HuangshanFresh is consumed only here. Like ids 55 and 71, it takes BambooBoxWithWater.
        if(id == 69)
        {
            //野味芋艿糊
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookYeweiYunaiZhou;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.FrogMeatFresh,2);	
			be.needCailiao.Add(Wuping.HuangshanFresh,3);			
			be.needCailiao.Add(Wuping.YunaiFresh,4);	
			be.needCailiao.Add(Wuping.BambooBoxWithWater,1);						
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,5f);
            be.needCost.Add(1,5f);
            be.needCost.Add(2,20f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;							
            be.needFire = true;
            return be;
        }
        // Costs 2, 2 and 10 and sets no needFire. It takes YunaiCanEat, a key distinct from the
        // YunaiFresh used by ids 62 and 69.
        if(id == 70)
        {
            //蜂蜜芋艿饼
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookFengmiBing;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Fengmi,1);
			be.needCailiao.Add(Wuping.YunaiCanEat,4);			
			be.needCailiao.Add(Wuping.BigLeaf,2);
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,2f);
            be.needCost.Add(1,2f);
            be.needCost.Add(2,10f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;						
            return be;
        }
        // Costs 2, 2 and 10 and sets no needFire. Fengmi is shared with id 70, and GrassJiaobai
        // with id 50.
        if(id == 71)
        {
            //秘制蜜糖浆
            BuildEnity be = new BuildEnity ();
			be.buildThing = BuildThing.CookFengmiJiang;
            be.needCailiao = new Dictionary<Wuping, int> ();
			be.needCailiao.Add(Wuping.Fengmi,1);
			be.needCailiao.Add(Wuping.Lajiao,2);			
			be.needCailiao.Add(Wuping.GrassJiaobai,2);
			be.needCailiao.Add(Wuping.BambooBoxWithWater,1);
            be.needCost = new Dictionary<int, float>();
            be.needCost.Add(0,2f);
            be.needCost.Add(1,2f);
            be.needCost.Add(2,10f);	
            be.buildResultNum = 1;
            be.needPackageNum = 1;						
            return be;
        }
        // Any id not matched above, including every negative id other than -1, ends here with null
        // rather than an exception.
        return null;
    }
}
