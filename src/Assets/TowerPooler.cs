using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates fixed pools of towers, coins and spikes once at start, then reuses them by toggling
/// their active state instead of instantiating during play. It also moves them down and raises the
/// difficulty level over time.
/// </summary>
public class TowerPooler : MonoBehaviour {

	int pTowers;
	int fTowers;

	bool pTowerActive;
	bool fTowerActive;

	int numWatchTowers;
	int freezingOrPoison;
	int numOfSpecials;

	int coinOrSpike;
	int whichSpike;
	int timeDifficulty;

	float time;
	int timeInt;

	//the prefabs to be pooled
	public GameObject leftTower;
	public GameObject rightTower;
		
	public GameObject poisonTower;	
	public GameObject freezingTower;

	public GameObject coin;

	public GameObject spike1;
	public GameObject spike2;
	public GameObject spike3;

	GameObject[] defaultObjects;
	GameObject[] towerL;
	Vector3 towerPos;
	Vector3 towerPosL;

	GameObject[] spikeObjects;

	GameObject[] coinsObjects;

	//the positions the towers spawn in
	float posXLeft = -4;
	float posXRight = 4;
	float posY = 18;

	float posYFurther = 6f;
	float posYMid = 12f;

	//the speed 
	float downSpeed = 2.5f;
	//the amount in pool
	int leftPoolAmount = 6;
	int rightPoolAmount = 6;
	/// <summary>
	/// Two per special type matches the most spawnDefaults places of one type in a single wave.
	/// </summary>
	int freezingPoolTowerAmount = 2;
	int poisonPoolTowerAmount = 2;

	int coinPoolAmount = 7;

	//how many spikes are in the pool

	int spike1PoolAmount = 6;
	int spike2PoolAmount = 6;
	int spike3PoolAmount = 6;



	//list of towers
	List<GameObject> leftTowers = new List<GameObject>();
	List<GameObject> rightTowers = new List<GameObject>();

	List<GameObject> poisonTowers = new List<GameObject>();
	List<GameObject> freezingTowers = new List<GameObject>();

	//list of coins
	List<GameObject> coinList = new List<GameObject>();

	//list of spikes
	List<GameObject> spikes1List = new List<GameObject> ();
	List<GameObject> spikes2List = new List<GameObject> ();
	List<GameObject> spikes3List = new List<GameObject> ();


