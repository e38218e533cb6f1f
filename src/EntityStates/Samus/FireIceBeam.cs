using RoR2;
using RoR2.Projectile;
using Samus;
using UnityEngine;

namespace EntityStates.Samus {
	/// <summary>
	/// Same charge-and-release flow as the power beam, but with a cooldown of 0 and no muzzle
	/// effects.
	/// </summary>
	public class FireIceBeam : BaseState {
		// Core Vars used frequently
		public GameObject projectilePrefab = SamusMod.iceBeamProjectile;

		// Default Vars for spawning
		public static float baseChargeDuration = 2f;
		public static float baseCooldown = 0f;
		public float minDamageMultiplier = 0.5f;
		public float maxDamageMultiplier = 4f;
		public float minSize = 0.2f;
		public float maxSize = 1f;
		public static float spamThreshold = 0.1f;

		// State machine
		private float chargeTime;
		private float chargePercent;
		private float chargeDuration;
		private float cooldownDuration;
		private bool released;


		// The Audio ID of the Charging sound effect
		private uint chargeSoundID;

		public override void OnEnter() {
			base.OnEnter();
			chargeDuration = baseChargeDuration / this.attackSpeedStat;
			cooldownDuration = baseCooldown / this.attackSpeedStat;
			this.chargePercent = 0f;
			this.chargeTime = 0f;
			this.released = false;

			// Plays at a rate scaled by attack speed, so the sound follows the shorter charge
			// time.
			chargeSoundID = Util.PlayScaledSound("ChargeCannonSound", base.gameObject, attackSpeedStat);
			
		}

		// once charging is started, begin firing events
		void FireCannon() {
			// only the authority can spawn projectiles
			if (base.isAuthority) {
				// Use a ray to determine origin and trajectory
				Ray aimRay = base.GetAimRay();

				// Determine how much damage we want to scale with
				float baseDamage = Mathf.Lerp(minDamageMultiplier, maxDamageMultiplier, this.chargePercent);
				// Charges at or below 10% always use the 0.5 minimum multiplier.
				if (chargePercent <= spamThreshold){
					baseDamage = minDamageMultiplier;
				}

				if (this.chargePercent < .33f)
				{
					Util.PlaySound("FireCannonLow", base.gameObject);
				}
				else if (this.chargePercent < .66f)
				{
					Util.PlaySound("FireCannonMid", base.gameObject);
				}
				else if (this.chargePercent < .99f)
				{
					Util.PlaySound("FireCannonHigh", base.gameObject);
				}
				else {
					Util.PlaySound("FireCannonMax", base.gameObject);
				}

				// Scale the size up and increase an ignite chance if full charged
				float newSize = Mathf.Lerp(minSize, maxSize, chargePercent);
				// The scale is set absolutely here, e.g. a 50% charge gives 0.6 on every axis.
				projectilePrefab.transform.localScale = new Vector3(newSize, newSize, newSize);
				// The prefab is shared, so the damage type has to be reset on every shot that is
				// not fully charged.
				if (chargePercent > 0.95f) projectilePrefab.GetComponent<ProjectileDamage>().damageType = DamageType.PercentIgniteOnHit;
				else projectilePrefab.GetComponent<ProjectileDamage>().damageType = DamageType.Generic;

				// Add a slight amount of recoil with the animation
				base.PlayCrossfade("Fire, Override", "FireArm", 0.1f);

				// Send the projectile with the scaled damage
				ProjectileManager.instance.FireProjectile(projectilePrefab, aimRay.origin, Util.QuaternionSafeLookRotation(aimRay.direction), base.gameObject, base.characterBody.damage * baseDamage, 0f, Util.CheckRoll(this.critStat, base.characterBody.master), DamageColorIndex.Default, null, -1f);
				}
		}

		public override void OnExit() {
			AkSoundEngine.StopPlayingID(chargeSoundID);
			base.OnExit();
		}

		public override void Update() {
			base.Update();
			// Visual effect of charge UI bar meter
			base.characterBody.SetSpreadBloom(base.age / this.chargeDuration, true);
		}

		public override void FixedUpdate() {
			base.FixedUpdate();
			// Can't move or sprint
			base.characterBody.SetAimTimer(1f);
			// State machine
			this.chargeTime += Time.fixedDeltaTime;
			this.chargePercent = Mathf.Clamp01(this.chargeTime / this.chargeDuration);


			// If the player is authorize
			if (base.isAuthority) {
				// Fire once the button is released
				if (!this.released && (!this.inputBank || !this.inputBank.skill1.down) && chargeTime > this.cooldownDuration) {
					released = true;
					// Fire the cannon
					FireCannon();
					// Go back to main state
					this.outer.SetNextStateToMain();
				}
			}
		}

		public override InterruptPriority GetMinimumInterruptPriority() {
			return InterruptPriority.Skill;
		}
	}
}
