using UnityEngine;

/// <summary>
/// Moves every arrow found by tag each frame. Tags are looked up anew per frame, so arrows that
/// appear or disappear are picked up without any registration.
/// </summary>
public class ArrowsLeft : MonoBehaviour {


	GameObject[] arrowObjectsLeft, arrowObjectsLeftUp, arrowObjectsLeftDown;
	Vector3 arrowLeftPos, arrowLeftUpPos, arrowLeftDownPos;
	
	// Update is called once per frame
	void Update () 
	{
		//all the arrow objects we need

		arrowObjectsLeft = GameObject.FindGameObjectsWithTag ("arrowLeft");
		arrowObjectsLeftUp = GameObject.FindGameObjectsWithTag ("arrowLeftUp");
		arrowObjectsLeftDown = GameObject.FindGameObjectsWithTag ("arrowLeftDown");

		//for loops for each case, that get the object position and adds to it, depending on the time
		//accordingly, they have different movements added to each kind: straight right, right and down, right and up

		for (int i = 0; i < arrowObjectsLeft.Length; i++) 
		{
			if (arrowObjectsLeft [i] != null && arrowObjectsLeft [i].activeInHierarchy) {
				arrowLeftPos = arrowObjectsLeft [i].transform.position;
				// Scaling by Time.deltaTime makes this 4 units per second at any frame rate; at 60
				// fps one frame moves about 0.067 units.
				arrowLeftPos += new Vector3 (4, 0, 0) * Time.deltaTime;
				arrowObjectsLeft [i].transform.position = arrowLeftPos;

			}
		}

		for (int i = 0; i < arrowObjectsLeftDown.Length; i++) 
		{
			if (arrowObjectsLeftDown [i] != null && arrowObjectsLeftDown [i].activeInHierarchy) {
				arrowLeftDownPos = arrowObjectsLeftDown [i].transform.position;
				// Diagonal motion of 5 right and 3 down per second, so the arrow drifts down at
				// 0.6 of its sideways speed.
				arrowLeftDownPos += new Vector3 (5, -3, 0) * Time.deltaTime;
				arrowObjectsLeftDown [i].transform.position = arrowLeftDownPos;

			}
		}

		for (int i = 0; i < arrowObjectsLeftUp.Length; i++) 
		{
			if (arrowObjectsLeftUp [i] != null && arrowObjectsLeftUp [i].activeInHierarchy) {
				arrowLeftUpPos = arrowObjectsLeftUp [i].transform.position;
				// Mirror of the down case: 5 right and 3 up per second.
				arrowLeftUpPos += new Vector3 (5, 3, 0) * Time.deltaTime;
				arrowObjectsLeftUp [i].transform.position = arrowLeftUpPos;

			}
		}
		
			
	}
}
