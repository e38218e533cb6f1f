/*
 * Fires a burst of hitscan beam shots spread evenly over a duration scaled by attack speed, then
 * returns the state machine to its main state. OnEnter works out the spacing between shots.
 * FixedUpdate counts time and calls FireBeam each time the next shot time is reached. FireBeam
 * plays sound and animation on every instance but builds the damaging bullet only on the
 * authority.
 */
using RoR2;
using RoR2.Projectile;
using Samus;
using UnityEngine;

namespace EntityStates.Samus {
	public class FirePlasmaBeam : BaseState {
		// Core Vars used frequently
		public GameObject hitEffectPrefab = Resources.Load<GameObject>("prefabs/effects/impacteffects/critspark");
		public GameObject tracerEffectPrefab = Resources.Load<GameObject>("prefabs/effects/tracers/tracerembers");
		public GameObject beamEffectPrefab = Resources.Load<GameObject>("prefabs/effects/tracers/tracersmokeline/TracerMageFireLaser");

		public static float damageMultiplier = 6f;
		public static float baseDuration = 1.2f;
		public float radius = 0.5f;
		public float maxDistance = 50f;
		public static int numOfShots = 4;
		public static float ignitePercentChance = 0.5f;

		private float duration;
		private float currentDuration;
		private float delayBetweenShots;
		private float fireNextShot;
		private int shotsFired;

		public override void OnEnter() {
			base.OnEnter();
			duration = baseDuration / this.attackSpeedStat;
			// Shots are spaced evenly across the whole state. At attack speed 1, duration is 1.2
			// and the delay is 1.2 / 4 = 0.3, so shots go out near 0, 0.3, 0.6 and 0.9 seconds,
			// before the exit at 1.2.
			this.delayBetweenShots = this.duration / numOfShots;
			// Starting at zero makes the first shot fire on the first FixedUpdate.
			this.fireNextShot = 0f;
			// Match the tracer length to the beam range
			tracerEffectPrefab.GetComponent<Tracer>().length = this.maxDistance;
			shotsFired = 0;
		}

		// Fire a single beam shot
		void FireBeam() {
			Util.PlaySound("FireCannonMid", base.gameObject);
			
			// Add a slight amount of recoil with the animation
			base.PlayCrossfade("Fire, Override", "FireArm", 0.1f);

			// only the authority can fire the bullet attack
			Ray aimRay = base.GetAimRay();
			if (base.isAuthority) {
				BulletAttack bulletAttack = new BulletAttack
				{
					owner = base.gameObject,
					weapon = base.gameObject,
					origin = aimRay.origin,
					aimVector = aimRay.direction,
					minSpread = 0f,
					damage = base.characterBody.damage * damageMultiplier,
					force = 0f,
					hitEffectPrefab = hitEffectPrefab,
					tracerEffectPrefab = tracerEffectPrefab,
					isCrit = Util.CheckRoll(critStat, base.characterBody.master),
					radius = this.radius,
					falloffModel = BulletAttack.FalloffModel.None
				};
				// Bullets stop at world geometry, and with no falloff the damage stays flat out to
				// maxDistance.
				bulletAttack.stopperMask = LayerIndex.world.mask;
				bulletAttack.procCoefficient = 1f;
				bulletAttack.maxDistance = maxDistance;
				bulletAttack.smartCollision = true;
				bulletAttack.damageType = DamageType.IgniteOnHit;
				bulletAttack.Fire();
				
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
			this.currentDuration += Time.fixedDeltaTime;
			// This check is not gated by authority, so each instance plays the shot sound and
			// animation. Each shot advances fireNextShot by one delay, and the count cap keeps the
			// burst at numOfShots.
			if (this.currentDuration >= this.fireNextShot && this.shotsFired < numOfShots) {
				this.fireNextShot += this.delayBetweenShots;
				this.shotsFired++;
				FireBeam();
			}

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
