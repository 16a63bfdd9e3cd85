using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge.DbObjects;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.DbForge
{
	/// <summary>
	/// The Security Manager, as its editors see it.
	/// </summary>
	public interface ISecurityManager
	{
		IDataConnectionSupport ConnectionSupport { get; }
	}
}

namespace Devart.DbForge.DbObjects
{
	/// <summary>
	/// Published when a page of the Security Manager points at another object (such as the role of the
	/// focused row); the manager shows its name.
	/// </summary>
	public class SecurityManagerSelectedDbObjectChanged
	{
		public event Action<IDbObject> Published;

		public void Publish(IDbObject dbObject)
		{
			Published?.Invoke(dbObject);
		}
	}
}

namespace Devart.DbForge.Security
{
	public enum DbSecurityManagerModes
	{
		/// <summary>
		/// An object is selected, and its editor shown.
		/// </summary>
		Edit,

		/// <summary>
		/// A collection is selected, and its objects listed.
		/// </summary>
		View
	}

	/// <summary>
	/// The editor of one kind of security object in the Security Manager.
	/// </summary>
	public interface IDbSecurityEditor
	{
		DbObjectEditor DbObjectEditor { get; }
	}

	/// <summary>
	/// The list of the objects of a collection (users, roles or profiles).
	/// </summary>
	public interface IDbObjectCollectionViewer
	{
		void LoadCollection(IEnumerable<DbObject> dbObjects);
		event EventHandler<EventArgs<DbObject>> ObjectActivated;
	}

	/// <summary>
	/// A privilege: a system privilege, a granted role, or a privilege on an object. Granted with the
	/// admin (or grant) option when AdminOption is set.
	/// </summary>
	public class PrivilegeBase
	{
		public PrivilegeBase(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public virtual bool AdminOption { get; set; }

		public virtual PrivilegeBase Clone()
		{
			return (PrivilegeBase)MemberwiseClone();
		}
	}

	/// <summary>
	/// A privilege with whom it was granted by; on an object (ObjectOwner.ObjectName, of ObjectType)
	/// when it has one.
	/// </summary>
	public class Privilege : PrivilegeBase
	{
		public Privilege(string name, string grantor, bool adminOption)
			: base(name)
		{
			Grantor = grantor;
			AdminOption = adminOption;
		}

		public string Grantor { get; private set; }
		public string ObjectOwner { get; set; }
		public string ObjectName { get; set; }
		public string ObjectType { get; set; }

		/// <summary>
		/// The privilege and its object, which tell two privileges apart.
		/// </summary>
		public string Key
		{
			get { return ObjectName == null ? Name : ObjectOwner + "." + ObjectName + "." + Name; }
		}
	}

	/// <summary>
	/// The privileges a principal holds of one kind, by key.
	/// </summary>
	public class PrivilegeCollection : List<Privilege>
	{
		public int IndexOf(string key)
		{
			return FindIndex(p => p.Key == key);
		}

		public PrivilegeCollection Clone()
		{
			PrivilegeCollection copy = new PrivilegeCollection();
			copy.AddRange(this.Select(p => (Privilege)p.Clone()));
			return copy;
		}
	}

	/// <summary>
	/// Whether a privilege is granted: checking it grants it (adds it to the collection), unchecking
	/// revokes it.
	/// </summary>
	public class PrivilegeView : ICheckable
	{
		public PrivilegeView(PrivilegeBase privilege, PrivilegeCollection container)
		{
			Privilege = privilege;
			Container = container;
		}

		public PrivilegeBase Privilege { get; private set; }
		protected PrivilegeCollection Container { get; private set; }

		protected bool Granted
		{
			get { return Container.IndexOf(((Privilege)Privilege).Key) >= 0; }
		}

		public virtual CheckState CheckState
		{
			get { return Granted ? CheckState.Checked : CheckState.Unchecked; }
			set
			{
				if (value == CheckState.Checked && !Granted)
					Container.Add((Privilege)Privilege);
				else if (value != CheckState.Checked)
				{
					Container.RemoveAll(p => p.Key == ((Privilege)Privilege).Key);
					Privilege.AdminOption = false;
				}
			}
		}

		public bool Enabled
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Whether a privilege is granted with the admin option: checking it grants the privilege too.
	/// </summary>
	public class PrivilegeAdminView : PrivilegeView
	{
		public PrivilegeAdminView(PrivilegeBase privilege, PrivilegeCollection container)
			: base(privilege, container)
		{
		}

		public override CheckState CheckState
		{
			get { return Granted && Privilege.AdminOption ? CheckState.Checked : CheckState.Unchecked; }
			set
			{
				if (value == CheckState.Checked)
					base.CheckState = CheckState.Checked;
				Privilege.AdminOption = value == CheckState.Checked;
			}
		}
	}

	/// <summary>
	/// A user or a role: its password (when it has one) and the privileges granted to it.
	/// </summary>
	public abstract class DbPrincipal : DbObject
	{
		protected DbPrincipal(IDataConnectionSupport connectionSupport, string name, string objectType, string serverObjectType)
			: base(connectionSupport, null, name, objectType, serverObjectType)
		{
			SystemPrivileges = new PrivilegeCollection();
			ObjectPrivileges = new PrivilegeCollection();
		}

		/// <summary>
		/// The new password: empty unless one is typed.
		/// </summary>
		public string Password { get; set; }
		public PrivilegeCollection SystemPrivileges { get; protected set; }
		public PrivilegeCollection ObjectPrivileges { get; protected set; }
	}

	/// <summary>
	/// A principal that stands for every user, such as Oracle's PUBLIC; the server has no other.
	/// </summary>
	public abstract class DbPrincipalGroup : DbPrincipal
	{
		protected DbPrincipalGroup(IDataConnectionSupport connectionSupport, string name)
			: base(connectionSupport, name, "DatabaseRole", "ROLE")
		{
		}
	}

	/// <summary>
	/// The module of a provider's Security Manager: it makes the tool window of its id.
	/// </summary>
	public abstract class SecurityManagerModule : ToolWindowModule
	{
	}
}
