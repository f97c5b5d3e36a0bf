/*
 * Holds an enemy's states and which one is current. A transition looks up its target ID in the
 * current state's map, then swaps states, calling the leaving hook before the entering one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EnemyFSM {
	public class FSMEnemy
	{
		private List<FSMState> states = new List<FSMState>();
		private FSMState currentState;
		
		public FSMState CurrentState
		{
			get
			{
				return currentState;
			}
		}
		
		//the first state added is the current one
		public void AddState(FSMState s)
		{
			// A duplicate ID is logged and ignored, so the state added first stays.
			if(states.Exists(st => st.ID == s.ID))
			{
				Debug.LogError("FSM: state " + s.ID + " is added already");
				return;
			}
			if(states.Count == 0)
			{
				currentState = s;
			}
			states.Add(s);
		}
		
		public void PerformTransition(Transition trans)
		{
			StateID id = currentState.GetOutputState(trans);
			if(id == StateID.NullStateID)
			{
				Debug.LogError("FSM: state " + currentState.ID + " has no transition " + trans);
				return;
			}
			currentState.DoBeforeLeaving();
			currentState = states.Find(st => st.ID == id);
			currentState.DoBeforeEntering();
		}
	}
}
