/*
 * Declares an attribute that can be placed on almost any code element to carry a feature name
 * together with enabled, exclude and visible flags. The constructor sets all three flags to true
 * and the name to an empty string, and each value can then be changed through its accessor pair or
 * property.
 */
using System;
using System.Runtime.InteropServices;

namespace Features
{
	/// <summary>
	/// AllowMultiple lets one target carry several instances, and Inherited = false keeps derived
	/// types from picking them up.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	[ComVisible(true)]
	internal sealed class FeatureAttribute : Attribute
	{
		public FeatureAttribute()
		{
			this.enabled = true;
			this.exclude = true;
			this.visible = true;
			this.feature = "";
		}

		public bool GetEnabled()
		{
			return this.enabled;
		}

		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		private bool enabled;

		public bool Exclude
		{
			get
			{
				return this.exclude;
			}
			set
			{
				this.exclude = value;
			}
		}

		private bool exclude;

		public string Feature
		{
			get
			{
				return this.feature;
			}
			set
			{
				this.feature = value;
			}
		}

		private string feature;

		public bool GetVisible()
		{
			return this.visible;
		}

		public void SetVisible(bool value)
		{
			this.visible = value;
		}

		private bool visible;
	}
}
