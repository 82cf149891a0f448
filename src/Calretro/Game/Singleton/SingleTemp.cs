/*
 * Singleton base: every Awake overwrites the shared instance, so the latest wins.
 */
namespace Calretro.Game.Singleton
{
	using UnityEngine;

	public class SingleTemp<T> : MonoBehaviour where T : MonoBehaviour
	{
		public static T instance;

		public virtual void Awake()
		{
			instance = this as T;
		}
	}
}
