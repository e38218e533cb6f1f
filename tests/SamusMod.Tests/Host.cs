using RoR2;
using RoR2.Projectile;
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The plug-in and the stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SamusMod.Tests {
	/// <summary>
	/// Plays the host: loads the plug-in once as BepInEx would, spawns bodies and ticks them.
	/// </summary>
	internal static class Host {
		private static readonly Lazy<GameObject> loader = new Lazy<GameObject>(() => {
			GameObject gameObject = new GameObject("BepInEx_Manager");
			gameObject.AddComponent<Samus.SamusMod>();
			return gameObject;
		});

		public static List<GameObject> Projectiles => ProjectileManager.instance.firedProjectiles;

		public static void Load() {
			_ = loader.Value;
		}

		public static GameObject SpawnBody() {
			Load();
			Projectiles.Clear();
			BulletAttack.fired.Clear();
			AkSoundEngine.posted.Clear();
			AkSoundEngine.stopped.Clear();
			return UnityEngine.Object.Instantiate(Samus.SamusMod.bodyPrefab);
		}

		/// <summary>
		/// Presses the skill, holds the primary button for holdSeconds, then lets go and ticks on.
		/// </summary>
		public static void Use(GameObject body, GenericSkill skill, float holdSeconds, float releasedSeconds) {
			InputBankTest inputBank = body.GetComponent<InputBankTest>();
			inputBank.skill1.down = holdSeconds > 0f;
			Assert.True(skill.ExecuteIfReady());
			Tick(body, holdSeconds);
			inputBank.skill1.down = false;
			Tick(body, releasedSeconds);
		}

		public static void Tick(GameObject body, float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++) {
				foreach (EntityStateMachine machine in body.GetComponents<EntityStateMachine>()) {
					machine.FixedUpdate();
					machine.Update();
				}
			}
		}

		public static Transform Model(GameObject body) {
			return body.GetComponent<ModelLocator>().modelTransform;
		}
	}
}
