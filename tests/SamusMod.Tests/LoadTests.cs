using R2API;
using RoR2;
using Samus;
using Samus.Modules;
using System.Linq;
using UnityEngine;
using Xunit;

namespace SamusMod.Tests {
	public class LoadTests {
		[Fact]
		public void LoadingRegistersTheSurvivorWithBodyDisplayAndPortrait() {
			Host.Load();
			// Single fails if no definition or more than one points at the plug-in's body prefab,
			// so this also checks that the survivor is registered exactly once.
			SurvivorDef survivor = SurvivorAPI.SurvivorDefinitions.Single(def => def.bodyPrefab == Samus.SamusMod.bodyPrefab);
			CharacterBody body = survivor.bodyPrefab.GetComponent<CharacterBody>();
			Assert.Equal("Samus", Language.GetString(body.baseNameToken));
			Assert.NotNull(body.portraitIcon);
			Assert.Same(Assets.charPortrait, body.portraitIcon);
			Assert.NotNull(survivor.displayPrefab.GetComponent<MenuSound>());
			SkillLocator skills = body.GetComponent<SkillLocator>();
			Assert.All(new[] { skills.primary, skills.secondary, skills.utility, skills.special }, skill => Assert.NotNull(skill.skillFamily));
		}

		[Fact]
		public void TheBodysModelCarriesDisplayRulesBuiltFromTheStockBodysPrefabs() {
			Host.Load();
			ItemDisplayRuleSet ruleSet = Samus.SamusMod.bodyPrefab.GetComponent<ModelLocator>().modelTransform.GetComponent<CharacterModel>().itemDisplayRuleSet;
			ItemDisplayRuleSet stock = Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody").GetComponent<ModelLocator>().modelTransform.GetComponent<CharacterModel>().itemDisplayRuleSet;

			Assert.Same(stock.FindItemDisplayRuleGroup("CritGlasses").rules[0].followerPrefab, ruleSet.FindItemDisplayRuleGroup("CritGlasses").rules[0].followerPrefab);
			// The stock display is named "DisplayStealthKit"; the rule asks for "DisplayStealthkit".
			Assert.Same(stock.FindItemDisplayRuleGroup("Phasing").rules[0].followerPrefab, ruleSet.FindItemDisplayRuleGroup("Phasing").rules[0].followerPrefab);
			Assert.Null(ruleSet.FindItemDisplayRuleGroup("Bear").rules[0].followerPrefab);
			Assert.Equal("Chest", ruleSet.FindItemDisplayRuleGroup("Bear").rules[0].childName);

			Assert.Equal("DisplayMinerLightning", ItemDisplays.capacitorPrefab.name);
			// The capacitor display is matched to the left arm from shoulder to hand, in that
			// order.
			Assert.Equal(new[] { "ShoulderL", "ElbowL", "HandL" }, ItemDisplays.capacitorPrefab.GetComponent<LimbMatcher>().limbPairs.Select(pair => pair.targetChildLimb));
		}

		[Fact]
		public void ShowingTheDisplayPlaysTheFanfareAndRemovingItStopsIt() {
			Host.Load();
			GameObject display = Object.Instantiate(Samus.SamusMod.displayPrefab);
			Assert.Contains("DisplayFanfare", AkSoundEngine.playing.Values);

			Object.Destroy(display);
			Assert.DoesNotContain("DisplayFanfare", AkSoundEngine.playing.Values);
		}
	}
}
