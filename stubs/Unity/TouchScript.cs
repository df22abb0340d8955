// Stand-in for the TouchScript asset (TouchScript.Gestures), not TouchScript itself: a tap gesture whose Tapped
// event the host raises when the user taps its object.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public sealed class TapGesture : MonoBehaviour
	{
		public event EventHandler<EventArgs> Tapped;

		/// <summary>The host's tap, recognised only while the gesture is active and enabled.</summary>
		public void Tap()
		{
			if (isActiveAndEnabled)
				Tapped?.Invoke(this, EventArgs.Empty);
		}
	}
}
