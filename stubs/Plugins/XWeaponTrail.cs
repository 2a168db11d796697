// Stand-in for the Xft weapon-trail effect (XWeaponTrail): there is no renderer here, so it draws nothing; it keeps
// the state the game sets (active, rendering on/off, colour).
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public Color MyColor = Color.white;

		private bool trailActive;
		private bool renderOn = true;

		public void InitTest(string caller)
		{
			Debug.Log("XWeaponTrail.InitTest: " + caller);
		}

		public void Activate()
		{
			trailActive = true;
		}

		public void Deactivate()
		{
			trailActive = false;
		}

		public void OnRenderOnOff(bool on)
		{
			renderOn = on;
		}
	}
}
