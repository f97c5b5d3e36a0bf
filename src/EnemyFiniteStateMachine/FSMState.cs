/*
 * Base for an enemy's states: each maps a transition to the state it leads to, which FSMEnemy
 * reads through GetOutputState. Subclasses supply Reason and Act as coroutines that take the
 * enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace EnemyFSM {
	public abstract class FSMState
	{
		protected StateID stateID;
		protected Dictionary<Transition, StateID> map = new Dictionary<Transition, StateID>();
		
		public StateID ID
		{
			get
			{
				return stateID;
			}
		}
		
		public void AddTransition(Transition trans, StateID id)
		{
			// Adding the same transition again overwrites its target.
			map[trans] = id;
		}
		
		//the state that this transition leads to, NullStateID where this state has none
		public StateID GetOutputState(Transition trans)
		{
			StateID id;
			if(map.TryGetValue(trans, out id))
			{
				return id;
			}
			return StateID.NullStateID;
		}
		
		public virtual void DoBeforeEntering()
		{
		}
		
		public virtual void DoBeforeLeaving()
		{
		}
		
		public abstract IEnumerator Reason(Enemy me);
		
		public abstract IEnumerator Act(Enemy me);
	}
}
