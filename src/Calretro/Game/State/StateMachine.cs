/*
 * Holds one iterator state, advanced a step per Step; SetState must come first.
 */
namespace Calretro.Game.State
{
	using System;
	using System.Collections.Generic;

	public class StateMachine
	{
		private IEnumerator<bool> current;

		public void SetState(Func<IEnumerator<bool>> state)
		{
			current = state();
		}

		public void Step()
		{
			current.MoveNext();
		}
	}
}
