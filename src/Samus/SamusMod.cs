/*
 * Builds the whole survivor when the plug-in wakes. Assets come first, since the icons, model and
 * suit materials all come from them. Awake then clones four stock projectiles into the static
 * fields, makes the body prefab with its stats, input, two named state machines and four skill
 * slots, and puts the bundle's model under it with six renderers. Skills are registered by state
 * type and grouped into one family per slot, and suits are built from copies of the renderer list.
 * Last, the model is cloned as the menu display and the survivor and its name are registered.
 */
using BepInEx;
using EntityStates;
using EntityStates.Samus;
using R2API;
using RoR2;
using RoR2.Skills;
using System;
using UnityEngine;

namespace Samus {
	/// <summary>
	/// The plug-in. Awake loads the assets and registers the hero as a survivor, with its
	/// projectiles, body, item displays, menu display, skills and suits.
	/// </summary>
	[BepInDependency("com.bepis.r2api")]
	[BepInPlugin("com.samus.SamusMod", "SamusMod", "1.0.0")]
	public class SamusMod : BaseUnityPlugin {
		// The states change scale and damage type on these shared prefabs, so each skill has its
		// own clone.
		public static GameObject chargeBeamBlastProjectile;

		public static GameObject iceBeamProjectile;

		public static GameObject missileProjectile;

		public static GameObject bombProjectile;

		/// <summary>
		/// AddStateMachine adds its machines to this field, so Awake sets it before calling that
		/// helper.
		/// </summary>
		public static GameObject bodyPrefab;

		public static GameObject displayPrefab;

		public void Awake() {
			Assets.PopulateAssets();

			chargeBeamBlastProjectile = CloneProjectile("Prefabs/Projectiles/MageFireboltBasic", "SamusChargeBeam");
			iceBeamProjectile = CloneProjectile("Prefabs/Projectiles/MageIceBolt", "SamusIceBeam");
			missileProjectile = CloneProjectile("Prefabs/Projectiles/MissileProjectile", "SamusMissile");
			bombProjectile = CloneProjectile("Prefabs/Projectiles/EngiGrenadeProjectile", "SamusBomb");

			// The body starts as a clone of an empty object, and every component after this is
			// added to that clone.
			bodyPrefab = PrefabAPI.InstantiateClone(new GameObject("SamusBody"), "SamusBody", true);
			CharacterBody body = bodyPrefab.AddComponent<CharacterBody>();
			body.baseNameToken = "SAMUS_NAME";
			body.baseDamage = 12f;
			body.baseAttackSpeed = 1f;
			body.baseCrit = 1f;
			body.baseMoveSpeed = 7f;
			body.portraitIcon = Assets.charPortrait;
			bodyPrefab.AddComponent<InputBankTest>();
			bodyPrefab.AddComponent<CharacterDirection>();
			bodyPrefab.AddComponent<CharacterMotor>();
			SkillLocator skillLocator = bodyPrefab.AddComponent<SkillLocator>();
			// Each slot is its own GenericSkill; SetSkillFamily below gives each one its family.
			skillLocator.primary = bodyPrefab.AddComponent<GenericSkill>();
			skillLocator.secondary = bodyPrefab.AddComponent<GenericSkill>();
			skillLocator.utility = bodyPrefab.AddComponent<GenericSkill>();
			skillLocator.special = bodyPrefab.AddComponent<GenericSkill>();
			// These names must match the state machine names that the Skill calls pass. Morph Ball
			// runs on Body and the beams and missile on Weapon, so the roll and a shot sit on
			// separate machines.
			AddStateMachine("Body", typeof(GenericCharacterMain));
			AddStateMachine("Weapon", typeof(Idle));

			GameObject model = Assets.MainAssetBundle.LoadAsset<GameObject>("mdlSamus");
			model.transform.SetParent(bodyPrefab.transform);
			bodyPrefab.AddComponent<ModelLocator>().modelTransform = model.transform;
			CharacterModel characterModel = model.AddComponent<CharacterModel>();
			// The order matters: Skin hands out materials by index, so the first suit material
			// goes to Mesh/Arms and the sixth to MorphBall/Ball.
			characterModel.baseRendererInfos = new CharacterModel.RendererInfo[] {
				RendererInfo(model, "Mesh/Arms"),
				RendererInfo(model, "Mesh/Legs"),
				RendererInfo(model, "Mesh/Torso"),
				RendererInfo(model, "Mesh/Neon"),
				RendererInfo(model, "Mesh/Gun"),
				RendererInfo(model, "MorphBall/Ball")
			};

			Modules.ItemDisplays.RegisterDisplays(bodyPrefab);

			// Any is the lowest priority, so this beam starts only when the running Weapon state
			// asks for no more than Any, as Idle does.
			SkillDef chargeBeam = Skill("SAMUS_PRIMARY_CHARGE_NAME", "Charge Beam", typeof(FirePowerBeam), "Weapon", InterruptPriority.Any, Assets.chargeBeamIcon);
			SkillDef iceBeam = Skill("SAMUS_PRIMARY_ICE_NAME", "Ice Beam", typeof(FireIceBeam), "Weapon", InterruptPriority.Any, Assets.chargeBeamIcon);
			// The family keeps the order given: Charge Beam is variant 0, the default, and Ice
			// Beam is variant 1.
			SetSkillFamily(skillLocator.primary, chargeBeam, iceBeam);
			SetSkillFamily(skillLocator.secondary, Skill("SAMUS_SECONDARY_MISSILE_NAME", "Missile", typeof(FireMissileLauncher), "Weapon", InterruptPriority.Skill, Assets.missileIcon));
			SetSkillFamily(skillLocator.utility, Skill("SAMUS_UTILITY_MORPHBALL_NAME", "Morph Ball", typeof(MorphBallRoll), "Body", InterruptPriority.PrioritySkill, Assets.morphBallIcon));
			SetSkillFamily(skillLocator.special, Skill("SAMUS_SPECIAL_PLASMA_NAME", "Plasma Beam", typeof(FirePlasmaBeam), "Weapon", InterruptPriority.Skill, Assets.plasmaBeamIcon));

			// Skin index 0 is the default suit, 1 the Gravity Suit and 2 the Fusion Suit. The
			// default gets no materials, so every renderer keeps the one it was loaded with.
			model.AddComponent<ModelSkinController>().skins = new SkinDef[] {
				Skin("SAMUS_DEFAULT_SKIN_NAME", "Default", model, characterModel.baseRendererInfos),
				Skin("SAMUS_GRAVITY_SKIN_NAME", "Gravity Suit", model, characterModel.baseRendererInfos, Assets.gravityArms, Assets.gravityLegs, Assets.gravityTorso, Assets.gravityNeon, Assets.gravityGun, Assets.gravityBall),
				Skin("SAMUS_FUSION_SKIN_NAME", "Fusion Suit", model, characterModel.baseRendererInfos, Assets.fusionArms, Assets.fusionLegs, Assets.fusionTorso, Assets.fusionNeon, Assets.fusionGun, Assets.fusionBall)
			};

			// The display is cloned only after the skins are added, so it carries the
			// ModelSkinController and CharacterModel. Its skins still name the body's model as
			// their root.
			displayPrefab = PrefabAPI.InstantiateClone(model, "SamusDisplay", true);
			displayPrefab.AddComponent<MenuSound>();

			SurvivorAPI.AddSurvivor(new SurvivorDef {
				bodyPrefab = bodyPrefab,
				displayPrefab = displayPrefab
			});
			// The body's baseNameToken was set to this same token above.
			LanguageAPI.Add("SAMUS_NAME", "Samus");
		}

