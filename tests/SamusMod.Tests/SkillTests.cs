/*
 * Drives each of the body's four skills through Host, which sets skill1 down or up and ticks every
 * EntityStateMachine in steps of 0.02 s, and checks the projectiles, bullets, buffs, sounds and
 * model parts that result. The field initializer spawns a fresh body for each test, because xUnit
 * builds a new instance per test. SpawnBody clears the shared projectile, bullet and sound lists
 * first, so indexes into Host.Projectiles count from the first shot of the current test.
 */
using EntityStates;
using EntityStates.Samus;
using RoR2;
using RoR2.Projectile;
using System.Linq;
using UnityEngine;
using Xunit;

namespace SamusMod.Tests {
	public class SkillTests {
		private readonly GameObject body = Host.SpawnBody();

		private SkillLocator skills => this.body.GetComponent<SkillLocator>();

		private EntityState WeaponState => EntityStateMachine.FindByCustomName(this.body, "Weapon").state;

		private static ProjectileDamage Damage(int index) {
			return Host.Projectiles[index].GetComponent<ProjectileDamage>();
		}

		[Fact]
		public void AFullChargeFiresOneChargeBeamAtFourTimesDamageFullSizeAndStunning() {
			// The tap comes first, so the full charge lands at index 1; 2.1 s is 105 ticks, just
			// past a two-second charge.
			Host.Use(this.body, this.skills.primary, 0.02f, 0.2f);
			Host.Use(this.body, this.skills.primary, 2.1f, 0.1f);

			Assert.Equal(2, Host.Projectiles.Count);
			Assert.Equal("SamusChargeBeam(Clone)", Host.Projectiles[1].name);
			// With the fourfold multiplier in the test name, 48 means a damage stat of 12; the
			// missile (48), bombs (36) and plasma shots (72) below are 4, 3 and 6 times that same
			// 12.
			Assert.Equal(48f, Damage(1).damage, 3);
			Assert.Equal(1f, Host.Projectiles[1].transform.localScale.x, 3);
			Assert.Equal(DamageType.Stun1s, Damage(1).damageType);
			Assert.Equal(1f, Host.Projectiles[1].GetComponent<ProjectileController>().procCoefficient);
		}

		[Fact]
		public void AFullChargeSwapsInTheHoldEffectOnceAndTheReleaseRemovesIt() {
			Transform muzzle = Host.Model(this.body).GetComponent<ChildLocator>().FindChild("Muzzle");
			this.body.GetComponent<InputBankTest>().skill1.down = true;
			Assert.True(this.skills.primary.ExecuteIfReady());
			Host.Tick(this.body, 2.1f);
			// Assert.Single checks that exactly one child sits under the muzzle and also returns
			// it, so a second hold effect would fail here.
			Transform hold = Assert.Single(muzzle.Cast<Transform>());
			Assert.Equal("HoldVFX(Clone)", hold.name);

			Host.Tick(this.body, 0.5f);
			// The same instance after 25 more ticks shows the effect is not swapped in again while
			// the charge stays full.
			Assert.Same(hold, Assert.Single(muzzle.Cast<Transform>()));
			this.body.GetComponent<InputBankTest>().skill1.down = false;
			Host.Tick(this.body, 0.1f);
			Assert.Empty(muzzle.Cast<Transform>());
		}

		[Fact]
		public void TapsFireAtTheMinimumWithHalfProcAndKeepTheirSizeAfterAFullShot() {
			Host.Use(this.body, this.skills.primary, 2.1f, 0.1f);
			Host.Use(this.body, this.skills.primary, 0.02f, 0.2f);
			Host.Use(this.body, this.skills.primary, 0.02f, 0.2f);

			Assert.Equal(3, Host.Projectiles.Count);
			foreach (int tap in new[] { 1, 2 }) {
				Assert.Equal(9f, Damage(tap).damage, 3);
				Assert.Equal(DamageType.Generic, Damage(tap).damageType);
				Assert.Equal(0.5f, Host.Projectiles[tap].GetComponent<ProjectileController>().procCoefficient);
				// 0.248 is the tap's scale against a full charge's 1; checking both taps after a
				// full shot shows the size is not carried over from it.
				Assert.Equal(0.248f, Host.Projectiles[tap].transform.localScale.x, 3);
			}
		}

		[Fact]
		public void AttackSpeedTwoHalvesTheChargeTime() {
			this.body.GetComponent<CharacterBody>().baseAttackSpeed = 2f;
			// 1.1 s is 55 ticks, about half of the 105 that a full charge gets at base speed, yet
			// it must still give the full 48 and the stun.
			Host.Use(this.body, this.skills.primary, 1.1f, 0.1f);

			Assert.Equal(48f, Damage(0).damage, 3);
			Assert.Equal(DamageType.Stun1s, Damage(0).damageType);
		}

