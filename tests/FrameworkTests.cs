/*
 * Checks the framework against scenes that Program builds: the home button's press and delayed
 * level load, camera movement along a curve, the Bezier math, singleton adoption, keeping objects
 * across a level load and the order a scene runs its states. All tests share one static scene and
 * World's GameManager, so each starts from a level load, and time moves only through Host.Frame
 * and Program.Frames.
 */
using System.Collections.Generic;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class FrameworkTests {

    private static void Click(ButtonHomeGoToScene button, float x, float y) {
        button.OnClick(new PointerEventData { position = new Vector2(x, y) });
    }

    [Fact]
    public void TheHomeButtonLoadsItsSceneAndKeepsTheGameManager() {
        World.NewPlayer();
        HomeScene home = Program.BuildHome();
        ButtonHomeGoToScene button = home.buttons[0];
        // Runs Start on the new behaviours; AddComponent sends only Awake and OnEnable.
        Host.Frame(Program.FRAME);
        Click(button, 2, 1);
        Assert.True(World.Plays(button.animator, "Pressed"));
        Assert.False(button._active);
        Assert.True(home.cameraMovement.IsMovementActive);
        // The load must wait: the level is still Test after Program.Frames(1.9f) and is the hall
        // of fame after 0.2 more, with the kept GameManager still the same object.
        Program.Frames(1.9f);
        Assert.Equal("Test", Application.loadedLevelName);
        Program.Frames(0.2f);
        Assert.Equal(Program.HALL_OF_FAME, Application.loadedLevelName);
        Assert.Null(Object.FindObjectOfType(typeof(HomeScene)));
        Assert.Same(World.manager, Object.FindObjectOfType(typeof(GameManager)));
    }

    [Fact]
    public void TheHomeButtonLoadsNothingOnAMissWhenOffOrOutsideAHomeScene() {
        World.NewPlayer();
        HomeScene home = Program.BuildHome();
        ButtonHomeGoToScene button = home.buttons[0];
        // Three presses follow that must all be ignored: one while the manager's current scene is
        // not the home scene, one at a point off the button, and one with the button turned off.
        Program.BuildHallOfFame();
        Host.Frame(Program.FRAME);
        Click(button, 2, 1);
        World.manager.currentScene = home;
        Click(button, 50, 50);
        button.SetActive(false);
        Click(button, 2, 1);
        Program.Frames(2.5f);
        Assert.False(World.Plays(button.animator, "Pressed"));
        Assert.True(button.scrollCollider.enabled);
        Assert.Equal("Test", Application.loadedLevelName);
    }

    [Fact]
    public void CameraMovementStopsAtItsTargetWithoutAListener() {
        CameraMovement movement = new GameObject().AddComponent<CameraMovement>();
        // A straight-line curve, so after Program.Frames(1) the object is expected about half of
        // the way to x = 4.
        movement.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        movement.SetTarget(new Vector3(4, 0, 0), new Vector3());
        movement.StartMovement();
        Program.Frames(1);
        Assert.InRange(movement.transform.position.x, 1.8f, 2.2f);
        Program.Frames(1.1f);
        Assert.Equal(4, movement.transform.position.x);
        Assert.False(movement.IsMovementActive);
        movement.transform.position = new Vector3();
        Host.Frame(Program.FRAME);
        Assert.Equal(0, movement.transform.position.x);
    }

    [Fact]
    public void BezierPointAndDerivative() {
        // At t = 0.5 the cubic weights are 1/8, 3/8, 3/8, 1/8, so x = 3 + 1 = 4, y = 3 + 1 = 4 and
        // z = 1. At t = 2 the expected z is 8, its value at t = 1, where the unheld formula gives
        // 64. The derivative at t = 0 is 3 times p1 - p0, so x = 24.
        Vector3 p0 = new Vector3(), p1 = new Vector3(8, 0, 0), p2 = new Vector3(0, 8, 0), p3 = new Vector3(8, 8, 8);
        Vector3 half = Bezier.GetPoint(p0, p1, p2, p3, 0.5f);
        Assert.Equal(new[] { 4f, 4f, 1f }, new[] { half.x, half.y, half.z });
        Assert.Equal(8, Bezier.GetPoint(p0, p1, p2, p3, 2).z);
        Assert.Equal(24, Bezier.GetFirstDerivative(p0, p1, p2, p3, 0).x);
    }

    [Fact]
    public void SingletonsAdoptThePlacedOneOrMakeAKeptOne() {
        Assert.Same(World.manager, SingletonGameObject<GameManager>.Instance);
        CoroutineStackManager placed = new GameObject().AddComponent<CoroutineStackManager>();
        Assert.Same(placed, SingletonGameObject<CoroutineStackManager>.Instance);
        // From here the test expects a manager and a stack that both survive a level load.
        Application.LoadLevel("Test");
        CoroutineStack stack = SingletonGameObject<CoroutineStackManager>.Instance.Create();
        Application.LoadLevel("Test");
        Assert.Same(SingletonGameObject<CoroutineStackManager>.Instance, stack.mgr);
        Assert.Same(stack, Object.FindObjectOfType(typeof(CoroutineStack)));
    }

    [Fact]
    public void DontDestroyOnLoadGameObjectOutlivesALevelLoad() {
        DontDestroyOnLoadGameObject kept = new GameObject().AddComponent<DontDestroyOnLoadGameObject>();
        Camera other = new GameObject().AddComponent<Camera>();
        Application.LoadLevel("Test");
        Assert.Contains(kept, Object.FindObjectsOfType(typeof(DontDestroyOnLoadGameObject)));
        Assert.Empty(Object.FindObjectsOfType(typeof(Camera)));
        // Kept objects outlive loads, so it is destroyed here to leave the shared scene clear for
        // later tests.
        Object.Destroy(kept.gameObject);
    }

    /// <summary>
    /// Logs each state call under its GameObject's name into one list that both states share.
    /// </summary>
    private class RecordingState : SceneStateBase {
        public List<string> calls;

        public override void InitState() {
            calls.Add(name + " Init");
        }

        public override void UpdateState() {
            calls.Add(name + " Update");
        }

        public override void FinishState() {
            calls.Add(name + " Finish");
        }
    }

    [Fact]
    public void ASceneEntersItsStatesInOrderAndUpdatesTheCurrentOne() {
        World.NewPlayer();
        HallOfFameScene scene = Program.BuildHallOfFame();
        List<string> calls = new List<string>();
        RecordingState init = new GameObject().AddComponent<RecordingState>();
        RecordingState game = new GameObject().AddComponent<RecordingState>();
        init.name = "init";
        game.name = "game";
        init.calls = game.calls = calls;
        scene.initState = init;
        scene.gameState = game;
        // The first frames must run init once through Init, Update and Finish before game's Init,
        // with game updated from then on.
        Program.Frames(0.2f);
        Assert.Equal(new[] { "init Init", "init Update", "init Finish", "game Init" }, calls.GetRange(0, 4));
        Assert.Equal("game Update", calls[calls.Count - 1]);
        Assert.Same(scene.userDataView, scene.userDataController.userDataView);
    }
}
