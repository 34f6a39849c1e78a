/*
 * Serializable player save data holding points, a per-scene list of pending points, unlocked hall
 * of fame object ids, a version string and the first execution date.
 */
using System.Collections.Generic;

[System.Serializable]
public class PendingPoints {

    public string sceneId;
    public int points;
}
[System.Serializable]
public class UserData {

    public string version = string.Empty;

    public CustomDate firstExecutionDate;
    public int points;

    public List<PendingPoints> pendingPoints = new List<PendingPoints>();

    public List<string> hallOfFameUnblockedObjects = new List<string>();

    /// <summary>
    /// A fresh profile starts with 100 points and the current local time as its first execution
    /// date.
    /// </summary>
    public UserData() {
        //Inicializamos a los valores base
        points = 100;
        firstExecutionDate = DateUtils.DateTime2CustomDate(System.DateTime.Now);
    }
}
