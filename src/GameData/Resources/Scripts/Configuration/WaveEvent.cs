/*
 * Holds one scheduled call: a method name, an optional string argument and a time. Events order by
 * time and fire through SendMessage on their target component.
 */
using UnityEngine;

public class WaveEvent : System.IComparable<WaveEvent> {

	public string method; //String for method on Scriptobject Script
	public string parameters; //Parameters for method
	public float time; //Time event is invoked/fired
	Component targetComponent;

	public WaveEvent(Component target, string m, string p, float t) {
		method = m;
		parameters = p;
		time = t;
		targetComponent = target;
	}
	public WaveEvent(string m, string p, float t) {
		method = m;
		parameters = p;
		time = t;
		targetComponent = GameObject.Find ("GameManager").GetComponent (typeof(GameManager));
	}
	
	public WaveEvent(string m, float t) {
		method = m;
		time = t;
		targetComponent = GameObject.Find ("GameManager").GetComponent (typeof(GameManager));
	}

	
	
	/// <summary>
	/// A null other sorts first; otherwise events order by ascending time.
	/// </summary>
	public int CompareTo(WaveEvent other) {
		if(other == null) {
			return 1;
		}

		return this.time.CompareTo(other.time);
	}


	/// <summary>
	/// Null or empty parameters send no argument, as with the time-only constructor.
	/// </summary>
	public void execute() {
		if (string.IsNullOrEmpty (parameters)) {
			targetComponent.SendMessage (method);
		} else {
			targetComponent.SendMessage (method, parameters);
		}
	}

}
