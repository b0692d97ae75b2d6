using UnityEngine;

[RequireComponent(typeof(TutorialEvent))]
public class TutorialStartOnAwake : MonoBehaviour {

	void Start () {
		//This is not very good...
		//OnEnable cannot invoke by default since it is triggered right upon awake. 
		//That causes a NullReference to happen since no one invokes it(yet).
		//Normally, the controler manager does when it has the control over the phases.
		//In this case, we want to enable it by default...
		GetComponent<TutorialEvent>().enable();

		// Removes only this component; the TutorialEvent and its object stay.
		Destroy(this);
	}
	
}
