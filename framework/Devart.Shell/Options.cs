using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Devart.Shell
{
	public interface IOptionGroup
	{
		string Name { get; }
		object GetValue(string name);
		T GetValue<T>(string name);
		void SetValue(string name, object value);
	}

	public interface IOptionPage
	{
		Control Control { get; }
		void LoadToControls();
		void ValidateControls();
		void ApplyChanges();
		void DiscardChanges();
	}

	public interface IOptionService
	{
		IOptionGroup GetOptionGroup(string name);

		/// <summary>
		/// Keeps a group that a tool makes; it gets its defaults, then the values stored for it.
		/// </summary>
		void AddGroup(OptionGroup group);

		/// <summary>
		/// A copy of the group to edit; FinishEditGroup keeps or drops the changes. Null when no such
		/// group exists.
		/// </summary>
		IOptionGroup StartEditGroup(string name);
		void FinishEditGroup(string name, bool apply);
		object GetValue(string group, string name);
		void SetValue(string group, string name, object value);
	}

	/// <summary>
	/// Marks an option group class; the shell creates one group of each name, of the most derived
	/// class that carries it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class OptionGroupAttribute : Attribute
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// A named set of options, each with a default value: those added by name, and the public fields
	/// marked Persistent (their default is the DefaultValue given, else their first value).
	/// </summary>
	public class OptionGroup : IOptionGroup
	{
		private readonly Dictionary<string, object> defaults = new Dictionary<string, object>();
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private readonly Dictionary<string, System.Reflection.FieldInfo> fields = new Dictionary<string, System.Reflection.FieldInfo>();

		public OptionGroup()
		{
			OptionGroupAttribute attribute = (OptionGroupAttribute)Attribute.GetCustomAttribute(GetType(), typeof(OptionGroupAttribute), true);
			Name = attribute != null ? attribute.Name : GetType().Name;
			foreach (System.Reflection.FieldInfo field in GetType().GetFields().Where(f => Attribute.IsDefined(f, typeof(Common.OptionGroup.PersistentAttribute))))
			{
				DefaultValueAttribute value = (DefaultValueAttribute)Attribute.GetCustomAttribute(field, typeof(DefaultValueAttribute));
				fields[field.Name] = field;
				defaults[field.Name] = value != null ? value.Value : field.GetValue(this);
			}
		}

		protected OptionGroup(string name)
			: this()
		{
			Name = name;
		}

		public string Name { get; internal set; }

		internal IEnumerable<string> OptionNames
		{
			get { return defaults.Keys; }
		}

		protected void AddOption(string name, object defaultValue)
		{
			defaults[name] = defaultValue;
			values[name] = defaultValue;
		}

		protected void ChangeDefaultValue(string name, object defaultValue)
		{
			if (!defaults.ContainsKey(name))
				throw new ArgumentException(string.Format("The option '{0}' does not exist in the group '{1}'.", name, Name));
			AddOption(name, defaultValue);
		}

		public virtual void SetDefaults()
		{
			foreach (KeyValuePair<string, object> option in defaults)
				SetValue(option.Key, option.Value);
		}

		public object GetValue(string name)
		{
			object value;
			System.Reflection.FieldInfo field;
			if (fields.TryGetValue(name, out field))
				return field.GetValue(this);
			if (!values.TryGetValue(name, out value))
				throw new ArgumentException(string.Format("The option '{0}' does not exist in the group '{1}'.", name, Name));
			return value;
		}

		public T GetValue<T>(string name)
		{
			return (T)GetValue(name);
		}

		public void SetValue(string name, object value)
		{
			if (!defaults.ContainsKey(name))
				throw new ArgumentException(string.Format("The option '{0}' does not exist in the group '{1}'.", name, Name));
			System.Reflection.FieldInfo field;
			if (fields.TryGetValue(name, out field))
				field.SetValue(this, value);
			else
				values[name] = value;
		}

		/// <summary>
		/// A group of the same name and options, to edit; the options' values are copied.
		/// </summary>
		internal OptionGroup CloneValues()
		{
			OptionGroup copy = new OptionGroup { Name = Name };
			foreach (KeyValuePair<string, object> option in defaults)
			{
				copy.defaults[option.Key] = option.Value;
				copy.values[option.Key] = GetValue(option.Key);
			}
			return copy;
		}

		/// <summary>
		/// Gives the other group the values of the options both have.
		/// </summary>
		public void CopyTo(OptionGroup target)
		{
			foreach (string name in OptionNames.Where(target.defaults.ContainsKey))
				target.SetValue(name, GetValue(name));
		}

		internal Type GetOptionType(string name)
		{
			System.Reflection.FieldInfo field;
			if (fields.TryGetValue(name, out field))
				return field.FieldType;
			object value = defaults[name];
			return value != null ? value.GetType() : typeof(string);
		}
	}

	/// <summary>
	/// Which open documents the shell reopens at its next start.
	/// </summary>
	[OptionGroup(Name = "RestoreDocuments")]
	public class RestoreDocumentsOptionGroup : OptionGroup
	{
		public RestoreDocumentsOptionGroup()
		{
			AddOption("RestoreOpenDocuments", false);
			AddOption("ActivateLastActiveWindow", true);
			AddOption("RestorableFileTypes", "sql");
		}
	}

	/// <summary>
	/// Keeps the option groups and stores their values in Options.xml in the shell's configuration
	/// folder; the values stored for a group not kept yet wait for it.
	/// </summary>
	internal sealed class OptionService : IOptionService
	{
		private readonly Dictionary<string, OptionGroup> groups = new Dictionary<string, OptionGroup>();
		private readonly Dictionary<string, OptionGroup> editing = new Dictionary<string, OptionGroup>();
		private readonly Dictionary<string, XmlElement> stored = new Dictionary<string, XmlElement>();
		private readonly string file;

		public OptionService(string file)
		{
			this.file = file;
		}

		public void AddGroup(OptionGroup group)
		{
			group.SetDefaults();
			groups[group.Name] = group;
			XmlElement groupElement;
			if (stored.TryGetValue(group.Name, out groupElement))
				Apply(group, groupElement);
		}

		public IOptionGroup GetOptionGroup(string name)
		{
			OptionGroup group;
			groups.TryGetValue(name, out group);
			return group;
		}

		public IOptionGroup StartEditGroup(string name)
		{
			OptionGroup group;
			if (!groups.TryGetValue(name, out group))
				return null;
			OptionGroup copy;
			if (!editing.TryGetValue(name, out copy))
				editing[name] = copy = group.CloneValues();
			return copy;
		}

		public void FinishEditGroup(string name, bool apply)
		{
			OptionGroup copy;
			if (!editing.TryGetValue(name, out copy))
				return;
			editing.Remove(name);
			if (apply)
			{
				copy.CopyTo(groups[name]);
				Save();
			}
		}

		public object GetValue(string group, string name)
		{
			return groups[group].GetValue(name);
		}

		public void SetValue(string group, string name, object value)
		{
			groups[group].SetValue(name, value);
			Save();
		}

		public void Load()
		{
			if (!File.Exists(file))
				return;
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load(file);
			}
			catch (XmlException ex)
			{
				ServiceManager.TraceException(this, ex);
				return;
			}
			foreach (XmlElement groupElement in document.SelectNodes("/Options/Group"))
			{
				OptionGroup group;
				stored[groupElement.GetAttribute("Name")] = groupElement;
				if (groups.TryGetValue(groupElement.GetAttribute("Name"), out group))
					Apply(group, groupElement);
			}
		}

		private void Apply(OptionGroup group, XmlElement groupElement)
		{
			foreach (XmlElement option in groupElement.SelectNodes("Option"))
			{
				string name = option.GetAttribute("Name");
				if (!group.OptionNames.Contains(name))
					continue;
				try
				{
					TypeConverter converter = TypeDescriptor.GetConverter(group.GetOptionType(name));
					group.SetValue(name, converter.ConvertFromInvariantString(option.InnerText));
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(this, ex);
				}
			}
		}

		public void Save()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("Options");
			document.AppendChild(root);
			foreach (XmlElement groupElement in stored.Where(group => !groups.ContainsKey(group.Key)).Select(group => group.Value))
				root.AppendChild(document.ImportNode(groupElement, true));
			foreach (OptionGroup group in groups.Values)
			{
				XmlElement groupElement = document.CreateElement("Group");
				groupElement.SetAttribute("Name", group.Name);
				root.AppendChild(groupElement);
				foreach (string name in group.OptionNames)
				{
					object value = group.GetValue(name);
					XmlElement option = document.CreateElement("Option");
					option.SetAttribute("Name", name);
					option.InnerText = value == null ? string.Empty : TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
					groupElement.AppendChild(option);
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			document.Save(file);
		}
	}
}

