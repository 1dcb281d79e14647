using UnityEngine;

public class ShowAddStep : MonoBehaviour {
    public string stepAdd;
	// Use this for initialization
	void Start () {
        Steps.AddStep(stepAdd);
    }
}
