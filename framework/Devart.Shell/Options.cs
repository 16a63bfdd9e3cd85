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
	/// A named set of options, each with a default value.
	/// </summary>
	public class OptionGroup : IOptionGroup
	{
		private readonly Dictionary<string, object> defaults = new Dictionary<string, object>();
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public OptionGroup()
		{
			OptionGroupAttribute attribute = (OptionGroupAttribute)Attribute.GetCustomAttribute(GetType(), typeof(OptionGroupAttribute), true);
			Name = attribute != null ? attribute.Name : GetType().Name;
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
				values[option.Key] = option.Value;
		}

		public object GetValue(string name)
		{
			object value;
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
			values[name] = value;
		}

		internal OptionGroup CloneValues()
		{
			OptionGroup copy = new OptionGroup { Name = Name };
			foreach (KeyValuePair<string, object> option in defaults)
				copy.defaults[option.Key] = option.Value;
			foreach (KeyValuePair<string, object> option in values)
				copy.values[option.Key] = option.Value;
			return copy;
		}

		internal void CopyValuesFrom(OptionGroup source)
		{
			foreach (KeyValuePair<string, object> option in source.values)
				values[option.Key] = option.Value;
		}

		internal Type GetOptionType(string name)
		{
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
	/// folder.
	/// </summary>
	internal sealed class OptionService : IOptionService
	{
		private readonly Dictionary<string, OptionGroup> groups = new Dictionary<string, OptionGroup>();
		private readonly Dictionary<string, OptionGroup> editing = new Dictionary<string, OptionGroup>();
		private readonly string file;

		public OptionService(string file)
		{
			this.file = file;
		}

		public void AddGroup(OptionGroup group)
		{
			group.SetDefaults();
			groups[group.Name] = group;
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
				groups[name].CopyValuesFrom(copy);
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
				if (!groups.TryGetValue(groupElement.GetAttribute("Name"), out group))
					continue;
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
		}

		public void Save()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("Options");
			document.AppendChild(root);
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
