/*
 * Builds GameForm's static lookup tables. InitTables fills fixed name lists, trig, neighbour and
 * terrain-height tables, then calls InitKentiku, InitSenmon, InitJobs, InitItems, InitTaikai and
 * InitZyumin. Each of these parses one colon-separated row array into parallel arrays and computes
 * derived values. The row counts become KentikuMax, SenmonMax, JobMax, ItemMax, TaikaiMax and
 * ZyuminMax, which the save writer uses as unwritten loop bounds, so adding or removing a row
 * changes the save layout. Several id fields are used directly as array indexes, so they must stay
 * unique and within those arrays.
 */
using System;

namespace form
{
    public partial class GameForm
    {
        // Buildings: id:name:mode:tab:shape:aisyo:koumoku:cost:upkeep:price:enabled:count
        // mode 0 tool, 1 housing, 2 shop, 3 office, 4 public, 5 tree, 6 decoration, 7 residential lot, 10 road;
        // tab = build-menu tab (0 環境, 1 産業A, 2 産業B, -1 none); shape 0 1x1, 1 2x1, 2 1x2, 3 2x2;
        // koumoku = SyusiList row; price = goods price (万; trees: land-price lift); enabled 3 buildable, 2 researchable,
        // 1 not found yet; count = KentikuBillMax (-1 no limit).
        // Derived: KentikuHanbai[k][level 0-4] prices; KentikuSeikaku[k][0][0] best season (4 none), [1][0] sapling growth,
        // [2][s] effect (0-10) on visitors' stat s, [2][0] also the popularity it lends; KentikuKenkyu[k][kind][0] research points a visit finds.
        private static readonly string[] kentikuRows_ = {
            "0:なし:0:-1:0:7:6:0:0:0:0:0", "1:更地:0:-1:0:7:6:0:0:0:0:0", "2:破壊:0:0:0:7:5:0:0:0:3:-1",
            "3:住宅:1:-1:0:6:4:0:2:0:1:-1", "4:ハンバーガー屋:2:1:0:0:0:150:4:2:2:0", "5:コンビニ:2:1:0:1:2:100:3:1:3:2",
            "6:八百屋:2:1:0:0:0:120:3:1:2:0", "7:不動産屋:3:2:0:4:3:300:10:0:2:0", "8:神社:4:2:0:3:6:400:5:0:1:0",
            "9:豪邸:1:-1:3:6:4:0:10:0:1:-1", "10:広場:6:0:0:2:6:20:0:0:3:-1", "11:そば屋:2:1:0:0:0:130:3:2:2:0",
            "12:水辺:0:0:0:5:5:20:0:0:3:-1", "13:パン屋:2:1:0:0:0:120:3:1:2:0", "14:土地上昇:0:0:0:7:5:30:0:0:3:-1",
            "15:アパート:1:-1:0:6:4:0:3:0:1:-1", "16:ラーメン屋:2:1:0:0:0:150:4:2:3:1", "17:牛丼屋:2:1:0:0:0:150:4:2:2:0",
            "18:ファミレス:2:1:1:0:0:300:6:3:2:0", "19:ホテル:2:2:3:2:2:1500:30:12:1:0", "20:本屋:2:2:0:3:1:200:4:3:2:0",
            "21:カーディーラー:2:2:1:1:1:1200:20:40:1:0", "22:大豪邸:1:-1:3:6:4:0:20:0:1:-1", "23:喫茶店:2:1:0:0:0:140:3:2:2:0",
            "24:洋服屋:2:1:0:1:1:200:4:4:3:1", "25:雑貨屋:2:1:0:1:1:160:3:2:2:0", "26:CDショップ:2:2:0:3:1:220:4:3:1:0",
            "27:旅館:2:2:1:2:2:900:15:10:1:0", "28:住宅誘致:7:0:0:6:4:30:0:0:3:-1", "29:スポーツ用品店:2:2:0:1:1:260:5:5:1:0",
            "30:おもちゃ屋:2:2:0:1:1:220:4:3:1:0", "31:ゲームセンター:2:1:0:2:0:300:6:2:2:0", "32:テレビ局:2:2:3:3:1:3000:60:20:1:0",
            "33:美容院:2:1:0:1:2:180:4:4:2:0", "34:家電量販店:2:2:1:4:1:1000:15:20:1:0", "35:メガネ屋:2:1:0:1:1:200:4:6:2:0",
            "36:宝石店:2:2:0:1:1:800:12:30:1:0", "37:寿司屋:2:1:0:0:0:300:6:5:2:0", "38:マンション:1:-1:2:6:4:0:6:0:1:-1",
            "39:小さな家:1:-1:0:6:4:0:1:0:1:-1", "40:病院:2:2:3:4:2:2000:40:15:1:0", "41:薬局:2:1:0:1:2:200:4:3:2:0",
            "42:映画館:2:2:1:2:0:1500:25:6:1:0", "43:アニメショップ:2:2:0:3:1:300:5:4:1:0", "44:ペットショップ:2:1:0:1:2:250:5:5:2:0",
            "45:ボウリング場:2:2:1:2:0:900:15:5:1:0", "46:警備会社:3:2:0:4:3:800:20:0:1:0", "47:カラオケ:2:1:0:2:0:250:5:3:2:0",
            "48:焼肉屋:2:1:0:0:0:300:6:5:2:0", "49:銭湯:2:1:0:2:2:300:5:2:2:0", "50:大学校:4:2:3:3:6:3000:50:0:1:0",
            "51:保育園:4:2:0:3:6:400:8:0:2:0", "52:図書館:4:2:1:3:6:800:12:0:2:0", "53:美術館:4:2:1:3:6:1500:20:0:1:0",
            "54:公民館:4:2:0:3:6:500:8:0:2:0", "55:公園:4:0:0:5:6:50:1:0:3:-1", "56:プール:4:2:3:2:6:1200:20:0:1:0",
            "57:学校:4:2:3:3:6:1000:20:0:2:0", "58:体育館:4:2:1:2:6:900:15:0:1:0", "59:スポーツジム:2:2:0:2:2:500:8:6:1:0",
            "60:スパ:2:2:1:2:2:1000:15:8:1:0", "61:水族館:2:2:3:2:0:2500:40:10:1:0", "62:牧場:2:2:3:5:1:1200:15:6:1:0",
            "63:スタジアム:2:2:3:2:0:4000:60:12:1:0", "64:カルチャーセンター:4:2:0:3:6:700:10:0:1:0", "65:居酒屋:2:1:0:0:0:250:5:4:2:0",
            "66:ショッピングモール:2:2:3:1:1:4000:60:25:1:0", "67:高層オフィス:3:2:3:4:3:3000:60:0:1:0", "68:オフィス:3:2:0:4:3:300:15:0:3:1",
            "69:研究所:3:2:1:4:3:2000:40:0:1:0", "70:テーマパーク:2:2:3:2:0:6000:80:20:1:0", "71:空港:2:2:3:4:2:9000:120:50:1:0",
            "72:高級マンション:1:-1:3:6:4:0:12:0:1:-1", "73:和菓子屋:2:1:0:0:0:150:3:2:2:0", "74:デパート:2:2:3:1:1:3500:50:20:1:0",
            "75:ケーキ屋:2:1:0:0:0:180:4:3:2:0", "76:花屋:2:1:0:5:1:160:3:3:2:0", "77:ブティック:2:1:0:1:1:400:6:10:2:0",
            "78:動物園:2:2:3:5:0:3000:50:8:1:0", "79:劇場:2:2:1:3:0:1800:30:10:1:0", "80:古本屋:2:2:0:3:1:150:3:1:1:0",
            "81:実のなる木:5:0:0:5:6:40:0:2:1:0", "82:花壇:6:0:0:5:6:20:0:0:3:-1", "83:噴水:6:0:0:5:6:80:1:0:2:0",
            "84:銅像:6:0:0:3:6:150:1:0:1:0", "85:商社:3:2:3:4:3:2500:50:0:1:0", "86:温泉:2:2:1:5:2:0:10:8:1:0",
            "87:灯台:6:0:0:3:6:300:2:0:1:0", "88:風車:6:0:0:5:6:200:2:0:1:0", "89:時計台:6:0:0:3:6:400:3:0:1:0",
            "90:桜の木:5:0:0:5:6:10:0:3:3:5", "91:松の木:5:0:0:5:6:10:0:2:2:0", "92:イチョウ:5:0:0:5:6:10:0:2:1:0",
            "93:ヤシの木:5:0:0:5:6:15:0:3:1:0", "94:山:5:0:3:5:6:200:0:4:1:0", "95:森林:5:0:0:5:6:30:0:3:1:0",
            "96:竹林:5:0:0:5:6:20:0:2:1:0", "97:花畑:5:0:0:5:6:20:0:2:1:0", "98:バラ園:5:0:0:5:6:40:0:3:1:0",
            "99:芝生:6:0:0:5:6:5:0:0:1:0", "100:教会:4:2:0:3:6:600:8:0:1:0", "101:ヨットハーバー:2:2:3:2:2:3000:40:20:1:0",
            "102:釣り堀:2:2:1:2:0:400:6:2:1:0", "103:ケータイショップ:2:1:0:4:1:300:5:8:1:0", "104:パソコンショップ:2:2:0:4:1:400:6:15:1:0",
            "105:ゴルフ場:2:2:3:2:0:4000:50:20:1:0", "106:スキー場:2:2:3:2:0:4000:50:15:1:0", "107:ピザ屋:2:1:0:0:0:180:4:2:2:0",
            "108:証券会社:3:2:0:4:3:1500:30:0:1:0", "109:電波塔:4:2:0:4:6:1500:20:0:1:0", "110:タワーマンション:1:-1:3:6:4:0:20:0:1:-1",
            "111:銀行:3:2:0:4:3:1200:25:0:1:0", "112:お弁当屋:2:1:0:0:0:130:3:1:2:0", "113:クリーニング店:2:1:0:1:2:150:3:1:2:0",
            "114:カレー屋:2:1:0:0:0:150:3:2:2:0", "115:中華料理店:2:1:0:0:0:250:5:3:1:0", "116:ロケット発射場:2:2:3:4:1:8000:100:40:1:0",
            "117:天文台:4:2:1:3:6:2000:25:0:1:0", "118:ラジオ局:2:2:0:3:1:1500:25:6:1:0", "119:土地下降:0:0:0:7:5:30:0:0:3:-1",
            "120:道路:10:0:0:7:5:5:0:0:3:-1", "121:歩道:10:0:0:7:5:8:0:0:2:0", "122:並木道:10:0:0:5:5:15:0:0:1:0",
            "123:レンガ道:10:0:0:7:5:12:0:0:1:0", "124:遊歩道:10:0:0:5:5:20:0:0:1:0",
        };

