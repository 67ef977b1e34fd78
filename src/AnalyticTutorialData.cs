/*
 * Builds the tables that map game progress points to analytic send ids, and writes them out as
 * JSON when its object wakes. CreateJson fills each list of an AnalyticTutorials. AnalyticStruct
 * entries hold a level and a send id, and TutorialStruct entries add a tutorial id and a step. It
 * then serializes the whole object through LocalDataManager and saves it under the
 * streaming-assets JSON folder. GetSendId reads such a table back and returns the send id of the
 * first matching entry, or -1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AnalyticTutorialData : MonoBehaviour
{
    /// <summary>
    /// This runs on every wake, so each wake rebuilds the file from the literals below and
    /// overwrites it.
    /// </summary>
    private void Awake()
    {
        CreateJson();
    }
    private void CreateJson()
    {
        // Constructor arguments are (level, sendId) for AnalyticStruct and (level, sendId,
        // tutorialId, step) for TutorialStruct, so TutorialStruct(3,8,2,1) means level 3, send id
        // 8, tutorial 2, step 1. Entries that repeat a tutorial id and step are told apart only by
        // level. Tutorial 0 step 0 in the custom field-tap list is one example.
        AnalyticTutorials analyticTutorials = new AnalyticTutorials();
        //Complete
        analyticTutorials.sendCompleteLevel = new List<AnalyticStruct>()
        {
            new AnalyticStruct(1,4),
            new AnalyticStruct(2,6),
            new AnalyticStruct(3,9),
            new AnalyticStruct(4,25),
            new AnalyticStruct(5,29),
            new AnalyticStruct(6,33),
            new AnalyticStruct(7,38),
            new AnalyticStruct(8,44)
        };
        //PointTap
        analyticTutorials.sendPointTap = new List<AnalyticStruct>()
        {
            new AnalyticStruct(1,1),
            new AnalyticStruct(4,22),
            new AnalyticStruct(5,26),
            new AnalyticStruct(6,31),
            new AnalyticStruct(7,34),
            new AnalyticStruct(8,39)
        };
        //StartLevelPlayTap
        analyticTutorials.sendStartLevelPlayTap = new List<AnalyticStruct>()
        {
            new AnalyticStruct(4,23),
            new AnalyticStruct(5,27),
            new AnalyticStruct(6,32),
            new AnalyticStruct(7,36),
            new AnalyticStruct(8,40),
        };
        //Tutorial GameFieldTap
        analyticTutorials.sendTutorGameFieldTap = new List<TutorialStruct>()
        {
            new TutorialStruct(1,2,0,0),
            new TutorialStruct(2,5,1,0),
            new TutorialStruct(3,7,2,0),
            new TutorialStruct(3,8,2,1),
            new TutorialStruct(4,24,3,0),
            new TutorialStruct(8,41,7,0),
            new TutorialStruct(8,42,7,1),
            new TutorialStruct(8,43,7,2)
        };
        //Tutorial ContinueTap 
        analyticTutorials.sendTutorGameContinueTap = new List<TutorialStruct>()
        {
            new TutorialStruct(1,3,0,1),
            new TutorialStruct(5,28,4,0),
            new TutorialStruct(7,37,6,0),
        };
        //Tutorial MenuContinueTap
        analyticTutorials.sendTutorMenuContinueTap = new List<TutorialStruct>()
        {
            new TutorialStruct(5,30,2,0),
            new TutorialStruct(6,35,6,0),
            new TutorialStruct(3,15,1,1)
        };
        //Tutorial MenuStep
        analyticTutorials.sendTutorMenuStep = new List<TutorialStruct>()
        {
            new TutorialStruct(3,10,4,0),
            new TutorialStruct(3,11,4,1),
            new TutorialStruct(3,12,4,2),
            new TutorialStruct(3,14,1,0),
            new TutorialStruct(3,17,5,0),
            new TutorialStruct(3,19,8,0),
            new TutorialStruct(3,20,8,1)
        };

        //Custom GameFieldTap
        analyticTutorials.sendCustomGameFieldTap = new List<TutorialStruct>()
        {
            new TutorialStruct(11,1,10,0),
            new TutorialStruct(11,2,10,1),
            new TutorialStruct(15,3,0,0),
            new TutorialStruct(18,5,5,0),
            new TutorialStruct(18,6,5,1),
            new TutorialStruct(21,7,0,0),
            new TutorialStruct(29,8,4,0),
            new TutorialStruct(43,9,0,0),
            new TutorialStruct(57,10,0,0),
            new TutorialStruct(71,11,4,0),
            new TutorialStruct(85,12,0,0)
        };
        //Custom TutorMenuStep
        analyticTutorials.sendCustomTutorMenuStep = new List<TutorialStruct>()
        {
            new TutorialStruct(4,13,10,0),
            new TutorialStruct(8,4,3,0)
        };

        //Save
        string data = LocalDataManager.Serialize(analyticTutorials);
        // The file is named AnalyticTutorial, with no extension, and sits under
        // ConstPath.JSON_STREAMING_ASSETS.
        LocalDataManager.SaveData(Path.Combine(ConstPath.JSON_STREAMING_ASSETS, "AnalyticTutorial"), data);
    }
}
/// <summary>
/// Each public list holds the entries for one kind of event, and the lists are the fields that get
/// serialized.
/// </summary>
public class AnalyticTutorials
{
    public List<AnalyticStruct> sendCompleteLevel;

    public List<AnalyticStruct> sendPointTap;

    public List<AnalyticStruct> sendStartLevelPlayTap;

    public List<TutorialStruct> sendTutorMenuContinueTap;

    public List<TutorialStruct> sendTutorMenuStep;

    public List<TutorialStruct> sendTutorGameContinueTap;

    public List<TutorialStruct> sendTutorGameFieldTap;

    public List<TutorialStruct> sendCustomGameFieldTap;

    public List<TutorialStruct> sendCustomTutorMenuStep;

    /// <summary>
    /// Returns the send id of the first entry whose level matches, or -1 when List.Find finds none
    /// and yields null. For example, sendCompleteLevel with level 3 gives 9, and level 9 gives -1.
    /// </summary>
    public int GetSendId(List<AnalyticStruct> list, int level)
    {
        AnalyticStruct entry = list.Find(i => i.level == level);
        return (entry != null) ? entry.sendId : -1;
    }
    /// <summary>
    /// A negative level, which is the default, drops the level test, so only tutorial id and step
    /// must match. On sendCustomGameFieldTap, tutorial 0 step 0 with level -1 hits the first such
    /// entry (level 15) and returns 3, while passing level 43 returns 9.
    /// </summary>
    public int GetSendId(List<TutorialStruct> list, int tutorialId, int step, int level = -1)
    {
        AnalyticStruct entry = list.Find((TutorialStruct i) =>
        {
            return (i.tutorialId == tutorialId) &&
                  (i.step == step) &&
                 ((level < 0) ? true : i.level == level);
        });

        return (entry != null) ? entry.sendId : -1;
    }
}
/// <summary>
/// Serialized under the keys lvl and sId, and TutorialStruct adds tId and step.
/// </summary>
public class AnalyticStruct
{
    [Newtonsoft.Json.JsonProperty("lvl")]
    public int level;
    [Newtonsoft.Json.JsonProperty("sId")]
    public int sendId;

    public AnalyticStruct(int level, int sendId)
    {
        this.level = level;
        this.sendId = sendId;
    }
}
public class TutorialStruct : AnalyticStruct
{
    [Newtonsoft.Json.JsonProperty("tId")]
    public int tutorialId;
    [Newtonsoft.Json.JsonProperty("step")]
    public int step;

    public TutorialStruct(int level, int sendId, int tutorialId, int step) : base(level, sendId)
    {
        this.tutorialId = tutorialId;
        this.step = step;
    }
}
