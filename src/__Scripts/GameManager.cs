/*
 * Runs the match: Awake builds the GridSq grid and fits the main camera to it, Start schedules
 * repeated enemy spawns, and Update shortens the spawn interval over time and turns mouse clicks
 * into buying or removing towers. The gridsquares array, money, lives and the sound manager are
 * shared with enemies and towers, which read and change them directly. Losing a life flashes the
 * camera, and reaching zero lives ends the game once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	public GameObject gridSquare, enemy, tower;
	public int money;
	public GridSq[,] gridsquares; 
	public float enemySpawnRate, secondsAlive;
	public int kills;
	private float wavetimer;
	public float difficultyIncreasesEvery;
	public bool gameover;
	public Dictionary<Tower.Type,int> towerCosts;
	private Camera cam;
	private Color backgroundColor;
	public SoundManager sm;
	public Toolbar toolbar;
	
	//should allow us to cross between grid units when placing enemies and towers
	public float gridSpacing = 1.0f;
	
	//lets you offset the whole thing in case a menu gets displayed down there
	public Vector2 gridOffset = new Vector2(0.0f,0.0f);
	
	//size of the grid
	public int gridsize_x = 10;
	public int gridsize_y = 10;
	
	private int _lives;
	
	private float PhFadeRate = 0.025f;
	
	public int lives
	{
		get
		{
			return _lives;
		}
		set
		{
			// Only a decrease flashes the camera and, before game over, plays a sound;
			// SetupGameParameters raises lives from 0 to 10 before sm and the background colour
			// are set, so that first assignment skips this branch.
			if(value < _lives)
			{
				StartCoroutine(flashCam());
				//play ouch sound
				if(!gameover)
				{
					sm.Play("psynalog");
				}
			}
			_lives = value;
			// YouAreDead checks gameover itself, so further losses below zero have no extra
			// effect.
			if(_lives <= 0)
			{
				YouAreDead();
			}
		}
	}

	void SetupGameParameters()
	{
		// Allocated here and filled later by GenerateGrid, which Awake calls after this.
		gridsquares = new GridSq[gridsize_x,gridsize_y];
		money = 45;
		enemySpawnRate = 3;
		difficultyIncreasesEvery = 20;
		lives = 10;
		secondsAlive = 0;
		kills = 0;
		wavetimer = 0;
		gameover = false;
	}
	
	void SetupTowerCosts()
	{
		towerCosts = new Dictionary<Tower.Type, int>();
		towerCosts[Tower.Type.Boomer] = 7;
		towerCosts[Tower.Type.Shooter] = 12;
	}
	
	void Awake()
	{
		SetupGameParameters();
		SetupTowerCosts();
		sm = FindObjectOfType (typeof(SoundManager)) as SoundManager;
		cam = Camera.main.GetComponent<Camera>();
		backgroundColor = cam.backgroundColor;
		GenerateGrid();
		// Half the grid height plus one unit of margin: 10 rows at spacing 1 give size 6, with the
		// camera centred at (4.5, 4.5).
		Camera.main.orthographicSize = 0.5f*gridsize_y*gridSpacing + 1;
		Camera.main.transform.position = new Vector3(0.5f*(gridsize_x-1)*gridSpacing,0.5f*(gridsize_y-1)*gridSpacing,-10);
	}

	void Start () {
		// First spawn after 1 s, then one every enemySpawnRate (3) seconds.
		InvokeRepeating("SpawnEnemy",1,enemySpawnRate);
	}
	
	void Update () {
		secondsAlive+=Time.deltaTime;
		wavetimer+=Time.deltaTime;
		// Every difficultyIncreasesEvery (20) s the interval drops by 0.2 to a floor of 0.2: 3
		// becomes 2.8 after 20 s and reaches the floor after 14 steps, about 280 s. CancelInvoke
		// stops all Invokes on this component before rescheduling with no delay.
		if(wavetimer>=difficultyIncreasesEvery)
		{
			CancelInvoke();
			enemySpawnRate-=0.2f;
			enemySpawnRate = Mathf.Clamp(enemySpawnRate,0.2f,100);
			InvokeRepeating("SpawnEnemy",0,enemySpawnRate);
			wavetimer = 0;
		}
		
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		//mouse clicks
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);  
		RaycastHit hit;
		Vector3 pos = ray.origin;
		pos[2] = 0;
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray,out hit, Mathf.Infinity)) {
				if(hit.transform.CompareTag("GridSq"))
				{
					GridSq gridsq = hit.transform.GetComponent<GridSq>();
					//and there is no tower there already
					if(gridsq.locked==true
						|| gridsq.occupant != null
						|| gridsq.x == 0
						|| gridsq.x == gridsize_x-1
						|| money < toolbar.towerCost)
					{
						// Rejects locked or occupied squares, the first and last columns, and
						// towers the player cannot afford.
						sm.Play("buzzbuzz");
					}
					else if(gridsq.occupant == null
						&& gridsq.locked==false
						&& money >= toolbar.towerCost)
					{
						//take my money
						money -= toolbar.towerCost;
						//create a new tower
						var gobTower = Instantiate (tower, gridsq.transform.position, Quaternion.identity) as GameObject;
						//register me
						gridsq.occupant = gobTower;
						Tower towerComponent = gobTower.GetComponent<Tower>();
						// The tower keeps its grid cell so a right-click can clear the matching
						// square.
						towerComponent.pos = new GridPos(gridsq.x,gridsq.y);
						towerComponent.towerType = toolbar.selectedTowerType;
					}
				}
			}
		}
		
		if(Input.GetMouseButtonDown(1) && Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.transform.CompareTag("Tower"))
		{
			//delete the tower
			Tower t = hit.transform.GetComponent<Tower>();
			//remove it from the grid
			gridsquares[t.pos.x,t.pos.y].occupant = null;
			//refund the tower
			t.Refund();
		}
	}
	
	public void SpawnEnemy()
	{
		Instantiate(enemy, new Vector3(-1000,-1000,0), Quaternion.identity);
	}
	
	private void GenerateGrid()
	{
		var grid = new GameObject();
		grid.name = "GridBackground";
		
		for(int x = 0; x < gridsize_x; x++)
		{
			for(int y = 0; y < gridsize_y; y++)
			{
				var gameobj = Instantiate(gridSquare, GridToWorld(x,y), Quaternion.identity) as GameObject;
				gameobj.name = "GridSq_"+x+"-"+y;
				gameobj.transform.parent = grid.transform;
				gridsquares[x,y] = gameobj.GetComponent<GridSq>();
				gridsquares[x,y].x = x;
				gridsquares[x,y].y = y;
				
				gridsquares[x,y].PhFadeRate = PhFadeRate;
			}
		}
		
		// The endzone covers column 0 and the spawnzone x = gridsize_x - gridSpacing (9 with
		// defaults), both centred vertically at z = 1 behind the squares.
		var endzone = Instantiate(gridSquare,
							new Vector3(gridOffset.x,-0.5f+gridOffset.y+gridSpacing*gridsize_y/2,1),
							Quaternion.identity) as GameObject;
		endzone.name = "1Endzone";
		// Integer division: 10 rows give a vertical scale of 5.
		endzone.transform.localScale = new Vector3(0.5f,gridsize_y/2,1);
		endzone.renderer.material.color = new Color(0.0f,0.3254902f, 0.3254902f,0.2509804f);
		endzone.transform.parent = grid.transform;
		var spawnzone = Instantiate(gridSquare,
							new Vector3(gridOffset.x+gridsize_x-gridSpacing,-0.5f+gridOffset.y+gridSpacing*gridsize_y/2,1),
							Quaternion.identity) as GameObject;
		spawnzone.name = "1Spawnzone";
		spawnzone.transform.localScale = new Vector3(0.5f,gridsize_y/2,1);
		spawnzone.renderer.material.color = new Color(0.3254902f,0.0f,0.3254902f,0.2509804f);
		spawnzone.transform.parent = grid.transform;
		
		
	}
	
	//this converts grid coords to world units -- only works for this orthographic camera.
	public Vector3 GridToWorld(int x, int y)
	{
		// Linear mapping: with spacing 1 and no offset, cell (3, 2) becomes (3, 2, 0).
		Vector3 worldPos = new Vector3((gridOffset.x)+(x*gridSpacing),(gridOffset.y)+(y*gridSpacing),0);
		return worldPos;
	}
	
	public void YouAreDead()
	{
		if(!gameover) {
			Debug.Log ("You are dead.");
			gameover = true;
			// destroy all towers
			foreach(GameObject tower in GameObject.FindGameObjectsWithTag("Tower"))
			{
				// DontRequireReceiver lets towers without a Die method be skipped without an
				// error.
				tower.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
			}
			// show game over
			GameObject.Find("HUD").SendMessage("showGameOver");
		}
	}
	
	public IEnumerator flashCam()
	{
	    Camera cam = Camera.main.GetComponent<Camera>();
	    // Alternates red and the saved background on successive frames, ending on the saved
	    // colour.
	    cam.backgroundColor = new Color(1,0,0,0);
	    yield return null;
	    cam.backgroundColor = backgroundColor;
	    yield return null;
	    cam.backgroundColor = new Color(1,0,0,0);
	    yield return null;
	    cam.backgroundColor = backgroundColor;
	    yield return null;
	    cam.backgroundColor = backgroundColor;
	}
}