        // Best season of the trees (0 春, 1 夏, 2 秋, 3 冬; 4 all year) and their sapling growth.
        private static readonly int[][] treeSeason_ = {
            new[] { 81, 2, 4 }, new[] { 90, 0, 3 }, new[] { 91, 3, 3 }, new[] { 92, 2, 3 }, new[] { 93, 1, 3 },
            new[] { 94, 4, 6 }, new[] { 95, 4, 3 }, new[] { 96, 4, 3 }, new[] { 97, 0, 2 }, new[] { 98, 1, 2 },
        };

        // Per aisyo: the 4 stats (IQ/勤勉/魅力/才能) a visit raises, and the research points (技術/自然/流行/文化) it finds.
        private static readonly int[][] aisyoSeikaku_ = {
            new[] { 0, 1, 2, 0 }, new[] { 0, 0, 3, 1 }, new[] { 0, 0, 1, 3 }, new[] { 3, 1, 0, 1 },
            new[] { 1, 3, 0, 0 }, new[] { 1, 1, 1, 1 }, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 },
        };
        /// <summary>
        /// Both aisyo tables are indexed by a building's aisyo column and read by InitKentiku. Rows
        /// 6 and 7 are all zero, so buildings with those aisyo values raise no stat and find no
        /// research points.
        /// </summary>
        private static readonly int[][] aisyoKenkyu_ = {
            new[] { 0, 0, 1, 0 }, new[] { 0, 0, 2, 0 }, new[] { 0, 0, 1, 1 }, new[] { 0, 0, 0, 2 },
            new[] { 2, 0, 0, 0 }, new[] { 0, 2, 0, 0 }, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 },
        };

        // Specialty districts: name:upMap%:upPrice%:enabled:b0,b1,b2,b3 (b0 and b1 and (b2 or b3); 0 = none).
        private static readonly string[] senmonRows_ = {
            "グルメ街:20:10:1:4,16,18,37", "医療街:25:10:1:40,59,60,0", "商店街:15:10:1:5,6,13,0",
            "ファッション街:20:15:1:24,77,33,35", "文化街:20:10:1:20,52,53,0", "電気街:25:15:1:34,104,103,0",
            "学園都市:30:10:1:57,50,20,52", "オフィス街:30:10:0:68,67,111,0", "歓楽街:20:15:1:47,65,31,0",
            "ホビー街:20:15:1:30,43,26,0", "金融街:35:10:0:111,108,85,0", "スポーツ街:20:10:1:29,58,59,63",
            "港町:30:15:0:101,102,37,0", "温泉街:30:20:1:95,94,27,19", "下町商店街:15:15:1:73,6,13,75",
            "スイーツ街:20:15:1:75,23,13,0", "レジャー街:30:20:1:70,78,31,45", "ペット街:15:10:1:44,55,76,0",
            "牧歌の里:25:10:1:62,55,95,0", "国際都市:50:30:1:71,32,67,0", "カフェ街:15:10:1:23,25,76,0",
            "ビジネス街:25:10:0:68,46,113,0", "中華街:20:15:1:115,114,48,0", "宇宙開発都市:40:25:1:116,117,69,0",
            "芸術の街:25:15:1:53,79,80,0", "マスコミ街:30:15:1:32,118,109,0", "リゾート:35:20:0:105,19,56,0",
            "ウィンタースポーツ街:30:20:0:106,27,29,0", "ショッピング街:30:20:1:74,66,34,0", "エンタメ街:50:30:1:42,70,66,0",
        };

        // Jobs: name:salary(万):main stat:rank.
        private static readonly string[] jobRows_ = {
            "フリーター:8:0:0", "店員:12:2:1", "会社員:15:1:1", "作家:25:3:3", "料理人:18:3:2", "記者:22:0:2",
            "カメラマン:22:3:2", "デザイナー:25:3:3", "ミュージシャン:30:3:3", "医者:60:0:7", "看護師:28:1:3", "コック:20:3:2",
            "ソムリエ:30:2:3", "パティシエ:24:3:2", "教師:30:0:3", "庭師:18:1:2", "事務員:16:1:1", "営業マン:20:2:2",
            "画家:26:3:3", "美容師:22:2:2", "薬剤師:35:0:4", "フードファイター:25:1:3", "エンジニア:35:0:4", "俳優:45:2:5",
            "プログラマ:38:0:4", "建築家:45:0:5", "研究者:48:0:6", "トリマー:20:2:2", "警備員:18:1:2", "スポーツ選手:50:1:6",
            "パイロット:55:0:6", "バスガイド:18:2:2", "アナウンサー:40:2:4", "漫画家:35:3:4", "弁護士:60:0:7", "会計士:45:0:5",
            "保育士:20:2:2", "社長:80:1:8", "政治家:70:2:8", "外交官:65:0:7", "投資家:75:0:8", "獣医:45:0:5",
            "フローリスト:20:3:2", "大工:24:1:2", "棋士:40:0:5", "プロ野球選手:65:1:7", "歌手:50:2:5", "ダンサー:30:2:3",
            "占い師:28:3:3", "マジシャン:35:3:4", "科学者:60:0:7", "発明家:55:3:7", "宇宙飛行士:90:0:9", "実業家:85:1:9",
            "アイドル:60:2:6", "芸人:40:3:4", "銀行員:40:1:4", "証券マン:50:0:5", "映画監督:60:3:7", "脚本家:45:3:5",
            "考古学者:50:0:6", "冒険家:45:1:5", "釣り師:25:1:3", "パン職人:20:1:2", "バリスタ:20:2:2", "スタイリスト:30:2:3",
            "プロデューサー:65:3:7", "トレーダー:80:0:8", "大富豪:99:1:9",
        };

        // Items: name:effect point:user (0 resident, 1 company):town scale:cost in points (4):memo.
        private static readonly string[] itemRows_ = {
            "頭脳ドリンク:1:0:0:10,0,0,0:住民のIQがアップします", "がんばりドリンク:2:0:0:0,10,0,0:住民の勤勉がアップします",
            "コスメセット:3:0:0:0,0,10,0:住民の魅力がアップします", "才能の本:4:0:0:0,0,0,10:住民の才能がアップします",
            "地価アップのタネ:5:1:1:0,20,0,0:建物のまわりの地価がアップします", "スポーツドリンク:6:0:1:5,5,5,5:住民の散歩の距離がのびます",
            "セールスの極意:7:1:2:10,0,10,0:お店の商品価格がアップします", "芸名の書:8:0:2:0,0,15,15:住民の名前を変えられます",
            "コスプレセット:12:0:3:0,0,20,10:住民の姿が12週間変わります", "引越しチケット:15:0:1:0,10,0,0:住民を好きな場所へ引越しさせます",
        };

        // Town revivals: name:cost in points (4):face:body:memo:opening text.
        private static readonly string[] taikaiRows_ = {
            "ウォーキング大会:0,10,0,0:3:3:住民達が歩いて街をめぐります|移動がはやくなります:住民達がいっせいに街を歩きはじめました!!",
            "研究発表会:15,0,0,5:5:5:各地の研究者が集まります|研究ﾎﾟｲﾝﾄが見つかりやすくなります:研究者達が熱い議論をかわしています!!",
            "交流パーティ:0,0,10,5:7:7:住民同士の交流が深まります|住民がよく集まるようになります:あちこちで住民達の楽しそうな声が聞こえます!!",
            "大感謝セール:0,0,15,0:9:9:お店がいっせいに大安売り|買い物客が増えます:お店には行列ができています!!",
            "ハロウィン祭:0,10,10,10:11:11:かぼちゃの飾りで街がにぎわいます|ﾊﾟﾝﾌﾟｷﾝ商事の買取量が増えます:街中がかぼちゃでいっぱいです!!",
            "花火大会:0,5,10,10:13:13:夜空に大きな花火があがります|住民の才能がアップします:夜空に大輪の花が咲きました!!",
            "グルメフェスタ:0,0,20,5:15:15:各地の名物料理が集まります|大人買いが増えます:おいしい匂いが街中にただよっています!!",
            "就職フェア:10,10,0,0:17:17:会社の説明会が開かれます|給料のﾎﾞｰﾅｽが出やすくなります:会社の説明会に住民が集まっています!!",
            "音楽フェス:0,0,15,15:19:19:有名ﾐｭｰｼﾞｼｬﾝがやってきます|住民の魅力がアップします:会場は大歓声に包まれています!!",
            "映画祭:10,0,20,20:21:21:世界中の映画が上映されます|有名人が街を訪れます:ﾚｯﾄﾞｶｰﾍﾟｯﾄに大勢の人が集まりました!!",
        };

        /// <summary>
        /// One name per resident slot. The array's length becomes ZyuminMax, so each added name
        /// adds a resident to the per-resident save loop and to the version-105 name tail.
        /// </summary>
        private static readonly string[] zyuminNames_ = {
            "はじめ", "ゆうこ", "けんた", "さくら", "しょうた", "あやか", "だいすけ", "みさき", "たくや", "なつみ",
            "ひろし", "まゆみ", "こうじ", "ともこ", "まさる", "えりか", "ゆうき", "かおり", "つよし", "ちひろ",
            "あきら", "のぞみ", "てつや", "りえ", "じゅん", "ひとみ", "かずや", "めぐみ", "さとし", "あゆみ",
            "りょう", "まい", "しんじ", "ゆか", "たかし", "あい", "ゆうじ", "ようこ", "まこと", "みなみ",
            "こうた", "なおみ", "ひでき", "しおり", "たけし", "まなみ", "のぶお", "かな", "いさむ", "あすか",
            "おさむ", "ゆり", "しげる", "ちあき", "とおる", "さやか", "まもる", "えみ", "ゆたか", "ゆみ",
            "ごろう", "はるか", "きよし", "ななみ", "みのる", "あかね", "ひろと", "れいこ", "そうた", "みゆき",
            "かいと", "あおい", "りく", "ゆい", "はやと", "ひなた", "だいち", "ことね", "れん", "みお",
            "そら", "こはる", "ゆうま", "いちか", "あらた", "つむぎ", "こうすけ", "ほのか", "しゅん", "かえで",
            "まさと", "すみれ", "げんき", "ちなつ", "たいが", "もえ", "ともや", "りな", "けいすけ", "あんな",
        };

        /// <summary>
        /// Entry point for all static tables; every array here is newly allocated on each call. The
        /// body loop below and InitZyumin depend on DDFaceMax and DDBodyMax already being set.
        /// </summary>
        private static void InitTables()
        {
            SeasonName = new[] { "春", "夏", "秋", "冬", "通年" };
            ScaleName = new[] { "村", "町", "市", "都市", "大都市" };
            SeikakuName = new[] { "IQ", "勤勉", "魅力", "才能" };
            KenkyuName = new[] { "技術", "自然", "流行", "文化" };
            AisyoName = new[] { "グルメ", "ショッピング", "レジャー", "カルチャー", "ビジネス", "ナチュラル", "住まい", "その他" };
            MenuName = new[] { "建築", "研究", "アイテム", "データ", "全体マップ", "システム" };
            // MapListMax is set by hand and must match the five entries of MapName and MapMemo.
            MapListMax = 5;
            MapName = new[] { "ひだまり平原", "みずうみ町", "みなと湾", "やまなみ高原", "すなはま島" };
            MapMemo = new[] {
                "平らで広い、はじめての街づくりに最適な土地",
                "大きな湖のほとりにある自然ゆたかな土地",
                "海に面した、港のある細長い土地",
                "山に囲まれた起伏の多い土地",
                "砂浜に囲まれた南の島",
            };
            // All 80 slots start empty, so any unset index yields an empty string instead of null;
            // only the listed indexes carry text, and 66 to 70 share one.
            FukiText = new string[80];
            for (var i = 0; i < FukiText.Length; i++)
            {
                FukiText[i] = string.Empty;
            }
            FukiText[21] = "開店!!";
            FukiText[22] = "完成!!";
            FukiText[24] = "道がほしい…";
            FukiText[25] = "入居!!";
            FukiText[28] = "がんばった!!";
            FukiText[29] = "ばんざい!!";
            FukiText[33] = "研究!!";
            FukiText[35] = "やったね!!";
            FukiText[40] = "引越し!!";
            FukiText[46] = "引越し!!";
            FukiText[47] = "ﾎﾞｰﾅｽ!!";
            FukiText[48] = "おめでとう!!";
            FukiText[59] = "記念撮影!!";
            for (var i = 66; i <= 70; i++)
            {
                FukiText[i] = "優勝!!";
            }

            // 240 steps of 1.5 degrees cover a full circle; each entry is sine or cosine scaled by
            // 100 and rounded. Example: i = 60 is 90 degrees, giving sintbl 100 and costbl 0, and
            // i = 120 gives costbl -100.
            sintbl = new int[240];
            costbl = new int[240];
            for (var i = 0; i < 240; i++)
            {
                sintbl[i] = (int)Math.Round(Math.Sin(i * 1.5 * Math.PI / 180.0) * 100.0);
                costbl[i] = (int)Math.Round(Math.Cos(i * 1.5 * Math.PI / 180.0) * 100.0);
            }
            WalkAnime = new[] { 1, 0, 1, 2 };
            // The four orthogonal offsets, in the order (0,-1), (1,0), (0,1), (-1,0).
            SerchAroundX = new[] { 0, 1, 0, -1 };
            SerchAroundY = new[] { -1, 0, 1, 0 };
            // AroundX and AroundY list the 49 cells within Chebyshev distance 3, ring by ring.
            // Index 0 is the centre, 1 to 8 are ring 1, 9 to 24 ring 2 and 25 to 48 ring 3, and
            // each ring is scanned row by row from y = -r. Example: index 1 is (-1,-1) and index 4
            // is (-1,0).
            AroundX = new int[49];
            AroundY = new int[49];
            var n = 0;
            for (var r = 0; r <= 3; r++)
            {
                for (var y = -r; y <= r; y++)
                {
                    for (var x = -r; x <= r; x++)
                    {
                        // Keeping only cells whose larger offset equals r keeps the ring border
                        // only, so each cell appears exactly once across the rings.
                        if (Math.Max(Math.Abs(x), Math.Abs(y)) == r)
                        {
                            AroundX[n] = x;
                            AroundY[n] = y;
                            n++;
                        }
                    }
                }
            }
            TakasaCY = new int[20];
            TakasaWY = new int[20];
            TakasaZY = new int[20];
            TakasaMy3CX = new int[20];
            TakasaMy3CY = new int[20];
            TakasaMy3WY = new int[20];
            TakasaMy3ZY = new int[20];
            MTakasaBox = new int[20][];
            // Height index t runs 0 to 19. t 0 has its own values, and t 1 to 4 are the slope
            // cases that also get a -8 box offset. For t ≥ 1, (t - 1) / 4 picks a 45-step band and
            // (t - 1) % 4 a 60-step column. Example: t = 6 gives TakasaCY 45, TakasaMy3CX 60 and
            // TakasaMy3CY 75.
            for (var t = 0; t < 20; t++)
            {
                var slope = t >= 1 && t <= 4;
                TakasaCY[t] = t == 0 ? 0 : (t - 1) / 4 * 45;
                TakasaWY[t] = t == 0 ? 29 : 45;
                // ZY is -16 for t 1 and 2, -1 for t 3 and 4, and 0 otherwise; TakasaMy3ZY copies
                // it.
                TakasaZY[t] = t == 1 || t == 2 ? -16 : t == 3 || t == 4 ? -1 : 0;
                TakasaMy3CX[t] = t == 0 ? 0 : (t - 1) % 4 * 60;
                TakasaMy3CY[t] = t == 0 ? 0 : 30 + (t - 1) / 4 * 45;
                TakasaMy3WY[t] = t == 0 ? 30 : 45;
                TakasaMy3ZY[t] = TakasaZY[t];
                MTakasaBox[t] = new[] { 0, slope ? -8 : 0 };
            }
            TEv = new[] { new[] { 55, 42, 28, 14, 2, -4, -6, -3, 0 } };
            BodySeibetu = new int[DDBodyMax];
            BodySyurui = new int[DDBodyMax];
            // BodySeibetu alternates 0 and 1 by index, and BodySyurui is 1 from index 20 onward.
            for (var i = 0; i < DDBodyMax; i++)
            {
                BodySeibetu[i] = i % 2;
                BodySyurui[i] = i >= 20 ? 1 : 0;
            }
            HumanRange = 30;
            HumanWidthDistan = 30;
            HumanMem = HUMAN_CAP;

            // None of the six initialisers reads another's output, so their relative order only
            // matters for the values they each set here.
            InitKentiku();
            InitSenmon();
            InitJobs();
            InitItems();
            InitTaikai();
            InitZyumin();

            // PetMax and CarMax are set by hand and must match their parallel arrays: four pets,
            // and 15 car names and 15 speeds. CarPoint and CarIndexPoint start as identity maps.
            PetMax = 4;
            PetName = new[] { "イヌ", "ネコ", "ウサギ", "インコ" };
            PetGraph = new[] { 0, 1, 2, 3 };
            PetPoint = new[] { 0, 1, 2, 3 };
            PetSeikaku = new[] { new[] { 0, 1, 1, 0 }, new[] { 0, 0, 2, 0 }, new[] { 1, 0, 1, 0 }, new[] { 1, 0, 0, 1 } };
            CarMax = 15;
            CarName = new[] {
                "徒歩", "自転車", "スクーター", "バイク", "軽自動車", "セダン", "オープンカー", "スポーツカー",
                "スケボー", "キックボード", "一輪車", "ホバーボード", "馬", "ヘリコプター", "気球",
            };
            CarSpeed = new[] { 15, 30, 45, 55, 60, 70, 80, 90, 25, 25, 20, 40, 40, 100, 50 };
            CarPoint = new int[CarMax];
            CarIndexPoint = new int[CarMax];
            for (var i = 0; i < CarMax; i++)
            {
                CarPoint[i] = i;
                CarIndexPoint[i] = i;
            }
        }

        private static void InitKentiku()
        {
            // KentikuMax is the row count, and KentikuMem is set equal to it.
            KentikuMax = kentikuRows_.Length;
            KentikuMem = KentikuMax;
            KentikuMaxKenkyu = 100;
            KentikuName = new string[KentikuMax];
            KentikuPoint = new int[KentikuMax];
            KentikuPointIndex = new short[KentikuMax];
            KentikuMode = new int[KentikuMax];
            KentikuFormX = new int[KentikuMax];
            KentikuKatati = new int[KentikuMax];
            KentikuAisyo = new int[KentikuMax];
            KentikuKoumoku = new int[KentikuMax];
            KentikuHiyou = new int[KentikuMax];
            KentikuIzihi = new long[KentikuMax];
            KentikuGraph = new int[KentikuMax];
            KentikuHX = new int[KentikuMax];
            KentikuHY = new int[KentikuMax];
            KentikuZX = new int[KentikuMax];
            KentikuZY = new int[KentikuMax];
            KentikuSY = new int[KentikuMax];
            KentikuKouziTime = new int[KentikuMax];
            KentikuNukemiti = new int[KentikuMax];
            KentikuHanbai = Ints2(KentikuMax, 5);
            KentikuShort = Ints2(KentikuMax, 2);
            KentikuLvUpRaikyaku = Ints2(KentikuMax, 5);
            KentikuSeikaku = Ints3(KentikuMax, 3, 4);
            KentikuKenkyu = Ints3(KentikuMax, 4, 1);
            KentikuEnabled = new int[KentikuMax];
            KentikuBillMax = new int[KentikuMax];
            KentikuLevel = new int[KentikuMax];
            KentikuHuman = new int[KentikuMax];
            KentikuItemMax = new int[KentikuMax];
            KentikuRieki = new int[KentikuMax];
            KentikuShihon = new int[KentikuMax];
            KentikuTimeKenkyu = new int[KentikuMax];
            KentikuHakkenNew = new int[KentikuMax];
            KentikuHakkutuNew = new int[KentikuMax];
            KentikuUpHanbai = new int[KentikuMax];
            KentikuNumber = new short[KentikuMax];
            KentikuUpKenkyu = Ints2(KentikuMax, 4);
            KentikuUpSeikaku = Ints2(KentikuMax, 4);
            // Pairs of (building id, value) written into KentikuShort[k][0] after the row loop.
            // Every id here is a housing row (mode 1), so these never overwrite the tree offsets
            // kept in the same field.
            int[] rent = { 39, 5, 3, 8, 15, 10, 38, 12, 72, 15, 110, 20, 22, 25, 9, 30 };
            // graph hands out sequential graph numbers to ordinary buildings, and tree counts tree
            // rows in table order.
            var graph = 0;
            var tree = 0;
            for (var i = 0; i < KentikuMax; i++)
            {
                var f = kentikuRows_[i].Split(':');
                var point = int.Parse(f[0]);
                var mode = int.Parse(f[2]);
                var katati = int.Parse(f[4]);
                var aisyo = int.Parse(f[5]);
                var price = int.Parse(f[9]);
                KentikuName[i] = f[1];
                KentikuPoint[i] = point;
                // Ids index KentikuPointIndex, so each must be unique and below the row count;
                // here ids equal row positions, so the map is the identity.
                KentikuPointIndex[point] = (short)i;
                KentikuMode[i] = mode;
                KentikuFormX[i] = int.Parse(f[3]);
                KentikuKatati[i] = katati;
                KentikuAisyo[i] = aisyo;
                KentikuKoumoku[i] = int.Parse(f[6]);
                KentikuHiyou[i] = int.Parse(f[7]);
                KentikuIzihi[i] = int.Parse(f[8]);
                KentikuEnabled[i] = int.Parse(f[10]);
                KentikuBillMax[i] = int.Parse(f[11]);
                for (var lv = 0; lv < 5; lv++)
                {
                    // Five level prices come from price + (price × lv + 3) / 4 with integer
                    // division. Example: price 2 gives 2, 3, 3, 4, 4, and price 0 gives all zeros.
                    KentikuHanbai[i][lv] = price + (price * lv + 3) / 4;
                }
                // By shape, 1x1 gives HX 60, HY 50, ZX 0, ZY 0, and 2x2 gives 120, 90, 0, -15. The
                // two-tile shapes give 90 and 65, with ZX -15 or 15 and ZY -8.
                KentikuHX[i] = katati == 0 ? 60 : katati == 3 ? 120 : 90;
                KentikuHY[i] = katati == 3 ? 90 : katati == 0 ? 50 : 65;
                KentikuZX[i] = katati == 1 ? -15 : katati == 2 ? 15 : 0;
                KentikuZY[i] = katati == 0 ? 0 : katati == 3 ? -15 : -8;
                // SY is taken from HY here, before the tree branch resets HY to 60. Trees
                // therefore keep the shape-based SY: 35 for a 1x1 and 75 for id 94's 2x2.
                KentikuSY[i] = KentikuHY[i] - 15;
                // Build time is 60 for trees and decorations (modes 5 and 6) whatever their shape.
                // Otherwise it is 200 for 2x2, 100 for 1x1 and 150 for the two-tile shapes.
                KentikuKouziTime[i] = mode == 5 || mode == 6 ? 60 : katati == 3 ? 200 : katati == 0 ? 100 : 150;
                // Graph choice: tools get -3, roads -1, trees -14 (ids 94 and 95) or -12, and id
                // 28 is pinned to 23; every other row takes the next counter value.
                if (mode == 0 || mode == 10)
                {
                    KentikuGraph[i] = mode == 0 ? -3 : -1;
                }
                else if (mode == 5)
                {
                    KentikuGraph[i] = point == 94 || point == 95 ? -14 : -12;
                    // Trees get offsets from their order among tree rows: tree n gives (n % 4 ×
                    // 60, 30 + n / 4 × 60). The first tree, id 81, gets (0, 30), and the fifth, id
                    // 93, gets (0, 90).
                    KentikuShort[i][0] = tree % 4 * 60;
                    KentikuShort[i][1] = 30 + tree / 4 * 60;
                    KentikuHY[i] = 60;
                    tree++;
                }
                else if (point == 28)
                {
                    KentikuGraph[i] = 23;
                }
                else
                {
                    // The counter steps over 23 because id 28 holds it. With this table, id 27
                    // takes 22, id 28 is fixed at 23, and id 29 finds the counter at 23 and takes
                    // 24.
                    if (graph == 23)
                    {
                        graph++;
                    }
                    KentikuGraph[i] = graph++;
                }
                for (var k = 0; k < 4; k++)
                {
                    // Stat effects come from the aisyo row, plus 1 on each nonzero entry when the
                    // goods price is 10 or more. Example: id 19 has aisyo 2 and price 12, so
                    // {0,0,1,3} becomes {0,0,2,4}.
                    KentikuSeikaku[i][2][k] = aisyoSeikaku_[aisyo][k] + (price >= 10 && aisyoSeikaku_[aisyo][k] > 0 ? 1 : 0);
                    KentikuKenkyu[i][k][0] = aisyoKenkyu_[aisyo][k];
                }
                // Every row defaults to season 4; treeSeason_ overrides this for trees after the
                // loop.
                KentikuSeikaku[i][0][0] = 4;
                // Per-level visitor thresholds are 1, 3, 7, 15 and 15 times b = 40 + 2 × price +
                // cost / 20. Example: id 4 has price 2 and cost 150, so b = 40 + 4 + 7 = 51,
                // giving 51, 153, 357, 765, 765. The last two levels share a threshold.
                var b = 40 + price * 2 + KentikuHiyou[i] / 20;
                KentikuLvUpRaikyaku[i] = new[] { b, b * 3, b * 7, b * 15, b * 15 };
            }
            foreach (var t in treeSeason_)
            {
                // Each tree id is mapped back to its row through KentikuPointIndex, so every id in
                // treeSeason_ must exist in kentikuRows_.
                var k = KentikuPointIndex[t[0]];
                KentikuSeikaku[k][0][0] = t[1];
                KentikuSeikaku[k][1][0] = t[2];
            }
            for (var i = 0; i < rent.Length; i += 2)
            {
                KentikuShort[KentikuPointIndex[rent[i]]][0] = rent[i + 1];
            }
            // Only id 10 gets the KentikuNukemiti flag.
            KentikuNukemiti[KentikuPointIndex[10]] = 1;
            // The KenPlus arrays are parallel, one entry per id in KenPlusPoint (71 and 116), and
            // each must hold KenPlusMax entries.
            KenPlusMax = 2;
            KenPlusPoint = new[] { 71, 116 };
            KenPlusX = new[] { 70, 80 };
            KenPlusY = new[] { -20, -30 };
            KenPlusCX = new[] { 120, 120 };
            KenPlusCY = new[] { 0, 40 };
            KenPlusWX = new[] { 40, 30 };
            KenPlusWY = new[] { 30, 50 };
            KenPlusSY = new[] { 60, 70 };
        }

        private static void InitSenmon()
        {
            SenmonMax = senmonRows_.Length;
            SenmonMem = SenmonMax;
            SenmonListMax = 0;
            SenmonName = new string[SenmonMax];
            SenmonUpMap = new int[SenmonMax];
            SenmonUpKakaku = new int[SenmonMax];
            SenmonKentikuP = new int[SenmonMax][];
            SenmonPoint = new int[SenmonMax];
            SenmonIndexPoint = new int[SenmonMax];
            SenmonEnabled = new int[SenmonMax];
            SenmonHakkenNew = new int[SenmonMax];
            SenmonPointList = new int[SenmonMax];
            for (var i = 0; i < SenmonMax; i++)
            {
                var f = senmonRows_[i].Split(':');
                SenmonName[i] = f[0];
                SenmonUpMap[i] = int.Parse(f[1]);
                SenmonUpKakaku[i] = int.Parse(f[2]);
                SenmonEnabled[i] = int.Parse(f[3]);
                // The last field is split on commas into exactly the ids listed, so a row needs
                // all five colon fields for f[4] to exist.
                SenmonKentikuP[i] = Array.ConvertAll(f[4].Split(','), int.Parse);
                // District points and their reverse index both start as identity maps.
                SenmonPoint[i] = i;
                SenmonIndexPoint[i] = i;
            }
        }

        private static void InitJobs()
        {
            JobMax = jobRows_.Length;
            JobMem = JobMax;
            JobListMax = 0;
            JobName = new string[JobMax];
            JobKyuyo = new int[JobMax];
            JobPoint = new int[JobMax];
            JobIndexPoint = new int[JobMax];
            JobByte = Ints2(JobMax, 4);
            JobMasterKenkyu = Ints2(JobMax, 4);
            JobEnabled = new int[JobMax];
            JobHakkenNew = new int[JobMax];
            JobSkill = new int[JobMax];
            // JobPointMax is sized by JobMem, which equals JobMax at this point.
            JobPointMax = new int[JobMem];
            JobMasterHuman = IntsOf(JobMax, -1);
            JobBill = ShortsOf(JobMax, -1);
            for (var i = 0; i < JobMax; i++)
            {
                var f = jobRows_[i].Split(':');
                var main = int.Parse(f[2]);
                var rank = int.Parse(f[3]);
                JobName[i] = f[0];
                JobKyuyo[i] = int.Parse(f[1]);
                JobPoint[i] = i;
                JobIndexPoint[i] = i;
                for (var k = 0; k < 4; k++)
                {
                    // Starting values scale with rank: the main stat gets min(90, 10 × rank) and
                    // the others min(60, 5 × rank). Master points are 5 + 2 × rank on the main
                    // stat and rank / 3 elsewhere. Example: rank 7 with main stat 0 gives {70, 35,
                    // 35, 35} and {19, 2, 2, 2}.
                    JobByte[i][k] = k == main ? Math.Min(90, rank * 10) : Math.Min(60, rank * 5);
                    JobMasterKenkyu[i][k] = k == main ? 5 + rank * 2 : rank / 3;
                }
            }
            // Only the first job starts enabled.
            JobEnabled[0] = 1;
        }

        private static void InitItems()
        {
            ItemMax = itemRows_.Length;
            ItemListMax = 0;
            ItemName = new string[ItemMax];
            ItemMemo = new string[ItemMax];
            ItemPoint = new int[ItemMax];
            ItemUser = new int[ItemMax];
            ItemLevel = new int[ItemMax];
            ItemGraph = new int[ItemMax];
            ItemKenkyuP = new int[ItemMax][];
            ItemEnabled = new sbyte[ItemMax];
            ItemHave = new int[ItemMax];
            ItemHakkenNew = new int[ItemMax];
            // ItemIndexPoint is indexed by effect point, not by row, so it has 16 slots. Every
            // effect point must be below 16 (the table's highest is 15), and slots no item claims
            // keep their initial value.
            ItemIndexPoint = IntsOf(16, -1);
            for (var i = 0; i < ItemMax; i++)
            {
                // The memo is field 5, so no item text may contain ':' or the fields would shift.
                var f = itemRows_[i].Split(':');
                ItemName[i] = f[0];
                ItemPoint[i] = int.Parse(f[1]);
                ItemUser[i] = int.Parse(f[2]);
                ItemLevel[i] = int.Parse(f[3]);
                ItemKenkyuP[i] = Array.ConvertAll(f[4].Split(','), int.Parse);
                ItemMemo[i] = f[5];
                ItemGraph[i] = i;
                // Every item starts with ItemEnabled 1.
                ItemEnabled[i] = 1;
                ItemIndexPoint[ItemPoint[i]] = i;
            }
        }

        private static void InitTaikai()
        {
            TaikaiMax = taikaiRows_.Length;
            TaikaiIndex = 0;
            TaikaiName = new string[TaikaiMax];
            TaikaiMemo = new string[TaikaiMax];
            TaikaiMemo2 = new string[TaikaiMax];
            TaikaiKenkyu = new int[TaikaiMax][];
            TaikaiFace = new int[TaikaiMax];
            TaikaiBody = new int[TaikaiMax];
            TaikaiPoint = new int[TaikaiMax];
            TaikaiPointIndex = new int[TaikaiMax];
            TaikaiEnabled = new int[TaikaiMax];
            TaikaiHakkenNew = new int[TaikaiMax];
            TaikaiKako = new int[TaikaiMax];
            TaikaiTokuten = Ints2(TaikaiMax, 4);
            for (var i = 0; i < TaikaiMax; i++)
            {
                // Splitting on ':' means neither memo text may contain a colon. The '|' inside the
                // memo is not split here and stays part of TaikaiMemo.
                var f = taikaiRows_[i].Split(':');
                TaikaiName[i] = f[0];
                TaikaiKenkyu[i] = Array.ConvertAll(f[1].Split(','), int.Parse);
                TaikaiFace[i] = int.Parse(f[2]);
                TaikaiBody[i] = int.Parse(f[3]);
                TaikaiMemo[i] = f[4];
                TaikaiMemo2[i] = f[5];
                TaikaiPoint[i] = i;
                TaikaiPointIndex[i] = i;
                TaikaiEnabled[i] = 1;
            }
        }

        // Resident 0 is the first resident the player makes; 1-13 and 92 are special movers (enabled 2 = waiting to come).
        private static void InitZyumin()
        {
            ZyuminMax = zyuminNames_.Length;
            // The names are cloned, so renaming a resident changes ZyuminName without altering
            // zyuminNames_.
            ZyuminName = (string[])zyuminNames_.Clone();
            ZyuminFace = new short[ZyuminMax];
            ZyuminBody = new short[ZyuminMax];
            ZyuminSeibetu = new int[ZyuminMax];
            ZyuminPoint = new int[ZyuminMax];
            ZyuminPointIndex = new int[ZyuminMax];
            ZyuminWalkLong = new int[ZyuminMax];
            ZyuminEnabled = new sbyte[ZyuminMax];
            ZyuminHuman = new sbyte[ZyuminMax];
            ZyuminJobIndex = new sbyte[ZyuminMax];
            ZyuminParaMoto = Ints2(ZyuminMax, 4);
            ZyuminParaNow_ = Ints2(ZyuminMax, 4);
            for (var i = 0; i < ZyuminMax; i++)
            {
                // Faces and bodies cycle through DDFaceMax and DDBodyMax, and walk length cycles
                // from 10 to 16 by i % 7.
                ZyuminFace[i] = (short)(i % DDFaceMax);
                ZyuminBody[i] = (short)(i % DDBodyMax);
                ZyuminSeibetu[i] = i % 2;
                ZyuminPoint[i] = i;
                ZyuminPointIndex[i] = i;
                ZyuminWalkLong[i] = 10 + i % 7;
                ZyuminHuman[i] = -1;
                ZyuminEnabled[i] = (sbyte)(i >= 1 && i <= 13 || i == 92 ? 2 : 0);
                for (var k = 0; k < 4; k++)
                {
                    // Base stats are 20 + (37i + 17k) % 41, so they fall between 20 and 60.
                    // Example: resident 1 gets 57, 33, 50 and 26.
                    ZyuminParaMoto[i][k] = 20 + (i * 37 + k * 17) % 41;
                    ZyuminParaNow_[i][k] = ZyuminParaMoto[i][k];
                }
            }
            // Resident 0 is then set to 30 in all four stats, replacing the 20, 37, 54 and 30 that
            // the formula gave.
            for (var k = 0; k < 4; k++)
            {
                ZyuminParaMoto[0][k] = 30;
                ZyuminParaNow_[0][k] = 30;
            }
        }
    }
}
