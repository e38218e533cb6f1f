/*
 * Builds an item display rule set for a character prefab, borrowing every display prefab from the
 * game's CommandoBody instead of shipping its own. RegisterDisplays first calls PopulateDisplays,
 * which reads the Commando rule set's group arrays through reflection. It fills the shared
 * itemDisplayPrefabs dictionary with each follower prefab, keyed by its lowercased object name,
 * and builds capacitorPrefab as a retargeted clone. RegisterDisplays then adds named rule groups
 * to the two public lists, and each rule fetches its prefab by name through LoadDisplay. It writes
 * both lists as arrays into the new rule set's private fields and assigns that set to the model's
 * CharacterModel. The dictionary is never cleared, so a later call reuses the entries stored by
 * earlier ones.
 */
using R2API;
using RoR2;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;

namespace Samus.Modules
{
    /// <summary>
    /// Static only, so the dictionary and both lists live for the whole process and are shared by
    /// every character passed to RegisterDisplays. Registering a second character rebuilds both
    /// lists from scratch but reads the same dictionary, now holding whatever earlier
    /// PopulateDisplays calls stored.
    /// </summary>
    public static class ItemDisplays
    {
        /// <summary>
        /// Maps a lowercased display prefab name to a prefab taken from the Commando rule set.
        /// PopulateDisplays only adds to it and LoadDisplay only reads it. Nothing removes entries,
        /// and the first prefab stored under a name keeps that slot for good.
        /// </summary>
        private static Dictionary<string, GameObject> itemDisplayPrefabs = new Dictionary<string, GameObject>();
        /// <summary>
        /// Item groups from the most recent RegisterDisplays call. The field is pointed at a brand
        /// new list at the start of each call, so a reference someone took before a later call
        /// keeps pointing at the older list and its groups.
        /// </summary>
        public static List<ItemDisplayRuleSet.NamedRuleGroup> itemRuleGroups;
        /// <summary>
        /// Equipment counterpart of itemRuleGroups, with the same lifetime. It is replaced on every
        /// RegisterDisplays call and copied into the rule set as an array at the end of that call.
        /// </summary>
        public static List<ItemDisplayRuleSet.NamedRuleGroup> equipmentRuleGroups;
        /// <summary>
        /// Clone of the prefab from the first rule of the Commando Lightning equipment group,
        /// retargeted to left-arm limbs. PopulateDisplays assigns a new clone on every call, and
        /// the field stays null until the first call.
        /// </summary>
        public static GameObject capacitorPrefab;
        /// <summary>
        /// Expects the prefab's model to be set up already. It dereferences the ModelLocator, its
        /// modelTransform and the model's CharacterModel with no null checks, so a prefab missing
        /// any of them throws before a single rule is built.
        /// </summary>
        public static void RegisterDisplays(GameObject characterPrefab)
        {
            // GetComponentInChildren also checks the prefab root itself, so the ModelLocator may
            // sit on the root or on any child. The model object used from here on is whatever that
            // locator's modelTransform points at.
            GameObject model = characterPrefab.GetComponentInChildren<ModelLocator>().modelTransform.gameObject;
            // This component receives the finished rule set at the very end of the method. Nothing
            // reads or changes it in between.
            CharacterModel characterModel = model.GetComponent<CharacterModel>();
            // Must run before the first LoadDisplay call below, because LoadDisplay only reads the
            // dictionary this fills. If it ran later, on the first registration every
            // followerPrefab in this method would come back null.
            ItemDisplays.PopulateDisplays();
            // CreateInstance makes a new in-memory ScriptableObject rather than loading an asset,
            // so each RegisterDisplays call produces a separate rule set object for its own model.
            ItemDisplayRuleSet displayRuleSet = ScriptableObject.CreateInstance<ItemDisplayRuleSet>();
            // A fresh list on each call, so groups built for an earlier character do not carry
            // over into this character's rule set.
            ItemDisplays.itemRuleGroups = new List<ItemDisplayRuleSet.NamedRuleGroup>();
            ItemDisplays.equipmentRuleGroups = new List<ItemDisplayRuleSet.NamedRuleGroup>();
            // The group arrays are set through reflection, so the field is found by name with
            // every binding flag (static and instance, public and non-public). The same two field
            // names are read again on the Commando rule set in PopulateDisplays.
            FieldInfo itemRuleGroupsField = typeof(ItemDisplayRuleSet).GetField("namedItemRuleGroups", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // Both fields are looked up before any group is built but only written at the very
            // end, after every Add call has run.
            FieldInfo equipmentRuleGroupsField = typeof(ItemDisplayRuleSet).GetField("namedEquipmentRuleGroups", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            #region static nonsense bc r2api
            // Each NamedRuleGroup pairs a name with the rules shown for it. The name must match
            // what the rule set's name lookup expects, as the FindEquipmentDisplayRuleGroup call
            // with "Lightning" in PopulateDisplays shows. This group is added to the equipment
            // list, so it ends up in the equipment array.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Jetpack",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // Every rule in this method uses ParentedPrefab with limbMask None. A
                            // copy of followerPrefab is placed under the child named by childName,
                            // at localPos, localAngles and localScale measured in that child's
                            // local space. That is why the values here are tiny: 0.001 scale and
                            // offsets of a few thousandths.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBugWings"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.001251f, -0.002316f),
                            localAngles = new Vector3(45f, 0f, 0f),
                            localScale = new Vector3(0.001f, 0.001f, 0.001f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Shares the Chest child with Jetpack, but sits 0.001564 off centre along x, where
            // Jetpack stays at x 0. It is also 0.00269 higher along y (0.003941 against 0.001251).
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "GoldGat",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The x and y angles 0.000207 and 90.00007 are within a thousandth of
                            // a degree of 0 and 90. The display is in effect turned a quarter turn
                            // about y and set to 312.6941 about z, which is the same as -47.3059
                            // degrees.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGoldGat"),
                            childName = "Chest",
                            localPos = new Vector3(0.001564f, 0.003941f, -0.002354f),
                            localAngles = new Vector3(0.000207f, 90.00007f, 312.6941f),
                            localScale = new Vector3(0.001f, 0.001f, 0.001f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The third equipment group in a row; the item groups start with CritGlasses. Which
            // array a group ends up in depends only on whether equipmentRuleGroups or
            // itemRuleGroups receives the Add, not on where the group appears in this block.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BFG",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // Scale 0.002 is twice the 0.001 used by the two Chest equipment
                            // displays above, and all three angles are zero, so the prefab keeps
                            // its own orientation relative to Chest.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBFG"),
                            childName = "Chest",
                            localPos = new Vector3(0.001423f, 0.002762f, -0.001147f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The first group added to itemRuleGroups, so it becomes index 0 of the item array
            // written at the end. Both arrays keep the order of their Add calls.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "CritGlasses",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The scale is not uniform: x is 0.0016 against 0.0015 on y and z, so
                            // the display is about 6.7 percent wider along its own x axis than a
                            // uniform 0.0015 would make it.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGlasses"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.00046f, 0.001253f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.0016f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Parented to LegL, so the display follows that child's transform as it moves, not the
            // torso. Several other groups below use LegL too, each with its own offset.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Syringe",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // If the dictionary has no entry for this name, LoadDisplay quietly
                            // returns null and this rule carries a null prefab. Nothing in this
                            // method checks for that, so a misspelled display name raises no error
                            // here.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySyringeCluster"),
                            childName = "LegL",
                            localPos = new Vector3(0.0031f, 0.0012f, -0.0002f),
                            localAngles = new Vector3(69.6342f, 277.4277f, 185.9572f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Attached to HandR at a uniform scale of 0.0003, one of the smallest in this file.
            // The tilts of 358.8155 and 183.9713 are within about 4 degrees of 0 and 180.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Behemoth",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBehemoth"),
                            childName = "HandR",
                            localPos = new Vector3(0.00034f, 0.000372f, 0.000993f),
                            localAngles = new Vector3(358.8155f, 23.00558f, 183.9713f),
                            localScale = new Vector3(0.0003f, 0.0003f, 0.0003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // On Chest with y 0.005022, higher than most Chest offsets in this method, which
            // mostly stay under 0.004. Its x offset of -0.001392 is on the opposite side from
            // GoldGat's positive 0.001564.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Missile",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMissileLauncher"),
                            childName = "Chest",
                            localPos = new Vector3(-0.001392f, 0.005022f, -0.000822f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.00075f, 0.00075f, 0.00075f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Scale 0.008 is eight times Jetpack's 0.001. Scales are tuned for each group and its
            // prefab on its own, so a value from one group says nothing about the right value for
            // another.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Dagger",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDagger"),
                            childName = "Chest",
                            localPos = new Vector3(0.001203f, 0.002603f, -0.000533f),
                            localAngles = new Vector3(328.4821f, 33.50102f, 72.98368f),
                            localScale = new Vector3(0.008f, 0.008f, 0.008f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Parented to KneeL, the only group in this method that uses that child. The x offset
            // 5.9E-05 is 0.000059, practically centred, and the scale squeezes y to 0.00076, 76
            // percent of the 0.001 on z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Hoof",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayHoof"),
                            childName = "KneeL",
                            localPos = new Vector3(5.9E-05f, 0.003697f, -0.000603f),
                            localAngles = new Vector3(85.27553f, 347.1577f, 348.386f),
                            localScale = new Vector3(0.000992f, 0.00076f, 0.001f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Head child with x 0 and no rotation, so the display sits centred on the head and
            // keeps its own orientation.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "GhostOnKill",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMask"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.000617f, 0.000871f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The y offset is negative (-0.001404), so the display sits below the ShoulderL origin
            // along that child's y axis, not above it.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Mushroom",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMushroom"),
                            childName = "ShoulderL",
                            localPos = new Vector3(0.000692f, -0.001404f, 0.001154f),
                            localAngles = new Vector3(26.44771f, 262.0835f, 220.1707f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Shares Head, scale 0.004, x 0 and zero rotation with GhostOnKill. The only
            // differences are y (0.000526 against 0.000617) and z (0.000605 against 0.000871), a
            // gap of 0.000266 along z, so the two displays sit close together when both are shown.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AttackSpeedOnCrit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWolfPelt"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.000526f, 0.000605f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderL again, with the display rotated about 183.441 degrees around y, close to a
            // half turn, plus small tilts on x and z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BleedOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayTriTip"),
                            childName = "ShoulderL",
                            localPos = new Vector3(0.000176f, 0.0022f, 0.00113f),
                            localAngles = new Vector3(20.48455f, 183.441f, 3.166841f),
                            localScale = new Vector3(0.0022f, 0.0022f, 0.0022f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Both y and z offsets are negative on Chest (-0.002085 and -0.001675). The 90 degree
            // z angle lays the prefab on its side before the 298.6901 x tilt is applied.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "WardOnLevel",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWarbanner"),
                            childName = "Chest",
                            localPos = new Vector3(0.0003f, -0.002085f, -0.001675f),
                            localAngles = new Vector3(298.6901f, 0f, 90f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with x 0, so it is centred left to right. The z offset of -0.001915 puts it on
            // the negative z side of the Chest origin.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "HealOnCrit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayScythe"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.001376f, -0.001915f),
                            localAngles = new Vector3(49.6827f, 262.6762f, 73.21216f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderL at scale 0.0005. Its x offset of -0.000235 is on the opposite side from
            // Mushroom's 0.000692 on the same child.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "HealWhileSafe",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySnail"),
                            childName = "ShoulderL",
                            localPos = new Vector3(-0.000235f, -0.000921f, 0.00142f),
                            localAngles = new Vector3(29.83351f, 74.96472f, 119.8521f),
                            localScale = new Vector3(0.0005f, 0.0005f, 0.0005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The y angle 1E-06 is one millionth of a degree, in effect zero. Only the x and z
            // angles, 351.911 and 312.7299, turn this display.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Clover",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayClover"),
                            childName = "Head",
                            localPos = new Vector3(0.000824f, 0.00128f, 0.000554f),
                            localAngles = new Vector3(351.911f, 1E-06f, 312.7299f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ElbowR with x and y at zero and only a z offset. Its scale is stretched on z to
            // 0.003, twice the 0.0015 on x and y, so the prefab is drawn twice as long along its
            // own z axis.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BarrierOnOverHeal",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAegis"),
                            childName = "ElbowR",
                            localPos = new Vector3(0f, 0f, 0.001f),
                            localAngles = new Vector3(90f, 180f, 0f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Uniform scale 0.01, the largest among the Head groups in this method. Only a small y
            // offset is set, so the display stays centred on the head.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "GoldOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBoneCrown"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.000298f, 0f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.01f, 0.01f, 0.01f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderR, the right-side counterpart of the ShoulderL groups above. It is scaled
            // 0.0045 and tilted 69.48044 degrees about x.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "WarCryOnMultiKill",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayPauldron"),
                            childName = "ShoulderR",
                            localPos = new Vector3(0.000367f, -0.000472f, 0.001908f),
                            localAngles = new Vector3(69.48044f, 15.66574f, 4.555395f),
                            localScale = new Vector3(0.0045f, 0.0045f, 0.0045f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ElbowL, the only left-elbow group before LunarTrinket. A scale of 0.0017 with three
            // non-zero angles orients it off the child's axes.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SprintArmor",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBuckler"),
                            childName = "ElbowL",
                            localPos = new Vector3(0.000251f, 0.001364f, 0.000337f),
                            localAngles = new Vector3(352.0988f, 70.0619f, 342.1229f),
                            localScale = new Vector3(0.0017f, 0.0017f, 0.0017f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // IceRing and FireRing use the same ElbowR child, the same 0.003 scale and angles
            // within half a degree of each other. FireRing is placed 0.000595 further along y
            // (0.004375 against 0.00378), so the two rings stack along the arm instead of
            // overlapping.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "IceRing",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayIceRing"),
                            childName = "ElbowR",
                            localPos = new Vector3(-6.1E-05f, 0.00378f, 0.000335f),
                            localAngles = new Vector3(87.78937f, 111.4645f, 111.9523f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Almost a copy of IceRing, shifted slightly along every axis. If one of the pair is
            // moved, the other may need the same shift to keep them apart.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "FireRing",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFireRing"),
                            childName = "ElbowR",
                            localPos = new Vector3(-6.7E-05f, 0.004375f, 0.000382f),
                            localAngles = new Vector3(88.04405f, 111.4927f, 111.9243f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Two rules with the same prefab placed as a mirrored pair. The x offsets are
            // +0.000958 and -0.000958, and the z angles are 352.4371 and -352.4371, that is
            // -7.5629 and +7.5629 degrees. Mirroring a rotation across the child's x = 0 plane
            // negates its y and z angles, and the y angle here is -0.000105, which is practically
            // zero either way.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "UtilitySkillMagazine",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // Each rule calls LoadDisplay again for the same name. Both calls
                            // return the same dictionary entry, so both rules point at one prefab
                            // object.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAfterburnerShoulderRing"),
                            childName = "Chest",
                            localPos = new Vector3(-0.000958f, 0.001224f, -0.001867f),
                            localAngles = new Vector3(37.17587f, -0.000105f, 352.4371f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAfterburnerShoulderRing"),
                            childName = "Chest",
                            localPos = new Vector3(0.000958f, 0.001224f, -0.001867f),
                            localAngles = new Vector3(37.17587f, -0.000105f, -352.4371f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Head child with a negative y offset (-0.003358) and no rotation, which puts the
            // display below the head origin rather than on top of it.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "JumpBoost",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWaxBird"),
                            childName = "Head",
                            localPos = new Vector3(0f, -0.003358f, -0.000546f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.008f, 0.008f, 0.008f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis child, scaled 0.0015, turned about 176 degrees on y and 91 on z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ArmorReductionOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWarhammer"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.002061f, 0.000254f, -0.00164f),
                            localAngles = new Vector3(15.54755f, 176.3948f, 91.46432f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ElbowR again, with y 0.005404, further along that child's y than both rings above
            // (0.00378 and 0.004375). The three ElbowR displays line up along the same axis.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "NearbyDamageBonus",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDiamond"),
                            childName = "ElbowR",
                            localPos = new Vector3(-0.000124f, 0.005404f, 0.000479f),
                            localAngles = new Vector3(6.733268f, 0f, 0f),
                            localScale = new Vector3(0.0005f, 0.0005f, 0.0005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegL with nearly the same x and z as EquipmentMagazine further down (-0.001251
            // against -0.001267, and 1.6E-05 against 1E-05). The two differ by 0.002118 along y,
            // so they sit one above the other on the leg.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ArmorPlate",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayRepulsionArmorPlate"),
                            childName = "LegL",
                            localPos = new Vector3(-0.001251f, 0.000641f, 1.6E-05f),
                            localAngles = new Vector3(81.53082f, 92.14321f, 2.151508f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Added to equipmentRuleGroups even though it sits among item groups in this block, so
            // it goes into the equipment array.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "CommandMissile",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMissileRack"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.003022f, -0.001522f),
                            localAngles = new Vector3(40.9112f, 179.9998f, -4.6E-05f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Uniform scale 0.0002, one of the smallest in this method, on ShoulderL. Its negative
            // y offset puts it below the shoulder origin, as with Mushroom and HealWhileSafe.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Feather",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFeather"),
                            childName = "ShoulderL",
                            localPos = new Vector3(-7E-05f, -0.001258f, 0.000277f),
                            localAngles = new Vector3(10.47342f, 93.41511f, 168.8499f),
                            localScale = new Vector3(0.0002f, 0.0002f, 0.0002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Only the y angle (189.9824) is non-zero, so the display is turned about 10 degrees
            // past a half turn around the ElbowR child's y axis and not tilted.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ChainLightning",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayUkulele"),
                            childName = "ElbowR",
                            localPos = new Vector3(-0.000269f, 0.002271f, -0.000779f),
                            localAngles = new Vector3(0f, 189.9824f, 0f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The x angle 4E-06 is practically zero. The turn comes from y 254.6927 and z 340.553,
            // which is -19.447.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Crowbar",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayCrowbar"),
                            childName = "Chest",
                            localPos = new Vector3(0.001588f, 0.001186f, -0.002039f),
                            localAngles = new Vector3(4E-06f, 254.6927f, 340.553f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Two rules with the same prefab, one on FootR and one on FootL. They share angles and
            // scale, but their offsets differ by 0.000263 on y and 0.000155 on z, so each foot has
            // its own placement rather than an exact mirror.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "FallBoots",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The FootR rule. Changing the shared angles or scale means editing
                            // both rules of this group.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGravBoots"),
                            childName = "FootR",
                            localPos = new Vector3(0f, -0.000107f, -0.000297f),
                            localAngles = new Vector3(300f, 180f, 180f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGravBoots"),
                            childName = "FootL",
                            localPos = new Vector3(0f, -0.00037f, -0.000142f),
                            localAngles = new Vector3(300f, 180f, 180f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegR with a plain 90 degree x rotation and uniform 0.0015 scale.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ExecuteLowHealthElite",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGuillotine"),
                            childName = "LegR",
                            localPos = new Vector3(0.000472f, 0.000938f, 0.001393f),
                            localAngles = new Vector3(90f, 0f, 0f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Shares LegL and almost the same x and z with ArmorPlate but sits 0.002118 higher
            // along y. Syringe's x offset on the same child has the opposite sign (+0.0031).
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "EquipmentMagazine",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBattery"),
                            childName = "LegL",
                            localPos = new Vector3(-0.001267f, 0.002759f, 1E-05f),
                            localAngles = new Vector3(81.80811f, 272.1525f, 188.1249f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // A mirrored pair. The z angles are 20 and 340, which is -20, and the second rule has
            // x scale -0.005, which mirrors its mesh. The offsets are not exactly symmetric: x is
            // 0.000586 against -0.000494 and y is 0.000395 against 0.000424, so the pair is about
            // 0.000092 off centre along x.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "NovaOnHeal",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The unmirrored rule of the pair; its twin reuses the same prefab
                            // through a second LoadDisplay call.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDevilHorns"),
                            childName = "Head",
                            localPos = new Vector3(0.000586f, 0.000395f, 0f),
                            localAngles = new Vector3(0f, 0f, 20f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDevilHorns"),
                            childName = "Head",
                            localPos = new Vector3(-0.000494f, 0.000424f, 0f),
                            localAngles = new Vector3(0f, 0f, 340f),
                            localScale = new Vector3(-0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis, scaled 0.004, with all three angles non-zero and each within about 13
            // degrees of a whole number of right angles.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Infusion",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayInfusion"),
                            childName = "Pelvis",
                            localPos = new Vector3(-0.001049f, 0.001592f, -0.000573f),
                            localAngles = new Vector3(347.4905f, 233.9299f, 353.6169f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The x angle 289.9999 is 290 to four decimals, or -70 degrees. With y at 180 the
            // display faces back along the Chest child's z axis.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Medkit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMedkit"),
                            childName = "Chest",
                            localPos = new Vector3(0f, -0.000642f, -0.001096f),
                            localAngles = new Vector3(289.9999f, 180f, 0f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The x angle 45.00001 is 45 to five decimals. Chest x offset 0 keeps it centred, and
            // scale 0.006 is among the larger Chest values.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Bandolier",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBandolier"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.00092f, 0.000238f),
                            localAngles = new Vector3(45.00001f, 270f, 90f),
                            localScale = new Vector3(0.006f, 0.006f, 0.006f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Its x scale is negative (-0.0025), so the prefab is drawn mirrored along its own x
            // axis even though this group has only one rule.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BounceNearby",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayHook"),
                            childName = "ShoulderR",
                            localPos = new Vector3(-0.001238f, -0.001221f, 0.000674f),
                            localAngles = new Vector3(14.27654f, 98.44899f, 173.766f),
                            localScale = new Vector3(-0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegL with a large x tilt of 76.85432 and z 271.5016, which is -88.4984.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "IgniteOnKill",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGasoline"),
                            childName = "LegL",
                            localPos = new Vector3(-0.000191f, 0.002018f, 0.001243f),
                            localAngles = new Vector3(76.85432f, 2.805586f, 271.5016f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegR at uniform scale 0.007, with the y and z angles both about 87.8 degrees.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "StunChanceOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayStunGrenade"),
                            childName = "LegR",
                            localPos = new Vector3(0.001071f, 0.00201f, 0.000666f),
                            localAngles = new Vector3(79.71964f, 87.80147f, 87.80286f),
                            localScale = new Vector3(0.007f, 0.007f, 0.007f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The z angle 79.99999 is 80 to five decimals, and x 288 is -72.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Firework",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFirework"),
                            childName = "Pelvis",
                            localPos = new Vector3(-0.001137f, 0.001069f, 0.001f),
                            localAngles = new Vector3(288f, 282f, 79.99999f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest, scaled 0.004, with x and z offsets both negative.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "LunarDagger",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayLunarDagger"),
                            childName = "Chest",
                            localPos = new Vector3(-0.001214f, 0.002301f, -0.001802f),
                            localAngles = new Vector3(31.28612f, 150.7552f, 128.9206f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderR. The z angle 232.9992 is 233 to three decimals.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Knurl",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayKnurl"),
                            childName = "ShoulderR",
                            localPos = new Vector3(0.000892f, -0.000121f, 0.000217f),
                            localAngles = new Vector3(278.8358f, 67.15666f, 232.9992f),
                            localScale = new Vector3(0.00075f, 0.00075f, 0.00075f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with round angles of 270 on x and 45 on y. The positive z offset (0.001319)
            // puts it on the opposite z side from most of the Chest groups above, which use
            // negative z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BeetleGland",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBeetleGland"),
                            childName = "Chest",
                            localPos = new Vector3(0.000179f, -0.00036f, 0.001319f),
                            localAngles = new Vector3(270f, 45f, 0f),
                            localScale = new Vector3(0.0005f, 0.0005f, 0.0005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis with z offset 0, so it sits level with the Pelvis origin along z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SprintBonus",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySoda"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001835f, 0.001f, 0f),
                            localAngles = new Vector3(298.2449f, 268.017f, 88.01678f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // An exact mirrored pair. The x offsets are +0.0015 and -0.0015, the angles are the
            // same, and the second rule's x scale of -0.0007 mirrors its mesh, so the second
            // display is the first one reflected across the Chest child's x = 0 plane.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SecondarySkillMagazine",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The first rule of the pair. Its y and z offsets must stay equal to
                            // the twin's for the mirror to hold.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDoubleMag"),
                            childName = "Chest",
                            localPos = new Vector3(0.0015f, -0.00055f, -0.00014f),
                            localAngles = new Vector3(315f, 0f, 0f),
                            localScale = new Vector3(0.0007f, 0.0007f, 0.0007f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDoubleMag"),
                            childName = "Chest",
                            localPos = new Vector3(-0.0015f, -0.00055f, -0.00014f),
                            localAngles = new Vector3(315f, 0f, 0f),
                            localScale = new Vector3(-0.0007f, 0.0007f, 0.0007f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis at scale 0.002. The small x and y angles (2.1 and 5.1) leave almost all of
            // the turn to z 334.0379, which is -25.9621.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "StickyBomb",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayStickyBomb"),
                            childName = "Pelvis",
                            localPos = new Vector3(-0.001124f, 0.002059f, -0.000428f),
                            localAngles = new Vector3(2.145938f, 5.147884f, 334.0379f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Uniform scale 0.009 on Pelvis, second only to the 0.01 values among limb-parented
            // groups in this method.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "TreasureCache",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayKey"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001f, 0.001067f, 0.001009f),
                            localAngles = new Vector3(358.9482f, 305.0122f, 89.11732f),
                            localScale = new Vector3(0.009f, 0.009f, 0.009f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis with a positive z offset (0.001293) and a 315 degree y angle, which is -45.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BossDamageBonus",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAPRound"),
                            childName = "Pelvis",
                            localPos = new Vector3(-0.000754f, 0.000288f, 0.001293f),
                            localAngles = new Vector3(81.2197f, 315f, 348.9139f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis with x 0.002801 and a negative y (-0.001798), placing it further out and
            // lower than the other Pelvis groups so far.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SlowOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBauble"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.002801f, -0.001798f, -6.9E-05f),
                            localAngles = new Vector3(358.428f, 323.2113f, 355.2753f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with no rotation; both x and z offsets are positive.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ExtraLife",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayHippo"),
                            childName = "Chest",
                            localPos = new Vector3(0.001198f, 0.001299f, 0.001805f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Head with only a y offset and no rotation, so the display rises straight up from the
            // head origin.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "KillEliteFrenzy",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBrainstalk"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.000876f, 0f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderR with a negative y offset and angles whose x and y are close to 0 (347.2
            // and 358.3), so most of the turn is the z 173.0732.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "RepeatHeal",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayCorpseFlower"),
                            childName = "ShoulderR",
                            localPos = new Vector3(-0.000102f, -0.001724f, 0.000711f),
                            localAngles = new Vector3(347.2226f, 358.2761f, 173.0732f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The y offset -8.3E-05 is -0.000083, practically level with the ShoulderL origin
            // along y.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AutoCastEquipment",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFossil"),
                            childName = "ShoulderL",
                            localPos = new Vector3(-0.001097f, -8.3E-05f, 0.001059f),
                            localAngles = new Vector3(342.3233f, 32.24218f, 355.9949f),
                            localScale = new Vector3(0.0045f, 0.0045f, 0.0045f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Two rules with the same prefab at x +0.0005 and -0.0005 and y angles 90 and -90.
            // With x and z angles at zero, negating the y angle gives the mirrored orientation.
            // Both scales are positive, so the meshes are turned, not mirrored.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "IncreaseHealing",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {   
                            // The +x rule of the pair. Its y angle of 90 and the twin's -90, which
                            // is 270, make the two face opposite ways along x.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAntler"),
                            childName = "Head",
                            localPos = new Vector3(0.0005f, 0.0014f, 0f),
                            localAngles = new Vector3(0f, 90f, 0f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAntler"),
                            childName = "Head",
                            localPos = new Vector3(-0.0005f, 0.0014f, 0f),
                            localAngles = new Vector3(0f, -90f, 0f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with the x angle 359.4413 close to zero; y 336.2294 and z 282.3457 carry the
            // turn.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "TitanGoldDuringTP",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGoldHeart"),
                            childName = "Chest",
                            localPos = new Vector3(-0.00079f, -0.001132f, 0.000679f),
                            localAngles = new Vector3(359.4413f, 336.2294f, 282.3457f),
                            localScale = new Vector3(0.0017f, 0.0017f, 0.0017f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegR, scale 0.0015. The negative z offset (-0.001027) places it on the far side from
            // the other LegR groups, which use positive z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SprintWisp",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBrokenMask"),
                            childName = "LegR",
                            localPos = new Vector3(0.00072f, 0.000594f, -0.001027f),
                            localAngles = new Vector3(357.71f, 151.4959f, 349.3778f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest at scale 0.005 with a 65.17991 degree x tilt; the z angle 359.845 is
            // practically zero.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BarrierOnKill",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBrooch"),
                            childName = "Chest",
                            localPos = new Vector3(-0.000853f, 0.001441f, 0.001403f),
                            localAngles = new Vector3(65.17991f, 342.7169f, 359.845f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderL with a positive x (0.001286) and scale 0.004.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "TPHealingNova",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayGlowFlower"),
                            childName = "ShoulderL",
                            localPos = new Vector3(0.001286f, -0.000738f, -0.000161f),
                            localAngles = new Vector3(11.77903f, 119.6152f, 354.9843f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // The x angle -3.9E-05 and y 270.0001 are 0 and 270 to four decimals, so only z
            // 327.1053 (-32.8947) is a real tilt.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "LunarUtilityReplacement",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBirdFoot"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.001882f, -0.000782f),
                            localAngles = new Vector3(-3.9E-05f, 270.0001f, 327.1053f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // ElbowR with offsets all below 0.0004, close to the elbow origin, while the other
            // ElbowR groups sit thousandths out along y.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Thorns",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayRazorwireLeft"),
                            childName = "ElbowR",
                            localPos = new Vector3(-0.000189f, 0.000349f, 0.000325f),
                            localAngles = new Vector3(276.5822f, 290.9817f, 67.56427f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Head with a 270 degree x rotation, which is -90.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "LunarPrimaryReplacement",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBirdEye"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.000411f, 0.0008f),
                            localAngles = new Vector3(270f, 0f, 0f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Head with angles -0.001332 and 180.0012, which are 0 and 180 to about a thousandth
            // of a degree, so besides the 272.387 x turn the display is flipped by a half turn
            // about z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "NovaOnLowHealth",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayJellyGuts"),
                            childName = "Head",
                            localPos = new Vector3(0.000325f, -0.000831f, 0.000584f),
                            localAngles = new Vector3(272.387f, -0.001332f, 180.0012f),
                            localScale = new Vector3(0.0008f, 0.0008f, 0.0008f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // ElbowL with scale 0.01, matching GoldOnHit as the largest uniform limb-parented
            // scale here. The z angle 90 lays it on its side.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "LunarTrinket",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBeads"),
                            childName = "ElbowL",
                            localPos = new Vector3(-8.8E-05f, 0.001161f, 0.000224f),
                            localAngles = new Vector3(0f, 0f, 90f),
                            localScale = new Vector3(0.01f, 0.01f, 0.01f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis with scale 0.0006 and a large x tilt of 273.9897, which is -86.0103.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Plant",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayInterstellarDeskPlant"),
                            childName = "Pelvis",
                            localPos = new Vector3(-0.000851f, 0.000321f, -0.001176f),
                            localAngles = new Vector3(273.9897f, 284.6696f, 104.67f),
                            localScale = new Vector3(0.0006f, 0.0006f, 0.0006f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with y 180 and z -3.7E-05, practically zero, so the display faces back along
            // the Chest child's z axis, tilted 335.5172 about x.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Bear",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBear"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.002397f, -0.00146f),
                            localAngles = new Vector3(335.5172f, 180f, -3.7E-05f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // HandL with y scale 0.0001 against 0.00025 on x and z, flattening the display to 40
            // percent along its own y.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "DeathMark",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayDeathMark"),
                            childName = "HandL",
                            localPos = new Vector3(0f, 0.000578f, 0.000254f),
                            localAngles = new Vector3(90f, 180f, 0f),
                            localScale = new Vector3(0.00025f, 0.0001f, 0.00025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis with round offsets: x -0.002, y 0.001, z 0, and no rotation.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ExplodeOnDeath",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWilloWisp"),
                            childName = "Pelvis",
                            localPos = new Vector3(-0.002f, 0.001f, 0f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.0006f, 0.0006f, 0.0006f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegL, scale 0.0004, with its negative z offset (-0.001534) on the opposite side from
            // IgniteOnKill's positive z on the same child.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Seed",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySeed"),
                            childName = "LegL",
                            localPos = new Vector3(-0.000389f, 0.001508f, -0.001534f),
                            localAngles = new Vector3(25.28293f, 73.92245f, 196.8233f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis at x 0.0018, y 0 and z -0.001, turned 45 degrees about y and 15 about z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SprintOutOfCombat",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWhip"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.0018f, 0f, -0.001f),
                            localAngles = new Vector3(0f, 45f, 15f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The y angle 179.9999 and z 180.0001 are 180 to four decimals. Combined with x
            // 291.4064 (-68.5936), the display is flipped a half turn on both y and z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "CooldownOnCrit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySkull"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.001549f, 0.001276f),
                            localAngles = new Vector3(291.4064f, 179.9999f, 180.0001f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // HandL with a y offset of -2.2E-05, practically zero, and a 90 degree x rotation.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Phasing",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayStealthkit"),
                            childName = "HandL",
                            localPos = new Vector3(0.0001f, -2.2E-05f, 0.000405f),
                            localAngles = new Vector3(90f, 191.3096f, 0f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with x -2.2E-05, practically centred, and a positive z offset (0.00164).
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "PersonalShield",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayShieldGenerator"),
                            childName = "Chest",
                            localPos = new Vector3(-2.2E-05f, 0.001373f, 0.00164f),
                            localAngles = new Vector3(37.70889f, 61.08048f, 223.3777f),
                            localScale = new Vector3(0.001f, 0.001f, 0.001f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // The y and z angles -3E-05 and 1.6E-05 are practically zero, so the only real
            // rotation is the x tilt 322.6017, which is -37.3983.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ShockNearby",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayTeslaCoil"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.002329f, -0.001385f),
                            localAngles = new Vector3(322.6017f, -3E-05f, 1.6E-05f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // A mirrored pair at x -0.001 and +0.001 with the same 90 degree y rotation. The
            // second rule flips z scale to -0.002. Because a 90 degree turn about y carries the
            // prefab's own z axis onto the Head child's x axis, that flip mirrors the second
            // display across the child's x = 0 plane.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ShieldOnly",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The unmirrored rule of the pair. If its y angle is changed away from
                            // 90, the twin's negative z scale no longer lies along the child's x
                            // axis.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayShieldBug"),
                            childName = "Head",
                            localPos = new Vector3(-0.001f, 0.0012f, 0f),
                            localAngles = new Vector3(0f, 90f, 0f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayShieldBug"),
                            childName = "Head",
                            localPos = new Vector3(0.001f, 0.0012f, 0f),
                            localAngles = new Vector3(0f, 90f, 0f),
                            localScale = new Vector3(0.002f, 0.002f, -0.002f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderL at scale 0.006, the largest used on that child in this method.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AlienHead",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAlienHead"),
                            childName = "ShoulderL",
                            localPos = new Vector3(0.000952f, -0.000615f, 0.001949f),
                            localAngles = new Vector3(331.1995f, 186.778f, 220.5329f),
                            localScale = new Vector3(0.006f, 0.006f, 0.006f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Head with scale 0.004, 0.0015 and 0.001, so the display is four times as wide along
            // x as it is deep along z. The y offset of 0.0024 puts it well above the other Head
            // groups.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "HeadHunter",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySkullCrown"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.0024f, 0f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.004f, 0.0015f, 0.001f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // LegL, scale 0.003, with x angle 0.768003, nearly zero, so y 241.3402 and z 92.69513
            // do the turning.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "EnergizedOnEquipmentUse",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWarHorn"),
                            childName = "LegL",
                            localPos = new Vector3(-0.00103f, 0.001302f, -0.001322f),
                            localAngles = new Vector3(0.768003f, 241.3402f, 92.69513f),
                            localScale = new Vector3(0.003f, 0.003f, 0.003f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with a positive z offset (0.001482) and scale 0.0006.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "RegenOnKill",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySteakCurved"),
                            childName = "Chest",
                            localPos = new Vector3(0.000991f, 0.001799f, 0.001482f),
                            localAngles = new Vector3(354.5645f, 351.0347f, 170.3671f),
                            localScale = new Vector3(0.0006f, 0.0006f, 0.0006f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // A pair at x +0.000636 and -0.000636 with angles (0, 43.12232, 292.2995) and (0,
            // -43.12232, -292.2995). Negating y and z while x stays 0 reflects the orientation
            // across the Head child's x = 0 plane; -292.2995 is the same as 67.7005. Both scales
            // stay positive, so the meshes are turned, not mirrored.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Tooth",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // Scale 0.02, 0.03, 0.02 stretches the prefab to 150 percent along its
                            // own y. The twin rule uses the same scale, so a change here needs
                            // copying to it.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayToothMeshLarge"),
                            childName = "Head",
                            localPos = new Vector3(0.000636f, -0.000127f, 0.000661f),
                            localAngles = new Vector3(0f, 43.12232f, 292.2995f),
                            localScale = new Vector3(0.02f, 0.03f, 0.02f),
                            limbMask = LimbFlags.None,
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayToothMeshLarge"),
                            childName = "Head",
                            localPos = new Vector3(-0.000636f, -0.000127f, 0.000661f),
                            localAngles = new Vector3(0f, -43.12232f, -292.2995f),
                            localScale = new Vector3(0.02f, 0.03f, 0.02f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // HandR with every offset at zero, so the display sits right at the hand child's
            // origin, turned 270 degrees about x.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Pearl",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayPearl"),
                            childName = "HandR",
                            localPos = new Vector3(0f, 0f, 0f),
                            localAngles = new Vector3(270f, 0f, 0f),
                            localScale = new Vector3(0.001f, 0.001f, 0.001f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Same HandR child and 0.001 scale as Pearl, but offset and turned 90 about x instead
            // of 270, so the two displays face opposite ways.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "ShinyPearl",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayShinyPearl"),
                            childName = "HandR",
                            localPos = new Vector3(-0.000238f, 0.001747f, -0.000602f),
                            localAngles = new Vector3(90f, 0f, 0f),
                            localScale = new Vector3(0.001f, 0.001f, 0.001f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // LegL at scale 0.00045, with the y offset 3.4E-05 close to the LegL origin.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BonusGoldPackOnKill",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayTome"),
                            childName = "LegL",
                            localPos = new Vector3(-0.000995f, 3.4E-05f, 0.001115f),
                            localAngles = new Vector3(6.025193f, 310.6311f, 2.122764f),
                            localScale = new Vector3(0.00045f, 0.00045f, 0.00045f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with a plain 90 degree y turn and scale 0.0008.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Squid",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySquidTurret"),
                            childName = "Chest",
                            localPos = new Vector3(0.001341f, 0.00329f, -0.000295f),
                            localAngles = new Vector3(0f, 90f, 0f),
                            localScale = new Vector3(0.0008f, 0.0008f, 0.0008f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Parented to Base instead of a limb, with offsets of around 0.01 and scale 1. These
            // numbers are tuned for Base only: the same scale on a limb child would be a thousand
            // times Jetpack's 0.001 there.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Icicle",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFrostRelic"),
                            childName = "Base",
                            localPos = new Vector3(0.007145f, -0.000939f, 0.017333f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(1f, 1f, 1f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Another Base group with scale 1 and a 90 degree x rotation; like Icicle, its offsets
            // are in Base's local units.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Talisman",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayTalisman"),
                            childName = "Base",
                            localPos = new Vector3(-0.01f, 0.01f, 0.015f),
                            localAngles = new Vector3(90f, 0f, 0f),
                            localScale = new Vector3(1f, 1f, 1f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest with x 0 and no rotation, so it sits centred on the chest's negative z side.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "LaserTurbine",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayLaserTurbine"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.000966f, -0.002207f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Base with scale 0.1, a tenth of Icicle's scale on the same child. The z offset of
            // 0.026876 is the largest offset in this method.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "FocusConvergence",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFocusedConvergence"),
                            childName = "Base",
                            localPos = new Vector3(-0.007204f, 0.002897f, 0.026876f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.1f, 0.1f, 0.1f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Chest at x 0 and z 0, rising 0.004 along y, tilted 315 degrees (-45) about x.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Incubator",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayAncestralIncubator"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.004f, 0f),
                            localAngles = new Vector3(315f, 0f, 0f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0004f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // ShoulderR with z scale 0.0005 against 0.0004 on x and y, 125 percent along its own
            // z.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "FireballsOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFireballsOnHit"),
                            childName = "ShoulderR",
                            localPos = new Vector3(0.000127f, 0.001996f, 0.000636f),
                            localAngles = new Vector3(286.3777f, 196.0001f, 268.0432f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0005f),
                            limbMask = LimbFlags.None,
                        }
                    }
                }
            });
            // Pelvis at scale 0.0006. Its y offset of 4.2E-05 is practically level with the Pelvis
            // origin.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "SiphonOnLowHealth",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySiphonOnLowHealth"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.000281f, 4.2E-05f, 0.001019f),
                            localAngles = new Vector3(356.0994f, 184.5196f, 352.5906f),
                            localScale = new Vector3(0.0006f, 0.0006f, 0.0006f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // LegR with only a z rotation of 180, flipping the prefab upside down relative to the
            // child's y axis.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BleedOnHitAndExplode",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBleedOnHitAndExplode"),
                            childName = "LegR",
                            localPos = new Vector3(0.000214f, 0.002655f, -0.000542f),
                            localAngles = new Vector3(0f, 0f, 180f),
                            localScale = new Vector3(0.0006f, 0.0006f, 0.0006f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // LegL with all three angles large (292.6, 299.6, 285.95), so its orientation comes
            // from the full Euler combination, not one simple turn.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "MonstersOnShrineUse",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMonstersOnShrineUse"),
                            childName = "LegL",
                            localPos = new Vector3(-0.000817f, 0.000123f, 0.00136f),
                            localAngles = new Vector3(292.5882f, 299.5908f, 285.95f),
                            localScale = new Vector3(0.0006f, 0.0006f, 0.0006f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // ElbowR at scale 0.0005, with a positive x offset (0.000895) where the rings and
            // NearbyDamageBonus use small negative x.
            itemRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "RandomDamageZone",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayRandomDamageZone"),
                            childName = "ElbowR",
                            localPos = new Vector3(0.000895f, 0.002243f, 0.000323f),
                            localAngles = new Vector3(8.97687f, 262.4854f, 356.5836f),
                            localScale = new Vector3(0.0005f, 0.0005f, 0.0005f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Every group from here to the end of the method goes to equipmentRuleGroups.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Fruit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayFruit"),
                            childName = "Chest",
                            localPos = new Vector3(0.003026f, 0.000753f, -0.000628f),
                            localAngles = new Vector3(331.6635f, 359.7234f, 77.9239f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Two rules with the same prefab at x +0.00069 and -0.00069. The x angles are 86 and
            // 274 (274 = 360 - 86), and the second rule negates all three scale components, which
            // reflects its mesh through its own origin.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AffixRed",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            // The first horn. The twin's scale of -0.0007 on every axis depends on
                            // this rule's 0.0007 magnitude, so resizing one means resizing both.
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteHorn"),
                            childName = "Head",
                            localPos = new Vector3(0.00069f, 0.0011f, 0f),
                            localAngles = new Vector3(86.00012f, 0f, 0f),
                            localScale = new Vector3(0.0007f, 0.0007f, 0.0007f),
                            limbMask = LimbFlags.None
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteHorn"),
                            childName = "Head",
                            localPos = new Vector3(-0.00069f, 0.0011f, 0f),
                            localAngles = new Vector3(274f, 0f, 0f),
                            localScale = new Vector3(-0.0007f, -0.0007f, -0.0007f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Two rules with the same prefab, both centred at x 0 on Head. The second sits higher
            // and closer (y 0.001572, z 0.000933) and is scaled 0.0013, 65 percent of the first
            // one's 0.002.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AffixBlue",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteRhinoHorn"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.00119f, 0.001451f),
                            localAngles = new Vector3(307.3827f, 0.00029f, -0.000274f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None
                        },
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteRhinoHorn"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.001572f, 0.000933f),
                            localAngles = new Vector3(298.067f, 357.7935f, 1.12701f),
                            localScale = new Vector3(0.0013f, 0.0013f, 0.0013f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Head with a 270 degree x turn and scale 0.0002, tied with Feather for the smallest
            // uniform scale here.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AffixWhite",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteIceCrown"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.002117f, 0f),
                            localAngles = new Vector3(270f, 0f, 0f),
                            localScale = new Vector3(0.0002f, 0.0002f, 0.0002f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Head, turned 270 about x and 180 about y, scale 0.0004.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AffixPoison",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteUrchinCrown"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.001325f, 0f),
                            localAngles = new Vector3(270f, 180f, 0f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0004f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Same 270 degree x turn and 0.0004 scale as AffixPoison, but with y 0 instead of 180
            // and placed 0.000351 higher.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "AffixHaunted",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEliteStealthCrown"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.001676f, 0f),
                            localAngles = new Vector3(270f, 0f, 0f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0004f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Head with a 180 degree y turn and a forward z offset of 0.002252.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "CritOnUse",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayNeuralImplant"),
                            childName = "Head",
                            localPos = new Vector3(0f, 0.000475f, 0.002252f),
                            localAngles = new Vector3(0f, 180f, 0f),
                            localScale = new Vector3(0.0025f, 0.0025f, 0.0025f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis with z 0, scale 0.004.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "DroneBackup",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayRadio"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001482f, 0.0014f, 0f),
                            localAngles = new Vector3(347.3649f, 105.6317f, 308.0173f),
                            localScale = new Vector3(0.004f, 0.004f, 0.004f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // ShoulderR at scale 0.008, with a positive z offset of 0.00377. The prefab is
            // whatever the dictionary holds under this name.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Lightning",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayLightningArmRight"),
                            childName = "ShoulderR",
                            localPos = new Vector3(-0.000861f, 0.000589f, 0.00377f),
                            localAngles = new Vector3(347.3995f, 355.5334f, 235.5242f),
                            localScale = new Vector3(0.008f, 0.008f, 0.008f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis at scale 0.0004, turned about 87 degrees about y.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "BurnNearby",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayPotion"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001922f, 0.001187f, 0.000163f),
                            localAngles = new Vector3(339.9639f, 87.12486f, 0.508007f),
                            localScale = new Vector3(0.0004f, 0.0004f, 0.0004f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // The x angle -7.5E-05 is practically zero; y 270 and z 286.8335 turn the display.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "CrippleWard",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEffigy"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001791f, 0.001018f, -0.000943f),
                            localAngles = new Vector3(-7.5E-05f, 270f, 286.8335f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Chest with x 0, turned 180 about both y and z after a 320.6111 x tilt.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "QuestVolatileBattery",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayBatteryArray"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.002202f, -0.002009f),
                            localAngles = new Vector3(320.6111f, 180f, 180f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // FootR, the same child FallBoots uses for its first rule, so both displays hang from
            // the right foot when both are active.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "GainArmor",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab =  LoadDisplay("DisplayElephantFigure"),
                            childName = "FootR",
                            localPos = new Vector3(9E-06f, 0.000864f, -0.00061f),
                            localAngles = new Vector3(291.8812f, 180.1324f, 179.4184f),
                            localScale = new Vector3(0.005f, 0.005f, 0.005f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis at scale 0.00055 with a small -7.2E-05 z offset, practically level with the
            // origin along z.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Recycle",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab =  LoadDisplay("DisplayRecycler"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001654f, 0.001344f, -7.2E-05f),
                            localAngles = new Vector3(3.72408f, 358.8228f, 15.86075f),
                            localScale = new Vector3(0.00055f, 0.00055f, 0.00055f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis with a y angle of 269.0315, close to 270, and scale 0.002.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "FireBallDash",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayEgg"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001736f, 0.000956f, 0.000131f),
                            localAngles = new Vector3(284.0113f, 269.0315f, 89.03164f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Chest with x 0, turned 180 about y after a 327.1848 (-32.8152) x tilt.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Cleanse",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayWaterPack"),
                            childName = "Chest",
                            localPos = new Vector3(0f, 0.001875f, -0.001809f),
                            localAngles = new Vector3(327.1848f, 180f, 0f),
                            localScale = new Vector3(0.00075f, 0.00075f, 0.00075f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis, with offsets within about 0.0001 of FireBallDash's on every axis (0.001641
            // against 0.001736 on x), so the two displays sit in almost the same spot.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Tonic",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab =  LoadDisplay("DisplayTonic"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001641f, 0.000925f, 0.000127f),
                            localAngles = new Vector3(335f, 90f, 0f),
                            localScale = new Vector3(0.002f, 0.002f, 0.002f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis at y angle 271.2376; z 359.9034 is practically zero.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Gateway",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayVase"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.001682f, 0.001406f, 0.00068f),
                            localAngles = new Vector3(351.0758f, 271.2376f, 359.9034f),
                            localScale = new Vector3(0.0015f, 0.0015f, 0.0015f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Base with scale 1 and no rotation, tuned in Base's local units like Icicle and
            // Talisman.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Meteor",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayMeteor"),
                            childName = "Base",
                            localPos = new Vector3(0.007312f, 0.010844f, 0.017163f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(1f, 1f, 1f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Base at scale 0.25 with x 0, so it is centred along the Base child's x axis.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Saw",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplaySawmerang"),
                            childName = "Base",
                            localPos = new Vector3(0f, 0.011364f, 0.02f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.25f, 0.25f, 0.25f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Base at scale 0.8 with offsets of roughly 0.009 to 0.015, no rotation.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Blackhole",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab =  LoadDisplay("DisplayGravCube"),
                            childName = "Base",
                            localPos = new Vector3(-0.002426f, 0.008949f, 0.015f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.8f, 0.8f, 0.8f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Chest with a 270 degree x turn and scale 0.0018.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "Scanner",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayScanner"),
                            childName = "Chest",
                            localPos = new Vector3(0.001012f, 0.002196f, -0.001044f),
                            localAngles = new Vector3(270f, 0f, 0f),
                            localScale = new Vector3(0.0018f, 0.0018f, 0.0018f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Pelvis turned 145 degrees about y, scale 0.0008.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "DeathProjectile",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab =  LoadDisplay("DisplayDeathProjectile"),
                            childName = "Pelvis",
                            localPos = new Vector3(0.002f, 0.000848f, -0.001411f),
                            localAngles = new Vector3(0f, 145f, 0f),
                            localScale = new Vector3(0.0008f, 0.0008f, 0.0008f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // Added to equipmentRuleGroups, so it goes into the equipment array, not the item one.
            // It sits on Head with a 90 degree y turn.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "LifestealOnHit",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab = LoadDisplay("DisplayLifestealOnHit"),
                            childName = "Head",
                            localPos = new Vector3(-0.001657f, 0.001841f, 0f),
                            localAngles = new Vector3(25f, 90f, 0f),
                            localScale = new Vector3(0.0007f, 0.0007f, 0.0007f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            // The last group added; Pelvis with only a z offset and no rotation. Groups added
            // after this point would still be written by the SetValue calls below, as long as they
            // come before them.
            equipmentRuleGroups.Add(new ItemDisplayRuleSet.NamedRuleGroup()
            {
                name = "TeamWarCry",
                displayRuleGroup = new DisplayRuleGroup()
                {
                    rules = new ItemDisplayRule[]
                    {
                        new ItemDisplayRule()
                        {
                            ruleType = ItemDisplayRuleType.ParentedPrefab,
                            followerPrefab =  LoadDisplay("DisplayTeamWarCry"),
                            childName = "Pelvis",
                            localPos = new Vector3(0f, 0f, 0.001789f),
                            localAngles = new Vector3(0f, 0f, 0f),
                            localScale = new Vector3(0.0005f, 0.0005f, 0.0005f),
                            limbMask = LimbFlags.None
                        }
                    }
                }
            });
            #endregion
            // The lists are turned into arrays because the reflected fields hold arrays. Adding to
            // a list after this point would not reach the rule set.
            // These writes go through reflection. They throw if the lookups above returned null
            // because a field was renamed.
            itemRuleGroupsField.SetValue(displayRuleSet, itemRuleGroups.ToArray());
            // ToArray makes a new array on each call, so two characters registered one after the
            // other never share a group array, even though both are built from the same static
            // list fields.
            equipmentRuleGroupsField.SetValue(displayRuleSet, equipmentRuleGroups.ToArray());
            // Replaces whatever rule set the model held before. The rule set is assigned by
            // reference, so it is the same object whose fields were just written.
            characterModel.itemDisplayRuleSet = displayRuleSet;
        }

        /// <summary>
        /// Looks up a display prefab by name in the dictionary PopulateDisplays filled. Both the
        /// stored keys and this argument go through ToLower, so "DisplayBugWings" and
        /// "displaybugwings" find the same entry. Returns null for an unknown name.
        /// </summary>
        private static GameObject LoadDisplay(string name)
        {
            // ContainsKey comes first because the dictionary indexer throws KeyNotFoundException
            // for a missing key.
            if (itemDisplayPrefabs.ContainsKey(name.ToLower()))
            {
                // The if uses Unity's object-to-bool conversion. A stored prefab that has since
                // been destroyed tests false, so the method falls through to null instead of
                // returning the dead object.
                if (itemDisplayPrefabs[name.ToLower()]) return itemDisplayPrefabs[name.ToLower()];
            }
            // Reached when the name is absent or its prefab was destroyed. The caller gets null
            // with no log or exception, and the rule simply carries a null prefab.
            return null;
        }
        /// <summary>
        /// Fills itemDisplayPrefabs from the CommandoBody rule set and builds capacitorPrefab. It
        /// relies on that prefab loading through Resources and on its model having a CharacterModel
        /// with a rule set; if any of these is missing, a later dereference throws.
        /// </summary>
        private static void PopulateDisplays()
        {
            // Resources.Load returns null if nothing is at this path, and the next line would then
            // throw when it calls GetComponent.
            GameObject commando = Resources.Load<GameObject>("Prefabs/CharacterBodies/CommandoBody");
            // The Commando rule set is only read here: its arrays are scanned and one prefab is
            // cloned, but nothing is written back to it.
            ItemDisplayRuleSet source = commando.GetComponent<ModelLocator>().modelTransform.GetComponent<CharacterModel>().itemDisplayRuleSet;

            // Finds the Lightning equipment group by name and clones the prefab of its first rule
            // as "DisplayMinerLightning". The [0] index needs at least one rule in that group, and
            // any further rules are ignored.
            capacitorPrefab = PrefabAPI.InstantiateClone(source.FindEquipmentDisplayRuleGroup("Lightning").rules[0].followerPrefab, "DisplayMinerLightning", true);
            // Adds a NetworkIdentity to the clone only. The Commando prefab it was copied from
            // does not get one from this line.
            capacitorPrefab.AddComponent<NetworkIdentity>();
            // GetComponent returns null if the cloned prefab has no LimbMatcher, and the
            // assignments below would then throw.
            LimbMatcher limbMatcher = capacitorPrefab.GetComponent<LimbMatcher>();
            // Retargets the first three limb pairs, in order, to the left shoulder, elbow and hand
            // children. The array needs at least three entries, and any entries past index 2 keep
            // their cloned targets.
            limbMatcher.limbPairs[0].targetChildLimb = "ShoulderL";
            limbMatcher.limbPairs[1].targetChildLimb = "ElbowL";
            limbMatcher.limbPairs[2].targetChildLimb = "HandL";

            // The same flag set RegisterDisplays uses, covering static and instance, public and
            // non-public, so the field is found whatever its declared visibility.
            BindingFlags bindingFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            // Reads the Commando item groups straight from the field on the source rule set. The
            // as cast gives null if the value is not a NamedRuleGroup array.
            ItemDisplayRuleSet.NamedRuleGroup[] namedItemRuleGroups = typeof(ItemDisplayRuleSet).GetField("namedItemRuleGroups", bindingFlags).GetValue(source) as ItemDisplayRuleSet.NamedRuleGroup[];
            ItemDisplayRuleSet.NamedRuleGroup[] namedEquipmentRuleGroups = typeof(ItemDisplayRuleSet).GetField("namedEquipmentRuleGroups", bindingFlags).GetValue(source) as ItemDisplayRuleSet.NamedRuleGroup[];
            // Item groups are scanned before equipment groups, so if both hold a prefab with the
            // same lowercased name, the item group's prefab is the one that gets stored.
            foreach (ItemDisplayRuleSet.NamedRuleGroup namedRuleGroup in namedItemRuleGroups)
            {
                // A group with several rules adds each rule's prefab in turn. A mirrored pair that
                // reuses one prefab still produces just one key, because the second rule finds the
                // key already present.
                ItemDisplayRule[] rules = namedRuleGroup.displayRuleGroup.rules;
                for (int j = 0; j < rules.Length; j++)
                {
                    GameObject followerPrefab = rules[j].followerPrefab;
                    // Rules with no prefab are skipped and add no key.
                    if (followerPrefab != null)
                    {
                        // Keyed by the prefab's own object name, not the group name. That is why
                        // RegisterDisplays asks for names like "DisplayBugWings" rather than item
                        // names.
                        string key = followerPrefab.name?.ToLower();
                        // The first prefab stored under a name wins. A later prefab with the same
                        // lowercased name does not overwrite it, and entries left by an earlier
                        // PopulateDisplays call stay in place.
                        if (!itemDisplayPrefabs.ContainsKey(key))
                        {
                            itemDisplayPrefabs[key] = followerPrefab;
                        }
                    }
                }
            }
            // The same scan over the equipment groups, feeding the same dictionary. Item and
            // equipment prefabs therefore share one set of names in LoadDisplay.
            foreach (ItemDisplayRuleSet.NamedRuleGroup namedRuleGroup in namedEquipmentRuleGroups)
            {
                ItemDisplayRule[] rules = namedRuleGroup.displayRuleGroup.rules;
                for (int j = 0; j < rules.Length; j++)
                {
                    GameObject followerPrefab = rules[j].followerPrefab;
                    if (followerPrefab != null)
                    {
                        // Lowercased the same way as the item keys, so LoadDisplay's ToLower finds
                        // prefabs from either kind of group.
                        string key = followerPrefab.name?.ToLower();
                        if (!itemDisplayPrefabs.ContainsKey(key))
                        {
                            itemDisplayPrefabs[key] = followerPrefab;
                        }
                    }
                }
            }
        }
    }
}
