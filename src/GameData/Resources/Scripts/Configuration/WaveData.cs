/*
 * Builds the full wave schedule in code: one call clears the shared list and appends twenty Wave
 * objects, ids 0 through 19 in order, so a wave's id equals its list index. Each wave gets spawn
 * speeds, probabilities and a list of WaveEvent entries. Every event is built without an explicit
 * target, so each constructor looks up the GameManager object, and getWaves must run while that
 * object exists in the scene; otherwise the lookup returns null and constructing the event throws.
 * After filling a wave's events it sorts them by time through WaveEvent.CompareTo, giving callers
 * an ascending timeline.
 */
using UnityEngine;
using System.Collections.Generic; 

/// <summary>
/// All members are static, so callers use WaveConfig.getWaves without an instance.
/// </summary>
public class WaveConfig{
	/// <summary>
	/// Shared by every caller; each getWaves call empties and refills this same instance, so a list
	/// obtained earlier sees the rebuilt waves and any edits made to it are lost.
	/// </summary>
	public static List<Wave> waves = new List<Wave> ();



	/// <summary>
	/// Returns the static list itself, not a copy; two calls give the same reference, holding newly
	/// built Wave and WaveEvent objects.
	/// </summary>
	public static List<Wave> getWaves(){
		// Clearing first keeps repeated calls from appending a second set of twenty waves, which
		// would break the id-equals-index layout.
		waves.Clear ();
		
		// Each wave is a new object, so nothing carries over between waves; any field not assigned
		// keeps the Wave class's own default.
		Wave waveZero = new Wave ();
		waveZero.id = 0;

		// Every wave here uses time 20, and every event time in this method stays below 20, the
		// latest being 19.
		waveZero.speed = 30.0f;
		waveZero.time = 20.0f;

		waveZero.enemyProb = 0.5f;
		waveZero.enemyFormationProb = 0f;
		// Vector2 pair, x then y; every pair in this method keeps x below y, widening from 2 to 4
		// here to 8 to 10 in the last wave.
		waveZero.enemySpeedRange = new Vector2 (2.0f, 4.0f);
		
		// All per-axis move chances in this method lie between 0 and 1; wave zero sets all three
		// to 0.
		waveZero.enemyXMoveProb = 0.0f;
		waveZero.enemyYMoveProb = 0.0f;
		waveZero.enemyZMoveProb = 0.0f;
		
		// barrierProb is 0 only in wave zero; later waves use values from 0.1 to 0.2.
		waveZero.barrierProb = 0.0f;
		
		// The door argument is one comma-joined string; SendMessage passes it whole, so any
		// splitting is left to the receiving spawnDoor method.
		waveZero.events.Add (new WaveEvent("spawnDoor", "Horizontal,3", 4f));
		
		// The left and right blue barriers share time 18 and are two separate events, each sending
		// its own message.
		waveZero.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveZero.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		// Sorts by ascending time through WaveEvent.CompareTo: here the door at 4 comes before the
		// two barriers at 18. List.Sort is not stable, so events with equal times, such as these
		// two barriers, may swap places.
		waveZero.events.Sort ();
		waves.Add (waveZero);








		// Wave one drops the door and adds formations at 5 and 15; the two-argument constructor
		// leaves their parameters unset, so they are sent with no argument.
		Wave waveOne = new Wave ();
		waveOne.id = 1;
		
		waveOne.speed = 35.0f;
		waveOne.time = 20.0f;
		
		waveOne.enemyProb = 0.5f;
		waveOne.enemyFormationProb = 0f;
		waveOne.enemySpeedRange = new Vector2 (2.0f, 4.5f);
		
		// Side-axis move chances first become nonzero here, 0.05 on x and y, with z still 0.
		waveOne.enemyXMoveProb = 0.05f;
		waveOne.enemyYMoveProb = 0.05f;
		waveOne.enemyZMoveProb = 0.0f;
		
		waveOne.barrierProb = 0.1f;
		
		waveOne.events.Add (new WaveEvent("spawnEnemyFormation", 5.0f));
		waveOne.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveOne.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveOne.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveOne.events.Sort ();
		waves.Add (waveOne);







		// Same event layout as wave one; only speed 40, a speed range of 2 to 5 and x and y
		// chances of 0.10 change.
		Wave waveTwo = new Wave ();
		waveTwo.id = 2;
		
		waveTwo.speed = 40.0f;
		waveTwo.time = 20.0f;
		
		waveTwo.enemyProb = 0.5f;
		waveTwo.enemyFormationProb = 0f;
		waveTwo.enemySpeedRange = new Vector2 (2.0f, 5.0f);
		
		waveTwo.enemyXMoveProb = 0.10f;
		waveTwo.enemyYMoveProb = 0.10f;
		waveTwo.enemyZMoveProb = 0.0f;
		
		waveTwo.barrierProb = 0.1f;
		
		waveTwo.events.Add (new WaveEvent("spawnEnemyFormation", 5.0f));
		waveTwo.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveTwo.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveTwo.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveTwo.events.Sort ();
		waves.Add (waveTwo);




		// Wave three keeps speed 40 but raises the speed range to 4 to 7 and gives z movement its
		// first nonzero chance, 0.1.
		Wave waveThree = new Wave ();
		waveThree.id = 3;
		
		waveThree.speed = 40.0f;
		waveThree.time = 20.0f;
		
		waveThree.enemyProb = 0.5f;
		waveThree.enemyFormationProb = 0f;
		waveThree.enemySpeedRange = new Vector2 (4.0f, 7.0f);
		
		waveThree.enemyXMoveProb = 0.5f;
		waveThree.enemyYMoveProb = 0.5f;
		waveThree.enemyZMoveProb = 0.1f;
		
		waveThree.barrierProb = 0.15f;
		
		// The door at 1 is this wave's earliest event, so it sorts to the front.
		waveThree.events.Add (new WaveEvent("spawnDoor", "Horizontal,2", 1f));
		
		waveThree.events.Add (new WaveEvent("spawnEnemyFormation", 5.0f));
		waveThree.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveThree.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveThree.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveThree.events.Sort ();
		waves.Add (waveThree);



		// Wave four is the first with a nonzero enemyFormationProb, 0.1, while enemyProb falls
		// from 0.5 to 0.3.
		Wave waveFour = new Wave ();
		waveFour.id = 4;
		
		waveFour.speed = 40.0f;
		waveFour.time = 20.0f;
		
		waveFour.enemyProb = 0.3f;
		waveFour.enemyFormationProb = 0.1f;
		waveFour.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveFour.enemyXMoveProb = 0.5f;
		waveFour.enemyYMoveProb = 0.5f;
		waveFour.enemyZMoveProb = 0.5f;
		
		waveFour.barrierProb = 0.2f;
		
		// Four single barriers at 2, 3, 4 and 4.9 all precede the first formation at 5; they are
		// added in time order already, so sorting keeps them in place.
		waveFour.events.Add (new WaveEvent("spawnBarrierType", "top", 2f));
		waveFour.events.Add (new WaveEvent("spawnBarrierType", "left", 3f));
		waveFour.events.Add (new WaveEvent("spawnBarrierType", "bottom", 4f));
		waveFour.events.Add (new WaveEvent("spawnBarrierType", "right", 4.9f));
		
		waveFour.events.Add (new WaveEvent("spawnEnemyFormation", 5.0f));
		waveFour.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveFour.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveFour.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveFour.events.Sort ();
		waves.Add (waveFour);


		// Wave five swaps in big top and right barriers, moves the right one from 4.9 to 6.9 and
		// delays the first formation from 5 to 8.
		Wave waveFive = new Wave ();
		waveFive.id = 5;
		
		waveFive.speed = 40.0f;
		waveFive.time = 20.0f;
		
		waveFive.enemyProb = 0.4f;
		waveFive.enemyFormationProb = 0.1f;
		waveFive.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveFive.enemyXMoveProb = 0.5f;
		waveFive.enemyYMoveProb = 0.5f;
		waveFive.enemyZMoveProb = 0.5f;
		
		waveFive.barrierProb = 0.2f;
		
		waveFive.events.Add (new WaveEvent("spawnBarrierType", "top_big", 2f));
		waveFive.events.Add (new WaveEvent("spawnBarrierType", "left", 3f));
		waveFive.events.Add (new WaveEvent("spawnBarrierType", "bottom", 4f));
		waveFive.events.Add (new WaveEvent("spawnBarrierType", "right_big", 6.9f));
		
		waveFive.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		waveFive.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveFive.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveFive.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveFive.events.Sort ();
		waves.Add (waveFive);


		// Wave six returns to a door plus two formations; its door at 0.5 is the earliest event
		// time in the whole schedule.
		Wave waveSix = new Wave ();
		waveSix.id = 6;
		
		waveSix.speed = 40.0f;
		waveSix.time = 20.0f;
		
		waveSix.enemyProb = 0.5f;
		waveSix.enemyFormationProb = 0.05f;
		waveSix.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveSix.enemyXMoveProb = 0.5f;
		waveSix.enemyYMoveProb = 0.5f;
		waveSix.enemyZMoveProb = 0.5f;
		
		waveSix.barrierProb = 0.2f;
		
		waveSix.events.Add (new WaveEvent("spawnDoor", "Vertical,3", 0.5f));
		
		waveSix.events.Add (new WaveEvent("spawnEnemyFormation", 5.0f));
		waveSix.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveSix.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveSix.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveSix.events.Sort ();
		waves.Add (waveSix);

		
		Wave waveSeven = new Wave ();
		waveSeven.id = 7;
		
		waveSeven.speed = 40.0f;
		waveSeven.time = 20.0f;
		
		waveSeven.enemyProb = 0.4f;
		waveSeven.enemyFormationProb = 0.1f;
		waveSeven.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveSeven.enemyXMoveProb = 0.5f;
		waveSeven.enemyYMoveProb = 0.5f;
		waveSeven.enemyZMoveProb = 0.5f;
		
		waveSeven.barrierProb = 0.15f;
		
		// powerupDropProb is first assigned here, at 0.4; waves zero to six never set it and keep
		// the Wave class's default.
		waveSeven.powerupDropProb = 0.4f;
		
		waveSeven.events.Add (new WaveEvent("spawnBarrierType", "top_big", 2f));
		waveSeven.events.Add (new WaveEvent("spawnBarrierType", "left", 3f));
		waveSeven.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 4f));
		waveSeven.events.Add (new WaveEvent("spawnBarrierType", "right", 6.9f));
		
		waveSeven.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		waveSeven.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveSeven.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveSeven.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveSeven.events.Sort ();
		waves.Add (waveSeven);


		Wave waveEight = new Wave ();
		waveEight.id = 8;
		
		waveEight.speed = 40.0f;
		waveEight.time = 20.0f;
		
		waveEight.enemyProb = 0.5f;
		waveEight.enemyFormationProb = 0.1f;
		waveEight.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveEight.enemyXMoveProb = 0.5f;
		waveEight.enemyYMoveProb = 0.5f;
		waveEight.enemyZMoveProb = 0.5f;
		
		waveEight.barrierProb = 0.1f;
		
		waveEight.powerupDropProb = 0.4f;
		
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "top_big", 2f));
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "left_big", 3f));
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "bottom", 4f));
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "right", 6.9f));
		
		waveEight.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		// Wave eight is the first to schedule the same barrier type twice: top_big at 2 and again
		// at 9, between the formations at 8 and 15.
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "top_big", 9f));
		waveEight.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveEight.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveEight.events.Sort ();
		waves.Add (waveEight);



		Wave waveNine = new Wave ();
		waveNine.id = 9;
		
		waveNine.speed = 40.0f;
		waveNine.time = 20.0f;
		
		waveNine.enemyProb = 0.5f;
		waveNine.enemyFormationProb = 0.1f;
		waveNine.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		// Wave nine sets y movement to 1 with x and z at 0, unlike the 0.5 on every axis in waves
		// eight and ten.
		waveNine.enemyXMoveProb = 0f;
		waveNine.enemyYMoveProb = 1f;
		waveNine.enemyZMoveProb = 0f;
		
		waveNine.barrierProb = 0.1f;
		
		waveNine.powerupDropProb = 0.4f;
		
		waveNine.events.Add (new WaveEvent("spawnBarrierType", "top", 2f));
		waveNine.events.Add (new WaveEvent("spawnBarrierType", "left_big", 3f));
		waveNine.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 4f));
		waveNine.events.Add (new WaveEvent("spawnBarrierType", "right", 6.9f));
		
		waveNine.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		// The door at 11 sits between the formations at 8 and 15 and is the latest door time so
		// far.
		waveNine.events.Add (new WaveEvent("spawnDoor", "Horizontal,3", 11f));
		waveNine.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveNine.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveNine.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveNine.events.Sort ();
		waves.Add (waveNine);


		Wave waveTen = new Wave ();
		waveTen.id = 10;
		
		waveTen.speed = 40.0f;
		waveTen.time = 20.0f;
		
		waveTen.enemyProb = 0.5f;
		waveTen.enemyFormationProb = 0.1f;
		waveTen.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveTen.enemyXMoveProb = 0.5f;
		waveTen.enemyYMoveProb = 0.5f;
		waveTen.enemyZMoveProb = 0.5f;
		
		waveTen.barrierProb = 0.1f;
		
		// Drop chance doubles to 0.8, and this is the first wave to set powerupHullProb, here 1;
		// wave fifteen is the only other wave that sets it.
		waveTen.powerupDropProb = 0.8f;
		
		waveTen.powerupHullProb = 1f;
		
		// Ten barrier events, from 2 to 18, give this wave more barriers than any other.
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "top", 2f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "bottom", 3f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "top_big", 6f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 7f));
		
		waveTen.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		// right and left_big share time 13, so their relative order after the unstable sort is not
		// fixed.
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "right", 13f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "left_big", 13f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 15f));
		waveTen.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "top_big", 17f));
		
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveTen.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveTen.events.Sort ();
		waves.Add (waveTen);




		Wave waveEleven = new Wave ();
		waveEleven.id = 11;
		
		// Speed here is 20, below the 40 of wave ten and the 45 of wave twelve.
		waveEleven.speed = 20.0f;
		waveEleven.time = 20.0f;
		
		waveEleven.enemyProb = 0.55f;
		waveEleven.enemyFormationProb = 0.1f;
		// Formation attack speed and delay are first set in this wave, at 30 and 4.
		waveEleven.enemyFormationAttackSpeed = 30f;
		waveEleven.enemyFormationAttackDelay = 4f;
		waveEleven.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveEleven.enemyXMoveProb = 0.5f;
		waveEleven.enemyYMoveProb = 0.5f;
		waveEleven.enemyZMoveProb = 0.5f;
		
		waveEleven.barrierProb = 0.2f;
		
		waveEleven.powerupDropProb = 0.4f;
		
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "top", 2f));
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 3f));
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "top_big", 6f));
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 7f));
		
		waveEleven.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "right_big", 13f));
		waveEleven.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveEleven.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveEleven.events.Sort ();
		waves.Add (waveEleven);






		Wave waveTwelve = new Wave ();
		waveTwelve.id = 12;
		
		waveTwelve.speed = 45.0f;
		waveTwelve.time = 20.0f;
		
		waveTwelve.enemyProb = 0.55f;
		waveTwelve.enemyFormationProb = 0.1f;
		waveTwelve.enemyFormationAttackSpeed = 30f;
		waveTwelve.enemyFormationAttackDelay = 4f;
		waveTwelve.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		waveTwelve.enemyXMoveProb = 0.5f;
		waveTwelve.enemyYMoveProb = 0.5f;
		waveTwelve.enemyZMoveProb = 0.5f;
		
		waveTwelve.barrierProb = 0.1f;
		
		waveTwelve.powerupDropProb = 0.4f;
		
		// Events are added out of time order: formations at 2.5 and 5.5 come before barriers at 2
		// and 3. After sorting the timeline starts top_big at 2, formation at 2.5, left_big at 3,
		// formation at 5.5.
		waveTwelve.events.Add (new WaveEvent("spawnEnemyFormation", 2.5f));
		waveTwelve.events.Add (new WaveEvent("spawnEnemyFormation", 5.5f));
		waveTwelve.events.Add (new WaveEvent("spawnBarrierType", "top_big", 2f));
		waveTwelve.events.Add (new WaveEvent("spawnBarrierType", "left_big", 3f));
		
		waveTwelve.events.Add (new WaveEvent("spawnEnemyFormation", 8.0f));
		waveTwelve.events.Add (new WaveEvent("spawnBarrierType", "bottom_big", 12f));
		waveTwelve.events.Add (new WaveEvent("spawnBarrierType", "right_big", 13f));
		waveTwelve.events.Add (new WaveEvent("spawnEnemyFormation", 15.0f));
		// The door shares time 15 with the formation added just before it, so either may fire
		// first after sorting.
		waveTwelve.events.Add (new WaveEvent("spawnDoor", "Vertical,1", 15f));
		
		waveTwelve.events.Add (new WaveEvent("spawnBarrierType", "left_blue", 18.0f));
		waveTwelve.events.Add (new WaveEvent("spawnBarrierType", "right_blue", 18.0f));
		
		waveTwelve.events.Sort ();
		waves.Add (waveTwelve);




		Wave waveThirteen = new Wave ();
		waveThirteen.id = 13;
		
		waveThirteen.speed = 50.0f;
		waveThirteen.time = 20.0f;
		
		waveThirteen.enemyProb = 0.6f;
		waveThirteen.enemyFormationProb = 0.1f;
		waveThirteen.enemyFormationAttackSpeed = 30f;
		waveThirteen.enemyFormationAttackDelay = 4f;
		waveThirteen.enemySpeedRange = new Vector2 (5.0f, 8.0f);
		
		// Wave thirteen reverses wave nine's pattern: x movement at 1, y and z at 0.
		waveThirteen.enemyXMoveProb = 1f;
		waveThirteen.enemyYMoveProb = 0.0f;
		waveThirteen.enemyZMoveProb = 0f;
		
		waveThirteen.barrierProb = 0.15f;
		
		waveThirteen.powerupDropProb = 0.4f;
		
		// Same out-of-order insertion as wave twelve; sorting again puts the barrier at 2 ahead of
		// the formation at 2.5.
		waveThirteen.events.Add (new WaveEvent ("spawnEnemyFormation", 2.5f));
		waveThirteen.events.Add (new WaveEvent ("spawnEnemyFormation", 5.5f));
		waveThirteen.events.Add (new WaveEvent ("spawnBarrierType", "top", 2f));
		waveThirteen.events.Add (new WaveEvent ("spawnBarrierType", "left_big", 3f));
		
		waveThirteen.events.Add (new WaveEvent ("spawnEnemyFormation", 8.0f));
		waveThirteen.events.Add (new WaveEvent ("spawnBarrierType", "bottom", 12f));
		waveThirteen.events.Add (new WaveEvent ("spawnBarrierType", "right_big", 13f));
		waveThirteen.events.Add (new WaveEvent ("spawnEnemyFormation", 15.0f));
		
		waveThirteen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveThirteen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		waveThirteen.events.Sort ();
		waves.Add (waveThirteen);



		Wave waveFourteen = new Wave ();
		waveFourteen.id = 14;
		
		waveFourteen.speed = 55.0f;
		waveFourteen.time = 20.0f;
		
		waveFourteen.enemyProb = 0.65f;
		waveFourteen.enemyFormationProb = 0.2f;
		waveFourteen.enemyFormationAttackSpeed = 35f;
		waveFourteen.enemyFormationAttackDelay = 3.5f;
		// Swarm anger 0.3, a formation limit of 2 and a formation spawn cooldown of 4 are first
		// set here; waves fifteen to nineteen reuse the same three values.
		waveFourteen.enemyFormationSwarmAnger = 0.3f;
		waveFourteen.enemyFormationsLimit = 2;
		waveFourteen.enemyFormationSpawnCooldown = 4.0f;
		waveFourteen.enemySpeedRange = new Vector2 (7.0f, 9.0f);
		
		waveFourteen.enemyXMoveProb = 1f;
		waveFourteen.enemyYMoveProb = 0.5f;
		waveFourteen.enemyZMoveProb = 0f;
		
		waveFourteen.barrierProb = 0.2f;
		
		waveFourteen.powerupDropProb = 0.4f;
		
		// From this wave on, no spawnEnemyFormation events are scheduled; each timeline holds only
		// blue barriers and, in some waves, one door.
		waveFourteen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveFourteen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		// top_blue and bottom_blue at 19 follow the pair at 18, so sorting yields two tied pairs
		// whose inner order is not fixed.
		waveFourteen.events.Add (new WaveEvent ("spawnBarrierType", "top_blue", 19.0f));
		waveFourteen.events.Add (new WaveEvent ("spawnBarrierType", "bottom_blue", 19.0f));

		waveFourteen.events.Sort ();
		waves.Add (waveFourteen);



		Wave waveFifteen = new Wave ();
		waveFifteen.id = 15;
		
		// Speed reaches 60, the highest value in the schedule, and waves sixteen to nineteen keep
		// it.
		waveFifteen.speed = 60.0f;
		waveFifteen.time = 20.0f;
		
		waveFifteen.enemyProb = 0.7f;
		waveFifteen.enemyFormationProb = 0.2f;
		waveFifteen.enemyFormationAttackSpeed = 40f;
		waveFifteen.enemyFormationAttackDelay = 3f;
		waveFifteen.enemyFormationSwarmAnger = 0.3f;
		waveFifteen.enemyFormationsLimit = 2;
		waveFifteen.enemyFormationSpawnCooldown = 4.0f;
		waveFifteen.enemySpeedRange = new Vector2 (7.0f, 9.0f);
		
		waveFifteen.enemyXMoveProb = 1f;
		waveFifteen.enemyYMoveProb = 0.5f;
		waveFifteen.enemyZMoveProb = 0f;
		
		waveFifteen.barrierProb = 0.2f;

		waveFifteen.powerupDropProb = 0.6f;

		waveFifteen.powerupHullProb = 1f;



		// The door at 5 is added first and is already earliest, so sorting keeps it at the front.
		waveFifteen.events.Add (new WaveEvent ("spawnDoor", "Horizontal,1", 5f));
		waveFifteen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveFifteen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		waveFifteen.events.Add (new WaveEvent ("spawnBarrierType", "top_blue", 19.0f));
		waveFifteen.events.Add (new WaveEvent ("spawnBarrierType", "bottom_blue", 19.0f));
		
		waveFifteen.events.Sort ();
		waves.Add (waveFifteen);



		Wave waveSixteen = new Wave ();
		waveSixteen.id = 16;
		
		waveSixteen.speed = 60.0f;
		waveSixteen.time = 20.0f;
		
		waveSixteen.enemyProb = 0.7f;
		waveSixteen.enemyFormationProb = 0.2f;
		waveSixteen.enemyFormationAttackSpeed = 40f;
		waveSixteen.enemyFormationAttackDelay = 3f;
		waveSixteen.enemyFormationSwarmAnger = 0.3f;
		waveSixteen.enemyFormationsLimit = 2;
		waveSixteen.enemyFormationSpawnCooldown = 4.0f;
		waveSixteen.enemySpeedRange = new Vector2 (7.0f, 9.0f);
		
		waveSixteen.enemyXMoveProb = 1f;
		waveSixteen.enemyYMoveProb = 0.5f;
		waveSixteen.enemyZMoveProb = 0f;
		
		// Wave sixteen matches fifteen except barrierProb 0.1, drop chance 0.35, no door and
		// powerupHullProb left unset.
		waveSixteen.barrierProb = 0.1f;
		
		waveSixteen.powerupDropProb = 0.35f;
		
		waveSixteen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveSixteen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		waveSixteen.events.Add (new WaveEvent ("spawnBarrierType", "top_blue", 19.0f));
		waveSixteen.events.Add (new WaveEvent ("spawnBarrierType", "bottom_blue", 19.0f));
		
		waveSixteen.events.Sort ();
		waves.Add (waveSixteen);



		Wave waveSeventeen = new Wave ();
		waveSeventeen.id = 17;
		
		waveSeventeen.speed = 60.0f;
		waveSeventeen.time = 20.0f;
		
		waveSeventeen.enemyProb = 0.7f;
		waveSeventeen.enemyFormationProb = 0.2f;
		waveSeventeen.enemyFormationAttackSpeed = 40f;
		waveSeventeen.enemyFormationAttackDelay = 3f;
		waveSeventeen.enemyFormationSwarmAnger = 0.3f;
		waveSeventeen.enemyFormationsLimit = 2;
		waveSeventeen.enemyFormationSpawnCooldown = 4.0f;
		waveSeventeen.enemySpeedRange = new Vector2 (7.0f, 9.0f);
		
		waveSeventeen.enemyXMoveProb = 1f;
		waveSeventeen.enemyYMoveProb = 0.5f;
		waveSeventeen.enemyZMoveProb = 0f;
		
		// Wave seventeen repeats sixteen with barrierProb back at 0.2.
		waveSeventeen.barrierProb = 0.2f;
		
		waveSeventeen.powerupDropProb = 0.35f;
		
		waveSeventeen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveSeventeen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		waveSeventeen.events.Add (new WaveEvent ("spawnBarrierType", "top_blue", 19.0f));
		waveSeventeen.events.Add (new WaveEvent ("spawnBarrierType", "bottom_blue", 19.0f));
		
		waveSeventeen.events.Sort ();
		waves.Add (waveSeventeen);




		Wave waveEighteen = new Wave ();
		waveEighteen.id = 18;
		
		waveEighteen.speed = 60.0f;
		waveEighteen.time = 20.0f;
		
		// Wave eighteen lowers enemyProb to 0.5 from seventeen's 0.7; its door at 10 is its only
		// difference in events.
		waveEighteen.enemyProb = 0.5f;
		waveEighteen.enemyFormationProb = 0.2f;
		waveEighteen.enemyFormationAttackSpeed = 40f;
		waveEighteen.enemyFormationAttackDelay = 3f;
		waveEighteen.enemyFormationSwarmAnger = 0.3f;
		waveEighteen.enemyFormationsLimit = 2;
		waveEighteen.enemyFormationSpawnCooldown = 4.0f;
		waveEighteen.enemySpeedRange = new Vector2 (7.0f, 9.0f);
		
		waveEighteen.enemyXMoveProb = 1f;
		waveEighteen.enemyYMoveProb = 0.5f;
		waveEighteen.enemyZMoveProb = 0f;
		
		waveEighteen.barrierProb = 0.2f;
		
		waveEighteen.powerupDropProb = 0.35f;

		waveEighteen.events.Add (new WaveEvent ("spawnDoor", "Vertical,1", 10f));
		waveEighteen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveEighteen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		waveEighteen.events.Add (new WaveEvent ("spawnBarrierType", "top_blue", 19.0f));
		waveEighteen.events.Add (new WaveEvent ("spawnBarrierType", "bottom_blue", 19.0f));
		
		waveEighteen.events.Sort ();
		waves.Add (waveEighteen);



		Wave waveNineteen = new Wave ();
		waveNineteen.id = 19;
		
		waveNineteen.speed = 60.0f;
		waveNineteen.time = 20.0f;
		
		waveNineteen.enemyProb = 0.7f;
		waveNineteen.enemyFormationProb = 0.2f;
		// The last wave drops formation attack speed back to 30, raises the speed range to 8 to 10
		// and spreads move chances over all three axes.
		waveNineteen.enemyFormationAttackSpeed = 30f;
		waveNineteen.enemyFormationAttackDelay = 3f;
		waveNineteen.enemyFormationSwarmAnger = 0.3f;
		waveNineteen.enemyFormationsLimit = 2;
		waveNineteen.enemyFormationSpawnCooldown = 4.0f;
		waveNineteen.enemySpeedRange = new Vector2 (8.0f, 10.0f);
		
		waveNineteen.enemyXMoveProb = 0.9f;
		waveNineteen.enemyYMoveProb = 0.7f;
		waveNineteen.enemyZMoveProb = 0.5f;
		
		waveNineteen.barrierProb = 0.15f;
		// Drop chance is set explicitly to 0; the integer literal converts to float.
		waveNineteen.powerupDropProb = 0;
		
		waveNineteen.events.Add (new WaveEvent ("spawnBarrierType", "left_blue", 18.0f));
		waveNineteen.events.Add (new WaveEvent ("spawnBarrierType", "right_blue", 18.0f));
		
		waveNineteen.events.Add (new WaveEvent ("spawnBarrierType", "top_blue", 19.0f));
		waveNineteen.events.Add (new WaveEvent ("spawnBarrierType", "bottom_blue", 19.0f));
		
		waveNineteen.events.Sort ();
		waves.Add (waveNineteen);



		// All twenty waves are now in the list, in id order, each with its events already sorted.
		return waves;
		
	}

}
