// Stand-in for the game's entity states: the base that the plug-in's states build on, and the two
// main states that its state machines return to.
using RoR2;
using System;
using UnityEngine;

namespace EntityStates {
	public enum InterruptPriority {
		Any,
		Skill,
		PrioritySkill
	}

	public struct SerializableEntityStateType {
		public SerializableEntityStateType(Type stateType) {
			this.stateType = stateType;
		}

		public Type stateType { get; }
	}

	public class EntityState {
		public EntityStateMachine outer;

		protected float age { get; private set; }

		protected float fixedAge { get; private set; }

		protected GameObject gameObject => this.outer.gameObject;

		// A local game: this client has authority over its body.
		protected bool isAuthority => true;

		protected CharacterBody characterBody => this.gameObject.GetComponent<CharacterBody>();

		protected InputBankTest inputBank => this.gameObject.GetComponent<InputBankTest>();

		protected CharacterDirection characterDirection => this.gameObject.GetComponent<CharacterDirection>();

		protected CharacterMotor characterMotor => this.gameObject.GetComponent<CharacterMotor>();

		public virtual void OnEnter() {
		}

		public virtual void OnExit() {
		}

		public virtual void Update() {
			this.age += Time.deltaTime;
		}

		public virtual void FixedUpdate() {
			this.fixedAge += Time.fixedDeltaTime;
		}

		public virtual InterruptPriority GetMinimumInterruptPriority() {
			return InterruptPriority.Any;
		}

		protected ChildLocator GetModelChildLocator() {
			return this.gameObject.GetComponent<ModelLocator>().modelTransform.GetComponent<ChildLocator>();
		}

		// There is no animator here to play on.
		protected void PlayCrossfade(string layerName, string animationStateName, float crossfadeDuration) {
		}

		protected static void Destroy(UnityEngine.Object obj) {
			UnityEngine.Object.Destroy(obj);
		}
	}

	/// <summary>
	/// Reads the body's stats on enter.
	/// </summary>
	public class BaseState : EntityState {
		protected float attackSpeedStat;
		protected float critStat;

		public override void OnEnter() {
			base.OnEnter();
			this.attackSpeedStat = this.characterBody.attackSpeed;
			this.critStat = this.characterBody.crit;
		}

		protected Ray GetAimRay() {
			return new Ray(this.inputBank.aimOrigin, this.inputBank.aimDirection);
		}
	}

	/// <summary>
	/// The main state of a weapon machine: nothing running.
	/// </summary>
	public class Idle : EntityState {
	}

	/// <summary>
	/// The main state of a body machine. Walking and jumping are not rebuilt here.
	/// </summary>
	public class GenericCharacterMain : BaseState {
	}
}
