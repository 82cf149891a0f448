/*
 * Singleton for the on-screen controls, hidden and shown by deactivating and reactivating its game
 * object.
 */
namespace Calretro.Game.Inputs.VControl
{
	using Singleton;

	/// <summary>
	/// The on-screen controls.
	/// </summary>
	public class VControl : SingleTemp<VControl>
	{
		public void OnHideOn()
		{
			gameObject.SetActive(false);
		}

		public void OnHideOff()
		{
			gameObject.SetActive(true);
		}
	}
}
