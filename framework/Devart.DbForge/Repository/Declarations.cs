using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.DbForge
{
	/// <summary>
	/// A set of declaration kinds, one bit a kind.
	/// </summary>
	public struct BitSet : IEquatable<BitSet>
	{
		private readonly ulong bits;

		internal BitSet(ulong bits)
		{
			this.bits = bits;
		}

		public bool Intersects(BitSet other)
		{
			return (bits & other.bits) != 0;
		}

		public static BitSet operator |(BitSet left, BitSet right)
		{
			return new BitSet(left.bits | right.bits);
		}

		public static bool operator ==(BitSet left, BitSet right)
		{
			return left.bits == right.bits;
		}

		public static bool operator !=(BitSet left, BitSet right)
		{
			return left.bits != right.bits;
		}

		public bool Equals(BitSet other)
		{
			return bits == other.bits;
		}

		public override bool Equals(object obj)
		{
			return obj is BitSet && Equals((BitSet)obj);
		}

		public override int GetHashCode()
		{
			return bits.GetHashCode();
		}
	}

	/// <summary>
	/// The kinds of declarations; SchemaLevelObjects and PackageLevelObjects are the kinds found in a
	/// schema and in a package.
	/// </summary>
	public static class DeclarationType
	{
		private static readonly List<string> images = new List<string>();

		public static readonly BitSet Database = Kind("Database");
		public static readonly BitSet Table = Kind("Table");
		public static readonly BitSet View = Kind("View");
		public static readonly BitSet MaterializedView = Kind("MaterializedView");
		public static readonly BitSet Function = Kind("Function");
		public static readonly BitSet Procedure = Kind("Procedure");
		public static readonly BitSet Package = Kind("Package");
		public static readonly BitSet PackageBody = Kind("PackageBody");
		public static readonly BitSet ObjectType = Kind("ObjectType");
		public static readonly BitSet ObjectTypeBody = Kind("TypeBody");
		public static readonly BitSet Trigger = Kind("Trigger");
		public static readonly BitSet Sequence = Kind("Sequence");
		public static readonly BitSet Column = Kind("Column");
		public static readonly BitSet Parameter = Kind(null);
		public static readonly BitSet DataType = Kind(null);
		public static readonly BitSet BuiltInFunction = Kind("Function");
		public static readonly BitSet PackageLevelObjects = Function | Procedure;
		public static readonly BitSet SchemaLevelObjects = Table | View | MaterializedView | Function | Procedure | Package | PackageBody
			| ObjectType | ObjectTypeBody | Trigger | Sequence;

		/// <summary>
		/// A new kind, shown with the image of the object type named (DbForgeUtils' names); none when null.
		/// </summary>
		private static BitSet Kind(string image)
		{
			images.Add(image);
			return new BitSet(1UL << (images.Count - 1));
		}

		/// <summary>
		/// The image of the first kind of the set.
		/// </summary>
		public static int GetImageIndex(BitSet type)
		{
			int kind = Enumerable.Range(0, images.Count).FirstOrDefault(i => type.Intersects(new BitSet(1UL << i)));
			return ServiceManager.Images.GetImageIndex(DbForgeUtils.GetImageByType(images[kind]));
		}
	}

	/// <summary>
	/// A named thing of a scope: a schema, an object, a routine, a column, a parameter, a data type.
	/// </summary>
	public interface IDeclaration
	{
		string Name { get; }
		BitSet Type { get; }

		/// <summary>
		/// The declaration that holds this one; null for a scope's roots (the databases, the built-in types).
		/// </summary>
		IDeclaration Parent { get; }
		Repository.DeclarationProperties Properties { get; }
	}
}

namespace Devart.DbForge.Repository
{
	public class Declaration : IDeclaration
	{
		public Declaration(string name, BitSet type, int imageIndex)
		{
			Name = name;
			Type = type;
			ImageIndex = imageIndex;
			Properties = new DeclarationProperties();
		}

		public string Name { get; private set; }
		public BitSet Type { get; private set; }
		public int ImageIndex { get; private set; }
		public IDeclaration Parent { get; internal set; }
		public DeclarationProperties Properties { get; set; }

