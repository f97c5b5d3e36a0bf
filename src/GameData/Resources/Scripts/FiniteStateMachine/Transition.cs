/*
 * Generic transitions; only the null entry, numbered zero, is defined.
 */
using UnityEngine;

namespace FSM {
	public enum Transition
	{
		NullTransition = 0,
	}
}
