using RoR2;
using RoR2.Projectile;
using Samus;
using UnityEngine;

namespace EntityStates.Samus {
	/// <summary>
	/// Charges while the primary button is held, then fires one projectile whose damage and size
	/// grow with charge. Takes over from the main state and returns to it after firing.
	/// </summary>
	public class FirePowerBeam : BaseState {
		// Core Vars used frequently
		public Transform muzzleTransform;
		public GameObject muzzleVfxGameObject;
		public GameObject projectilePrefab = SamusMod.chargeBeamBlastProjectile;

		// Charging VFX
		public GameObject chargeVFX = Assets.MainAssetBundle.LoadAsset<GameObject>("ChargeVFX");
		public GameObject holdVFX = Assets.MainAssetBundle.LoadAsset<GameObject>("HoldVFX");

		// Default Vars for spawning
		public static float baseChargeDuration = 2f;
		public static float baseCooldown = 0.1f;
		public float minDamageMultiplier = 0.75f;
		public float maxDamageMultiplier = 4f;
		public float minSize = 0.2f;
		public float maxSize = 1f;
		public static float spamThreshold = 0.15f;

		// State machine
		private float chargeTime;
		private float chargePercent;
		private float chargeDuration;
		private float cooldownDuration;
		private bool released;
		private bool holding;


		// The Audio ID of the Charging sound effect
		private uint chargeSoundID;

		public override void OnEnter() {
			base.OnEnter();
			// Higher attack speed shortens the charge, e.g. attack speed 2 gives a full charge in
			// 1 second.
			chargeDuration = baseChargeDuration / this.attackSpeedStat;
			cooldownDuration = baseCooldown / this.attackSpeedStat;
			this.chargePercent = 0f;
			this.chargeTime = 0f;
			this.released = false;
			muzzleTransform = base.GetModelChildLocator().FindChild("Muzzle");

			// Don't need to worry about weird spin up charging sounds, just play the charge sound
			chargeSoundID = Util.PlayScaledSound("ChargeCannonSound", base.gameObject, attackSpeedStat);

			// Start the charging VFX
			muzzleVfxGameObject = UnityEngine.Object.Instantiate<GameObject>(chargeVFX, muzzleTransform);
			
		}

		// once charging is started, begin firing events
		void FireCannon() {
			// only the authority can spawn projectiles
			if (base.isAuthority) {
				// Use a ray to determine origin and trajectory
				Ray aimRay = base.GetAimRay();

				// Determine how much damage we want to scale with
				float baseDamage = Mathf.Lerp(minDamageMultiplier, maxDamageMultiplier, this.chargePercent);
				// Charges at or below 15% fire at the minimum multiplier with half the proc
				// coefficient, so tapping the button gives no extra damage.
				if (chargePercent <= spamThreshold){
					baseDamage = minDamageMultiplier;
					// This writes to the shared prefab, so the value stays for every later shot
					// until it is set again.
					projectilePrefab.GetComponent<ProjectileController>().procCoefficient = 0.5f;
				}
				else {
					projectilePrefab.GetComponent<ProjectileController>().procCoefficient = 1f;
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

				// Scale the size up and set the damage type if full charged
				float newSize = Mathf.Lerp(minSize, maxSize, chargePercent);
				// The scale is set absolutely, so a shot's size does not build on the one fired
				// before it.
				projectilePrefab.transform.localScale = new Vector3(newSize, newSize, newSize);
				// Only a charge above 95% stuns. Otherwise the type is reset to Generic, because
				// the prefab keeps whatever the last shot set.
				if (chargePercent > 0.95f) projectilePrefab.GetComponent<ProjectileDamage>().damageType = DamageType.Stun1s;
				else projectilePrefab.GetComponent<ProjectileDamage>().damageType = DamageType.Generic;

				// Add a slight amount of recoil with the animation
				base.PlayCrossfade("Fire, Override", "FireArm", 0.1f);

				// Send the projectile with the scaled damage
				ProjectileManager.instance.FireProjectile(projectilePrefab, aimRay.origin, Util.QuaternionSafeLookRotation(aimRay.direction), base.gameObject, base.characterBody.damage * baseDamage, 0f, Util.CheckRoll(this.critStat, base.characterBody.master), DamageColorIndex.Default, null, -1f);
				}
		}

		/// <summary>
		/// Stops the charge sound and removes the muzzle effect on every exit, including when
		/// another state interrupts.
		/// </summary>
		public override void OnExit() {
			// Stop the charging sound
			AkSoundEngine.StopPlayingID(chargeSoundID);
			// Destroy the charing vfx
			EntityState.Destroy(this.muzzleVfxGameObject);
			this.muzzleVfxGameObject = null;
			base.OnExit();
		}

		public override void Update() {
			base.Update();
			// Visual effect of charge UI bar meter
			base.characterBody.SetSpreadBloom(base.age / chargeDuration, true);
		}

		public override void FixedUpdate() {
			base.FixedUpdate();
			// Can't move or sprint
			base.characterBody.SetAimTimer(1f);
			// State machine
			this.chargeTime += Time.fixedDeltaTime;
			// Clamped so that holding past a full charge never goes above the maximum damage or
			// size.
			this.chargePercent = Mathf.Clamp01(this.chargeTime / this.chargeDuration);

			// Swapping Charging VFXs after hold complete
			if (!this.holding && base.fixedAge >= this.chargeDuration) {
				this.holding = true;
				// Destroy the charging vfx
				if (this.muzzleVfxGameObject) {
					// After the full charge time the charge effect is replaced by the hold effect.
					// The holding flag makes this swap happen only once.
					EntityState.Destroy(this.muzzleVfxGameObject);
					this.muzzleVfxGameObject = null;
				}

				// Start the holding VFX
				if (!this.muzzleVfxGameObject && this.muzzleTransform) {
					this.muzzleVfxGameObject = UnityEngine.Object.Instantiate<GameObject>(holdVFX, muzzleTransform);
				}
			}


			// If the player is authorize
			if (base.isAuthority) {
				// Fire once the button is released
				if (!this.released && (!this.inputBank || !this.inputBank.skill1.down) && chargeTime > this.cooldownDuration) {
					// The flag stops a second shot if FixedUpdate runs again before the state
					// change takes effect.
					released = true;
					// Fire the cannon
					FireCannon();
					// Go back to main state
					this.outer.SetNextStateToMain();
				}
			}
		}

		/// <summary>
		/// Only skill-level or higher interrupts can cut the charge short.
		/// </summary>
		public override InterruptPriority GetMinimumInterruptPriority() {
			return InterruptPriority.Skill;
		}
	}
}
