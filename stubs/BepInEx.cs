// Stand-in for BepInEx, the plug-in loader: the plug-in's base class and the two attributes it carries.
using System;
using UnityEngine;

namespace BepInEx {
	public abstract class BaseUnityPlugin : MonoBehaviour {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class BepInPlugin : Attribute {
		public BepInPlugin(string GUID, string Name, string Version) {
			this.GUID = GUID;
			this.Name = Name;
			this.Version = Version;
		}

		public string GUID { get; }

		public string Name { get; }

		public string Version { get; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class BepInDependency : Attribute {
		public BepInDependency(string DependencyGUID) {
			this.DependencyGUID = DependencyGUID;
		}

		public string DependencyGUID { get; }
	}
}
