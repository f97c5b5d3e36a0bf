/*
 * Enemy state IDs numbered zero to six, with zero named as null.
 */
using UnityEngine;

namespace EnemyFSM {
	public enum StateID
	{
		NullStateID = 0,
		Spawning = 1,
		Waiting = 2,
		Moving = 3,
		Shooting = 4,
		Dying = 5,
		Capturing = 6,
	}
}
