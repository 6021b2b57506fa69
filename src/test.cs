using UnityEngine;

/// <summary>
/// The setter logs a message that depends on the assigned value, and the getter logs and always
/// returns true.
/// </summary>
public class test : MonoBehaviour {
	bool ok{
		get{
			Debug.Log("return");
			return true;
		}
		set{
			if(value){
				Debug.Log("ffddsf");
			}else{
				Debug.Log("false");
			}

		}
	}
	bool b;
	void Start(){
		ok=true;
		ok=false;
		b=ok;
	}
}
