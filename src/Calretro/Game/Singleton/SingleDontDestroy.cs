/*
 * Singleton base whose object also survives scene loads once the instance is registered.
 */
namespace Calretro.Game.Singleton
{
	using UnityEngine;

	public class SingleDontDestroy<T> : SingleTemp<T> where T : MonoBehaviour
	{
		public override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);
		}
	}
}
