// Stand-in for the game's stock prefabs that the plug-in loads by path: each a blank object with just
// the components that the plug-in reads.
using RoR2.Projectile;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RoR2 {
	internal static class StockAssets {
		private static Dictionary<string, UnityEngine.Object> assets;

		internal static UnityEngine.Object Find(string path) {
			if (assets == null) assets = Build();
			return assets.TryGetValue(path, out UnityEngine.Object asset) ? asset : null;
		}

		private static Dictionary<string, UnityEngine.Object> Build() {
			var found = new Dictionary<string, UnityEngine.Object>(StringComparer.OrdinalIgnoreCase);
			found["Prefabs/CharacterBodies/CommandoBody"] = NewCommandoBody();
			found["Prefabs/Effects/Tracers/TracerEmbers"] = NewPrefab("TracerEmbers", typeof(Tracer));
			foreach (string name in new[] { "MageFireboltBasic", "MageIceBolt", "MissileProjectile", "EngiGrenadeProjectile" }) {
				found["Prefabs/Projectiles/" + name] = NewPrefab(name, typeof(ProjectileController), typeof(ProjectileDamage));
			}
			return found;
		}

		private static GameObject NewPrefab(string name, params Type[] componentTypes) {
			var prefab = new GameObject(name);
			prefab.transform.SetParent(GameObject.prefabs);
			foreach (Type componentType in componentTypes) prefab.AddComponent(componentType);
			return prefab;
		}

		/// <summary>
		/// The stock body: its model's display rules hold three items and the equipment
		/// "Lightning", whose display matches three limbs of the right arm.
		/// </summary>
		private static GameObject NewCommandoBody() {
			GameObject body = NewPrefab("CommandoBody");
			GameObject model = NewPrefab("mdlCommandoDualies");
			model.transform.SetParent(body.transform);
			body.AddComponent<ModelLocator>().modelTransform = model.transform;

			GameObject lightning = NewPrefab("DisplayLightningArmRight");
			lightning.AddComponent<LimbMatcher>().limbPairs = new[] {
				new LimbMatcher.LimbPair { targetChildLimb = "UpperArmR" },
				new LimbMatcher.LimbPair { targetChildLimb = "LowerArmR" },
				new LimbMatcher.LimbPair { targetChildLimb = "HandR" }
			};
			ItemDisplayRuleSet ruleSet = ScriptableObject.CreateInstance<ItemDisplayRuleSet>();
			// The game's set has groups for far more items, but here only these three exist, so
			// others give an empty group.
			ruleSet.namedItemRuleGroups = new[] {
				NewGroup("CritGlasses", NewPrefab("DisplayGlasses"), "Head"),
				NewGroup("Syringe", NewPrefab("DisplaySyringeCluster"), "Chest"),
				NewGroup("Phasing", NewPrefab("DisplayStealthKit"), "ThighL")
			};
			ruleSet.namedEquipmentRuleGroups = new[] { NewGroup("Lightning", lightning, "UpperArmR") };
			model.AddComponent<CharacterModel>().itemDisplayRuleSet = ruleSet;
			return body;
		}

		private static ItemDisplayRuleSet.NamedRuleGroup NewGroup(string name, GameObject followerPrefab, string childName) {
			var rule = new ItemDisplayRule { ruleType = ItemDisplayRuleType.ParentedPrefab, followerPrefab = followerPrefab, childName = childName };
			return new ItemDisplayRuleSet.NamedRuleGroup { name = name, displayRuleGroup = new DisplayRuleGroup { rules = new[] { rule } } };
		}
	}
}
