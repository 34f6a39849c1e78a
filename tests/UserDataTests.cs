/*
 * Checks the player data that UserDataController keeps and saves: the 999 points cap, the counting
 * points display, one pending award per scene, version and first run date, unique unlocks, loading
 * saved data into a new controller, and the debug buttons drawn in OnGUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UserDataTests {
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with a new player of 100
    /// points.
    /// </summary>
    private readonly UserDataController user = World.NewPlayer();

    [Fact]
    public void PointsAreCappedAt999AndSubtracted() {
        Assert.Equal(100, user.GetUserPoints());
        // 100 + 950 = 1050 is held at 999; taking 100 then leaves 899.
        user.AddUserPoints(950);
        Assert.Equal(999, user.GetUserPoints());
        user.SubstractUserPoints(100);
        Assert.Equal(899, user.GetUserPoints());
    }

    [Fact]
    public void TheCounterCountsToTheNewTotal() {
        UserDataViewController view = new GameObject().AddComponent<UserDataViewController>();
        view.pointsText = view.gameObject.AddComponent<Text>();
        view.SetPoints(100);
        Assert.Equal("100", view.pointsText.text);
        view.SetPoints(400);
        // One frame later the text shows 105, not 400: it counts up from 100 and reaches 400
        // within Program.Frames(2).
        Host.Frame(Program.FRAME);
        Assert.Equal("105", view.pointsText.text);
        Program.Frames(2);
        Assert.Equal("400", view.pointsText.text);
    }

    [Fact]
    public void OnlyASceneFirstPendingAwardCounts() {
        user.AddUserPendingPoints(Program.HALL_OF_FAME);
        Assert.Equal(50, user.GetUserPendingPoints(Program.HALL_OF_FAME));
        // A second award for the same scene is ignored; a scene with no listed amount gets an
        // entry worth 0. Removing twice must not throw.
        user.AddUserPendingPoints(Program.HALL_OF_FAME, 10);
        Assert.Equal(50, user.GetUserPendingPoints(Program.HALL_OF_FAME));
        user.AddUserPendingPoints("Unlisted");
        Assert.True(user.ExistsPendingPoints("Unlisted"));
        Assert.Equal(0, user.GetUserPendingPoints("Unlisted"));
        user.RemoveUserPendingPoints(Program.HALL_OF_FAME);
        Assert.False(user.ExistsPendingPoints(Program.HALL_OF_FAME));
        user.RemoveUserPendingPoints(Program.HALL_OF_FAME);
    }

    [Fact]
    public void VersionAndFirstExecutionDateAreKept() {
        user.SetUserVersion("1.2");
        user.SetUserFirstExecutionDate(new DateTime(2020, 1, 2, 3, 4, 5));
        Assert.Equal("1.2", user.GetUserVersion());
        Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), user.GetUserFirstExecutionDate());
    }

    [Fact]
    public void DuplicateUnlocksAreIgnored() {
        user.AddUserHallOfFameUnblockObject("Cup");
        user.AddUserHallOfFameUnblockObject("Cup");
        Assert.Equal(new[] { "Cup" }, user.GetUserHallOfFameUnblockObjects());
    }

    [Fact]
    public void ANewControllerLoadsTheSavedData() {
        user.AddUserPoints(5);
        user.AddUserPendingPoints("Level", 7);
        user.AddUserHallOfFameUnblockObject("Cup");
        user.SetUserVersion("1.2");
        user.SetUserFirstExecutionDate(new DateTime(2020, 1, 2, 3, 4, 5));

        // A second controller's data comes from PlayerPrefs, so 100 + 5 = 105.
        UserDataController loaded = new GameObject().AddComponent<UserDataController>();
        Assert.True(loaded.ExistUserData());
        Assert.Equal(105, loaded.GetUserPoints());
        Assert.Equal(7, loaded.GetUserPendingPoints("Level"));
        Assert.Equal(new[] { "Cup" }, loaded.GetUserHallOfFameUnblockObjects());
        Assert.Equal("1.2", loaded.GetUserVersion());
        Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), loaded.GetUserFirstExecutionDate());
    }

    [Fact]
    public void TheDebugButtonsWorkOnlyWhileShown() {
        Application.LoadLevel(Program.HALL_OF_FAME);
        // With _active false the buttons must do nothing; with it true Add Points takes the total
        // to the 999 cap.
        Press("Add Points");
        Assert.Equal(100, user.GetUserPoints());

        user._active = true;
        Press("Add Points");
        Assert.Equal(999, user.GetUserPoints());
        Press("Add Pending Points");
        Assert.Equal(50, user.GetUserPendingPoints(Program.HALL_OF_FAME));
        user.AddUserHallOfFameUnblockObject("Cup");
        Press("Delete User Info");
        // The controller belongs to the shared GameManager, so it is turned off again for later
        // tests.
        user._active = false;
        Assert.Equal(0, user.GetUserPoints());
        Assert.False(user.ExistsPendingPoints(Program.HALL_OF_FAME));
        Assert.Empty(user.GetUserHallOfFameUnblockObjects());
    }

    private static void Press(string button) {
        // Host.Frame clears the label after OnGUI, so the press lasts one frame.
        Host.pressedButton = button;
        Host.Frame(Program.FRAME);
    }
}
