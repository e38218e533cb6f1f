// Plays the host: loads the plug-in as BepInEx would, shows the survivor in the menu, spawns its body,
// puts on each suit and uses each skill as a player would, and prints what the stand-in recorded.
using R2API;
using RoR2;
using RoR2.Projectile;
using Samus;
using System;
using System.Linq;
using UnityEngine;

namespace Example {
	public static class Program {
		private static GameObject body;

		public static void Main() {
			// Adding the plug-in runs its Awake, which registers the survivor, so Last() below
			// finds it.
			new GameObject("BepInEx_Manager").AddComponent<SamusMod>();
			SurvivorDef survivor = SurvivorAPI.SurvivorDefinitions.Last();
			CharacterBody prefabBody = survivor.bodyPrefab.GetComponent<CharacterBody>();
			Console.WriteLine($"Survivor: {Language.GetString(prefabBody.baseNameToken)}, body {survivor.bodyPrefab.name}, display {survivor.displayPrefab.name}");

			GameObject display = UnityEngine.Object.Instantiate(survivor.displayPrefab);
			// Index 1 is the Gravity Suit, the second skin in the plug-in's list.
			display.GetComponent<ModelSkinController>().ApplySkin(1);
			Console.WriteLine($"Menu shows the display in the Gravity Suit (arms {display.transform.Find("Mesh/Arms").GetComponent<Renderer>().material.name}): playing {string.Join(", ", AkSoundEngine.playing.Values)}");
			UnityEngine.Object.Destroy(display);
			Console.WriteLine($"Menu removes the display: stopped {string.Join(", ", AkSoundEngine.stopped)}");

			body = UnityEngine.Object.Instantiate(survivor.bodyPrefab);
			Transform model = body.GetComponent<ModelLocator>().modelTransform;
			ItemDisplayRuleSet ruleSet = model.GetComponent<CharacterModel>().itemDisplayRuleSet;
			foreach (string item in new[] { "CritGlasses", "Phasing", "Bear" }) {
				// rules[0] needs the set to hold a group for the item, because a missing one gives
				// an empty group whose rules is null.
				ItemDisplayRule rule = ruleSet.FindItemDisplayRuleGroup(item).rules[0];
				Console.WriteLine($"Display rule {item}: {(rule.followerPrefab ? rule.followerPrefab.name : "(no prefab)")} on {rule.childName}");
			}

			ModelSkinController skinController = model.GetComponent<ModelSkinController>();
			for (int i = 0; i < skinController.skins.Length; i++) {
				skinController.ApplySkin(i);
				var materials = model.GetComponent<CharacterModel>().baseRendererInfos.Select(info => info.renderer.material.name);
				Console.WriteLine($"Skin {Language.GetString(skinController.skins[i].nameToken)}: {string.Join(", ", materials)}");
			}

			SkillLocator skills = body.GetComponent<SkillLocator>();
			Use("Charge Beam held 2 s", skills.primary, 2.1f, 0.2f);
			Use("Charge Beam tapped", skills.primary, 0.02f, 0.2f);
			// Variant 1 is Ice Beam, the second skill in the primary family.
			skills.primary.SetBaseSkill(skills.primary.skillFamily.variants[1].skillDef);
			Use("Ice Beam held 2 s", skills.primary, 2.1f, 0.2f);
			Use("Missile", skills.secondary, 0f, 0.3f);
			Use("Morph Ball, first second", skills.utility, 0f, 1f);
			Console.WriteLine($"  invincible: {body.GetComponent<CharacterBody>().HasBuff(BuffIndex.HiddenInvincibility)}");
			// A null skill presses nothing, so the roll already running on the Body machine just
			// goes on.
			Use("Morph Ball, rest of the roll", null, 0f, 1.1f);
			Console.WriteLine($"  invincible: {body.GetComponent<CharacterBody>().HasBuff(BuffIndex.HiddenInvincibility)}");
			Use("Plasma Beam", skills.special, 0f, 1.3f);
		}

		/// <summary>
		/// Presses the skill's button, holds the primary button for holdSeconds, lets go and ticks
		/// on for releasedSeconds, then prints what happened.
		/// </summary>
		private static void Use(string title, GenericSkill skill, float holdSeconds, float releasedSeconds) {
			// The records are shared, so each use clears them to report only its own.
			ProjectileManager.instance.firedProjectiles.Clear();
			BulletAttack.fired.Clear();
			AkSoundEngine.posted.Clear();
			AkSoundEngine.stopped.Clear();
			InputBankTest inputBank = body.GetComponent<InputBankTest>();
			// With no hold time the button is never down, so the states see only a press.
			inputBank.skill1.down = holdSeconds > 0f;
			// This only sets the next state, which enters on the first tick.
			skill?.ExecuteIfReady();
			Tick(holdSeconds);
			inputBank.skill1.down = false;
			Tick(releasedSeconds);

			Console.WriteLine(title + ":");
			foreach (GameObject projectile in ProjectileManager.instance.firedProjectiles) {
				ProjectileDamage damage = projectile.GetComponent<ProjectileDamage>();
				Console.WriteLine($"  projectile {projectile.name}: damage {damage.damage:0.##}, scale {projectile.transform.localScale.x:0.###}, {damage.damageType}, proc {projectile.GetComponent<ProjectileController>().procCoefficient}");
			}
			foreach (BulletAttack bullet in BulletAttack.fired) {
				Console.WriteLine($"  bullet: damage {bullet.damage:0.##}, {bullet.damageType}, range {bullet.maxDistance}");
			}
			Console.WriteLine($"  sounds: {string.Join(", ", AkSoundEngine.posted)}; stopped: {string.Join(", ", AkSoundEngine.stopped)}");
		}

		private static void Tick(float seconds) {
			// There is one pass per fixed step, rounded: at a 0.02 s step, 2.1 s gives 105 passes
			// and 0.02 s gives one.
			for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++) {
				// FixedUpdate goes first, so a pending state enters and its fixed age grows in the
				// same pass.
				foreach (EntityStateMachine machine in body.GetComponents<EntityStateMachine>()) {
					machine.FixedUpdate();
					machine.Update();
				}
			}
		}
	}
}
