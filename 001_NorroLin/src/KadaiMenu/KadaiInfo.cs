/*
 * Holds a catalogue of kadai entries in one static list shared by all callers, each entry a record
 * of id, name, category, rarity and reward figures. The list is built on the first read of
 * kadaiInfoList, which calls CreateFakeData to fill it with twenty hard-coded entries. GetInfo
 * looks entries up by id and reads through that same property, so it also triggers the build if
 * nothing has read the list yet. Calling CreateFakeData again swaps in a new list rather than
 * changing the old one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace KadaiMenu
{
    /// <summary>
    /// Plain data record with public fields and no checks, so any value a caller assigns is kept as
    /// is.
    /// </summary>
    public class KadaiInfo
    {
        public int id;
        public string name;
        public string category;
        /// <summary>
        /// In the built data rarity runs from 1 to 3, and the other figures follow it: rarity 1
        /// gives dropRate 30, completeExp 100, difficulty 10 and bonusParam 3; rarity 2 gives 20,
        /// 200, 30 and 5; rarity 3 gives 10, 300, 50 and 7.
        /// </summary>
        public int rarity;
        public int dropRate;
        public int completeExp;
        public int difficulty;
        /// <summary>
        /// In the built data this is one of five lowercase keys (pass, dribble, shoot, defence or
        /// physical), and each key is always paired with the same category string.
        /// </summary>
        public string bonusType;
        public int bonusParam;
        public string description;

        /// <summary>
        /// Stays null until the first read of kadaiInfoList.
        /// </summary>
        private static List<KadaiInfo> _kadaiInfoList;
        public static List<KadaiInfo> kadaiInfoList
        {
            get
            {
                // A null backing field means the list has not been built yet, so the first read
                // builds it. Every later read returns that same list object, and changes a caller
                // makes to it are seen by all other callers.
                if (_kadaiInfoList == null)
                {
                    CreateFakeData();
                }

                return _kadaiInfoList;
            }
        }

        /// <summary>
        /// Scans the list in order and returns the first entry whose id matches. It returns null
        /// when no entry matches, as with id 0 or 21 against the built data. Callers must handle
        /// that null before reading any field.
        /// </summary>
        public static KadaiInfo GetInfo(int id)
        {
            List<KadaiInfo> list = kadaiInfoList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].id == id)
                {
                    return list[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the static list with a new one and adds twenty entries with ids 1 to 20.
        /// Calling it again discards the previous list: references obtained earlier still point at
        /// the old list, while kadaiInfoList returns the new one.
        /// </summary>
        public static void CreateFakeData()
        {
            _kadaiInfoList = new List<KadaiInfo>();

            // Starts at 1 and is incremented before each following entry, so ids match insertion
            // order and the list position of an entry is its id minus one.
            int id = 1;

            // Entries come in four groups of five, and each group cycles through the same five
            // categories in the same order. Ids 1 to 5 use rarity 2, ids 6 to 10 rarity 1, ids 11
            // to 15 rarity 3, and ids 16 to 20 rarity 2 again.
            KadaiInfo info = new KadaiInfo();
            info.id = id;
            info.name = "クロス";
            info.category = "パス";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "pass";
            info.bonusParam = 5;
            // Each entry's description repeats its name string.
            info.description = "クロス";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ボールキープ";
            info.category = "ドリブル";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "dribble";
            info.bonusParam = 5;
            info.description = "ボールキープ";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ダイレクトシュート";
            info.category = "シュート";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "shoot";
            info.bonusParam = 5;
            info.description = "ダイレクトシュート";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "パスカット";
            info.category = "ディフェンス";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "defence";
            info.bonusParam = 5;
            info.description = "パスカット";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "スライディングタックル";
            info.category = "フィジカル";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "physical";
            info.bonusParam = 5;
            info.description = "スライディングタックル";
            _kadaiInfoList.Add(info);

            // Second group, rarity 1: the highest dropRate (30) and the lowest completeExp,
            // difficulty and bonusParam in the data.
            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ミドルパス";
            info.category = "パス";
            info.rarity = 1;
            info.dropRate = 30;
            info.completeExp = 100;
            info.difficulty = 10;
            info.bonusType = "pass";
            info.bonusParam = 3;
            info.description = "ミドルパス";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ドリブルスピード";
            info.category = "ドリブル";
            info.rarity = 1;
            info.dropRate = 30;
            info.completeExp = 100;
            info.difficulty = 10;
            info.bonusType = "dribble";
            info.bonusParam = 3;
            info.description = "ドリブルスピード";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ミドルシュート";
            info.category = "シュート";
            info.rarity = 1;
            info.dropRate = 30;
            info.completeExp = 100;
            info.difficulty = 10;
            info.bonusType = "shoot";
            info.bonusParam = 3;
            info.description = "ミドルシュート";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ディフェンススピード";
            info.category = "ディフェンス";
            info.rarity = 1;
            info.dropRate = 30;
            info.completeExp = 100;
            info.difficulty = 10;
            info.bonusType = "defence";
            info.bonusParam = 3;
            info.description = "ディフェンススピード";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "タックル";
            info.category = "フィジカル";
            info.rarity = 1;
            info.dropRate = 30;
            info.completeExp = 100;
            info.difficulty = 10;
            info.bonusType = "physical";
            info.bonusParam = 3;
            info.description = "タックル";
            _kadaiInfoList.Add(info);

            // Third group, rarity 3: the lowest dropRate (10) and the highest completeExp,
            // difficulty and bonusParam in the data.
            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "スルーパス";
            info.category = "パス";
            info.rarity = 3;
            info.dropRate = 10;
            info.completeExp = 300;
            info.difficulty = 50;
            info.bonusType = "pass";
            info.bonusParam = 7;
            info.description = "スルーパス";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "フェイント";
            info.category = "ドリブル";
            info.rarity = 3;
            info.dropRate = 10;
            info.completeExp = 300;
            info.difficulty = 50;
            info.bonusType = "dribble";
            info.bonusParam = 7;
            info.description = "フェイント";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ロングシュート";
            info.category = "シュート";
            info.rarity = 3;
            info.dropRate = 10;
            info.completeExp = 300;
            info.difficulty = 50;
            info.bonusType = "shoot";
            info.bonusParam = 7;
            info.description = "ロングシュート";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "危機察知";
            info.category = "ディフェンス";
            info.rarity = 3;
            info.dropRate = 10;
            info.completeExp = 300;
            info.difficulty = 50;
            info.bonusType = "defence";
            info.bonusParam = 7;
            info.description = "危機察知";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "GKセービング";
            info.category = "フィジカル";
            info.rarity = 3;
            info.dropRate = 10;
            info.completeExp = 300;
            info.difficulty = 50;
            info.bonusType = "physical";
            info.bonusParam = 7;
            info.description = "GKセービング";
            _kadaiInfoList.Add(info);

            // Fourth group repeats the first group's rarity 2 figures and category order, so for
            // example GetInfo(1) and GetInfo(16) differ only in id, name and description.
            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ワンツーパス";
            info.category = "パス";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "pass";
            info.bonusParam = 5;
            info.description = "ワンツーパス";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ドリブル精度";
            info.category = "ドリブル";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "dribble";
            info.bonusParam = 5;
            info.description = "ドリブル精度";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "ループシュート";
            info.category = "シュート";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "shoot";
            info.bonusParam = 5;
            info.description = "ループシュート";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "マーク";
            info.category = "ディフェンス";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "defence";
            info.bonusParam = 5;
            info.description = "マーク";
            _kadaiInfoList.Add(info);

            id++;
            info = new KadaiInfo();
            info.id = id;
            info.name = "GKパンチング";
            info.category = "フィジカル";
            info.rarity = 2;
            info.dropRate = 20;
            info.completeExp = 200;
            info.difficulty = 30;
            info.bonusType = "physical";
            info.bonusParam = 5;
            info.description = "GKパンチング";
            _kadaiInfoList.Add(info);

            id++;
        }
    }
}