		/// <summary>
		/// The type of a column, a parameter or a data type; a function's return type.
		/// </summary>
		public DataTypeInfo DataTypeInfo { get; set; }
	}

	/// <summary>
	/// A declaration that holds others: a database its objects, a table its columns, a routine its parameters
	/// (and its further overloads).
	/// </summary>
	public class CompositeDeclaration : Declaration
	{
		private readonly List<IDeclaration> members = new List<IDeclaration>();

		public CompositeDeclaration(string name, BitSet type, int imageIndex)
			: base(name, type, imageIndex)
		{
		}

		public LoadUpInfo LoadUpInfo { get; set; }

		public void AddDeclaration(IDeclaration declaration)
		{
			((Declaration)declaration).Parent = this;
			members.Add(declaration);
		}

		/// <summary>
		/// The members of the kinds given, in the order they were added.
		/// </summary>
		public IList<IDeclaration> GetMembers(BitSet types)
		{
			return members.Where(m => m.Type.Intersects(types)).ToList();
		}
	}

	public class FunctionDeclaration : CompositeDeclaration
	{
		public FunctionDeclaration(string name, BitSet type, int imageIndex)
			: base(name, type, imageIndex)
		{
		}
	}

	public class ColumnDeclaration : Declaration
	{
		public ColumnDeclaration(string name, DataTypeInfo dataTypeInfo, int imageIndex)
			: base(name, DeclarationType.Column, imageIndex)
		{
			DataTypeInfo = dataTypeInfo;
		}
	}

	public class ParameterDeclaration : Declaration
	{
		public ParameterDeclaration(string name, DataTypeInfo dataTypeInfo, int imageIndex, bool isOut)
			: base(name, DeclarationType.Parameter, imageIndex)
		{
			DataTypeInfo = dataTypeInfo;
			IsOut = isOut;
		}

		public bool IsOut { get; private set; }
	}

	/// <summary>
	/// What else is known of a declaration, by name (e.g. IsNullable of a column, ScriptMoniker of an object
	/// read from a script: the script's path).
	/// </summary>
	public class DeclarationProperties
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetProperty(string name, object value)
		{
			values[name] = value;
		}

		public bool IsPropertySupported(string name)
		{
			return values.ContainsKey(name);
		}

		public T GetProperty<T>(string name)
		{
			return (T)values[name];
		}
	}

	public enum DeclarationLoadUpType
	{
		/// <summary>
		/// The declaration is shown in the right panel of a completion list.
		/// </summary>
		RightPanelDeclaration
	}

	/// <summary>
	/// How far a declaration is described: loaded, it needs no further describing.
	/// </summary>
	public class LoadUpInfo
	{
		private readonly Dictionary<DeclarationLoadUpType, bool> statuses = new Dictionary<DeclarationLoadUpType, bool>();
		private readonly bool loaded;

		public LoadUpInfo(bool loaded)
		{
			this.loaded = loaded;
		}

		public void SetStatus(DeclarationLoadUpType type, bool value)
		{
			statuses[type] = value;
		}
	}

	/// <summary>
	/// A data type as the server names it, with its precision, scale and length (0 where it has none).
	/// </summary>
	public class DataTypeInfo
	{
		public DataTypeInfo(string name, int precision, int scale, int length)
		{
			Name = name;
			Precision = precision;
			Scale = scale;
			Length = length;
		}

		public string Name { get; private set; }
		public int Precision { get; private set; }
		public int Scale { get; private set; }
		public int Length { get; private set; }
	}

	/// <summary>
	/// The images of declarations, by kind; a provider's helper may pick others.
	/// </summary>
	public class DeclarationImageHelper
	{
		protected DeclarationImageHelper()
		{
		}

		/// <summary>
		/// The image of the kind; the declaration (when given) is not needed for it here.
		/// </summary>
		public virtual int GetImageIndex(BitSet type, object declaration)
		{
			return DeclarationType.GetImageIndex(type);
		}
	}
}
