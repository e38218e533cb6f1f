using RoR2;
using RoR2.Networking;
using UnityEngine;
using R2API.Networking.Interfaces;
using R2API.Networking;
using R2API.Utils;

namespace Samus {
	public class MenuSound : MonoBehaviour {

		uint playID;
		void OnEnable() {
			playID = Util.PlaySound("DisplayFanfare", gameObject);
		}
		void OnDestroy() {
			// Stopping by the stored ID halts only this component's fanfare when the preview is
			// removed.
			AkSoundEngine.StopPlayingID(playID);
		}
	}
}
