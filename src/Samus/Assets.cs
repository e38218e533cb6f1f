/*
 * Loads the embedded asset bundle and soundbank, then fills static fields with icons and skin
 * materials read from the bundle. PopulateAssets must run before any code reads these fields. That
 * includes states that load effects from MainAssetBundle in their field initializers.
 */
using R2API;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Samus {
	public static class Assets {
		public static AssetBundle MainAssetBundle;

		public static AssetBundleResourcesProvider Provider;

		public static Texture charPortrait;

		public static Sprite chargeBeamIcon;

		public static Sprite missileIcon;

		public static Sprite morphBallIcon;

		public static Sprite plasmaBeamIcon;

		// Gravity Materials
		public static Material gravityArms;

		public static Material gravityLegs;

		public static Material gravityTorso;

		public static Material gravityNeon;

		public static Material gravityGun;

		public static Material gravityBall;

		// Fusion Materials
		public static Material fusionArms;

		public static Material fusionLegs;

		public static Material fusionTorso;

		public static Material fusionNeon;

		public static Material fusionGun;

		public static Material fusionBall;

		public static void PopulateAssets() {
			// The null check loads the bundle and registers its provider only on the first call;
			// later calls reuse the loaded bundle.
			if (MainAssetBundle == null) {
				using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SamusMod.samusassetbundle")) {
					MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
					// The provider is registered under the "@Samus" prefix, so resource paths
					// using that prefix are looked up in this bundle.
					var provider = new AssetBundleResourcesProvider("@Samus", MainAssetBundle);
					ResourcesAPI.AddProvider(provider);
				}
			}
			// The soundbank is read into a byte array sized by the stream length and handed to
			// SoundAPI. This block has no guard, so it runs on every call.
			using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SamusMod.Samus_Soundbank.bnk")) {
				byte[] soundBank = new byte[manifestResourceStream.Length];
				manifestResourceStream.Read(soundBank, 0, soundBank.Length);
				SoundAPI.SoundBanks.Add(soundBank);
			}

			// Assumes these have already been populated
			charPortrait = MainAssetBundle.LoadAsset<Sprite>("samus_icon").texture;
			chargeBeamIcon = MainAssetBundle.LoadAsset<Sprite>("charge_beam_icon");
			missileIcon = MainAssetBundle.LoadAsset<Sprite>("missile_icon");
			morphBallIcon = MainAssetBundle.LoadAsset<Sprite>("morph_ball_icon");
			plasmaBeamIcon = MainAssetBundle.LoadAsset<Sprite>("plasma_beam_icon");

			// Gravity
			gravityArms = MainAssetBundle.LoadAsset<Material>("arms_gravity");
			gravityTorso = MainAssetBundle.LoadAsset<Material>("torso_gravity");
			gravityNeon = MainAssetBundle.LoadAsset<Material>("neon_gravity");
			gravityGun = MainAssetBundle.LoadAsset<Material>("gun_gravity");
			gravityLegs = MainAssetBundle.LoadAsset<Material>("legs_gravity");
			gravityBall = MainAssetBundle.LoadAsset<Material>("ball_gravity");

			// Fusion
			fusionArms = MainAssetBundle.LoadAsset<Material>("arms_fusion");
			fusionTorso = MainAssetBundle.LoadAsset<Material>("torso_fusion");
			fusionNeon = MainAssetBundle.LoadAsset<Material>("neon_fusion");
			fusionGun = MainAssetBundle.LoadAsset<Material>("gun_fusion");
			fusionLegs = MainAssetBundle.LoadAsset<Material>("legs_fusion");
			fusionBall = MainAssetBundle.LoadAsset<Material>("ball_fusion");
			}
	}
}
