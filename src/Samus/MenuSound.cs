/*
 * Plays a fanfare when enabled and stops that playback when destroyed.
 */
using RoR2;
using UnityEngine;

namespace Samus {
	public class MenuSound : MonoBehaviour {

		/// <summary>
		/// Kept so OnDestroy can stop this exact playback.
		/// </summary>
		uint playID;
		void OnEnable() {
			playID = Util.PlaySound("DisplayFanfare", gameObject);
		}
		void OnDestroy() {
			AkSoundEngine.StopPlayingID(playID);
		}
	}
}