	// Use this for initialization
	void Start () 
	{
		//If active tower amt > 0, then they should spawn
		pTowers = PlayerPrefs.GetInt ("pTowers", 0);
		// GetInt returns the given default 0 when the key is missing, so a fresh save has no
		// special towers.
		fTowers = PlayerPrefs.GetInt ("fTowers", 0);

		if (pTowers > 0) {
			// The flag is read only when the count is positive. Otherwise it stays false, its pool
			// below stays empty, and every matching special-tower branch in spawnDefaults is
			// skipped.
			pTowerActive = PlayerPrefs.GetInt ("boolPTowers") == 1; //converts saved int to bool
		} 

		if (fTowers > 0) {
			fTowerActive = PlayerPrefs.GetInt ("boolFTowers") == 1;
		}

		for (int i = 0; i < leftPoolAmount; i++) 
		{

			// Pooled objects start inactive, and spawnDefaults and items treat an inactive object
			// as free to reuse.
			GameObject obj = Instantiate (leftTower);
			obj.SetActive (false);
			leftTowers.Add (obj);
		}

		for (int i = 0; i < rightPoolAmount; i++) 
		{

			GameObject obj = Instantiate (rightTower);
			obj.SetActive (false);
			rightTowers.Add (obj);
		}

		if (pTowerActive) {
			for (int i = 0; i < poisonPoolTowerAmount; i++) 
			{

				GameObject obj = Instantiate (poisonTower);
				obj.SetActive (false);
				poisonTowers.Add (obj);
			}		
		}

		if (fTowerActive) {
			for (int i = 0; i < freezingPoolTowerAmount; i++) 
			{

				GameObject obj = Instantiate (freezingTower);
				obj.SetActive (false);
				freezingTowers.Add (obj);
			}
		}
		//for loop to add the coins to the game
		for (int i = 0; i < coinPoolAmount; i++) 
		{

			GameObject obj = Instantiate (coin);
			obj.SetActive (false);
			coinList.Add (obj);
		}

		//for loops to add the spikes to the lists
		for (int i = 0; i < spike1PoolAmount; i++) 
		{

			GameObject obj = Instantiate (spike1);
			obj.SetActive (false);
			spikes1List.Add (obj);
		}

		for (int i = 0; i < spike2PoolAmount; i++) 
		{

			GameObject obj = Instantiate (spike2);
			obj.SetActive (false);
			spikes2List.Add (obj);
		}

		for (int i = 0; i < spike3PoolAmount; i++) 
		{

			GameObject obj = Instantiate (spike3);
			obj.SetActive (false);
			spikes3List.Add (obj);
		}
			
		//calls the spawnDefaults function every amount of seconds (last value)
		InvokeRepeating("spawnDefaults",0f, 10f);

	
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		//during the update function, it finds every with each tag and gets its transform and adjusts its position based on time

		time += Time.deltaTime;
		// The cast truncates, so time 12.9 gives 12 and each whole second spans many frames.
		timeInt = (int)time;

		defaultObjects = GameObject.FindGameObjectsWithTag ("tower");
		towerL = GameObject.FindGameObjectsWithTag ("towerL");

		for (int i = 0; i < defaultObjects.Length; i++) 
		{
			if (defaultObjects [i] != null && defaultObjects [i].activeInHierarchy) 
			{
				towerPos = defaultObjects [i].transform.position;
				// Moves down at 2 units per second at any frame rate; downSpeed is not used for
				// towers.
				towerPos += new Vector3 (0, -2, 0) * Time.deltaTime;
				defaultObjects [i].transform.position = towerPos;
		
			}
		}

		for (int i = 0; i < towerL.Length; i++) 
		{
			if (towerL[i] != null && towerL[i].activeInHierarchy) {
				towerPosL = towerL [i].transform.position;
				towerPosL += new Vector3 (0, -2, 0) * Time.deltaTime;
				towerL [i].transform.position = towerPosL;

			}
		}
			
		// Only the exact whole seconds 0, 12 and 24 change the level. Every other value falls
		// through and keeps the last one, so the level is 0 below 12 seconds, 1 from 12 to 24, and
		// 2 afterwards.
		switch (timeInt) 
		{
		case 0: //sets the time as easier in the beginning
			timeDifficulty = 0; //the switch cases and the if statements give out acessibility to certain features of the game over time
			//this case is for the 1st 12 seconds
			break;
		case 12:
			timeDifficulty = 1; //switch cases sort difficulty
			//this one is for between 12 and 24
			break;
		case 24:
			timeDifficulty = 2;
			//this one is for the rest of the game
			break;
		}



	}

	/// <summary>
	/// Coins and spikes move through Rigidbody2D velocity in the physics step rather than by
	/// transform like the towers. Every object with these tags must carry a Rigidbody2D.
	/// </summary>
	void FixedUpdate ()
	{
	
		spikeObjects = GameObject.FindGameObjectsWithTag ("spike");
		coinsObjects = GameObject.FindGameObjectsWithTag ("coin");

		//cycles between objects and gives them a velocity based on the speed variable up top

		for (int i = 0; i < coinsObjects.Length; i++) 
		{
			if (coinsObjects [i] != null) {
				// Velocity is overwritten every physics step, so any change from collisions or
				// gravity lasts at most one step and the fall stays at 2.5 units per second.
				coinsObjects [i].GetComponent <Rigidbody2D> ().velocity = new Vector3 (0f, -downSpeed, 0f);
			}
		}

		for (int i = 0; i < spikeObjects.Length; i++) //spike objects
		{
			if (spikeObjects [i] != null) {
				spikeObjects [i].GetComponent <Rigidbody2D> ().velocity = new Vector3 (0f, -downSpeed, 0f);

			}
		}


	}

