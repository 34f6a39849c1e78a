/*
 * Owns the player's saved UserData. It loads the data once from persistence as JSON and exposes
 * getters and setters for points, per-scene pending points, unlocked hall of fame objects, version
 * and first execution date. After each change it writes the whole object back. Every accessor
 * first calls GetUserData while read is false, so the data is available even before Start runs.
 * Point changes also refresh an attached UserDataViewController. A debug OnGUI panel, hidden from
 * Start onward, can add points or wipe progress.
 */
using System.Collections.Generic;
using System;
using LitJson;
using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;

public class UserDataController : CustomMono {
    public UserData userData;

    [Debug]
    public UserDataViewController userDataView;

    [Debug]
    public bool read;

    void Start() {
        GetUserData();

        // Turning _active off keeps the debug OnGUI panel hidden.
        _active = false;
    }

    #region USER DATA VIEW CONTROLLER

    /// <summary>
    /// Setting the view immediately pushes the current points to it.
    /// </summary>
    public void SetUserDataView(UserDataViewController userDataView) {
        this.userDataView = userDataView;
        UpdateUserPointsView();
    }

    #endregion

    #region USER POINTS

    public int GetUserPoints() {
        if (!read) {
            GetUserData();
        }
        return userData.points;
    }

    public void AddUserPoints(int points) {
        if (!read) {
            GetUserData();
        }

        // The total is capped at 999: with 950 stored, adding 100 gives 999, while analytics still
        // records the 100 that was asked for.
        userData.points += points;

        if (userData.points > 999) {
            userData.points = 999;
        }

        AnalyticsManager.GetInstance().TrackEarnPoints(points);

        SaveUserData();
        UpdateUserPointsView();
    }

    #region SUBSTRAC POINT
    public void SubstractUserPoints(int points) {
        if (!read) {
            GetUserData();
        }
        userData.points -= points;
        SaveUserData();
        UpdateUserPointsView();
    }
    #endregion

    #endregion

    #region USER VERSION

    public string GetUserVersion() {
        if (!read) {
            GetUserData();
        }

        return userData.version;
    }

    public void SetUserVersion(string v) {
        if (!read) {
            GetUserData();
        }

        userData.version = v;
        SaveUserData();
    }
    #endregion

    #region FIRST EXECUTION
    public DateTime GetUserFirstExecutionDate() {
        if (!read) {
            GetUserData();
        }
        return DateUtils.CustomDate2DateTime(userData.firstExecutionDate);
    }

    public void SetUserFirstExecutionDate(DateTime date) {
        if (!read) {
            GetUserData();
        }
        userData.firstExecutionDate = DateUtils.DateTime2CustomDate(date);
        SaveUserData();
    }
    #endregion


    #region USER PENDING POINTS

    public bool ExistsPendingPoints(string sceneId) {
        if (!read) {
            GetUserData();
        }
        // Linear search on sceneId; the add methods only create an entry when none exists, so
        // there is at most one entry per scene.
        for (int i = 0; i < userData.pendingPoints.Count; i++) {
            if (userData.pendingPoints[i].sceneId == sceneId) {
                return true;
            }
        }
        return false;
    }

    private PendingPoints _GetPendingPointsInstance(string sceneId) {
        if (!read) {
            GetUserData();
        }
        for (int i = 0; i < userData.pendingPoints.Count; i++) {
            if (userData.pendingPoints[i].sceneId == sceneId) {
                return userData.pendingPoints[i];
            }
        }
        return null;
    }

    private int _GetPendingPointsIndex(string sceneId) {
        if (!read) {
            GetUserData();
        }
        for (int i = 0; i < userData.pendingPoints.Count; i++) {
            if (userData.pendingPoints[i].sceneId == sceneId) {
                return i;
            }
        }
        return -1;
    }

    public int GetUserPendingPoints(string sceneId) {
        if (!read) {
            GetUserData();
        }
        for (int i = 0; i < userData.pendingPoints.Count; i++) {
            if (userData.pendingPoints[i].sceneId == sceneId) {
                return userData.pendingPoints[i].points;
            }
        }
        return 0;
    }

    /// <summary>
    /// Adds only when the scene has no entry yet, creating one that holds exactly points; a second
    /// call for the same scene changes nothing and saves nothing.
    /// </summary>
    public void AddUserPendingPoints(string sceneId, int points) {
        if (!read) {
            GetUserData();
        }
        if (!ExistsPendingPoints(sceneId)) {
            PendingPoints pending = _GetPendingPointsInstance(sceneId);
            if (pending == null) {
                pending = new PendingPoints();
                pending.sceneId = sceneId;
                userData.pendingPoints.Add(pending);
            }
            pending.points += points;
            SaveUserData();
        }
    }

