using com.CYNORIX.GameManagerFramework.Base;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One GameManager for the whole run, built as the example builds it.
/// </summary>
static class World {
    public static readonly GameManager manager = Program.BuildPersistent();

    /// <summary>
    /// An empty level and a new player, whose data the controller loads again.
    /// </summary>
    public static UserDataController NewPlayer() {
        Application.LoadLevel("Test");
        PlayerPrefs.DeleteAll();
        UserDataController user = manager.GetComponent<UserDataController>();
        user.read = false;
        return user;
    }

    public static bool Plays(Animator animator, string state) {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(state);
    }
}
