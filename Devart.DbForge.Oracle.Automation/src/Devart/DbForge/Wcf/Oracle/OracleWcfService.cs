/*
 * Adapts the generic DbForge automation service to Oracle by supplying the Oracle debugger,
 * provider and editor-factory ids and by converting between integer parameter types and
 * OracleDbType. It compiles procedures, switching to the whole package when the procedure belongs
 * to one. It opens packaged procedures and functions in their package editor with the declaration
 * selected. Opening hands off to ProcedureNavigator and falls back to the base behaviour, and
 * compilation resolves an IDbObjectCompiler from the service container on each call.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data;
using Devart.Data.Oracle;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.Shell;
using ProcedureEditing;

#endregion

namespace Devart.DbForge.Wcf.Oracle
{
	public class OracleWcfService : DbForgeWcfService
	{
		/// <summary>
		/// Created by Instance on its first read; later reads return the same object.
		/// </summary>
		static OracleWcfService instance;

		public static OracleWcfService Instance
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (instance == null)
					instance = new OracleWcfService();

				return instance;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OracleWcfService()
		{
		}

		protected override Guid DebuggerId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Constants.OracleDebugger;
			}
		}

		protected override Guid ProviderId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Constants.OracleProviderId;
			}
		}

		protected override Guid EditorFactoryId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return DocumentFactories.OracleCommonDocumentIdGuid;
			}
		}

		#region Common

		/// <summary>
		/// The integer type is taken as an OracleDbType value, the inverse of GetParameterType, so
		/// a type read from an Oracle parameter round-trips through here unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override IDataParameter CreateCommandParameter(string name, int type, ParameterDirection dir, object val)
		{
			OracleParameter p = new OracleParameter();
			p.ParameterName = name;
			p.OracleDbType = (OracleDbType)type;
			p.Direction = dir;
			p.Value = val;
			return p;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override int GetParameterType(IDbDataParameter parameter)
		{
			// Parameters from other providers keep the base class numbering.
			if (parameter is OracleParameter)
				return (int)((OracleParameter)parameter).OracleDbType;
			else
				return base.GetParameterType(parameter);
		}

		#endregion

		#region Compilation

		/// <summary>
		/// Only OracleProcedure objects can be compiled. A procedure inside a package is not
		/// compiled alone: the user is asked to compile the whole package, and declining aborts
		/// with OperationCanceledException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Compile(IDbObject dbObject, bool debug)
		{
			OracleProcedure proc = dbObject as OracleProcedure;

			if (proc == null)
				throw new MessageException(string.Format(Devart.DbForge.DbErrorsRes.ObjectNotExists, dbObject.FullName));

			IOracleObject dbobj = proc;

			if (proc.Package != null)
			{
				if (!ServiceManager.Messages.AskQuestion(ServiceManager.MainWindow,
					string.Format(OracleSR.CompilePackageQuestion, proc.Package.Name)))
				{
					throw new OperationCanceledException();
				}

				dbobj = proc.Package;
			}
			CompileSourceObject(dbobj, debug, true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static CompilerSettings GetCompilerSettings(bool debug, bool compile)
		{
			// Validate and ReferenceCursor are always set; for example, debug true and compile
			// false yields Validate | ReferenceCursor | WithDebug without Compile.
			CompilerSettings settings = Devart.DbForge.CompilerSettings.Validate | Devart.DbForge.CompilerSettings.ReferenceCursor;

			if (debug)
				settings |= Devart.DbForge.CompilerSettings.WithDebug;
			if (compile)
				settings |= Devart.DbForge.CompilerSettings.Compile;

			return settings;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void CompileSourceObject(IDbObject o, bool debug, bool compile)
		{
			List<IDbObject> objects = new List<IDbObject>();
			objects.Add(o);

			CompilerSettings settings = GetCompilerSettings(debug, compile);

			// The compiler is resolved from the container on every call and receives a one-item
			// list.
			IDbObjectCompiler compiler = this.Container.Resolve<IDbObjectCompiler>();
			compiler.Compile(objects, settings);
		}

		#endregion

		#region Commands

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OpenDbObjectEditor(IDataConnectionSupport connection, string[] objectTypes,
			string fullName)
		{
			// Procedures and functions are described first so a packaged one can open in its
			// package specification editor (openBody false) with the declaration selected;
			// otherwise the base editor opens the object.
			if (ContainsIgnoreCase(objectTypes, "Procedure") || ContainsIgnoreCase(objectTypes, "Function"))
			{
				IDbObject dbObj = ((DataConnectionSupport)connection).DescribeDatabaseObject(fullName, true, objectTypes);

				OracleProcedure procedure = dbObj as OracleProcedure;
				// The navigator reports success whenever a package exists and its editor is
				// opened, so the base fallback runs only for standalone routines and other object
				// types.
				if (procedure != null && ProcedureNavigator.TryOpenPackageBodyEditor(procedure, false))
					return;
			}
			base.OpenDbObjectEditor(connection, objectTypes, fullName);
		}

		#endregion

		#region Static members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static bool ContainsIgnoreCase(string[] array, string a)
		{
			// The comparison is culture-sensitive and ignores case; an empty array yields false.
			for (int i = 0; i < array.Length; i++)
			{
				if (string.Compare(array[i], a, true) == 0)
					return true;
			}
			return false;
		}

		#endregion
	}
}
