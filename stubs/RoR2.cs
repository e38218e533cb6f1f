// Stand-in for the game: the bodies, skills, skins, display rules, attacks and sounds that the
// plug-in uses, each doing the plain work it is called for, and keeping what happened readable.
using EntityStates;
using R2API;
using RoR2.Skills;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RoR2 {
	public enum BuffIndex {
		HiddenInvincibility,
		Count
	}

	public enum DamageType {
		Generic,
		Stun1s,
		IgniteOnHit,
		PercentIgniteOnHit
	}

	public enum DamageColorIndex {
		Default
	}

	public class CharacterMaster : MonoBehaviour {
	}

	/// <summary>
	/// Stats are the base stats: there are no items or levels here.
	/// </summary>
	public class CharacterBody : MonoBehaviour {
		public string baseNameToken;
		public Texture portraitIcon;
		public float baseDamage;
		public float baseAttackSpeed;
		public float baseCrit;
		public float baseMoveSpeed;
		public CharacterMaster master;
		private int[] buffs = new int[(int)BuffIndex.Count];

		public float damage => this.baseDamage;

		public float attackSpeed => this.baseAttackSpeed;

		public float crit => this.baseCrit;

		public float moveSpeed => this.baseMoveSpeed;

		public float spreadBloom { get; private set; }

		public float aimTimer { get; private set; }

		public void AddBuff(BuffIndex buffType) {
			this.buffs[(int)buffType]++;
		}

		public void RemoveBuff(BuffIndex buffType) {
			this.buffs[(int)buffType]--;
		}

		public bool HasBuff(BuffIndex buffType) {
			return this.buffs[(int)buffType] > 0;
		}

		public void SetSpreadBloom(float value, bool canOnlyIncrease = true) {
			if (!canOnlyIncrease || value > this.spreadBloom) this.spreadBloom = Mathf.Clamp01(value);
		}

		public void SetAimTimer(float duration) {
			this.aimTimer = duration;
		}
	}

	public class InputBankTest : MonoBehaviour {
		public ButtonState skill1;
		public Vector3 moveVector;
		public Vector3 aimOrigin;
		public Vector3 aimDirection = Vector3.forward;

		public struct ButtonState {
			public bool down;
		}
	}

	public class CharacterDirection : MonoBehaviour {
		public Vector3 forward = Vector3.forward;
		public Vector3 moveVector;
	}

	public class CharacterMotor : MonoBehaviour {
		public Vector3 rootMotion;
	}

	public class SkillLocator : MonoBehaviour {
		public GenericSkill primary;
		public GenericSkill secondary;
		public GenericSkill utility;
		public GenericSkill special;
	}

	/// <summary>
	/// A skill slot. There is no cooldown or stock: a skill is ready when its state machine takes
	/// the interrupt.
	/// </summary>
	public class GenericSkill : MonoBehaviour {
		public SkillFamily skillFamily;

		public SkillDef skillDef { get; private set; }

		private void Awake() {
			this.SetBaseSkill(this.skillFamily.variants[0].skillDef);
		}

		public void SetBaseSkill(SkillDef skillDef) {
			this.skillDef = skillDef;
		}

		/// <summary>
		/// Makes the skill's state, only for a state type that LoadoutAPI.AddSkill registered, and
		/// hands it to the skill's state machine if that machine can be interrupted.
		/// </summary>
		public bool ExecuteIfReady() {
			Type stateType = this.skillDef.activationState.stateType;
			if (!LoadoutAPI.skillTypes.Contains(stateType)) return false;
			EntityStateMachine machine = EntityStateMachine.FindByCustomName(this.gameObject, this.skillDef.activationStateMachineName);
			return machine.SetInterruptState((EntityState)Activator.CreateInstance(stateType), this.skillDef.interruptPriority);
		}
	}

	/// <summary>
	/// Runs one state at a time. The host ticks it: FixedUpdate and Update each first enter a state
	/// that was set as next.
	/// </summary>
	public class EntityStateMachine : MonoBehaviour {
		public string customName;
		public SerializableEntityStateType mainStateType;
		private EntityState nextState;

		public EntityState state { get; private set; }

		private void Awake() {
			this.SetState(this.NewMainState());
		}

		public static EntityStateMachine FindByCustomName(GameObject gameObject, string customName) {
			return gameObject.GetComponents<EntityStateMachine>().FirstOrDefault(machine => machine.customName == customName);
		}

		private EntityState NewMainState() {
			return (EntityState)Activator.CreateInstance(this.mainStateType.stateType);
		}

		public void SetNextState(EntityState newNextState) {
			this.nextState = newNextState;
		}

		public void SetNextStateToMain() {
			this.SetNextState(this.NewMainState());
		}

		public bool SetInterruptState(EntityState newNextState, InterruptPriority interruptPriority) {
			if (this.state.GetMinimumInterruptPriority() > interruptPriority) return false;
			this.SetNextState(newNextState);
			return true;
		}

		public void SetState(EntityState newState) {
			this.nextState = null;
			newState.outer = this;
			this.state?.OnExit();
			this.state = newState;
			this.state.OnEnter();
		}

		public void FixedUpdate() {
			if (this.nextState != null) this.SetState(this.nextState);
			this.state.FixedUpdate();
		}

		public void Update() {
			if (this.nextState != null) this.SetState(this.nextState);
			this.state.Update();
		}
	}

	public class ModelLocator : MonoBehaviour {
		public Transform modelTransform;
	}

	public class ChildLocator : MonoBehaviour {
		/// <summary>
		/// Finds a descendant of this object by its name.
		/// </summary>
		public Transform FindChild(string childName) {
			return FindIn(this.transform, childName);
		}

		private static Transform FindIn(Transform parent, string childName) {
			foreach (Transform child in parent) {
				Transform found = child.name == childName ? child : FindIn(child, childName);
				if (found) return found;
			}
			return null;
		}
	}

	public class CharacterModel : MonoBehaviour {
		public ItemDisplayRuleSet itemDisplayRuleSet;
		public RendererInfo[] baseRendererInfos;

		public struct RendererInfo {
			public Renderer renderer;
			public Material defaultMaterial;
		}
	}

	public class SkinDef : ScriptableObject {
		public string nameToken;
		public GameObject rootObject;
		public CharacterModel.RendererInfo[] rendererInfos;
	}

	public class ModelSkinController : MonoBehaviour {
		public SkinDef[] skins;

		/// <summary>
		/// Gives each renderer the skin's material. The skin names its renderers on the model that
		/// it was made for, so each is found here by its path under that model.
		/// </summary>
		public void ApplySkin(int skinIndex) {
			SkinDef skin = this.skins[skinIndex];
			foreach (CharacterModel.RendererInfo rendererInfo in skin.rendererInfos) {
				string path = "";
				for (Transform part = rendererInfo.renderer.transform; part != skin.rootObject.transform; part = part.parent) {
					path = path.Length == 0 ? part.name : part.name + "/" + path;
				}
				this.transform.Find(path).GetComponent<Renderer>().material = rendererInfo.defaultMaterial;
			}
		}
	}

	public class LimbMatcher : MonoBehaviour {
		public LimbPair[] limbPairs;

		public struct LimbPair {
			public string targetChildLimb;
		}
	}

	public enum ItemDisplayRuleType {
		ParentedPrefab
	}

	public enum LimbFlags {
		None
	}

	public struct ItemDisplayRule {
		public ItemDisplayRuleType ruleType;
		public GameObject followerPrefab;
		public string childName;
		public Vector3 localPos;
		public Vector3 localAngles;
		public Vector3 localScale;
		public LimbFlags limbMask;
	}

	public struct DisplayRuleGroup {
		public ItemDisplayRule[] rules;
	}

	public class ItemDisplayRuleSet : ScriptableObject {
		internal NamedRuleGroup[] namedItemRuleGroups = new NamedRuleGroup[0];
		internal NamedRuleGroup[] namedEquipmentRuleGroups = new NamedRuleGroup[0];

		public struct NamedRuleGroup {
			public string name;
			public DisplayRuleGroup displayRuleGroup;
		}

		/// <summary>
		/// The group for an item by its name; an empty group where the set has none.
		/// </summary>
		public DisplayRuleGroup FindItemDisplayRuleGroup(string itemName) {
			return this.namedItemRuleGroups.FirstOrDefault(group => group.name == itemName).displayRuleGroup;
		}

		public DisplayRuleGroup FindEquipmentDisplayRuleGroup(string equipmentName) {
			return this.namedEquipmentRuleGroups.FirstOrDefault(group => group.name == equipmentName).displayRuleGroup;
		}
	}

	public class Tracer : MonoBehaviour {
		public float length;
	}

	public struct LayerIndex {
		public static readonly LayerIndex world = new LayerIndex { mask = new LayerMask { value = 1 } };

		public LayerMask mask;
	}

	/// <summary>
	/// A hitscan attack. There is no world to hit here: Fire records the attack in fired.
	/// </summary>
	public class BulletAttack {
		public static readonly List<BulletAttack> fired = new List<BulletAttack>();

		public GameObject owner;
		public GameObject weapon;
		public Vector3 origin;
		public Vector3 aimVector;
		public float minSpread;
		public float damage;
		public float force;
		public GameObject hitEffectPrefab;
		public GameObject tracerEffectPrefab;
		public bool isCrit;
		public float radius;
		public FalloffModel falloffModel;
		public LayerMask stopperMask;
		public float procCoefficient;
		public float maxDistance;
		public bool smartCollision;
		public DamageType damageType;

		public enum FalloffModel {
			None
		}

		public void Fire() {
			fired.Add(this);
		}
	}

	public class SurvivorDef {
		public GameObject bodyPrefab;
		public GameObject displayPrefab;
	}

	public static class Language {
		/// <summary>
		/// The text that LanguageAPI.Add gave a token, or the token itself.
		/// </summary>
		public static string GetString(string token) {
			return LanguageAPI.strings.TryGetValue(token, out string text) ? text : token;
		}
	}

	public static class Util {
		private static readonly System.Random random = new System.Random();

		public static uint PlaySound(string soundString, GameObject gameObject) {
			return AkSoundEngine.PostEvent(soundString, gameObject);
		}

		/// <summary>
		/// The rate would scale the sound's speed; there is no audio here to scale.
		/// </summary>
		public static uint PlayScaledSound(string soundString, GameObject gameObject, float playbackRate) {
			return AkSoundEngine.PostEvent(soundString, gameObject);
		}

		public static Quaternion QuaternionSafeLookRotation(Vector3 forward) {
			return forward == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(forward);
		}

		public static bool CheckRoll(float percentChance, CharacterMaster effectOriginMaster = null) {
			return random.NextDouble() * 100.0 < percentChance;
		}
	}
}