		private static GameObject CloneProjectile(string path, string name) {
			return PrefabAPI.InstantiateClone(Resources.Load<GameObject>(path), name, true);
		}

		/// <summary>
		/// The main state given here is the one the machine falls back to.
		/// </summary>
		private static void AddStateMachine(string customName, Type mainStateType) {
			EntityStateMachine machine = bodyPrefab.AddComponent<EntityStateMachine>();
			machine.customName = customName;
			machine.mainStateType = new SerializableEntityStateType(mainStateType);
		}

		/// <summary>
		/// The renderer's current material becomes the default, and that is what the default skin
		/// leaves in place.
		/// </summary>
		private static CharacterModel.RendererInfo RendererInfo(GameObject model, string path) {
			Renderer renderer = model.transform.Find(path).GetComponent<Renderer>();
			return new CharacterModel.RendererInfo {
				renderer = renderer,
				defaultMaterial = renderer.material
			};
		}

		/// <summary>
		/// The state type is registered with LoadoutAPI before the SkillDef that names it.
		/// </summary>
		private static SkillDef Skill(string token, string name, Type state, string stateMachineName, InterruptPriority interruptPriority, Sprite icon) {
			LanguageAPI.Add(token, name);
			LoadoutAPI.AddSkill(state);
			SkillDef skillDef = ScriptableObject.CreateInstance<SkillDef>();
			skillDef.skillNameToken = token;
			skillDef.activationState = new SerializableEntityStateType(state);
			skillDef.activationStateMachineName = stateMachineName;
			skillDef.interruptPriority = interruptPriority;
			skillDef.icon = icon;
			LoadoutAPI.AddSkillDef(skillDef);
			return skillDef;
		}

		private static void SetSkillFamily(GenericSkill skill, params SkillDef[] skillDefs) {
			SkillFamily skillFamily = ScriptableObject.CreateInstance<SkillFamily>();
			skillFamily.variants = Array.ConvertAll(skillDefs, skillDef => new SkillFamily.Variant { skillDef = skillDef });
			LoadoutAPI.AddSkillFamily(skillFamily);
			skill.skillFamily = skillFamily;
		}

		/// <summary>
		/// A skin that gives the model's renderers the materials in order; with none given, each
		/// keeps its own.
		/// </summary>
		private static SkinDef Skin(string token, string name, GameObject model, CharacterModel.RendererInfo[] rendererInfos, params Material[] materials) {
			LanguageAPI.Add(token, name);
			// RendererInfo is a struct, so cloning the array copies every entry. Changing the
			// copies leaves the model's own list unchanged. The suit may give fewer materials than
			// there are renderers, and the rest keep their own, but it may not give more.
			CharacterModel.RendererInfo[] skinRendererInfos = (CharacterModel.RendererInfo[])rendererInfos.Clone();
			for (int i = 0; i < materials.Length; i++) {
				skinRendererInfos[i].defaultMaterial = materials[i];
			}
			return LoadoutAPI.CreateSkinDef(new LoadoutAPI.SkinDefInfo {
				NameToken = token,
				RootObject = model,
				RendererInfos = skinRendererInfos
			});
		}
	}
}
