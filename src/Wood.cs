/*
 * Flies a wood piece toward a point near the main camera while spinning it, then plays the
 * camera's animation and removes the piece.
 */
using UnityEngine;

public class Wood : MonoBehaviour {

	Vector3 StartPos;
	// Use this for initialization
	void Start () {
		StartPos=Camera.mainCamera.transform.position;
		// Range(0,4) returns an integer from 0 to 3, so the offset runs from -2 to 1.
		StartPos.x+=Random.Range(0,4)-2;
		StartPos.y+=Random.Range(0,4)-2;
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 dir=(StartPos-transform.position).normalized*50*Time.deltaTime;
		float n=Vector3.Distance(StartPos,transform.position);
		if(n>1)
			transform.position+=dir;
		else
		{
			Camera.mainCamera.animation.Play();
			Destroy(gameObject);	
		}
		transform.Rotate(Vector3.one*Time.deltaTime*300);
	}
}
