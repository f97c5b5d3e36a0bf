/*
 * A plain holder of per-wave settings in public fields, plus a list of events.
 */
using UnityEngine;
using System.Collections.Generic;

public class Wave {
	public int id;
	public float speed;
	public float time;
	public float enemyProb;
	public float enemyFormationProb;
	public float enemyFormationAttackSpeed;
	public float enemyFormationAttackDelay;
	public float enemyFormationSwarmAnger;
	public int enemyFormationsLimit;
	public float enemyFormationSpawnCooldown;
	public Vector2 enemySpeedRange;
	public float enemyXMoveProb;
	public float enemyYMoveProb;
	public float enemyZMoveProb;
	public float barrierProb;
	public float powerupDropProb;
	public float powerupHullProb;
	/// <summary>
	/// Each wave gets its own list, empty rather than null.
	/// </summary>
	public List<WaveEvent> events = new List<WaveEvent> ();
}