		[Fact]
		public void TheChargeSoundStopsWhenTheMissileInterruptsACharge() {
			this.body.GetComponent<InputBankTest>().skill1.down = true;
			Assert.True(this.skills.primary.ExecuteIfReady());
			Host.Tick(this.body, 0.5f);
			Assert.Contains("ChargeCannonSound", AkSoundEngine.playing.Values);

			Assert.True(this.skills.secondary.ExecuteIfReady());
			// A single tick is enough for the missile to take over and for the charge sound to
			// stop.
			Host.Tick(this.body, 0.02f);
			Assert.DoesNotContain("ChargeCannonSound", AkSoundEngine.playing.Values);
			Assert.Equal("SamusMissile(Clone)", Assert.Single(Host.Projectiles).name);
		}

		[Fact]
		public void IceBeamIgnitesAtFullChargeAndATapFiresAtHalfDamage() {
			// variants[1] is the family's second primary, which the projectile name below shows to
			// be the ice beam.
			this.skills.primary.SetBaseSkill(this.skills.primary.skillFamily.variants[1].skillDef);
			Host.Use(this.body, this.skills.primary, 2.1f, 0.1f);
			Host.Use(this.body, this.skills.primary, 0.02f, 0.1f);

			Assert.Equal("SamusIceBeam(Clone)", Host.Projectiles[0].name);
			Assert.Equal(48f, Damage(0).damage, 3);
			Assert.Equal(DamageType.PercentIgniteOnHit, Damage(0).damageType);
			Assert.Equal(6f, Damage(1).damage, 3);
			Assert.Equal(DamageType.Generic, Damage(1).damageType);
		}

		[Fact]
		public void TheMissileFiresOnceAtFourTimesDamageAndTheMachineIsBackInItsMainStateAfterAQuarterSecond() {
			// With no hold the button is never down; after 0.2 s the machine is still firing, and
			// 0.1 s more (0.3 s in all) must bring it back to Idle.
			Host.Use(this.body, this.skills.secondary, 0f, 0.2f);
			Assert.IsType<FireMissileLauncher>(this.WeaponState);
			Host.Tick(this.body, 0.1f);

			Assert.IsType<Idle>(this.WeaponState);
			Assert.Equal(48f, Damage(0).damage, 3);
			Assert.Single(Host.Projectiles);
		}

		[Fact]
		public void TheRollDropsThreeBombsWhileInvincibleAndShowsTheBallOnlyDuringIt() {
			CharacterBody characterBody = this.body.GetComponent<CharacterBody>();
			Transform model = Host.Model(this.body);
			// After one second the roll is still under way; the 1.1 s below carries it past its
			// end.
			Host.Use(this.body, this.skills.utility, 0f, 1f);

			Assert.True(characterBody.HasBuff(BuffIndex.HiddenInvincibility));
			Assert.True(model.Find("MorphBall").gameObject.activeSelf);
			Assert.False(model.Find("Base").gameObject.activeSelf);
			Assert.False(model.Find("Mesh/Arms").gameObject.activeSelf);
			Host.Tick(this.body, 1.1f);

			Assert.False(characterBody.HasBuff(BuffIndex.HiddenInvincibility));
			Assert.False(model.Find("MorphBall").gameObject.activeSelf);
			Assert.True(model.Find("Base").gameObject.activeSelf);
			Assert.True(model.Find("Mesh/Arms").gameObject.activeSelf);
			Assert.Equal(3, Host.Projectiles.Count);
			Assert.All(Host.Projectiles, bomb => Assert.Equal(36f, bomb.GetComponent<ProjectileDamage>().damage, 3));
		}

		[Fact]
		public void ThePlasmaBeamFiresFourIgnitingShotsAtSixTimesDamageAndAPrimaryPressCannotCutItShort() {
			Host.Use(this.body, this.skills.special, 0f, 0.5f);
			// While the special runs, the primary reports it is not ready instead of interrupting
			// it.
			Assert.False(this.skills.primary.ExecuteIfReady());
			Host.Tick(this.body, 0.7f);

			Assert.Equal(4, BulletAttack.fired.Count);
			Assert.All(BulletAttack.fired, bullet => {
				Assert.Equal(72f, bullet.damage, 3);
				Assert.Equal(DamageType.IgniteOnHit, bullet.damageType);
			});
		}
	}
}