namespace Devart.Shell.Common.OptionGroup
{
	/// <summary>
	/// Marks a public field of an option group as one of its options, kept between runs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class PersistentAttribute : Attribute
	{
	}

	/// <summary>
	/// The longer description of an option: a string of a resource class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class FullDescriptionAttribute : Attribute
	{
		public FullDescriptionAttribute(Type resource, string key)
		{
			Description = StringResourceAttribute.GetValue(resource, key);
		}

		public string Description { get; private set; }
	}

	/// <summary>
	/// The controller that shows and edits the options of a group class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class OptionGroupControllerAttribute : Attribute
	{
		public OptionGroupControllerAttribute(Type controllerType)
		{
			ControllerType = controllerType;
		}

		public Type ControllerType { get; private set; }
	}

	/// <summary>
	/// How an options page shows a group's options: which are shown, their text, and which have an
	/// editor of their own; the page switches a yes/no option that has none.
	/// </summary>
	public class OptionGroupController
	{
		/// <summary>
		/// The controller of the group's class, or this base one.
		/// </summary>
		public static OptionGroupController Of(IOptionGroup group)
		{
			OptionGroupControllerAttribute attribute = (OptionGroupControllerAttribute)Attribute.GetCustomAttribute(group.GetType(), typeof(OptionGroupControllerAttribute), true);
			return attribute != null ? (OptionGroupController)Activator.CreateInstance(attribute.ControllerType, true) : new OptionGroupController();
		}

		public virtual bool IsVisible(object context, IOptionGroup group, string name)
		{
			return true;
		}

		public virtual bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			return false;
		}

		/// <summary>
		/// Edits an option that has an editor of its own; true when it changed. The base has none.
		/// </summary>
		public virtual bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			return false;
		}

		/// <summary>
		/// The text an options page shows for the option: its caption.
		/// </summary>
		public virtual string GetDisplayText(object context, IOptionGroup group, string name)
		{
			System.Reflection.FieldInfo option = group.GetType().GetField(name);
			StringResourceAttribute caption = option == null ? null : (StringResourceAttribute)Attribute.GetCustomAttribute(option, typeof(StringResourceAttribute));
			return caption != null ? caption.GetValue() : name;
		}

		public object GetValue(object context, IOptionGroup group, string name)
		{
			return group.GetValue(name);
		}
	}
}
