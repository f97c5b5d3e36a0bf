/*
 * Generic state IDs; only the null entry, numbered zero, is defined.
 */
using UnityEngine;

namespace FSM {
	public enum StateID
	{
		NullStateID = 0,
	}
}
