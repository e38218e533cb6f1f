using RoR2;
using RoR2.Projectile;
using Samus;
using UnityEngine;

namespace EntityStates.Samus {
	/// <summary>
	/// Fires one missile on entry, then stays locked in the state for 0.25 seconds divided by
	/// attack speed.
	/// </summary>
	public class FireMissileLauncher : BaseState {
		
		public GameObject projectilePrefab = SamusMod.missileProjectile;
		public static float baseDuration = 0.25f;
		public float damageMultiplier = 4f;


		private float duration;


		public override void OnEnter() {
			base.OnEnter();
			duration = baseDuration / this.attackSpeedStat;
			Util.PlaySound("FireMissileSound", base.gameObject);
			
			// Add a slight amount of recoil with the animation
			base.PlayCrossfade("Fire, Override", "FireArm", 0.1f);

			// Fired in OnEnter, so there is exactly one missile per time the state is entered.
			FireMissile();
		}

		// Launch a single missile
		private void FireMissile() {
			// only the authority can spawn projectiles
			if (base.isAuthority) {
				// Use a ray to determine origin and trajectory
				Ray aimRay = base.GetAimRay();

				// Send the projectile with the scaled damage
				ProjectileManager.instance.FireProjectile(projectilePrefab, aimRay.origin, Util.QuaternionSafeLookRotation(aimRay.direction), base.gameObject, base.characterBody.damage * damageMultiplier, 1f, Util.CheckRoll(this.critStat, base.characterBody.master), DamageColorIndex.Default, null, -1f);
			}
		}

		public override void OnExit() {
			base.OnExit();
		}

		public override void Update() {
			base.Update();
		}

		public override void FixedUpdate() {
			base.FixedUpdate();

			// Exit State
			if (base.fixedAge >= this.duration && base.isAuthority) {
				this.outer.SetNextStateToMain();
			}
		}

		public override InterruptPriority GetMinimumInterruptPriority() {
			return InterruptPriority.Skill;
		}
	}
}
