using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base {
	/// <summary>
	/// Sits on the game's persistent object, beside UserDataController: knows the scene being played
	/// and the game config.
	/// </summary>
	public class GameManager : SingletonGameObject<GameManager> {
		public BaseScene currentScene;

		public GameConfigManager GameConfigManager;

		public override void Initialize(){}
	}
}
