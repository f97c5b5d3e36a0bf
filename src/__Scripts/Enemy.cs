/*
 * Drives each enemy through a finite-state machine whose nested states place it in the last grid
 * column, let it wait while raising ph on its square, step to a free neighbouring square, fire at
 * a nearby tower, die, or capture once it reaches column 0. FixedUpdate runs the current state's
 * Reason and then its Act as coroutines on every physics step, and states switch by calling
 * PerformTransition with the transitions wired in SetupFSM. The enemy's cell lives in pos and is
 * matched against the GameManager grid, whose squares hold an occupant and a ph value. Player
 * bullets lower health, and reaching zero requests the Die transition.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Enemy : MonoBehaviour {
	
	public class SpawnState : EnemyFSM.FSMState
	{
		public SpawnState()
		{
			stateID = EnemyFSM.StateID.Spawning;
		}
		
		public override void DoBeforeEntering()
		{
		}
		
		public override IEnumerator Reason(Enemy me)
		{
			yield break;
		}
		
		public override IEnumerator Act(Enemy me)
		{
			// Places the enemy in the last column at a random row; integer Random.Range excludes
			// its upper bound, so with gridsize_y 10 the row is 0 to 8.
			me.pos.x = me.gm.gridsize_x-1;
			me.pos.y = Random.Range(0,me.gm.gridsize_y-1);
			me.transform.position = me.gm.GridToWorld(me.pos.x, me.pos.y);
			me.fsm.PerformTransition(EnemyFSM.Transition.Wait);
			yield break;
		}
		
		public override void DoBeforeLeaving()
		{
		}
	}
	
	public class WaitState : EnemyFSM.FSMState
	{
		private Enemy me;
		private float timeWaited;
		private float waitFor = 2.2f;
		private float PhDropRate = 0.01f;
		private float tryShootingProbability = 0.5f;
		
		public WaitState()
		{
			stateID = EnemyFSM.StateID.Waiting;
			timeWaited = 0;
		}
		
		public WaitState(float wait)
		{
			stateID = EnemyFSM.StateID.Waiting;
			waitFor = wait;
			timeWaited = 0;
		}
		
		public WaitState(float wait, float ph)
		{
			stateID = EnemyFSM.StateID.Waiting;
			waitFor = wait;
			PhDropRate = ph;
			timeWaited = 0;
		}
		
		public void dropPh()
		{
			// Adds PhDropRate per second of waiting; inside FixedUpdate Time.deltaTime is the
			// fixed step, so at the 0.5 rate from SetupFSM a square gains 0.25 ph over a 0.5 s
			// wait.
			me.gm.gridsquares[me.pos.x,me.pos.y].ph+=PhDropRate*Time.deltaTime;
		}
		
		public override void DoBeforeEntering()
		{
			timeWaited = 0;
		}
		
		public override IEnumerator Reason(Enemy me)
		{
			// Stored here because Reason is started before Act on each step, so dropPh in Act
			// already has the enemy.
			this.me =me;
			// Reaching column 0 is checked before the timer, so capture wins over shooting or
			// moving.
			if(me.pos.x == 0)
			{
				me.fsm.PerformTransition(EnemyFSM.Transition.Capture);
				yield break;
			}
			if(timeWaited >= waitFor)
			{
				// Once the wait is over, shooting and moving are equally likely at probability
				// 0.5.
				if(Random.Range(0f,1f) < tryShootingProbability)
				{
					me.fsm.PerformTransition(EnemyFSM.Transition.Shoot);
				}
				else
				{
					me.fsm.PerformTransition(EnemyFSM.Transition.Move);
				}
			}
			yield break;
		}
		
		public override IEnumerator Act(Enemy me)
		{
			timeWaited+=Time.deltaTime;
			dropPh();
			yield break;
		}
		
		public override void DoBeforeLeaving()
		{
			
		}
	}
	
	public class MovingState : EnemyFSM.FSMState
	{
		private GridSq target;
		private Enemy me;
		/// <summary>
		/// Act is restarted every physics step, so this flag keeps a single move tween per visit to
		/// the state.
		/// </summary>
		private bool moving;
		/// <summary>
		/// Used as the LeanTween duration in seconds and as the pause before returning to Waiting.
		/// </summary>
		private float tweenSpeed = 2.0f;
		private float forwardProb = 0.9f;
		private float offpathFactor = 0.2f;
		
		public MovingState()
		{
			stateID = EnemyFSM.StateID.Moving;
			target = null;
			moving = false;
		}
		
		public MovingState(float spd)
		{
			stateID = EnemyFSM.StateID.Moving;
			tweenSpeed = spd;
			target = null;
			moving = false;
		}
		
		public void tweenTo(int x, int y, float tweenSpeed)
		{
			// The grid position changes at once, before the tween ends, so neighbour and capture
			// checks already use the destination.
			me.pos.x = x;
			me.pos.y = y;
			Vector3 worldPos = me.gm.GridToWorld(x,y);
			LeanTween.move(me.gameObject, new Vector3(worldPos.x,worldPos.y,me.transform.position.z), tweenSpeed);
		}
		
		public override void DoBeforeEntering()
		{
			target = null;
			moving = false;
		}
		
		public override IEnumerator Reason(Enemy me)
		{
			this.me = me;
			
			// A target is picked once per visit; DoBeforeEntering clears it so the next visit
			// chooses again.
			if(target == null)
			{
				//pick a target
				//pick 1 of 3 squares forward
				List<GridSq> options = me.getUnoccupiedNeighbors();
				
				//prune 2nd and 3rd
				for(int rr = 0; rr<options.Count-1;rr++)
				{
					//if this square is one forward, w.h.p remove it
					if(options[rr].x > me.pos.x && Random.Range(0f,1f) < forwardProb)
					{
						// Squares with a larger x than the enemy's, away from column 0, are
						// dropped with probability forwardProb (0.9); the loop bound stops before
						// the last entry, so that one is always kept.
						options.RemoveAt(rr);
					}	
				}
				
				//pick
				if(options.Count > 0)
				{
					target = options[Random.Range(0,options.Count)];
				}
				else//no where to go
				{
					me.fsm.PerformTransition(EnemyFSM.Transition.Shoot);
				}
				
				
				//reevaluate: choose the one with the largest ph rel to x sq
				
				//by ph
				var sortedByPh = (from sq in options orderby sq.ph descending select sq).ToList ();
				//then by x
				var sortedByX = (from sq in sortedByPh orderby sq.x select sq).ToList ();
				
				// Both LINQ sorts are stable, so sortedByX[0] is the lowest-x option with ties
				// going to higher ph. It replaces the random pick with probability ph minus
				// offpathFactor: ph 0.5 gives 0.3, and ph 0.2 or less never replaces it.
				if(sortedByX.Count > 0 && Random.value < sortedByX[0].ph-offpathFactor)
				{
					target = sortedByX[0];
				}				
			}
			
			yield break;
		}
		
		public override IEnumerator Act(Enemy me)
		{
			if(moving==false && target != null)
			{
				moving = true;
				// The destination is claimed and the old square freed before the tween starts, so
				// other enemies treat the destination as taken during the move.
				target.occupant = me.gameObject;
				me.gm.gridsquares[me.pos.x,me.pos.y].occupant=null;
				tweenTo(target.x,target.y, tweenSpeed);
				// Stays in Moving for the tween's length, 0.2 s with the value from SetupFSM.
				yield return new WaitForSeconds(tweenSpeed);
				me.fsm.PerformTransition(EnemyFSM.Transition.Wait);
			}
			yield break;
		}
		
		
		public override void DoBeforeLeaving()
		{
			
		}
	}
	
	public class ShootingState : EnemyFSM.FSMState
	{
		/// <summary>
		/// Act is restarted every physics step, so this flag stops new shots while a shot's waits
		/// are still running.
		/// </summary>
		private bool firing;
		private float fireRate;
		private float range;
		private float bulletPower;
		
		public ShootingState()
		{
			stateID = EnemyFSM.StateID.Shooting;
			fireRate = 2.0f;
			range = 1.1f;
			bulletPower = 35f;
		}
		
		public override void DoBeforeEntering()
		{
			firing = false;
		}
		
		public override IEnumerator Reason(Enemy me)
		{
			yield break;
		}
		
		public override IEnumerator Act(Enemy me)
		{
			//fire, take a break, then go to move->wait
			if(firing)
			{
				yield break;
			}
			firing = true;
			//find a target within range
			GameObject target = new GameObject();
			foreach(GameObject tower in GameObject.FindGameObjectsWithTag("Tower"))
			{
				float dist = Vector3.Distance(me.transform.position,tower.transform.position);
				// Range is in world units: with gridSpacing 1, orthogonally adjacent towers are 1
				// away and diagonal ones about 1.41, so only the former are in range.
				if(dist < range)
				{
					Destroy(target);
					target = tower;
					break;
				}
				else if(target != tower)
				{
					Destroy(target);
				}
			}
			if(target == null)
			{
				firing = false;
				me.fsm.PerformTransition(EnemyFSM.Transition.Wait);
				yield break;
			}
			Tower towerT = target.GetComponent<Tower>();
			if(towerT == null) //this is a failsafe against a bug where it targets something like the background grid
			{
				firing = false;
				me.fsm.PerformTransition(EnemyFSM.Transition.Wait);
				yield break;
			}
			// The bullet is a copy of enemyBullet at the enemy's position, parented to the enemy
			// and given bulletPower as its damage.
			GameObject bullet = Instantiate (me.enemyBullet, me.transform.position,Quaternion.identity) as GameObject;
			bullet.SetActive(true);
			bullet.transform.parent = me.transform;
			bullet.GetComponent<Bullet>().power = bulletPower;
			
			me.gm.sm.Play("lightlaunch");
			// The 0.4 s tween finishes inside the first 0.45 s wait, and the two waits together
			// last fireRate, 2 s, before returning to Waiting.
			LeanTween.move(bullet, new Vector2(towerT.transform.position.x,towerT.transform.position.y), 0.4f);
			yield return new WaitForSeconds(0.45f);
			yield return new WaitForSeconds(fireRate-0.45f);
			firing = false;
			//and go back to moving
			me.fsm.PerformTransition(EnemyFSM.Transition.Wait);
		}
		
		public override void DoBeforeLeaving()
		{
		}
	}
	
	public class DyingState : EnemyFSM.FSMState
	{
		private float PhFadeOnDie = 0.5f;
		
		public DyingState()
		{
			stateID = EnemyFSM.StateID.Dying;
		}
		
		public DyingState(float phfade)
		{
			stateID = EnemyFSM.StateID.Dying;
			PhFadeOnDie = phfade;
		}
		
		public override void DoBeforeEntering()
		{
		}
		
		public override IEnumerator Reason(Enemy me)
		{
			yield break;
		}
		
		public override IEnumerator Act(Enemy me)
		{
			//fade scent trail and die
			me.gm.gridsquares[me.pos.x,me.pos.y].ph-=PhFadeOnDie;
			// Detaching the particles from the enemy lets them outlive the Destroy below.
			me.dieParticles.SetActive(true);
			me.dieParticles.transform.parent = null;
			// The reward and kill count are credited in Act; this state registers no outgoing
			// transitions.
			me.gm.money+=me.enemyValue;
			me.gm.kills++;
			me.gm.sm.Play("explosion1");
			Destroy (me.gameObject);
			yield break;
		}
		
		public override void DoBeforeLeaving()
		{
		}
	}
	
	public class CapturingState : EnemyFSM.FSMState
	{
		public CapturingState()
		{
			stateID = EnemyFSM.StateID.Capturing;
		}
		
		public override void DoBeforeEntering()
		{
		}
		
		public override IEnumerator Reason(Enemy me)
		{
			yield break;
		}
		
		public override IEnumerator Act(Enemy me)
		{
			if(me.pos.x == 0)
			{
				// Goes through the GameManager lives setter, which flashes the camera and may end
				// the game.
				me.gm.lives--;
				Destroy (me.gameObject);
			}
			yield break;
		}
		
		public override void DoBeforeLeaving()
		{
		}
	}
	
	
	
	
	/// <summary>
	/// Created in Start by SetupFSM; FixedUpdate drives its CurrentState.
	/// </summary>
	public EnemyFSM.FSMEnemy fsm;
	private GameManager gm;
	public GameObject dieParticles;
	public GameObject enemyBullet;
	public int enemyValue = 1;
	public GridPos pos = new GridPos();
	
	private float _health = 100;
	/// <summary>
	/// Setting 0 or below requests Die, which SetupFSM registers only on the waiting, moving and
	/// shooting states.
	/// </summary>
	public float health
	{
		get
		{
			return _health;
		}
		set
		{
			_health = value;
			if(_health <= 0)
			{
				fsm.PerformTransition(EnemyFSM.Transition.Die);
			}
		}
	}
	
	/******************
	 ** 
	 ** INIT STUFF
	 ** 
	 ******************/
	
	
	//Setup the FSM.  
	private void SetupFSM()
	{
		//first create all the states
		var spawnState = new SpawnState();
		// Waits last 0.5 s with ph rate 0.5, moves take 0.2 s, and death removes 0.6 ph.
		var waitState = new WaitState(0.5f,0.5f);
		var movestate = new MovingState(0.2f);
		var shootstate = new ShootingState();
		var diestate = new DyingState(0.6f);
		var capturestate = new CapturingState();
		
		//then init all the transitions
		spawnState.AddTransition(EnemyFSM.Transition.Wait, EnemyFSM.StateID.Waiting);
		
		
		waitState.AddTransition(EnemyFSM.Transition.Move, EnemyFSM.StateID.Moving);
		waitState.AddTransition(EnemyFSM.Transition.Shoot, EnemyFSM.StateID.Shooting);
		waitState.AddTransition(EnemyFSM.Transition.Die, EnemyFSM.StateID.Dying);
		waitState.AddTransition(EnemyFSM.Transition.Capture, EnemyFSM.StateID.Capturing);
		
		
		movestate.AddTransition(EnemyFSM.Transition.Wait, EnemyFSM.StateID.Waiting);
		movestate.AddTransition(EnemyFSM.Transition.Die, EnemyFSM.StateID.Dying);
		movestate.AddTransition(EnemyFSM.Transition.Shoot, EnemyFSM.StateID.Shooting);
		
		
		shootstate.AddTransition(EnemyFSM.Transition.Wait, EnemyFSM.StateID.Waiting);
		shootstate.AddTransition(EnemyFSM.Transition.Die, EnemyFSM.StateID.Dying);
		shootstate.AddTransition(EnemyFSM.Transition.Move, EnemyFSM.StateID.Moving);
		
		//finally - add all the states to the fsm
		fsm = new EnemyFSM.FSMEnemy();
		fsm.AddState(spawnState);
		fsm.AddState(waitState);
		fsm.AddState(movestate);
		fsm.AddState(shootstate);
		fsm.AddState(diestate);
		fsm.AddState(capturestate);
	}
	
	void Awake () {
		gm = FindObjectOfType (typeof(GameManager)) as GameManager;
		// Hidden until DyingState enables and detaches it.
		dieParticles.SetActive(false);
	}
	
	void Start () {
		SetupFSM();
	}
	
	void Update () {
	
	}
	
	public void FixedUpdate()
	{
		// Reason runs up to its first yield before Act is started, and CurrentState is read again
		// for Act, so a transition made in Reason decides which Act runs.
		StartCoroutine(fsm.CurrentState.Reason(this));
		StartCoroutine(fsm.CurrentState.Act(this));
	}



	void OnTriggerEnter (Collider c) {
		if(c.CompareTag("PlayerBullet")) {
			Bullet bullet = c.GetComponent<Bullet>();
			// Uses the health setter, so lethal damage triggers the Die transition.
			health-=bullet.power;
			bullet.KillBulletIfItIsSupposedToDie();
		}
	}
	
	public GridSq[] getNeighbors(int x, int y)
	{
		//clockwise match order, NW first going across
		GridSq[] neighbors = new GridSq[8];
		// Fills eight slots row by row, y+1 down to y-1 and x-1 to x+1, skipping the centre;
		// off-grid slots are null. At (0,0) only slot 1 (0,1), slot 2 (1,1) and slot 4 (1,0) are
		// filled.
		int sqCount = 0;
		for(int yt = y+1; yt >= y-1; yt--)
		{
			for(int xt = x-1; xt <= x+1; xt++)
			{
				if(xt == x && yt == y)
				{
					//skip my self
				}
				else
				{
					if(xt < 0 || xt > gm.gridsize_x-1 || yt < 0 || yt > gm.gridsize_y-1)
					{
						neighbors[sqCount] = null;
					}
					else
					{
						neighbors[sqCount] = gm.gridsquares[xt,yt];
					}
					sqCount++;
				}
			}
		}
		return neighbors;
	}

	public GridSq[] getNeighbors()
	{
		return getNeighbors(pos.x, pos.y);
	}
	
	public List<GridSq> getUnoccupiedNeighbors()
	{
		List<GridSq> neighbors = new List<GridSq>();
		foreach(GridSq sq in getNeighbors())
		{
			// Drops off-grid null slots and squares with any occupant, keeping the neighbour
			// order.
			if(sq != null && sq.occupant == null)
			{
				neighbors.Add(sq);
			}
		}
		return neighbors;
	}

}
