// Stand-in for the R2API modding library: prefabs, resources, sound banks, skills, skins,
// survivors and names, each kept where the game stand-in reads it.
using RoR2;
using RoR2.Skills;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace R2API {
	public static class PrefabAPI {
		/// <summary>
		/// A clone kept as a prefab: it sits under an inactive holder, so it never wakes, while the
		/// clones made of it do.
		/// </summary>
		public static GameObject InstantiateClone(GameObject g, string nameToSet, bool registerNetwork = true) {
			GameObject prefab = UnityEngine.Object.Instantiate(g, GameObject.prefabs);
			prefab.name = nameToSet;
			return prefab;
		}
	}

	public class AssetBundleResourcesProvider {
		private readonly AssetBundle bundle;

		public AssetBundleResourcesProvider(string modPrefix, AssetBundle bundle) {
			this.ModPrefix = modPrefix;
			this.bundle = bundle;
		}

		public string ModPrefix { get; }

		/// <summary>
		/// Loads "prefix:name" from the bundle.
		/// </summary>
		public UnityEngine.Object Load(string path, Type type) {
			return this.bundle.LoadAsset(path.Substring(path.IndexOf(':') + 1), type);
		}
	}

	public static class ResourcesAPI {
		private static readonly Dictionary<string, AssetBundleResourcesProvider> providers = new Dictionary<string, AssetBundleResourcesProvider>();

		public static void AddProvider(AssetBundleResourcesProvider provider) {
			providers.Add(provider.ModPrefix, provider);
		}

		internal static UnityEngine.Object Load(string path, Type type) {
			int colon = path.IndexOf(':');
			return colon > 0 && providers.TryGetValue(path.Substring(0, colon), out AssetBundleResourcesProvider provider) ? provider.Load(path, type) : null;
		}
	}

	public static class SoundAPI {
		public static class SoundBanks {
			public static readonly List<byte[]> loaded = new List<byte[]>();

			public static uint Add(byte[] bank) {
				loaded.Add(bank);
				return (uint)loaded.Count;
			}
		}
	}

	public static class LoadoutAPI {
		internal static readonly HashSet<Type> skillTypes = new HashSet<Type>();
		private static readonly HashSet<SkillDef> skillDefs = new HashSet<SkillDef>();
		private static readonly HashSet<SkillFamily> skillFamilies = new HashSet<SkillFamily>();

		/// <summary>
		/// Registers a state type, so that a skill can make it.
		/// </summary>
		public static bool AddSkill(Type t) {
			return skillTypes.Add(t);
		}

		public static bool AddSkillDef(SkillDef s) {
			return skillDefs.Add(s);
		}

		public static bool AddSkillFamily(SkillFamily sf) {
			return skillFamilies.Add(sf);
		}

		public struct SkinDefInfo {
			public string NameToken;
			public GameObject RootObject;
			public CharacterModel.RendererInfo[] RendererInfos;
		}

		public static SkinDef CreateSkinDef(SkinDefInfo skin) {
			SkinDef skinDef = ScriptableObject.CreateInstance<SkinDef>();
			skinDef.nameToken = skin.NameToken;
			skinDef.rootObject = skin.RootObject;
			skinDef.rendererInfos = skin.RendererInfos;
			return skinDef;
		}
	}

	public static class SurvivorAPI {
		public static readonly List<SurvivorDef> SurvivorDefinitions = new List<SurvivorDef>();

		public static bool AddSurvivor(SurvivorDef survivor) {
			SurvivorDefinitions.Add(survivor);
			return true;
		}
	}

	public static class LanguageAPI {
		internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void Add(string key, string value) {
			strings[key] = value;
		}
	}
}
