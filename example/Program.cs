// Plays the engine's part, as Unity would: builds the scenes' objects in code from the game's own
// classes (art is left blank), runs the frames and sends the taps.
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
    public const string HALL_OF_FAME = "HallOfFame";
    public const float FRAME = 1f / 30;

    public static void Main() {
        BuildPersistent();
        HomeScene home = BuildHome();
        Host.Frame(FRAME);
        Transform button = home.buttons[0].transform;
        // Screen and world x, y match in the stub Camera, so this tap at the button's own x, y
        // casts a ray from (2, 1, -10) along +z.
        home.buttons[0].OnClick(new PointerEventData { position = new Vector2(button.position.x, button.position.y) });
        // Ends when HomeScene.LoadScene calls Application.LoadLevel, which destroys every object
        // not kept and sets this name.
        while (Application.loadedLevelName != HALL_OF_FAME) {
            Host.Frame(FRAME);
        }

        // Built only after the load, since LoadLevel builds nothing; as a BaseScene it becomes the
        // GameManager's currentScene, which the trophy taps look up.
        HallOfFameScene hall = BuildHallOfFame();
        // About 30 frames, giving Scene.Start, which runs SetupScene between initState and
        // gameState, a second before any trophy is tapped.
        Frames(1);
        // Reaches ActionObjectTap.OnMouseUpAsButton; DoTap passes the Cup's tap object to the
        // current scene's manager, which picks the trophy by that reference.
        hall.fameObjectsManager.fameObjects[0].actionObject.gameObject.SendMessage("OnMouseUpAsButton");
        // A popup exists only if OnFameObjectTap took its last branch: the Cup was not yet
        // unlocked and the points were at least its prize of 60.
        PopupFamePurchase popup = (PopupFamePurchase)Object.FindObjectOfType(typeof(PopupFamePurchase));
        if (popup != null) {
            popup.OnOkBtnClick();
            // Frames run until no PopupFamePurchase is left, so the Crown is not tapped while the
            // popup is open.
            while (Object.FindObjectOfType(typeof(PopupFamePurchase)) != null) {
                Host.Frame(FRAME);
            }
        }
        // Unless the Crown is already unlocked, any balance below its 500 takes the no-points
        // branch.
        hall.fameObjectsManager.fameObjects[1].actionObject.gameObject.SendMessage("OnMouseUpAsButton");

        UserDataController user = hall.userDataController;
        Debug.Log(string.Format("[Example] points: {0}, unlocked: {1}", user.GetUserPoints(), string.Join(", ", user.GetUserHallOfFameUnblockObjects())));
    }

    public static void Frames(float seconds) {
        // Counts simulated time, not frames: 1 second gives about 30 steps, depending on float
        // rounding; zero or less gives none.
        for (float time = 0; time < seconds; time += FRAME) {
            Host.Frame(FRAME);
        }
    }

    /// <summary>
    /// The object that lives through every scene: the GameManager, with a config that rewards the
    /// hall of fame, and the user's data.
    /// </summary>
    public static GameManager BuildPersistent() {
        GameObject persistent = New("GameManager", new Vector3());
        GameManager manager = persistent.AddComponent<GameManager>();
        // Scene.SetupScene finds the user's data with GetComponent on the GameManager instance, so
        // both must share this object.
        persistent.AddComponent<UserDataController>();
        // LoadLevel spares only objects marked kept; this object must outlive the home scene.
        persistent.AddComponent<DontDestroyOnLoadGameObject>();
        manager.GameConfigManager = ScriptableObject.CreateInstance<GameConfigManager>();
        // GetSceneRewardPoints then gives 50 for HALL_OF_FAME and 0 for any scene not listed.
        manager.GameConfigManager.sceneRewards.Add(new SceneReward { sceneId = HALL_OF_FAME, points = 50 });
        return manager;
    }

    /// <summary>
    /// A camera in front, the scroll collider before the hall of fame's button, and the button.
    /// </summary>
    public static HomeScene BuildHome() {
        GameObject cameraObj = New("Camera", new Vector3(0, 0, -10));
        CameraMovement movement = cameraObj.AddComponent<CameraMovement>();
        movement.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        movement.lookAt = true;

        // At z -1 and 100 wide, the scroll box covers the button at (2, 1, 0) and is nearer the
        // camera; Physics.Raycast keeps the smallest z, so a ray at (2, 1) hits the scroll while
        // it is enabled.
        Collider scroll = New("Scroll", new Vector3(0, 0, -1)).AddComponent<Collider>();
        scroll.size = new Vector3(100, 100, 1);

        ButtonHomeGoToScene button = New("ButtonHallOfFame", new Vector3(2, 1, 0)).AddComponent<ButtonHomeGoToScene>();
        button.gameObject.AddComponent<Collider>();
        button.raycastCamera = cameraObj.AddComponent<Camera>();
        button.scrollCollider = scroll;
        button.animator = button.gameObject.AddComponent<Animator>();
        button.animationName = "Pressed";
        // LoadScene loads this name, and Main waits for it in loadedLevelName.
        button.sceneName = HALL_OF_FAME;
        // The camera moves here looking at the button, three units in front of it.
        button._cameraTarget = New("CameraTarget", new Vector3(2, 1, -3)).transform;

        HomeScene home = New("HomeScene", new Vector3()).AddComponent<HomeScene>();
        home.buttons = new ButtonHomeGoToScene[] { button };
        home.cameraMovement = movement;
        return home;
    }

    /// <summary>
    /// Two trophies, one that a new player can afford and one too dear, the purchase popup's
    /// prefab, the points view, the top bar, the scrolling camera and a girl who waves.
    /// </summary>
    public static HallOfFameScene BuildHallOfFame() {
        GameObject sceneObj = New("HallOfFameScene", new Vector3());
        HallOfFameScene scene = sceneObj.AddComponent<HallOfFameScene>();
        scene.initState = sceneObj.AddComponent<HallOfFameInitState>();
        scene.gameState = sceneObj.AddComponent<HallOfFameGameState>();
        scene.camera = New("Camera", new Vector3(0, 0, -10)).AddComponent<TouchCameraControl>();
        scene.colliderScroll = New("Scroll", new Vector3()).AddComponent<ColliderScroll>();

        scene.menuTop = New("MenuTop", new Vector3()).AddComponent<MenuTop>();
        scene.menuTop.buttons = new Button[] { scene.menuTop.gameObject.AddComponent<Button>() };

        scene.userDataView = New("Points", new Vector3()).AddComponent<UserDataViewController>();
        scene.userDataView.pointsText = scene.userDataView.gameObject.AddComponent<Text>();
        scene.userDataView.gameObject.AddComponent<Animator>();

        scene.fameObjectsManager = New("FameObjects", new Vector3()).AddComponent<HallOfFameActionObjectManager>();
        scene.fameObjectsManager.popupPrefab = BuildPopupPrefab();
        // Main taps by index: the Cup must stay first, the Crown second.
        scene.fameObjectsManager.fameObjects = new HallOfFameFameObjectSetup[] {
            BuildTrophy("Cup", 60, new Vector3(-3, 0, 0)), BuildTrophy("Crown", 500, new Vector3(3, 0, 0))
        };

        HallOfFameGirlsTap girl = New("Girl", new Vector3(0, -2, 0)).AddComponent<HallOfFameGirlsTap>();
        girl.gameObject.AddComponent<Animator>();
        girl.animState = "Wave";
        return scene;
    }

    private static HallOfFameFameObjectSetup BuildTrophy(string name, int prize, Vector3 position) {
        // The GameObject's name is the trophy's id, matched against the user's unlocked list and
        // added to it on purchase.
        HallOfFameFameObjectSetup trophy = BuildFameObject(name, position);
        trophy.prizeText = trophy.gameObject.AddComponent<TextMesh>();
        trophy.animatorPrize = New(name + "Prize", position).AddComponent<Animator>();
        // One up and one toward the camera: the Cup at (-3, 0, 0) gets (-3, 1, -1).
        trophy.popupPlaceholder = New(name + "PopupPlaceholder", position + new Vector3(0, 1, -1)).transform;
        // On the trophy's own object, so Main's SendMessage reaches it; OnActionObjectTap picks
        // the trophy by this reference.
        trophy.actionObject = trophy.gameObject.AddComponent<HallOfFameActionObjectTap>();
        trophy.data = trophy.gameObject.AddComponent<HallOfFameFameObjectData>();
        trophy.data.prize = prize;
        trophy.data.description = name;
        // A second fame object of the same name, passed to Host.Prefab, is the popup's preview.
        trophy.data.prefab = Host.Prefab(BuildFameObject(name, position).gameObject);
        return trophy;
    }

    private static HallOfFameFameObjectSetup BuildFameObject(string name, Vector3 position) {
        HallOfFameFameObjectSetup fameObject = New(name, position).AddComponent<HallOfFameFameObjectSetup>();
        fameObject.animator = fameObject.gameObject.AddComponent<Animator>();
        return fameObject;
    }

    private static PopupFamePurchase BuildPopupPrefab() {
        PopupFamePurchase popup = New("PopupFamePurchase", new Vector3()).AddComponent<PopupFamePurchase>();
        popup.headerTxt = popup.gameObject.AddComponent<Text>();
        popup.prizeTxt = popup.gameObject.AddComponent<Text>();
        popup.objectPlaceholder = popup.transform;
        popup.uiAnimator = popup.gameObject.AddComponent<Animator>();
        popup.hideButtonsState = "HideButtons";
        // Host.Prefab's result is dropped; OpenPurchasePopup clones the returned component's
        // object at the trophy's placeholder.
        Host.Prefab(popup.gameObject);
        return popup;
    }

    private static GameObject New(string name, Vector3 position) {
        GameObject gameObj = new GameObject();
        gameObj.name = name;
        gameObj.transform.position = position;
        return gameObj;
    }
}