namespace RoR2.Skills {
	public class SkillDef : ScriptableObject {
		public string skillNameToken;
		public Sprite icon;
		public SerializableEntityStateType activationState;
		public string activationStateMachineName;
		public InterruptPriority interruptPriority;
	}

	public class SkillFamily : ScriptableObject {
		public Variant[] variants;

		public struct Variant {
			public SkillDef skillDef;
		}
	}
}

namespace RoR2.Projectile {
	public class ProjectileController : MonoBehaviour {
		public float procCoefficient = 1f;
		public GameObject owner;
	}

	public class ProjectileDamage : MonoBehaviour {
		public float damage;
		public bool crit;
		public float force;
		public DamageColorIndex damageColorIndex;
		public DamageType damageType;
	}

	public class ProjectileManager {
		public static readonly ProjectileManager instance = new ProjectileManager();

		/// <summary>
		/// Every projectile spawned, in order.
		/// </summary>
		public readonly List<GameObject> firedProjectiles = new List<GameObject>();

		/// <summary>
		/// Spawns a clone of the prefab; there is no flight here, so target and speed go unused.
		/// </summary>
		public void FireProjectile(GameObject prefab, Vector3 position, Quaternion rotation, GameObject owner, float damage, float force, bool crit, DamageColorIndex damageColorIndex = DamageColorIndex.Default, GameObject target = null, float speedOverride = -1f) {
			GameObject projectile = UnityEngine.Object.Instantiate(prefab);
			projectile.transform.position = position;
			projectile.transform.rotation = rotation;
			projectile.GetComponent<ProjectileController>().owner = owner;
			ProjectileDamage projectileDamage = projectile.GetComponent<ProjectileDamage>();
			projectileDamage.damage = damage;
			projectileDamage.force = force;
			projectileDamage.crit = crit;
			projectileDamage.damageColorIndex = damageColorIndex;
			this.firedProjectiles.Add(projectile);
		}
	}
}

/// <summary>
/// Stand-in for the sound engine: keeps which sounds were posted and stopped, and which ids are
/// still playing.
/// </summary>
public static class AkSoundEngine {
	private static uint lastPlayingID;

	public static readonly List<string> posted = new List<string>();

	public static readonly List<string> stopped = new List<string>();

	public static readonly Dictionary<uint, string> playing = new Dictionary<uint, string>();

	public static uint PostEvent(string eventName, GameObject gameObject) {
		posted.Add(eventName);
		playing[++lastPlayingID] = eventName;
		return lastPlayingID;
	}

	public static void StopPlayingID(uint playingID) {
		if (playing.TryGetValue(playingID, out string eventName)) stopped.Add(eventName);
		playing.Remove(playingID);
	}
}
