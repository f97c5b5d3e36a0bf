/*
 * Enemy transitions, each sharing its number with the same-named enemy state.
 */
using UnityEngine;

namespace EnemyFSM {
	public enum Transition
	{
		NullTransition = 0,
		Spawn = 1,
		Wait = 2,
		Move = 3,
		Shoot = 4,
		Die = 5,
		Capture = 6,
	}
}
