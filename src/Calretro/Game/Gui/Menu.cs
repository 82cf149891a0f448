/*
 * Wraps a UI panel whose Animator opens and closes it. The panel's CanvasGroup accepts input only
 * while the animator is in the Open state.
 */
namespace Calretro.Game.Gui
{
using UnityEngine;

	public class Menu:MonoBehaviour
	{
		public bool IsOpen
		{
			get { return animator.GetBool("IsOpen"); }
			set { animator.SetBool("IsOpen", value); }
		}
		
		public void Awake()
		{
			animator = GetComponent<Animator>();
			canvasGroup = GetComponent<CanvasGroup>();

			// Zero offsets make the panel fill its anchors.
			GetComponent<RectTransform>().offsetMin = GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
		}
		
		public void Update()
		{
			// While it is opening or closing, layer 0 is not in "Open", so clicks pass through and
			// are ignored.
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("Open"))
			{
				canvasGroup.interactable = canvasGroup.blocksRaycasts = false;
			}
			else
			{
				canvasGroup.interactable = canvasGroup.blocksRaycasts = true;
			}
		}
		
		private Animator animator;
		private CanvasGroup canvasGroup;
	}
}
