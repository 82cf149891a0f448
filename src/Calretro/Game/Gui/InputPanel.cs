/*
 * On Start, reads the current control settings into the input fields under this panel.
 */
namespace Calretro.Game.Gui
{
	using Inputs;
	using UnityEngine;

	public class InputPanel : MonoBehaviour
	{
		public void Start()
		{
			new InputCanvas(transform).Read(InputControl.instance.controlHandling);
		}
	}
}
