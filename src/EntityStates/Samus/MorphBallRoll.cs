/*
 * Rolls the character forward as a ball for a fixed time and drops up to three mines on the way.
 * While rolling, the character has hidden invincibility, granted on the server. OnEnter faces the
 * input direction, adds the buff and swaps the visible model parts. FixedUpdate pushes root motion
 * each tick and drops mines at set points of progress. OnExit removes the buff and restores the
 * model.
 */
using RoR2;
using RoR2.Projectile;
using Samus;
using UnityEngine;
using UnityEngine.Networking;

namespace EntityStates.Samus {
	public class MorphBallRoll : BaseState {
		private float currentDuration;
		public float speedMultiplier = 1.2f;
		public GameObject minePrefab = SamusMod.bombProjectile;
		public static float damageMultiplier = 3f;
		public static float rollDuration = 2f;
		private int numberOfMinesDropped;
		private Vector3 forwardDirection;

		public override void OnEnter() {
			base.OnEnter();
			numberOfMinesDropped = 0;
			currentDuration = 0;
			if (base.inputBank && base.characterDirection) {
				// With no move input the current facing is kept; otherwise the character turns
				// toward the input direction.
				base.characterDirection.forward = ((base.inputBank.moveVector == Vector3.zero) ? base.characterDirection.forward : base.inputBank.moveVector).normalized;
			}
			// The buff is added only on the server and is removed in OnExit under the same check.
			if (NetworkServer.active) {
				base.characterBody.AddBuff(BuffIndex.HiddenInvincibility);
			}
			base.GetModelChildLocator().FindChild("MorphBall").gameObject.SetActive(true);
			base.GetModelChildLocator().FindChild("Base").gameObject.SetActive(false);

			Transform mesh = base.GetModelChildLocator().FindChild("Mesh");
			// Every child of Mesh is hidden here and shown again in OnExit.
			foreach (Transform part in mesh) {
				part.gameObject.SetActive(false);
			}
		}

		private void DropMine() {
			// The counter rises only on the authority, so on other instances FixedUpdate keeps
			// calling this with no effect.
			if (base.isAuthority) {
				++numberOfMinesDropped;
				Util.PlaySound("MineDeploySound", base.gameObject);
				Ray aimRay = base.GetAimRay();
				// The mine starts at the aim origin but points straight down rather than along the
				// aim direction.
				ProjectileManager.instance.FireProjectile(minePrefab, aimRay.origin, Util.QuaternionSafeLookRotation(Vector3.down), base.gameObject, base.characterBody.damage * damageMultiplier, 0f, Util.CheckRoll(this.critStat, base.characterBody.master), DamageColorIndex.Default, null, -1f);
			}
		}

		private Vector3 GetIdealVelocity() {
			// For example, a moveSpeed of 7 gives 7 * 1.2 = 8.4 units per second along the facing.
			return base.characterDirection.forward * base.characterBody.moveSpeed * speedMultiplier;
		}

		public override void OnExit() {
			if (NetworkServer.active) {
				base.characterBody.RemoveBuff(BuffIndex.HiddenInvincibility);
			}
			base.GetModelChildLocator().FindChild("MorphBall").gameObject.SetActive(false);
			base.GetModelChildLocator().FindChild("Base").gameObject.SetActive(true);

			Transform mesh = base.GetModelChildLocator().FindChild("Mesh");
			foreach (Transform part in mesh) {
				part.gameObject.SetActive(true);
			}
			base.OnExit();
		}

		public override void Update() {
			base.Update();
		}

		public override void FixedUpdate() {
			base.FixedUpdate();
			this.currentDuration += Time.fixedDeltaTime;
			float rollProgress = Mathf.Clamp(currentDuration / rollDuration, 0f, 1f);
			if (base.inputBank && base.characterDirection) {
				base.characterDirection.moveVector = base.inputBank.moveVector;
				forwardDirection = base.characterDirection.forward;
			}

			if (base.characterMotor) {
				// Scaling the velocity by the tick length moves the body by that tick's share of
				// the distance, about 16.8 units over the two seconds if moveSpeed stays 7.
				base.characterMotor.rootMotion += GetIdealVelocity() * Time.fixedDeltaTime;
			}

			// Drop mines
			if (rollProgress >= 0f && numberOfMinesDropped == 0) {
				DropMine();
			}
			if (rollProgress >= 0.5f && numberOfMinesDropped == 1) {
				DropMine();
			}
			if (rollProgress >= 0.95f && numberOfMinesDropped == 2) {
				DropMine();
			}

			// Exit State
			if (base.fixedAge >= rollDuration && base.isAuthority) {
				this.outer.SetNextStateToMain();
			}
		}

		public override InterruptPriority GetMinimumInterruptPriority() {
			return InterruptPriority.Skill;
		}
	}
}
