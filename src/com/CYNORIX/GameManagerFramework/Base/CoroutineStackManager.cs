using UnityEngine;

using System.Collections.Generic;

namespace com.CYNORIX.GameManagerFramework.Base {
/// <summary>
/// Coroutine stack manager.
/// Never add this class to a scene.
/// Use this static instance instead when you need to handle coroutines:
/// 
/// Example. Inside a MonoBehaviour:
/// 
/// //variable declaration:
/// private CoroutineStack CP1;
/// 
/// //somewhere in the constructor:
/// CP1 = CoroutineStackManager.Instance.Create();
/// 
/// </summary>
public class CoroutineStackManager : SingletonGameObject<CoroutineStackManager>{
	private List<CoroutineStack> items=new List<CoroutineStack>();
	
	public override void Initialize(){}
	
	/// <summary>
	/// Each call adds a new component to the manager's own GameObject. When the manager created
	/// itself, those stacks survive scene loads too.
	/// </summary>
	public CoroutineStack Create(){
		CoroutineStack o = gameObject.AddComponent<CoroutineStack>();
		o.mgr = this;
		this.items.Add(o);
		return o;
	}
}
}
