/*
 * Base for ScriptableObject managers that hold prefab references. saveData logs each public
 * instance field through drawData, then logs how many seconds that took. drawData walks fields by
 * reflection, printing ints, floats and strings with their path, and recursing into list elements
 * and other values whose types are serializable.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime;
using UnityEngine;

namespace com.CYNORIX.GameManagerFramework.Base {
	public abstract class GameManagerObject : ScriptableObject {
		public List<UnityEngine.Object> prefabs = new List<UnityEngine.Object>();
		public virtual void OnEnable(){}
		protected void loadData<T>(){
		}
		protected void saveData<T>(){
			DateTime startTime = DateTime.Now;
			TimeSpan startSpan = new TimeSpan(startTime.Day, startTime.Hour, startTime.Minute, startTime.Second, startTime.Millisecond);
			this.drawData("this", this);
			DateTime endTime = DateTime.Now;
			TimeSpan endSpan = new TimeSpan(endTime.Day, endTime.Hour, endTime.Minute, endTime.Second, endTime.Millisecond);
			// Both spans come from day-of-month, hour, minute, second and millisecond, so
			// 10:00:01.200 to 10:00:01.450 gives 0.25.
			TimeSpan elapsed = endSpan.Subtract(startSpan);
			Debug.Log("result: "+elapsed.TotalSeconds);
		}

		protected void drawData(string prefix, object obj){
			BindingFlags flags = BindingFlags.Instance | 
				BindingFlags.Public;
			
			FieldInfo[] fields = obj.GetType().GetFields(flags);
			
			foreach(FieldInfo field in fields){
				// Any field type implementing IList, such as arrays or List<T>, takes this branch;
				// a null list is skipped.
				if(typeof(System.Collections.IList).IsAssignableFrom(field.FieldType)){
					System.Collections.IList iList = field.GetValue(obj) as System.Collections.IList;
					if(iList == null) continue;
					int idx = 0;
					foreach(object o in iList){
						Type t = o != null ? o.GetType() : null;
						if(t != null && t.IsSerializable){
							// For example, prefix "this", field "prefabs" and index 2 give
							// "this.prefabs[2]"; skipped elements still advance idx.
							this.drawData(prefix+"."+field.Name+"["+idx+"]", o);
						}
						idx++;
					}
				}else{
					Type t = obj.GetType();
					if(typeof(int).IsAssignableFrom(field.FieldType)){
						Debug.Log(prefix+"."+field.Name+" INT : "+field.GetValue(obj));
					}else if(typeof(float).IsAssignableFrom(field.FieldType)){
						Debug.Log(prefix+"."+field.Name+" FLOAT : "+field.GetValue(obj));
					}else if(typeof(string).IsAssignableFrom(field.FieldType)){
						Debug.Log(prefix+"."+field.Name+" STRING : "+field.GetValue(obj));
					}else{
						if(field.FieldType == typeof(float)){
							continue;
						}
						Debug.Log(prefix+"."+field.Name+" COMPLEX:");
						object fv = field.GetValue(obj);
						// Recursion needs both the owning object's type and the value's type to be
						// serializable.
						if(fv != null && t.IsSerializable){
							if(fv.GetType().IsSerializable){
								this.drawData(prefix+"."+field.Name, fv);
							}
						}
						
					}
				}
			}
		}
	}
}
