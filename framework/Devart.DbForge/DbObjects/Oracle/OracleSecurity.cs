using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.DbForge.Security;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.DbForge.DbObjects.Oracle
{
	/// <summary>
	/// How a user or a role proves who it is: not at all (a role only), by its password (Database),
	/// by the operating system (External) or by a directory service (Global).
	/// </summary>
	public enum Authentications
	{
		NotIdentified,
		Database,
		External,
		Global,
		Password = Database
	}

	public enum QuotaValue
	{
		None,
		Unlimited,
		Value
	}

	public enum QuotaUnits
	{
		Bytes,
		Kb,
		Mb
	}

	/// <summary>
	/// The space a user may take in a tablespace, in bytes: 0 none, -1 unlimited.
	/// </summary>
	public class TablespaceQuota
	{
		public TablespaceQuota(string tablespace, decimal quota)
		{
			Tablespace = tablespace;
			Quota = quota;
		}

		public string Tablespace { get; private set; }
		public decimal Quota { get; set; }
	}

	public class TablespaceQuotaCollection : List<TablespaceQuota>
	{
		/// <summary>
		/// The quota on the tablespace; null when the user has none there.
		/// </summary>
		public TablespaceQuota this[string tablespace]
		{
			get { return Find(q => q.Tablespace == tablespace); }
		}
	}

	/// <summary>
	/// A role granted to a user, which is enabled at logon when it is a default role.
	/// </summary>
	public class OracleUserRolePrivilege : Privilege
	{
		public OracleUserRolePrivilege(string name, string grantor, bool adminOption)
			: base(name, grantor, adminOption)
		{
			DefaultOption = true;
		}

		public bool DefaultOption { get; set; }
	}

	/// <summary>
	/// A role granted to a group of users, whose default option may be undecided.
	/// </summary>
	public class OracleGroupPrivilege : Privilege
	{
		public OracleGroupPrivilege(Privilege privilege, bool defaultOptionHasValue, bool defaultOption, bool adminOption)
			: base(privilege.Name, privilege.Grantor, adminOption)
		{
			DefaultOptionHasValue = defaultOptionHasValue;
			DefaultOption = defaultOption;
		}

		public bool DefaultOptionHasValue { get; private set; }
		public bool DefaultOption { get; set; }
	}

	public interface IOraclePrivilegeGroup
	{
		/// <summary>
		/// Whether the roles granted may be default roles: a user's may.
		/// </summary>
		bool CanRolesBeDefault { get; }
		PrivilegeCollection RolePrivileges { get; }
	}

	/// <summary>
	/// A user or a role: its authentication and the roles, system privileges and object privileges
	/// granted to it (DBA_ROLE_PRIVS, DBA_SYS_PRIVS, DBA_TAB_PRIVS); its DDL grants them, and its
	/// changes grant and revoke what differs.
	/// </summary>
	public abstract class OraclePrivilegeGroup : DbPrincipal, IOraclePrivilegeGroup
	{
		protected OraclePrivilegeGroup(IDataConnectionSupport connectionSupport, string name, string objectType, string serverObjectType)
			: base(connectionSupport, name, objectType, serverObjectType)
		{
			RolePrivileges = new PrivilegeCollection();
		}

		public Authentications Authentication { get; set; }
		public PrivilegeCollection RolePrivileges { get; private set; }
		public abstract bool CanRolesBeDefault { get; }

		protected string QuotedName
		{
			get { return QuoteName(Name); }
		}

		protected override void DoDescribe()
		{
			RolePrivileges.Clear();
			SystemPrivileges.Clear();
			ObjectPrivileges.Clear();
			Query("SELECT GRANTED_ROLE, ADMIN_OPTION, DEFAULT_ROLE FROM DBA_ROLE_PRIVS WHERE GRANTEE = :p0 ORDER BY GRANTED_ROLE", reader =>
				RolePrivileges.Add(new OracleUserRolePrivilege(reader.GetString(0), null, reader.GetString(1) == "YES") { DefaultOption = Convert.ToString(reader[2]) != "NO" }), Name);
			Query("SELECT PRIVILEGE, ADMIN_OPTION FROM DBA_SYS_PRIVS WHERE GRANTEE = :p0 ORDER BY PRIVILEGE", reader =>
				SystemPrivileges.Add(new Privilege(reader.GetString(0), null, reader.GetString(1) == "YES")), Name);
			Query("SELECT OWNER, TABLE_NAME, PRIVILEGE, GRANTOR, GRANTABLE FROM DBA_TAB_PRIVS WHERE GRANTEE = :p0 ORDER BY OWNER, TABLE_NAME, PRIVILEGE", reader =>
				ObjectPrivileges.Add(new Privilege(reader.GetString(2), reader.GetString(3), reader.GetString(4) == "YES") { ObjectOwner = reader.GetString(0), ObjectName = reader.GetString(1) }), Name);
		}

		public override DbObject Clone()
		{
			OraclePrivilegeGroup copy = (OraclePrivilegeGroup)base.Clone();
			copy.RolePrivileges = RolePrivileges.Clone();
			copy.SystemPrivileges = SystemPrivileges.Clone();
			copy.ObjectPrivileges = ObjectPrivileges.Clone();
			return copy;
		}

		/// <summary>
		/// The IDENTIFIED clause of the authentication, with the password given.
		/// </summary>
		protected string Identified(string externalName)
		{
			switch (Authentication)
			{
				case Authentications.Database:
					return "IDENTIFIED BY \"" + (Password ?? string.Empty).Replace("\"", string.Empty) + "\"";
				case Authentications.External:
					return "IDENTIFIED EXTERNALLY" + (string.IsNullOrEmpty(externalName) ? string.Empty : " AS '" + externalName.Replace("'", "''") + "'");
				case Authentications.Global:
					return "IDENTIFIED GLOBALLY" + (string.IsNullOrEmpty(externalName) ? string.Empty : " AS '" + externalName.Replace("'", "''") + "'");
				default:
					return "NOT IDENTIFIED";
			}
		}

		/// <summary>
		/// The GRANT and REVOKE statements that turn the privileges of the original (none for a new
		/// object) into these: a changed admin option is revoked and granted again.
		/// </summary>
		protected string GrantText(OraclePrivilegeGroup original)
		{
			StringBuilder text = new StringBuilder();
			Grants(text, RolePrivileges, original != null ? original.RolePrivileges : new PrivilegeCollection(), "ADMIN", p => QuoteName(p.Name));
			Grants(text, SystemPrivileges, original != null ? original.SystemPrivileges : new PrivilegeCollection(), "ADMIN", p => p.Name);
			Grants(text, ObjectPrivileges, original != null ? original.ObjectPrivileges : new PrivilegeCollection(), "GRANT", p => p.Name + " ON " + BuildName(p.ObjectOwner, p.ObjectName));
			return text.ToString();
		}

		private void Grants(StringBuilder text, PrivilegeCollection privileges, PrivilegeCollection original, string option, Func<Privilege, string> privilegeName)
		{
			foreach (Privilege privilege in original)
			{
				int index = privileges.IndexOf(privilege.Key);
				if (index < 0 || privilege.AdminOption && !privileges[index].AdminOption)
					text.Append("REVOKE ").Append(privilegeName(privilege)).Append(" FROM ").Append(QuotedName).Append(";\n");
			}
			foreach (Privilege privilege in privileges)
			{
				int index = original.IndexOf(privilege.Key);
				if (index < 0 || privilege.AdminOption != original[index].AdminOption)
					text.Append("GRANT ").Append(privilegeName(privilege)).Append(" TO ").Append(QuotedName).Append(privilege.AdminOption ? " WITH " + option + " OPTION" : string.Empty).Append(";\n");
			}
		}
	}

	/// <summary>
	/// A user (DBA_USERS, DBA_TS_QUOTAS): its tablespaces, profile, quotas and account state.
	/// </summary>
	public class OracleUser : OraclePrivilegeGroup
	{
		public OracleUser(IIocContainer container, string name, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(connectionSupport, name, "User", "USER")
		{
			TablespaceQuotas = new TablespaceQuotaCollection();
		}

		public string AccountStatus { get; private set; }
		public string Created { get; private set; }
		public string DefaultTablespace { get; set; }
		public string TemporaryTablespace { get; set; }
		public string Profile { get; set; }
		public string ExternalName { get; set; }
		public bool PasswordExpired { get; set; }
		public bool AccountLocked { get; set; }
		public TablespaceQuotaCollection TablespaceQuotas { get; private set; }

		/// <summary>
		/// Whether it stands for every user; the server has no such user.
		/// </summary>
		public bool IsPublic
		{
			get { return false; }
		}

		public override bool CanRolesBeDefault
		{
			get { return true; }
		}

		/// <summary>
		/// A quota in bytes as shown: none, unlimited, or a value in the largest unit it is a whole
		/// number of (bytes, KB or MB).
		/// </summary>
		public static void QuotaToParameters(decimal quota, out QuotaUnits unit, out QuotaValue value, out decimal amount)
		{
			value = quota == 0 ? QuotaValue.None : quota < 0 ? QuotaValue.Unlimited : QuotaValue.Value;
			unit = quota > 0 && quota % (1024 * 1024) == 0 ? QuotaUnits.Mb : quota > 0 && quota % 1024 == 0 ? QuotaUnits.Kb : QuotaUnits.Bytes;
			amount = quota <= 0 ? 0 : quota / (unit == QuotaUnits.Mb ? 1024 * 1024 : unit == QuotaUnits.Kb ? 1024 : 1);
		}

		protected override void DoDescribe()
		{
			Query("SELECT ACCOUNT_STATUS, DEFAULT_TABLESPACE, TEMPORARY_TABLESPACE, PROFILE, CREATED, AUTHENTICATION_TYPE, EXTERNAL_NAME FROM DBA_USERS WHERE USERNAME = :p0", reader =>
			{
				AccountStatus = reader.GetString(0);
				DefaultTablespace = reader.GetString(1);
				TemporaryTablespace = reader.GetString(2);
				Profile = reader.GetString(3);
				Created = Convert.ToDateTime(reader[4], CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture);
				string authentication = Convert.ToString(reader[5]);
				Authentication = authentication == "EXTERNAL" ? Authentications.External : authentication == "GLOBAL" ? Authentications.Global : Authentications.Database;
				ExternalName = reader[6] as string;
				PasswordExpired = AccountStatus.Contains("EXPIRED");
				AccountLocked = AccountStatus.Contains("LOCKED");
			}, Name);
			TablespaceQuotas.Clear();
			Query("SELECT TABLESPACE_NAME, MAX_BYTES FROM DBA_TS_QUOTAS WHERE USERNAME = :p0 ORDER BY TABLESPACE_NAME", reader =>
				TablespaceQuotas.Add(new TablespaceQuota(reader.GetString(0), Convert.ToDecimal(reader[1], CultureInfo.InvariantCulture))), Name);
			base.DoDescribe();
		}

		public override DbObject Clone()
		{
			OracleUser copy = (OracleUser)base.Clone();
			copy.TablespaceQuotas = new TablespaceQuotaCollection();
			copy.TablespaceQuotas.AddRange(TablespaceQuotas.Select(q => new TablespaceQuota(q.Tablespace, q.Quota)));
			return copy;
		}

		protected override string BuildDdl()
		{
			StringBuilder text = new StringBuilder("CREATE USER ").Append(QuotedName).Append("\n  ").Append(Identified(ExternalName));
			Clause(text, "DEFAULT TABLESPACE", DefaultTablespace, null);
			Clause(text, "TEMPORARY TABLESPACE", TemporaryTablespace, null);
			Clause(text, "PROFILE", Profile, null);
			foreach (TablespaceQuota quota in TablespaceQuotas.Where(q => q.Quota != 0))
				text.Append("\n  ").Append(Quota(quota));
			if (PasswordExpired)
				text.Append("\n  PASSWORD EXPIRE");
			if (AccountLocked)
				text.Append("\n  ACCOUNT LOCK");
			return text.Append(";\n").Append(GrantText(null)).Append(DefaultRoleText(null)).ToString();
		}

		/// <summary>
		/// ALTER USER with the clauses that changed, then the grants and revokes, then the default
		/// roles when they changed.
		/// </summary>
		public override string GetAlterText(IDbObject target)
		{
			OracleUser original = (OracleUser)target;
			StringBuilder clauses = new StringBuilder();
			if (!string.IsNullOrEmpty(Password) || Authentication != original.Authentication || Authentication != Authentications.Database && ExternalName != original.ExternalName)
				clauses.Append("\n  ").Append(Identified(ExternalName));
			Clause(clauses, "DEFAULT TABLESPACE", DefaultTablespace, original.DefaultTablespace);
			Clause(clauses, "TEMPORARY TABLESPACE", TemporaryTablespace, original.TemporaryTablespace);
			Clause(clauses, "PROFILE", Profile, original.Profile);
			foreach (TablespaceQuota quota in TablespaceQuotas)
			{
				TablespaceQuota before = original.TablespaceQuotas[quota.Tablespace];
				if ((before != null ? before.Quota : 0) != quota.Quota)
					clauses.Append("\n  ").Append(Quota(quota));
			}
			if (PasswordExpired && !original.PasswordExpired)
				clauses.Append("\n  PASSWORD EXPIRE");
			if (AccountLocked != original.AccountLocked)
				clauses.Append(AccountLocked ? "\n  ACCOUNT LOCK" : "\n  ACCOUNT UNLOCK");
			StringBuilder text = new StringBuilder();
			if (clauses.Length > 0)
				text.Append("ALTER USER ").Append(QuotedName).Append(clauses).Append(";\n");
			return text.Append(GrantText(original)).Append(DefaultRoleText(original)).ToString();
		}

		private static void Clause(StringBuilder text, string clause, string value, string original)
		{
			if (!string.IsNullOrEmpty(value) && value != original)
				text.Append("\n  ").Append(clause).Append(" ").Append(QuoteName(value));
		}

		private static string Quota(TablespaceQuota quota)
		{
			return "QUOTA " + (quota.Quota < 0 ? "UNLIMITED" : quota.Quota.ToString(CultureInfo.InvariantCulture)) + " ON " + QuoteName(quota.Tablespace);
		}

		/// <summary>
		/// ALTER USER … DEFAULT ROLE when a role granted is made default or not, unlike the original's
		/// (a role granted anew is default unless told otherwise).
		/// </summary>
		private string DefaultRoleText(OracleUser original)
		{
			PrivilegeCollection before = original != null ? original.RolePrivileges : new PrivilegeCollection();
			List<OracleUserRolePrivilege> roles = RolePrivileges.OfType<OracleUserRolePrivilege>().ToList();
			if (!roles.Any(r => before.IndexOf(r.Key) < 0 ? !r.DefaultOption : ((OracleUserRolePrivilege)before[before.IndexOf(r.Key)]).DefaultOption != r.DefaultOption))
				return string.Empty;
			string[] defaults = roles.Where(r => r.DefaultOption).Select(r => QuoteName(r.Name)).ToArray();
			return "ALTER USER " + QuotedName + " DEFAULT ROLE " + (defaults.Length == 0 ? "NONE" : defaults.Length == roles.Count ? "ALL" : string.Join(", ", defaults)) + ";\n";
		}
	}

	/// <summary>
	/// A role (DBA_ROLES): how it is enabled, and what is granted to it.
	/// </summary>
	public class OracleRole : OraclePrivilegeGroup
	{
		public OracleRole(IDataConnectionSupport connectionSupport, string name)
			: base(connectionSupport, name, "DatabaseRole", "ROLE")
		{
		}

		public override bool CanRolesBeDefault
		{
			get { return false; }
		}

		protected override void DoDescribe()
		{
			Query("SELECT AUTHENTICATION_TYPE FROM DBA_ROLES WHERE ROLE = :p0", reader =>
			{
				string authentication = Convert.ToString(reader[0]);
				Authentication = authentication == "PASSWORD" ? Authentications.Database : authentication == "EXTERNAL" ? Authentications.External
					: authentication == "GLOBAL" ? Authentications.Global : Authentications.NotIdentified;
			}, Name);
			base.DoDescribe();
		}

		protected override string BuildDdl()
		{
			return "CREATE ROLE " + QuotedName + " " + Identified(null) + ";\n" + GrantText(null);
		}

		public override string GetAlterText(IDbObject target)
		{
			OracleRole original = (OracleRole)target;
			string alter = Authentication != original.Authentication || !string.IsNullOrEmpty(Password) ? "ALTER ROLE " + QuotedName + " " + Identified(null) + ";\n" : string.Empty;
			return alter + GrantText(original);
		}
	}

	/// <summary>
	/// A profile (DBA_PROFILES): its resource and password limits, each a number, DEFAULT (the
	/// DEFAULT profile's), UNLIMITED or, for the verify function, a function's name or NULL.
	/// </summary>
	public class OracleProfile : DbObject
	{
		public static readonly string defaultValue = "DEFAULT";
		public static readonly string unlimitedValue = "UNLIMITED";

		private static readonly string[] resources =
		{
			"COMPOSITE_LIMIT", "SESSIONS_PER_USER", "CPU_PER_SESSION", "CPU_PER_CALL", "LOGICAL_READS_PER_SESSION", "LOGICAL_READS_PER_CALL",
			"IDLE_TIME", "CONNECT_TIME", "PRIVATE_SGA", "FAILED_LOGIN_ATTEMPTS", "PASSWORD_LIFE_TIME", "PASSWORD_REUSE_TIME",
			"PASSWORD_REUSE_MAX", "PASSWORD_VERIFY_FUNCTION", "PASSWORD_LOCK_TIME", "PASSWORD_GRACE_TIME"
		};

		private Dictionary<string, string> limits = resources.ToDictionary(r => r, r => defaultValue);

		public OracleProfile(IDataConnectionSupport connectionSupport, string name)
			: base(connectionSupport, null, name, "Profile", "PROFILE")
		{
		}

		public string CompositeLimit { get { return limits["COMPOSITE_LIMIT"]; } set { limits["COMPOSITE_LIMIT"] = value; } }
		public string SessionsPerUser { get { return limits["SESSIONS_PER_USER"]; } set { limits["SESSIONS_PER_USER"] = value; } }
		public string CpuPerSession { get { return limits["CPU_PER_SESSION"]; } set { limits["CPU_PER_SESSION"] = value; } }
		public string CpuPerCall { get { return limits["CPU_PER_CALL"]; } set { limits["CPU_PER_CALL"] = value; } }
		public string LogicalReadsPerSession { get { return limits["LOGICAL_READS_PER_SESSION"]; } set { limits["LOGICAL_READS_PER_SESSION"] = value; } }
		public string LogicalReadsPerCall { get { return limits["LOGICAL_READS_PER_CALL"]; } set { limits["LOGICAL_READS_PER_CALL"] = value; } }
		public string IdleTime { get { return limits["IDLE_TIME"]; } set { limits["IDLE_TIME"] = value; } }
		public string ConnectTime { get { return limits["CONNECT_TIME"]; } set { limits["CONNECT_TIME"] = value; } }
		public string PrivateSga { get { return limits["PRIVATE_SGA"]; } set { limits["PRIVATE_SGA"] = value; } }
		public string FailedLoginAttempts { get { return limits["FAILED_LOGIN_ATTEMPTS"]; } set { limits["FAILED_LOGIN_ATTEMPTS"] = value; } }
		public string PasswordLifeTime { get { return limits["PASSWORD_LIFE_TIME"]; } set { limits["PASSWORD_LIFE_TIME"] = value; } }
		public string PasswordReuseTime { get { return limits["PASSWORD_REUSE_TIME"]; } set { limits["PASSWORD_REUSE_TIME"] = value; } }
		public string PasswordReuseMax { get { return limits["PASSWORD_REUSE_MAX"]; } set { limits["PASSWORD_REUSE_MAX"] = value; } }
		public string PasswordVerifyFunction { get { return limits["PASSWORD_VERIFY_FUNCTION"]; } set { limits["PASSWORD_VERIFY_FUNCTION"] = value; } }
		public string PasswordLockTime { get { return limits["PASSWORD_LOCK_TIME"]; } set { limits["PASSWORD_LOCK_TIME"] = value; } }
		public string PasswordGraceTime { get { return limits["PASSWORD_GRACE_TIME"]; } set { limits["PASSWORD_GRACE_TIME"] = value; } }

		protected override void DoDescribe()
		{
			Query("SELECT RESOURCE_NAME, \"LIMIT\" FROM DBA_PROFILES WHERE PROFILE = :p0", reader =>
			{
				if (limits.ContainsKey(reader.GetString(0)))
					limits[reader.GetString(0)] = reader.GetString(1);
			}, Name);
		}

		public override DbObject Clone()
		{
			OracleProfile copy = (OracleProfile)base.Clone();
			copy.limits = new Dictionary<string, string>(limits);
			return copy;
		}

		protected override string BuildDdl()
		{
			return "CREATE PROFILE " + QuoteName(Name) + " LIMIT" + Limits(null) + ";\n";
		}

		public override string GetAlterText(IDbObject target)
		{
			string changed = Limits(((OracleProfile)target).limits);
			return changed.Length == 0 ? string.Empty : "ALTER PROFILE " + QuoteName(Name) + " LIMIT" + changed + ";\n";
		}

		private string Limits(Dictionary<string, string> original)
		{
			StringBuilder text = new StringBuilder();
			foreach (string resource in resources.Where(r => original == null || original[r] != limits[r]))
				text.Append("\n  ").Append(resource).Append(" ").Append(string.IsNullOrEmpty(limits[resource]) ? defaultValue : limits[resource]);
			return text.ToString();
		}
	}

	/// <summary>
	/// What the security objects of a server draw on: its system privileges (SYSTEM_PRIVILEGE_MAP),
	/// roles, tablespaces (DBA_TABLESPACES), and the lists of its users, roles and profiles.
	/// </summary>
	public class OracleSecurity
	{
		private readonly IDataConnectionSupport connectionSupport;

		public OracleSecurity(IDataConnectionSupport connectionSupport)
		{
			this.connectionSupport = connectionSupport;
			Roles = new OracleRoleCollection(this);
		}

		public IEnumerable<string> SystemPrivileges
		{
			get { return Names("SELECT NAME FROM SYSTEM_PRIVILEGE_MAP ORDER BY NAME"); }
		}

		public OracleRoleCollection Roles { get; private set; }

		public ICollection<string> Tablespaces
		{
			get { return Names("SELECT TABLESPACE_NAME FROM DBA_TABLESPACES ORDER BY TABLESPACE_NAME"); }
		}

		/// <summary>
		/// The server's users, roles or profiles, by the model's type ("User", "DatabaseRole",
		/// "Profile"), not described.
		/// </summary>
		public IEnumerable<DbObject> GetObjects(string itemType)
		{
			switch (itemType)
			{
				case "User":
					return Names("SELECT USERNAME FROM DBA_USERS ORDER BY USERNAME").Select(name => (DbObject)new OracleUser(null, name, connectionSupport, null));
				case "DatabaseRole":
					return Names("SELECT ROLE FROM DBA_ROLES ORDER BY ROLE").Select(name => (DbObject)new OracleRole(connectionSupport, name));
				default:
					return Names("SELECT DISTINCT PROFILE FROM DBA_PROFILES ORDER BY PROFILE").Select(name => (DbObject)new OracleProfile(connectionSupport, name));
			}
		}

		/// <summary>
		/// A new object of the type, not created yet: a user identified by a password, with the
		/// default tablespaces and profile; a role identified by none.
		/// </summary>
		public DbObject NewObject(string itemType)
		{
			DbObject dbObject;
			switch (itemType)
			{
				case "User":
					dbObject = new OracleUser(null, string.Empty, connectionSupport, null) { Authentication = Authentications.Database, DefaultTablespace = "USERS", TemporaryTablespace = "TEMP", Profile = OracleProfile.defaultValue };
					break;
				case "DatabaseRole":
					dbObject = new OracleRole(connectionSupport, string.Empty);
					break;
				default:
					dbObject = new OracleProfile(connectionSupport, string.Empty);
					break;
			}
			dbObject.IsNotCreated = true;
			return dbObject;
		}

		private List<string> Names(string sql)
		{
			List<string> names = new List<string>();
			QueryHelper.Query(connectionSupport, sql, reader => names.Add(reader.GetString(0)));
			return names;
		}
	}

	/// <summary>
	/// The roles of a server, read when their children are made.
	/// </summary>
	public class OracleRoleCollection : IContainerObject, IEnumerable<IDbObject>
	{
		private readonly OracleSecurity security;
		private List<IDbObject> roles = new List<IDbObject>();

		public OracleRoleCollection(OracleSecurity security)
		{
			this.security = security;
		}

		public IList CreateChildren(IList list, object filter, bool ignoreFilter, SchemaType schemaType, IAsyncOperation operation)
		{
			roles = security.GetObjects("DatabaseRole").Cast<IDbObject>().ToList();
			if (list != null)
				foreach (IDbObject role in roles)
					list.Add(role);
			return list;
		}

		public IEnumerator<IDbObject> GetEnumerator()
		{
			return roles.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
