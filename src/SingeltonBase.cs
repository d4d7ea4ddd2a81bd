/*
 * Generic singleton base for components: Instance finds an existing T in the scene or creates a
 * hidden, unsaved object holding one. Awake keeps the first instance across scene loads and
 * destroys any later duplicate.
 */
using UnityEngine;


public class SingeltonBase<T> : MonoBehaviour where T: Component {
	private static T _instance;
	 public static T Instance
     {
         get
         {
             if(_instance == null)
             {
                 _instance = FindObjectOfType(typeof(T)) as T;
                 if(_instance == null)
                 {
                     GameObject obj = new GameObject();
                     obj.hideFlags = HideFlags.HideAndDontSave;
                     _instance = obj.AddComponent(typeof(T)) as T;
                 }
             }
             
             return _instance;
         }
     }
	 
	 public virtual void Awake(){
		DontDestroyOnLoad(gameObject);
		if(_instance == null || _instance == this)
		{	_instance  = this as T;
		}
		else
		{
			Destroy(gameObject);
		}
		}
		
		
	}
