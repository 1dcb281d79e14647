/*
 * Component with empty Start and Update; adding it changes no behavior.
 */
using UnityEngine;

public class ConnectedOpenHide : MonoBehaviour
{

	void Start () {
	
	}
	
	void Update () {
	
	}
}
