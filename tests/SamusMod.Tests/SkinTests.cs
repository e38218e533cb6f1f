/*
 * Applies skins 1, 2 and 0 through a spawned body's ModelSkinController and compares each listed
 * renderer's material with the suit materials in Assets, then does the same for an instantiated
 * display. The materials read before any skin is applied are the ones skin 0 must restore.
 */
using RoR2;
using Samus;
using UnityEngine;
using Xunit;

namespace SamusMod.Tests {
	public class SkinTests {
		[Fact]
		public void GravityAndFusionGiveEachRendererItsSuitMaterialAndDefaultGivesTheModelsOwnBack() {
			Transform model = Host.Model(Host.SpawnBody());
			string[] paths = { "Mesh/Arms", "Mesh/Legs", "Mesh/Torso", "Mesh/Neon", "Mesh/Gun", "MorphBall/Ball" };
			Material[] own = Materials(model, paths);
			ModelSkinController skins = model.GetComponent<ModelSkinController>();

			Material[] gravity = { Assets.gravityArms, Assets.gravityLegs, Assets.gravityTorso, Assets.gravityNeon, Assets.gravityGun, Assets.gravityBall };
			skins.ApplySkin(1);
			Assert.Equal(gravity, Materials(model, paths));
			skins.ApplySkin(2);
			Assert.Equal(new[] { Assets.fusionArms, Assets.fusionLegs, Assets.fusionTorso, Assets.fusionNeon, Assets.fusionGun, Assets.fusionBall }, Materials(model, paths));
			skins.ApplySkin(0);
			Assert.Equal(own, Materials(model, paths));
			// A null here would let a skin that cleared materials still pass the restore check.
			Assert.DoesNotContain(null, own);

			// The menu puts the picked suit on the display through the display's own skin controller.
			GameObject display = Object.Instantiate(Samus.SamusMod.displayPrefab);
			display.GetComponent<ModelSkinController>().ApplySkin(1);
			Assert.Equal(gravity, Materials(display.transform, paths));
			Object.Destroy(display);
		}

		private static Material[] Materials(Transform model, string[] paths) {
			// Find gives null for a wrong path, so a missing part fails with a
			// NullReferenceException rather than an assertion.
			return System.Array.ConvertAll(paths, path => model.Find(path).GetComponent<Renderer>().material);
		}
	}
}