	/// <summary>
	/// Runs once per wave through InvokeRepeating. Each level places towers at the fixed heights
	/// 18, 12 and 6, then calls items 4, 5 or 6 times for levels 0, 1 and 2.
	/// </summary>
	void spawnDefaults()
	{

		switch (timeDifficulty) { //difficulty sorter

		case 0: //what the player started off with, easy mode essentially

			//each type of tower, while i < 1, loops if all of the towers in the pool are active (scans with the if and else if statements)
			//if we call this function more than once, it added more towers in groups so we didnt want that to happen, the while loop makes sure only one tower spawns in its
			//correct position

			//spawns a left tower 

			int y = 0;
			int z = 0;

			// Pattern used for every spawn below: walk the list from index 0 and activate the
			// first inactive object, exactly one per loop. At least one object in the list must be
			// inactive when this runs.
			while (z < 1) 
			{
				if (!leftTowers [y].activeInHierarchy) {
					leftTowers [y].transform.position = new Vector3 (posXLeft, posY, 0f);
					// Left towers are turned -90 degrees, right towers 90 and special towers 180.
					leftTowers [y].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
					leftTowers [y].SetActive (true);
					z++;
				} else if (leftTowers [y].activeInHierarchy) {
					y++;
				}
			}

			//spawns a right tower
			int i4 = 0;
			int j1 = 0;

			while (j1 < 1) 
			{
				if (!rightTowers [i4].activeInHierarchy) {
					// The right tower goes to height 12 while the left one starts at 18, so the
					// pair is staggered by 6.
					rightTowers [i4].transform.position = new Vector3 (posXRight, posYMid, 0f);
					rightTowers [i4].transform.rotation = Quaternion.Euler (0f, 0f, 90f);
					rightTowers [i4].SetActive (true);
					j1++;
				} else if (rightTowers [i4].activeInHierarchy) {
					i4++;
				}
			}

			for (int i = 0; i < 4; i++) 
			{
				items (); //function that spawns coins/spikes
			}



			break;
		case 1: //medium mode, where the players difficulty gets slightly harder

			numWatchTowers = Random.Range (1,3); //chooses 1 or 2; 1 for three default towers, 2 for three default towers and the special towers
			if (numWatchTowers == 1) //if the number is 1, then spawn three default towers, alternating left right left
			{

				int y1 = 0;
				int z1 = 0;

				while (z1 < 1) 
				{
					if (!leftTowers [y1].activeInHierarchy) //if the tower isnt currently being used, then spawn one
					{
						leftTowers [y1].transform.position = new Vector3 (posXLeft, posY, 0f);
						leftTowers [y1].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
						leftTowers [y1].SetActive (true);
						z1++;
					} else if (leftTowers [y1].activeInHierarchy) //if this one is in use, check the next one
					{
						y1++;
					}
				}
				//same concept as above but in multiple ifs/elseif
				int n = 0;
				int i1 = 0;

				while (i1 < 1) 
				{
					if (!leftTowers [n].activeInHierarchy) {
						leftTowers [n].transform.position = new Vector3 (posXLeft, posYFurther, 0f);
						leftTowers [n].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
						leftTowers [n].SetActive (true);
						i1++;
					} else if (leftTowers [n].activeInHierarchy) {
						n++;
					}
				}



				int m = 0;
				int i3 = 0;

				while (i3 < 1) 
				{
					if (!rightTowers [m].activeInHierarchy) {
						rightTowers [m].transform.position = new Vector3 (posXRight, posYMid, 0f);
						rightTowers [m].transform.rotation = Quaternion.Euler (0f, 0f, 90f);
						rightTowers [m].SetActive (true);
						i3++;
					} else if (rightTowers [m].activeInHierarchy) {
						m++;
					}
				}

			} else //this spawns three towers on both sides along with the special towers
			{

				int p = 0;
				int p1 = 0;

				while (p1 < 1) 
				{
					if (!rightTowers [p].activeInHierarchy) {
						// This variant mirrors the other one: the right side gets heights 18 and
						// 6, and the left side sits between them at 12.
						rightTowers [p].transform.position = new Vector3 (posXRight, posY, 0f);
						rightTowers [p].transform.rotation = Quaternion.Euler (0f, 0f, 90f);
						rightTowers [p].SetActive (true);
						p1++;
					} else if (rightTowers [p].activeInHierarchy) {
						p++;
					}
				}

				int q = 0;
				int r = 0;

				while (r < 1) 
				{
					if (!rightTowers [q].activeInHierarchy) {
						rightTowers [q].transform.position = new Vector3 (posXRight, posYFurther, 0f);
						rightTowers [q].transform.rotation = Quaternion.Euler (0f, 0f, 90f);
						rightTowers [q].SetActive (true);
						r++;
					} else if (rightTowers [q].activeInHierarchy) {
						q++;
					}
				}
				int s = 0;
				int t = 0;

				while (t < 1) 
				{
					if (!leftTowers [s].activeInHierarchy) {
						leftTowers [s].transform.position = new Vector3 (posXLeft, posYMid, 0f);
						leftTowers [s].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
						leftTowers [s].SetActive (true);
						t++;
					} else if (leftTowers [s].activeInHierarchy) {
						s++;
					}
				}
					
					// if bool for freezing and poison towers are true, then these ensures that both towers are active. 

					if (pTowerActive && fTowerActive) {
                    int n1 = 0;
                    int o = 0;

                    while (o < 1) {
                        if (!freezingTowers[n1].activeInHierarchy) {
                            // Integer Random.Range excludes the max, so freezing x is -2 or -1 and
                            // poison x is 0, 1 or 2. When both spawn they never share a column.
                            freezingTowers[n1].transform.position = new Vector3(Random.Range(-2, 0), 5f, 0f);
                            freezingTowers[n1].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
                            freezingTowers[n1].SetActive(true);
                            o++;
                       	} else if (freezingTowers[n1].activeInHierarchy) {
                            n1++;
                       	}
                   	}

                    int n2 = 0;
                    int o1 = 0;

                    while (o1 < 1) {
                        if (!poisonTowers[n2].activeInHierarchy) {
                            poisonTowers[n2].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
                            poisonTowers[n2].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
                            poisonTowers[n2].SetActive(true);
                            o1++;
                        } else if (poisonTowers[n2].activeInHierarchy) {
                            n2++;
                        }
                    }
                }

                // Repeat same action if only one tower is active.

				else if (pTowerActive) {

                    int h = 0;
                    int i = 0;

                    while (i < 1) {
                        if (!poisonTowers[h].activeInHierarchy) {
                            // With a single special type, x ranges from -2 to 1 and spans both
                            // halves.
                            poisonTowers[h].transform.position = new Vector3 (Random.Range (-2, 2), 5f, 0f);
                            poisonTowers[h].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
                            poisonTowers[h].SetActive(true);
                            i++;
                        } else if (poisonTowers[h].activeInHierarchy) {
                            h++;
                        }
                    }
                } 

				else if (fTowerActive) {

                    int l = 0;
                    int l1 = 0;

                    while (l1 < 1) {
                        if (!freezingTowers[l].activeInHierarchy) {
                            freezingTowers[l].transform.position = new Vector3(Random.Range(-2, 2), 5f, 0f);
                            freezingTowers[l].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
                            freezingTowers[l].SetActive(true);
                            l1++;
                        } else if (freezingTowers[l].activeInHierarchy) {
                            l++;
                        }
                    }
                }
            }


			for (int i = 0; i < 5; i++) 
			{
				items ();
			}



			break;

		case 2: //hardest difficulty which has the most amount of towers


			numWatchTowers = Random.Range (2,4); //2 or 3 defaults and 1 or 2 special towers
			// Two regular towers give 2 specials, three give 1.
			numOfSpecials = 4 - numWatchTowers;

			//if it equals 2 then spawn 2 regular ones and 2 specials
			if (numWatchTowers == 2) 
			{

				int y2 = 0;
				int y3 = 0;

				while (y3 < 1) {
					if (!leftTowers [y2].activeInHierarchy) {
						leftTowers [y2].transform.position = new Vector3 (posXLeft, posY, 0f);
						leftTowers [y2].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
						leftTowers [y2].SetActive (true);
						y3++;
					} else if (leftTowers [y2].activeInHierarchy) {
						y2++;
					}
				}

				int m = 0;
				int k = 0;

				while (k < 1) 
				{
					if (!rightTowers [m].activeInHierarchy) {
						rightTowers [m].transform.position = new Vector3 (posXRight, posYFurther, 0f);
						rightTowers [m].transform.rotation = Quaternion.Euler (0f, 0f, 90f);
						rightTowers [m].SetActive (true);
						k++;
					} else if (rightTowers [m].activeInHierarchy) {
						m++;
					}
				}

				//Special Towers

				if (pTowerActive && fTowerActive) 
				{
					int m0 = 0;
					int l2 = 0;

					while (l2 < 1) 
					{
						if (!freezingTowers [m0].activeInHierarchy) {
							freezingTowers [m0].transform.position = new Vector3 (Random.Range (-2, 0), 5f, 0f);
							freezingTowers [m0].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
							freezingTowers [m0].SetActive (true);
							l2++;
						} else if (freezingTowers [m0].activeInHierarchy) {
							m0++;
						}
					}

					int n = 0;
					int k1 = 0;

					while (k1 < 1) 
					{
						if (!poisonTowers [n].activeInHierarchy) {
							poisonTowers [n].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
							poisonTowers [n].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
							poisonTowers [n].SetActive (true);
							k1++;
						} else if (poisonTowers [n].activeInHierarchy) {
							n++;
						}
					}

				} else if (pTowerActive) {
					int h = 0;
					int i2 = 0;

					while (i2 < 1) 
					{
						if (!poisonTowers [h].activeInHierarchy) {
							// With only poison unlocked, both specials come from the poison pool,
							// one at x -2 or -1 and one at 0 to 2. The pool holds 2, matching the
							// two spawns.
							poisonTowers [h].transform.position = new Vector3 (Random.Range (-2, 0), 5f, 0f);
							poisonTowers [h].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
							poisonTowers [h].SetActive (true);
							i2++;
						} else if (poisonTowers [h].activeInHierarchy) {
							h++;
						}
					}

					int i = 0;
					int j = 0;

					while (j < 1) 
					{
						if (!poisonTowers [i].activeInHierarchy) {
							poisonTowers [i].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
							poisonTowers [i].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
							poisonTowers [i].SetActive (true);
							j++;
						} else if (poisonTowers [i].activeInHierarchy) {
							i++;
						}
					}
				} else if (fTowerActive) {

					int l = 0;
					int l1 = 0;

					while (l1 < 1) 
					{
						if (!freezingTowers [l].activeInHierarchy) {
							freezingTowers [l].transform.position = new Vector3 (Random.Range (-2, 0), 5f, 0f);
							freezingTowers [l].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
							freezingTowers [l].SetActive (true);
							l1++;
						} else if (freezingTowers [l].activeInHierarchy) {
							l++;
						}
					}

					int m1 = 0;
					int n1 = 0;

					while (n1 < 1) 
					{
						if (!freezingTowers [m1].activeInHierarchy) {
							freezingTowers [m1].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
							freezingTowers [m1].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
							freezingTowers [m1].SetActive (true);
							n1++;
						} else if (freezingTowers [m1].activeInHierarchy) {
							m1++;
						}
					}
				}
			} else if (numWatchTowers == 3) { //spawns 3 regular towers on the left and right and the special towers
			
			int n = 0;
			int o = 0;

			while (o < 1) {
				if (!leftTowers [n].activeInHierarchy) {
					leftTowers [n].transform.position = new Vector3 (posXLeft, posY, 0f);
					leftTowers [n].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
					leftTowers [n].SetActive (true);
					o++;
				} else if (leftTowers [n].activeInHierarchy) {
					n++;
				}
			}

			int l = 0;
			int m = 0;

			while (m < 1) {
				if (!leftTowers [l].activeInHierarchy) {
					leftTowers [l].transform.position = new Vector3 (posXLeft, posYFurther, 0f);
					leftTowers [l].transform.rotation = Quaternion.Euler (0f, 0f, -90f);
					leftTowers [l].SetActive (true);
					m++;
				} else if (leftTowers [l].activeInHierarchy) {
					l++;
				}
			}

			int k = 0;
			int l1 = 0;

			while (l1 < 1) {
				if (!rightTowers [k].activeInHierarchy) {
					rightTowers [k].transform.position = new Vector3 (posXRight, posYMid, 0f);
					rightTowers [k].transform.rotation = Quaternion.Euler (0f, 0f, 90f);
					rightTowers [k].SetActive (true);
					l1++;
				} else if (rightTowers [k].activeInHierarchy) {
					k++;
				}
			}

			//same concept as above

			if (pTowerActive && fTowerActive) {
				int j = 0;
				int k1 = 0;

				while (k1 < 1) {
					if (!freezingTowers [j].activeInHierarchy) {
						freezingTowers [j].transform.position = new Vector3 (Random.Range (-2, 0), 5f, 0f);
						freezingTowers [j].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
						freezingTowers [j].SetActive (true);
						k1++;
					} else if (freezingTowers [j].activeInHierarchy) {
						j++;
					}
				}

				int h = 0;
				int i = 0;

				while (i < 1) {
					if (!poisonTowers [h].activeInHierarchy) {
						poisonTowers [h].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
						poisonTowers [h].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
						poisonTowers [h].SetActive (true);
						i++;
					} else if (poisonTowers [h].activeInHierarchy) {
						h++;
					}
				}
			} else if (pTowerActive) {
				int j = 0;
				int k2 = 0;

				while (k2 < 1) {
					if (!poisonTowers [j].activeInHierarchy) {
						poisonTowers [j].transform.position = new Vector3 (Random.Range (-2, 0), 5f, 0f);
						poisonTowers [j].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
						poisonTowers [j].SetActive (true);
						k2++;
					} else if (poisonTowers [j].activeInHierarchy) {
						j++;
					}
				}
				int h = 0;
				int i = 0;

				while (i < 1) {
					if (!poisonTowers [h].activeInHierarchy) {
						poisonTowers [h].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
						poisonTowers [h].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
						poisonTowers [h].SetActive (true);
						i++;
					} else if (poisonTowers [h].activeInHierarchy) {
						h++;
					}
				}
			} else if (fTowerActive) {
				int j = 0;
				int k2 = 0;

				while (k2 < 1) {
					if (!freezingTowers [j].activeInHierarchy) {
						freezingTowers [j].transform.position = new Vector3 (Random.Range (-2, 2), 5f, 0f);
						freezingTowers [j].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
						freezingTowers [j].SetActive (true);
						k2++;
					} else if (freezingTowers [j].activeInHierarchy) {
						j++;
					}
				}

				int h = 0;
				int i = 0;

				while (i < 1) {
					if (!freezingTowers [h].activeInHierarchy) {
						freezingTowers [h].transform.position = new Vector3 (Random.Range (0, 3), 5f, 0f);
						freezingTowers [h].transform.rotation = Quaternion.Euler (0f, 0f, 180f);
						freezingTowers [h].SetActive (true);
						i++;
					} else if (freezingTowers [h].activeInHierarchy) {
						h++;
					}
				}
			}
		}

			for (int i = 0; i < 6; i++) 
			{
				items ();
			}
			break;
		}


	}


