using System;
using System.Collections.Generic;
using com.CYNORIX.GameManagerFramework.Base;

[Serializable]
public class SceneReward {
    public string sceneId;
    public int points;
}

/// <summary>
/// The game's config asset: the points that each scene awards.
/// </summary>
public class GameConfigManager : GameManagerObject {
    public List<SceneReward> sceneRewards = new List<SceneReward>();

    /// <summary>
    /// A scene that is not listed awards 0.
    /// </summary>
    public int GetSceneRewardPoints(string sceneId) {
        for (int i = 0; i < sceneRewards.Count; i++) {
            if (sceneRewards[i].sceneId == sceneId) {
                return sceneRewards[i].points;
            }
        }
        return 0;
    }
}
