/*
 * Checks the data helpers the game relies on: capping a TimeSpan with Clamp, the JSON round trip
 * of a player's server progress through LocalDataManager, reading a level file whose fields sit
 * under short keys, and SendMatrixUpdate delivering a FieldMatrix to every UpdateMatrix receiver
 * on the sender's GameObject. Each test builds its own input, and the level test also places the
 * parsed config on MatchManager.Instance.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;
using TelreVex.MagicBakery.Extension;
using TelreVex.MagicBakery.Match2.Model;
using UnityEngine;
using Xunit;
using static ServerJsonModels;

public class ModelTests : Game
{
    [Fact]
    public void ASpanIsCappedPartByPart()
    {
        // A span under the cap comes back with its 500 milliseconds dropped. A span over the cap
        // comes back as the cap itself, even when one part is below the cap's, as the 1 hour of 4
        // days 1 hour is below 3 hours.
        Assert.Equal(new TimeSpan(1, 5, 30, 10), new TimeSpan(1, 5, 30, 10, 500).Clamp(new TimeSpan(2, 3, 0, 0)));
        Assert.Equal(new TimeSpan(2, 3, 0, 0), new TimeSpan(4, 20, 15, 0).Clamp(new TimeSpan(2, 3, 0, 0)));
        Assert.Equal(new TimeSpan(2, 3, 0, 0), new TimeSpan(4, 1, 0, 0).Clamp(new TimeSpan(2, 3, 0, 0)));
        // A negative span of minus 90 minutes comes back as zero.
        Assert.Equal(TimeSpan.Zero, TimeSpan.FromMinutes(-90).Clamp(TimeSpan.FromHours(1)));
    }

    [Fact]
    public void APlayersServerProgressSurvivesARoundTrip()
    {
        var progress = new ServerPlayerProgress
        {
            raveId = "rave", inventory = new ServerInventory().SetCoins(10).SetStars(3).SetPaintPoints(7),
            serverGeneralGroup = new ServerGeneralGroup { currentLevel = 12, livesCount = 4 },
            openPictures = new List<ServerOpenPicture> { new ServerOpenPicture(new OpenPicture { paintId = "picture_2", isBought = true, isPublished = true, starsCount = 3 }) },
            crownRushData = new CrownRushData { crownRushLevel = 5, weekDaysRange = new List<int> { 1, 7 } }
        };
        // boosters is indexed by slot, so slot 3 is set once the inventory exists and is checked
        // again after the round trip.
        progress.inventory.boosters[3] = 2;

        string json = LocalDataManager.Serialize(progress);
        // The serialized text names an open-picture flag by a short key and puts a space after the
        // colon; both are part of the expected format.
        Assert.Contains("\"isp\": true", json);
        // Serializing what was read back must give the identical string, so no field is lost,
        // renamed or reordered on the way through.
        Assert.Equal(json, LocalDataManager.Serialize(LocalDataManager.Deserialize<ServerPlayerProgress>(json)));
        var back = LocalDataManager.Deserialize<ServerPlayerProgress>(json);
        // The ServerOpenPicture built from an OpenPicture carries its paintId as pictureID.
        Assert.Equal("picture_2", back.openPictures[0].pictureID);
        Assert.Equal(2, back.inventory.boosters[3]);
    }

    [Fact]
    public void ALevelFileReadsUnderItsShortKeys()
    {
        // The JSON mixes short and long keys: ln fills levelName, laC fills levelAbilityColors and
        // t fills a power-up's type, as the assertions below read them.
        var level = LocalDataManager.Deserialize<LevelConfig>(
            "{\"ln\":\"Episode_1\",\"steps\":20,\"starsScore\":[100,200,300],\"itemsField\":[[{\"type\":\"cube\",\"color\":\"red\",\"sub\":\"\"}]]," +
            "\"goalsLevel\":[{\"count\":12}],\"laC\":[{}],\"groupColor\":{\"2\":{}},\"endGoals\":[{\"x\":3,\"y\":8}]," +
            "\"powerUp\":[{\"t\":\"bomb\",\"percent\":40}],\"tutorial\":[{\"episode\":\"Episode_1\",\"levelNumber\":1,\"complete\":true}]}");
        MatchManager.Instance.levelConfig = level;

        Assert.Equal(LevelName.Episode_1, MatchManager.Instance.levelConfig.levelName);
        Assert.Equal("red", level.itemsField[0][0].color);
        Assert.Equal(12, level.goalsLevel[0].count);
        Assert.Single(level.levelAbilityColors);
        // The object key "2" is read as the integer key 2.
        Assert.True(level.groupColor.ContainsKey(2));
        Assert.Equal(8, level.endGoals[0].y);
        Assert.Equal("bomb", level.powerUp[0].type);
        Assert.True(level.tutorial[0].complete);
    }

    /// <summary>
    /// A component with a private UpdateMatrix that records every matrix it is handed, so the test
    /// can see which components received it.
    /// </summary>
    private class Board : MonoBehaviour
    {
        public readonly List<FieldMatrix> Received = new List<FieldMatrix>();

        private void UpdateMatrix(FieldMatrix matrix)
        {
            Received.Add(matrix);
        }
    }

    [Fact]
    public void TheMatrixReachesEachReceiverOnTheObjectAndSilenceWithoutOne()
    {
        var go = new GameObject("Field");
        var sender = go.AddComponent<Board>();
        var other = go.AddComponent<Board>();
        var matrix = new FieldMatrix();
        // Two Board components share one GameObject; the sender receives the matrix too, and so
        // does the other.
        sender.SendMatrixUpdate(matrix);
        // The receiver gets the very instance that was sent.
        Assert.Same(matrix, Assert.Single(other.Received));
        Assert.Single(sender.Received);

        // An object with no UpdateMatrix receiver takes the send silently, leaving Debug.Logs
        // empty.
        var lonely = new GameObject().AddComponent<InputListener>();
        lonely.SendMatrixUpdate(matrix);
        Assert.Empty(Debug.Logs);
    }
}
