/*
 * Checks that AnalyticTutorialData writes the tutorial analytics table when its component wakes.
 * The table must read back and serialize to the same text, and GetSendId must match entries as
 * expected.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TutorialDataTests : Game
{
    [Fact]
    public void WakingWritesTheTableThatReadsBackTheSame()
    {
        // The file is deleted first so the waking component must write it afresh.
        File.Delete(Path.Combine(ConstPath.JSON_STREAMING_ASSETS, "AnalyticTutorial.json"));
        new GameObject().AddComponent<AnalyticTutorialData>();

        string data = LocalDataManager.LoadData("AnalyticTutorial", false);
        Assert.Contains("\"lvl\": 3", data);
        Assert.Contains("\"tId\": 4", data);
        var table = LocalDataManager.Deserialize<AnalyticTutorials>(data);
        Assert.Equal(8, table.sendCompleteLevel.Count);
        // Each trailing argument narrows the match against one more field of each entry.
        Assert.Equal(44, table.GetSendId(table.sendCompleteLevel, 8));
        Assert.Equal(11, table.GetSendId(table.sendTutorMenuStep, 4, 1));
        Assert.Equal(13, table.GetSendId(table.sendCustomTutorMenuStep, 10, 0, 4));
        Assert.Equal(LocalDataManager.Serialize(table), data);
    }

    [Fact]
    public void GetSendIdMissesTakesAnyLevelWhenNegativeAndFirstMatchWins()
    {
        var table = new AnalyticTutorials();
        var levels = new List<AnalyticStruct> { new AnalyticStruct(2, 5), new AnalyticStruct(2, 6) };
        var steps = new List<TutorialStruct> { new TutorialStruct(3, 10, 1, 0), new TutorialStruct(5, 11, 1, 0) };

        // A level with no entry gives -1.
        Assert.Equal(-1, table.GetSendId(levels, 9));
        Assert.Equal(-1, table.GetSendId(steps, 1, 1));
        Assert.Equal(-1, table.GetSendId(steps, 1, 0, 4));
        // Two entries share level 2; the first, 5, wins.
        Assert.Equal(5, table.GetSendId(levels, 2));
        // Without the last argument the entries' first field is not compared, so the first match,
        // 10, wins; with 5 only the second entry matches.
        Assert.Equal(10, table.GetSendId(steps, 1, 0));
        Assert.Equal(11, table.GetSendId(steps, 1, 0, 5));
    }
}