	//spawns the spikes or coins randomly
	void items()
	{

		// Both 1 and 2 select a spike and 3 a coin, so spikes come up about twice as often as
		// coins. whichSpike is drawn even when a coin is chosen.
		coinOrSpike = Random.Range (1, 4); //spawns either coins or spikes from 1-3; 1 and 2 for spikes and 3 for coins
		whichSpike = Random.Range (1, 4); //chooses a spike eather spike a, b or c

		switch (coinOrSpike) { //checks for random spike
		case 1:
			switch (whichSpike) 
			{
			case 1:
				int t = 0;
				int u = 0;

				while (u < 1) 
				{
					if (!spikes1List [t].activeInHierarchy) {
						// Each spike type keeps its own lane: type 1 at x -2 or -1, type 2 always
						// at 0, type 3 at 1 or 2.
						spikes1List [t].transform.position = new Vector3 (Random.Range (-2, 0), Random.Range ((int)posY, (int)posYFurther), 0f);
						spikes1List [t].transform.rotation = Quaternion.identity;
						spikes1List [t].SetActive (true);
						u++;
					} else if (spikes1List [t].activeInHierarchy) {
						t++;
					}
				}
				break;
			case 2:
				int s = 0;
				int v = 0;

				while (v < 1) 
				{
					if (!spikes2List [s].activeInHierarchy) {
						spikes2List [s].transform.position = new Vector3 (Random.Range (0, 1), Random.Range ((int)posY, (int)posYFurther), 0f);
						spikes2List [s].transform.rotation = Quaternion.identity;
						spikes2List [s].SetActive (true);
						v++;
					} else if (spikes2List [s].activeInHierarchy) {
						s++;
					}
				}
				break;
			case 3:
				
				int r = 0;
				int w = 0;

				while (w < 1) 
				{
					if (!spikes3List [r].activeInHierarchy) {
						spikes3List [r].transform.position = new Vector3 (Random.Range (1, 3), Random.Range ((int)posY, (int)posYFurther), 0f);
						spikes3List [r].transform.rotation = Quaternion.identity;
						spikes3List [r].SetActive (true);
						w++;
					} else if (spikes3List [r].activeInHierarchy) {
						r++;
					}
				}
				break;
			}

			break;
		case 2:
			switch (whichSpike) 
			{
			case 1:
				int q = 0;
				int x = 0;

				while (x < 1) 
				{
					if (!spikes1List [q].activeInHierarchy) {
						spikes1List [q].transform.position = new Vector3 (Random.Range (-2, 0), Random.Range ((int)posY, (int)posYFurther), 0f);
						spikes1List [q].transform.rotation = Quaternion.identity;
						spikes1List [q].SetActive (true);
						x++;
					} else if (spikes1List [q].activeInHierarchy) {
						q++;
					}
				}
				break;
			case 2:
				int p = 0;
				int y = 0;

				while (y < 1) 
				{
					if (!spikes2List [p].activeInHierarchy) {
						spikes2List [p].transform.position = new Vector3 (Random.Range (0, 1), Random.Range ((int)posY, (int)posYFurther), 0f);
						spikes2List [p].transform.rotation = Quaternion.identity;
						spikes2List [p].SetActive (true);
						y++;
					} else if (spikes2List [p].activeInHierarchy) {
						p++;
					}
				}
				break;
			case 3:
				int o = 0;
				int z = 0;

				while (z < 1) 
				{
					if (!spikes3List [o].activeInHierarchy) {
						spikes3List [o].transform.position = new Vector3 (Random.Range (1, 3), Random.Range ((int)posY, (int)posYFurther), 0f);
						spikes3List [o].transform.rotation = Quaternion.identity;
						spikes3List [o].SetActive (true);
						z++;
					} else if (spikes3List [o].activeInHierarchy) {
						o++;
					}
				}
				break;
			}
			break;
		case 3:
			int ad = 0;
			int ad1 = 0;

			while (ad1 < 1) //spawns coins here randomly
			{
				if (!coinList [ad].activeInHierarchy) {
					// Coins may land anywhere from x -2 to 2, across all spike lanes.
					coinList [ad].transform.position = new Vector3 (Random.Range (-2, 3), Random.Range ((int)posY, (int)posYFurther), 0f);
					coinList [ad].transform.rotation = Quaternion.identity;
					coinList [ad].SetActive (true);
					ad1++;
				} else if (coinList [ad].activeInHierarchy) {
					ad++;
				}
			}
			break;
		}
	}
}
