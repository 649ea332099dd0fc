/*
 * Records a finished run and keeps two capped XML history lists in PlayerPrefs: one newest-first
 * and one sorted by descending score. DidWin or DidLose fill the record from live Player,
 * GameManager and Tracker state. Save then merges the record into both lists, trims each list and
 * writes them back. Loading returns an empty list when a key is missing.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System;
using System.Linq;

[System.Serializable]
public class PastRun
{
    public bool didWin;
    public int characterClass;
    public int avatar;
    public int level;
    public int floor;
    public int xp;
    public int gold;
    public int encounters;
    public int tilesWalked;
    public int score;
    public string cards;
    public string deathText;
    public bool wasUploaded;
    public const int MaxPastRuns = 100;
    public const string ByDateKey = "pastRunList";
    public const string ByScoreKey = "pastRunsByScore";

    private string [] deathWords = {"Perished", "Vanquished", "Terminated", "Dismembered", "Withered"};
    private string [] deathAdjectives = {"brutally", "forcefully", "callously", "inexorably", "heartlessly"};

    public PastRun(){
    }

    public static List<PastRun> LoadAllByDate(){
        return LoadAll(ByDateKey);
    }

    public static List<PastRun> LoadAllByScore(){
        // An empty or missing score list is rebuilt by sorting the date list, so runs stored only
        // under ByDateKey still come back ranked.
        List<PastRun> runs = LoadAll(ByScoreKey);
        if(runs.Count == 0) {
            runs = SortByScore(LoadAllByDate());
        }
        return runs;
    }

    private static List<PastRun> LoadAll(string keyName){
        List<PastRun> pastRunList = new List<PastRun>();
        string pastRunsString = PlayerPrefs.GetString(keyName, string.Empty);
        if (!string.IsNullOrEmpty(pastRunsString)) {
            // The cast expects a List<PastRun>, which is what SaveList writes under both keys.
            pastRunList = (List<PastRun>)DeserializeFromString(pastRunsString);            
        }
        return pastRunList;
    }

    private static List<PastRun> SortByScore(List<PastRun> runs){
        return runs.OrderByDescending(p => p.score).ToList();
    }

    private void SetData(){
        characterClass = (int)Player.GetInstance().characterClass;
        avatar = Player.GetInstance().characterAvatar;
        // Adds one to CurrentFloor; the death text later quotes this stored value.
        floor = GameManager.Instance.CurrentGameState.CurrentFloor + 1;
        encounters = Tracker.GetInstance().Encounters;
        gold = Player.GetInstance().gold;
        xp = Player.GetInstance().experience;
        level = Player.GetInstance().level;
        tilesWalked = Tracker.GetInstance().TilesWalked; 
        // Example: floor 3, 12 encounters, 150 gold, 40 xp and 520 tiles give 30+120+150+200-10 =
        // 490. The tile penalty uses integer division, so fewer than 50 tiles cost nothing.
        score = floor * 10 + encounters * 10 + gold + xp * 5 - (tilesWalked / 50);
        wasUploaded = true;

        // Sorts a copy of the deck by name and collapses runs of equal names into lines such as "
        // - name x 3", adding the count only above one. First() throws on an empty deck.
        List<PlayerCard> sortedCardList = new List<PlayerCard> (Player.GetInstance().deck.originalCards);
        sortedCardList = sortedCardList.OrderBy(x => x.name).ToList();
        cards = string.Empty;
        string current = sortedCardList.First().name;
        int count = 0;
        foreach (PlayerCard p in sortedCardList) {
            if(p.name.Equals(current)){
                count ++;
                continue;
            } else {
                cards += " - " + current;
                if(count > 1){
                    cards += " x " + count;
                }
                cards += "\n";
                // The count resets to 1 because the card that ended the previous group starts the
                // next one.
                count = 1;
            }
            current = p.name;
        }
        // Writes the final group, which the loop itself never flushes.
        cards += " - " + current;
        if(count > 1){
            cards += " x " + count;
        }
        cards += "\n";
        Debug.Log(cards);
    }

    public void DidWin(){
        this.didWin = true;
        this.deathText = "Survived the dungeon";

        SetData();
    }

    public void DidLose(){
        this.didWin = false;
        SetData();

         // SetData runs first, so floor is filled before this text quotes it.
         deathText = GetDeathWord() + " " + GetDeathAdjective() + " on floor " + this.floor;
    }

    public void Save(){
        // The score list goes first. Its fallback reads the date list, which does not yet contain
        // this run at that point.
        SaveByScoreList();
        SaveByDateList();
    }

    private void SaveByDateList(){
        List<PastRun> pastRunList = LoadAllByDate();

        // Inserting at the front keeps ByDateKey newest-first, so trimming drops the oldest runs.
        pastRunList.Insert(0, this);

        SaveList(ByDateKey, pastRunList);
    }

    private void SaveByScoreList(){
        List<PastRun> pastRunList = LoadAllByScore();

        pastRunList.Add(this);
        // The list is re-sorted after appending, so trimming drops the lowest scores.
        // OrderByDescending is stable, so older runs stay ahead of this one on a tied score.
        pastRunList = SortByScore(pastRunList);

        SaveList(ByScoreKey, pastRunList);
    }

    private void SaveList(string key, List<PastRun> pastRunList){
        pastRunList = trimToMaxEntries(pastRunList);

        string pastRunListStr = PastRun.SerializeToString(pastRunList);
        PlayerPrefs.SetString(key, pastRunListStr);
    }


    public static List<PastRun> trimToMaxEntries(List<PastRun> pastRunList){
        if(pastRunList.Count <= MaxPastRuns){
            return pastRunList;
        }
        // Keeps the first MaxPastRuns entries, which are the newest or the highest depending on
        // the list's order.
        return pastRunList.GetRange(0, MaxPastRuns);
    }

    public static string SerializeToString(System.Object obj)
    {
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        using (StringWriter textWriter = new StringWriter())
        {
            serializer.Serialize(textWriter, obj);
            return textWriter.ToString();
        }
    }

    public static System.Object DeserializeFromString(string str)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(List<PastRun>));
        XmlReaderSettings settings = new XmlReaderSettings();
        // The reader refuses DTDs and resolves no external resources.
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        using (StringReader textReader = new StringReader(str))
        using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
        {
            return serializer.Deserialize(xmlReader);
        }
    }

    private string GetDeathWord(){
        // With int arguments, Range excludes the upper bound, so the index always falls within the
        // array.
        int index = UnityEngine.Random.Range(0, deathWords.Length);
        return deathWords[index];
    }

    private string GetDeathAdjective(){
        int index = UnityEngine.Random.Range(0, deathAdjectives.Length);
        return deathAdjectives[index];
    }
}
