/*
 * Runs the hall of fame scene for a new player and checks its trophies: how saved and locked ones
 * are shown, buying one with points through a popup, cancelling, having too few points, tapping an
 * unlocked trophy or the girl, scrolling the camera by dragging, and a trophy set up without its
 * parts. Taps go through SendMessage, so they reach the tap handler on any of the object's
 * components.
 */
using UnityEngine;
using Xunit;

public class HallOfFameTests {
    private HallOfFameScene hall;
    private HallOfFameFameObjectSetup cup;
    private HallOfFameFameObjectSetup crown;

    /// <summary>
    /// A new player's hall of fame, with the trophies of these ids saved unlocked.
    /// </summary>
    private void Build(params string[] unlocked) {
        UserDataController user = World.NewPlayer();
        foreach (string id in unlocked) {
            user.AddUserHallOfFameUnblockObject(id);
        }
        hall = Program.BuildHallOfFame();
        // Lets Start run on the scene's new behaviours before the trophies are read.
        Program.Frames(0.1f);
        // Index 0 costs 60 and index 1 costs 500, against the new player's 100 points, so the cup
        // can be bought and the crown cannot.
        cup = hall.fameObjectsManager.fameObjects[0];
        crown = hall.fameObjectsManager.fameObjects[1];
    }

    private static void Tap(Component target) {
        target.gameObject.SendMessage("OnMouseUpAsButton");
    }

    private static PopupFamePurchase Popup() {
        return (PopupFamePurchase)Object.FindObjectOfType(typeof(PopupFamePurchase));
    }

    [Fact]
    public void SetupShowsSavedTrophiesUnlockedAndTheOthersLockedWithTheirPrice() {
        Build("Cup");
        Assert.True(World.Plays(cup.animator, "On"));
        Assert.True(World.Plays(cup.animatorPrize, "FameObjectPrizeHidden"));
        Assert.True(World.Plays(crown.animator, "Off"));
        Assert.True(World.Plays(crown.animatorPrize, "FameObjectPrizeOff"));
        Assert.Equal("500", crown.prizeText.text);
    }

    [Fact]
    public void BuyingTakesThePointsSavesTheTrophyAndClosesAfterTheBuyAnimation() {
        Build();
        Tap(cup.actionObject);
        PopupFamePurchase popup = Popup();
        Assert.Equal("Cup", popup.headerTxt.text);
        Assert.Equal("60", popup.prizeTxt.text);
        // The open popup adds a third HallOfFameFameObjectSetup to the scene; it is gone again
        // once the popup closes.
        Assert.Equal(3, Object.FindObjectsOfType(typeof(HallOfFameFameObjectSetup)).Length);
        Assert.False(hall.camera._active);
        Assert.False(hall.menuTop.buttons[0].interactable);

        popup.OnOkBtnClick();
        // 100 - 60 = 40, and the unlock is already written to PlayerPrefs.
        Assert.Equal(40, hall.userDataController.GetUserPoints());
        Assert.Contains("\"Cup\"", PlayerPrefs.GetString(AppPersistence.USER_DATA));
        Assert.True(World.Plays(cup.animator, "Transition"));
        // The popup closes only after the buy animation: still open after 0.5, gone after 0.6
        // more.
        Program.Frames(0.5f);
        Assert.NotNull(Popup());
        Program.Frames(0.6f);
        Assert.Null(Popup());
        Assert.Equal(2, Object.FindObjectsOfType(typeof(HallOfFameFameObjectSetup)).Length);
        Assert.True(hall.camera._active);
        Assert.True(hall.menuTop.buttons[0].interactable);
    }

    [Fact]
    public void CancellingBuysNothingAndCloses() {
        Build();
        Tap(cup.actionObject);
        Popup().OnCancelBtnClick();
        Assert.Null(Popup());
        Assert.Equal(100, hall.userDataController.GetUserPoints());
        Assert.DoesNotContain("Cup", hall.userDataController.GetUserHallOfFameUnblockObjects());
        Assert.True(hall.camera._active);
        Assert.True(hall.menuTop.buttons[0].interactable);
    }

    [Fact]
    public void TooFewPointsPlaysNoPointsAndOpensNoPopup() {
        Build();
        Tap(crown.actionObject);
        Assert.Null(Popup());
        Assert.True(World.Plays(crown.animator, "No_Points"));
        Assert.True(World.Plays(hall.userDataView.GetComponent<Animator>(), "NON_Collect_Stars"));
    }

    [Fact]
    public void AnUnlockedTrophyPlaysTouch() {
        Build("Cup");
        Tap(cup.actionObject);
        Assert.Null(Popup());
        Assert.True(World.Plays(cup.animator, "Touch"));
    }

    [Fact]
    public void TheGirlPlaysHerState() {
        Build();
        HallOfFameGirlsTap girl = (HallOfFameGirlsTap)Object.FindObjectOfType(typeof(HallOfFameGirlsTap));
        Tap(girl);
        Assert.True(World.Plays(girl.GetComponent<Animator>(), "Wave"));
    }

    [Fact]
    public void ADragScrollsTheCameraButNotWhileTurnedOff() {
        Build();
        Transform camera = hall.camera.transform;
        // Input is static, so the drag is held across frames here and let go again before the test
        // ends. The first frame presses at the origin, the second moves to (5, 3), and the camera
        // is expected to move -5 on x alone.
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(0, 0, 0);
        Program.Frames(0.01f);
        Input.mousePosition = new Vector3(5, 3, 0);
        Program.Frames(0.01f);
        Assert.Equal(-5, camera.position.x);
        Assert.Equal(0, camera.position.y);

        // Turning the scroll off must stop a later drag to x = 9 from moving the camera.
        hall.DeactiveCameraScroll();
        Program.Frames(0.01f);
        Input.mousePosition = new Vector3(9, 0, 0);
        Program.Frames(0.01f);
        Input.mouseHeld = false;
        Assert.Equal(-5, camera.position.x);
    }

    [Fact]
    public void FameObjectGuardsAMissingAnimatorOrPriceText() {
        // Added without animator, data or price text and never given a frame; each call must pass
        // without throwing, and the price is expected on the text once one exists, not in data.
        HallOfFameFameObjectSetup bare = new GameObject().AddComponent<HallOfFameFameObjectSetup>();
        Assert.False(bare.IsAllowedTouchAnimation());
        bare.DoBuyAnimation();
        bare.SetPrize(9);
        bare.data = bare.gameObject.AddComponent<HallOfFameFameObjectData>();
        bare.SetPrize(9);
        Assert.Equal(0, bare.data.prize);
        bare.prizeText = bare.gameObject.AddComponent<TextMesh>();
        bare.SetPrize(9);
        Assert.Equal("9", bare.prizeText.text);
    }
}