    public void AddUserPendingPoints(string sceneId) {
        if (!read) {
            GetUserData();
        }
        if (!ExistsPendingPoints(sceneId)) {
            // The amount comes from the game config's reward for that scene, so each scene's
            // reward can be pending only once until it is removed.
            int scenePoints = SingletonGameObject<GameManager>.Instance.GameConfigManager.GetSceneRewardPoints(sceneId);
            Debug.Log(string.Format("[UserDataController] Añadimos {0} puntos de {1}", scenePoints, sceneId));
            AddUserPendingPoints(sceneId, scenePoints);
        }
    }

    /// <summary>
    /// A missing scene is a no-op; otherwise the first matching entry is removed and the data is
    /// saved.
    /// </summary>
    public void RemoveUserPendingPoints(string sceneId) {
        int index = _GetPendingPointsIndex(sceneId);
        if (index >= 0) {
            userData.pendingPoints.RemoveAt(index);
            SaveUserData();
        }
    }

    #endregion

    #region UPDATE USER INFO

    public void UpdateUserPointsView() {
        if (userDataView == null) {
            Debug.LogWarning("[UserDataController] userDataView == NULL");
            return;
        }
        userDataView.SetPoints(GetUserPoints());
    }

    #endregion

    #region USER HALL OF FAME OBJECTS

    public List<string> GetUserHallOfFameUnblockObjects() {
        if (!read) {
            GetUserData();
        }

        // Returns the live list, so changes a caller makes to it are stored with the next
        // SaveUserData call.
        return userData.hallOfFameUnblockedObjects;
    }

    public void AddUserHallOfFameUnblockObject(string objectId) {
        if (!read) {
            GetUserData();
        }

        // A duplicate id is ignored, and nothing is saved in that case.
        if (!userData.hallOfFameUnblockedObjects.Contains(objectId)) {
            userData.hallOfFameUnblockedObjects.Add(objectId);
            SaveUserData();
        }
    }
    #endregion

    #region SAVE AND READ



    public bool ExistUserData() {
        return PersistenceManager.ExistKey(AppPersistence.USER_DATA);
    }

    public void GetUserData() {
        if (!read) {
            // Runs at most once per instance: after the first load or default creation, read stays
            // true and later calls return without touching storage.
            if (PersistenceManager.ExistKey(AppPersistence.USER_DATA)) {
                Debug.Log("[UserDataController] UserData exists!!");

                string data = PersistenceManager.GetString(AppPersistence.USER_DATA);
                userData = JsonMapper.ToObject<UserData>(data);
            }
            else {
                // A new UserData starts with its constructor defaults and is written to storage
                // only when some setter saves.
                userData = new UserData();
                Debug.Log("[UserDataController ]UserData doesn't exist!! Initializing...");
            }

            read = true;
        }
    }

    public void SaveUserData() {
        if (userData == null) {
            Debug.LogWarning("[UserDataController] userData == NULL");
            return;
        }

        // The whole object is serialized each time, and PlayerPrefs.Save then flushes pending
        // preference writes to disk.
        string jsonData = JsonMapper.ToJson(userData);
        PersistenceManager.SaveString(AppPersistence.USER_DATA, jsonData);

        PlayerPrefs.Save();
    }
    #endregion

    #region DEBUG
    void OnGUI() {
        if (_active) {
            // Screen sizes are integers, so the division truncates; a 1080-pixel width gives
            // buttons 180 wide.
            float width = Screen.width / 6;
            float height = Screen.height / 12;
            GUIStyle style = new GUIStyle();
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = 60;
            style.fontStyle = FontStyle.BoldAndItalic;

            if (GUI.Button(new Rect(width, 0, width, height), new GUIContent("Add Points"))) {
                // From zero or more points, adding 1000 lands on the 999 cap.
                AddUserPoints(1000);
            }
            if (GUI.Button(new Rect(width * 2, 0, width, height), new GUIContent("Add Pending Points"))) {
                AddUserPendingPoints(Application.loadedLevelName);
            }
            if (GUI.Button(new Rect(width * 3, 0, width, height), new GUIContent("Delete User Info"))) {
                // Wiping keeps the version and first execution date, and it does not refresh the
                // points view.
                userData.points = 0;
                userData.pendingPoints.Clear();
                userData.hallOfFameUnblockedObjects.Clear();
                SaveUserData();
            }
        }
    }
    #endregion
}
