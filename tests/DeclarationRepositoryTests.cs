using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.DbForge;
using Devart.DbForge.DeclarationRepository;
using Devart.DbForge.Repository;
using Devart.DbForge.Repository.Oracle;
using Devart.Shell;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The declaration repository that the studio serves: the server's declarations (through 010's
	/// queries), the objects that a folder's scripts create, and the built-in types.
	/// </summary>
	public class DeclarationRepositoryTests
	{
		private static IList<IDeclaration> Find(Studio studio, string parent, BitSet types, string name, bool onlyRoots, params string[] scopes)
		{
			return studio.Invoke(() => ServiceManager.GetService<IDeclarationRepository>().GetDeclarations(new GetAllDeclarationsStrategy(parent, types, name, onlyRoots), scopes.ToList()).Result);
		}

		/// <summary>
		/// A routine as "NAME(ARG TYPE, ARG TYPE OUT) RETURN TYPE".
		/// </summary>
		private static string Signature(IDeclaration routine)
		{
			IEnumerable<ParameterDeclaration> parameters = ((CompositeDeclaration)routine).GetMembers(DeclarationType.Parameter).Cast<ParameterDeclaration>();
			DataTypeInfo result = ((Declaration)routine).DataTypeInfo;
			return routine.Name + "(" + string.Join(", ", parameters.Select(p => p.Name + " " + p.DataTypeInfo.Name + (p.IsOut ? " OUT" : string.Empty))) + ")"
				+ (result != null ? " RETURN " + result.Name : string.Empty);
		}

		private static void Select(Studio studio, string connection)
		{
			studio.Invoke(() => ((IHierarchy)ServiceManager.GetService<IDataConnectionService>()).ExpandPath(connection, true, false, false));
		}

		[Fact]
		public void TheServerScopeHoldsTheSchemasObjectsWithTheirColumnsRoutinesAndParameters()
		{
			string server = OracleServer.Create();
			OracleServer.Execute(server, "INSERT INTO ALL_ARGUMENTS (OWNER, OBJECT_NAME, PACKAGE_NAME, OBJECT_ID, SUBPROGRAM_ID, ARGUMENT_NAME, POSITION, SEQUENCE, DATA_LEVEL, DATA_TYPE, IN_OUT) "
				+ "VALUES ('HR', 'GETFULLNAME', 'HR_UTILS', 73231, 3, 'P_ID', 1, 1, 0, 'NUMBER', 'IN')");
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger", "Staff/hr/hr"))
			{
				Select(studio, "Sales");
				Assert.Equal(new[] { "HR", "SCOTT", "SYS", "SYSTEM" }, Find(studio, null, DeclarationType.Database, null, true, "SCOTT").Select(d => d.Name));
				Assert.Empty(Find(studio, "SCOTT", DeclarationType.SchemaLevelObjects, null, false, "HR"));
				Assert.Equal(new[] { "DEPT", "EMP", "BONUS", "SALGRADE", "EMP_SEQ", "EMP_DETAILS_VIEW", "GET_DEPT_NAME", "RAISE_SALARY", "EMP_MGMT" },
					Find(studio, "SCOTT", DeclarationType.SchemaLevelObjects, null, false, "SCOTT").Select(d => d.Name));

				CompositeDeclaration emp = (CompositeDeclaration)Find(studio, "SCOTT", DeclarationType.Table, "EMP", false, "SCOTT").Single();
				IDeclaration empno = emp.GetMembers(DeclarationType.Column)[0];
				Assert.Equal("EMPNO NUMBER(4,0) False", empno.Name + " " + ((Declaration)empno).DataTypeInfo.Name + "(" + ((Declaration)empno).DataTypeInfo.Precision + ","
					+ ((Declaration)empno).DataTypeInfo.Scale + ") " + empno.Properties.GetProperty<bool>("IsNullable"));
				CompositeDeclaration sequence = (CompositeDeclaration)Find(studio, "SCOTT", DeclarationType.Sequence, null, false, "SCOTT").Single();
				Assert.Equal(new[] { "CURRVAL", "NEXTVAL" }, sequence.GetMembers(DeclarationType.BuiltInFunction).Select(d => d.Name));
				Assert.Equal("GET_DEPT_NAME(P_DEPTNO NUMBER) RETURN VARCHAR2", Signature(Find(studio, "SCOTT", DeclarationType.Function, null, false, "SCOTT").Single()));

				// The package's routines; the second overload of HIRE is a declaration of its own, kept in the first.
				CompositeDeclaration package = (CompositeDeclaration)Find(studio, "SCOTT", DeclarationType.Package, "EMP_MGMT", false, "SCOTT").Single();
				Assert.Equal(new[] { "FIRE(P_EMPNO NUMBER)", "GET_SALARY(P_EMPNO NUMBER) RETURN NUMBER", "HIRE(P_ENAME VARCHAR2, P_JOB VARCHAR2, P_MGR NUMBER, P_SAL NUMBER, P_DEPTNO NUMBER, P_EMPNO NUMBER OUT)" },
					package.GetMembers(DeclarationType.PackageLevelObjects).Select(Signature));
				Assert.Equal(new[] { "HIRE(P_ENAME VARCHAR2, P_JOB VARCHAR2, P_MGR NUMBER, P_SAL NUMBER, P_DEPTNO NUMBER, P_EMPNO NUMBER OUT)", "HIRE(P_ENAME VARCHAR2, P_DEPTNO NUMBER)" },
					Find(studio, null, DeclarationType.Procedure, "HIRE", false, "SCOTT").Select(Signature));

				// A procedure without arguments has none, though the dictionary gives it a row without a name.
				Select(studio, "Staff");
				Assert.Equal(new[] { "GET_SALARY(P_EMPLOYEE_ID NUMBER) RETURN NUMBER", "ADD_JOB_HISTORY(P_EMP_ID NUMBER, P_START_DATE DATE, P_END_DATE DATE, P_JOB_ID VARCHAR2, P_DEPARTMENT_ID NUMBER)", "SECURE_DML()" },
					Find(studio, "HR", DeclarationType.PackageLevelObjects, null, false, "HR").Select(Signature));

				// The server sorts the members by their names' bytes: GETFULLNAME comes before GET_FULL_NAME.
				CompositeDeclaration utils = (CompositeDeclaration)Find(studio, "HR", DeclarationType.Package, "HR_UTILS", false, "HR").Single();
				Assert.Equal(new[] { "GETFULLNAME(P_ID NUMBER)", "GET_FULL_NAME(P_EMPLOYEE_ID NUMBER) RETURN VARCHAR2", "RAISE_ALL(P_DEPARTMENT_ID NUMBER, P_PERCENT NUMBER)" },
					utils.GetMembers(DeclarationType.PackageLevelObjects).Select(Signature));
			}
		}

		[Fact]
		public void TheScriptScopeHoldsTheObjectsThatTheFoldersScriptsCreateInTheirSchemas()
		{
			string folder = Programs.NewFolder();
			Directory.CreateDirectory(Path.Combine(folder, "Packages"));
			string procedures = Path.Combine(folder, "procedures.sql"), packages = Path.Combine(folder, "Packages", "emp_mgmt.sql");
			File.WriteAllText(procedures, "-- CREATE PROCEDURE SCOTT.IN_A_COMMENT\nCREATE OR REPLACE PROCEDURE SCOTT.FIRE_EMP(p NUMBER) IS\nBEGIN\n  EXECUTE IMMEDIATE 'CREATE TABLE IN_A_STRING (X NUMBER)';\nEND;\n/\n"
				+ "create or replace function \"Hr\".\"get_Name\" return varchar2 is begin return null; end;\n/\nCREATE TABLE LOG_ROWS (ID NUMBER);\nCREATE SEQUENCE scott.emp_seq;\nCREATE MATERIALIZED VIEW LOG ON SCOTT.EMP;\n");
			File.WriteAllText(packages, "CREATE OR REPLACE PACKAGE SCOTT.EMP_MGMT AS\n  PROCEDURE HIRE;\nEND;\n/\nCREATE OR REPLACE PACKAGE BODY SCOTT.EMP_MGMT AS\n  PROCEDURE HIRE IS BEGIN NULL; END;\nEND;\n/\n"
				+ "CREATE OR REPLACE TYPE SCOTT.ADDRESS_T AS OBJECT (STREET VARCHAR2(40));\n/\nCREATE OR REPLACE TYPE BODY SCOTT.ADDRESS_T AS END;\n/\nCREATE OR REPLACE TRIGGER SCOTT.EMP_AUDIT_TRG BEFORE INSERT ON SCOTT.EMP BEGIN NULL; END;\n/\n"
				+ "CREATE OR REPLACE FORCE VIEW SCOTT.EMP_VIEW AS SELECT * FROM SCOTT.EMP;\nCREATE MATERIALIZED VIEW SCOTT.EMP_MV AS SELECT * FROM SCOTT.EMP;\n");
			using (Studio studio = new Studio())
			{
				Assert.Equal(new[] { "SCOTT", "Hr", "" }, Find(studio, null, DeclarationType.Database, null, true, folder).Select(d => d.Name));
				BitSet kinds = DeclarationType.SchemaLevelObjects;
				Assert.Equal(new[] { "Package EMP_MGMT", "PackageBody EMP_MGMT", "ObjectType ADDRESS_T", "ObjectTypeBody ADDRESS_T", "Trigger EMP_AUDIT_TRG", "View EMP_VIEW", "MaterializedView EMP_MV" },
					Find(studio, "SCOTT", kinds, null, false, folder).Where(d => d.Properties.GetProperty<string>("ScriptMoniker") == packages).Select(d => Kind(d) + " " + d.Name));
				Assert.Equal(new[] { "SCOTT.FIRE_EMP Procedure", "SCOTT.EMP_SEQ Sequence", "Hr.get_Name Function", ".LOG_ROWS Table" },
					new[] { "SCOTT", "Hr", "" }.SelectMany(schema => Find(studio, schema, kinds, null, false, folder)).Where(d => d.Properties.GetProperty<string>("ScriptMoniker") == procedures)
						.Select(d => string.Join(".", SchemaViewFindNode.GetFullName(d)) + " " + Kind(d)));
			}
		}

		private static string Kind(IDeclaration declaration)
		{
			return typeof(DeclarationType).GetFields().First(f => f.FieldType == typeof(BitSet) && (BitSet)f.GetValue(null) == declaration.Type).Name;
		}

		[Fact]
		public void TheBuiltInScopeHoldsOraclesDataTypes()
		{
			using (Studio studio = new Studio())
			{
				IList<IDeclaration> types = Find(studio, null, DeclarationType.DataType, null, true);
				Assert.Contains("NUMBER", types.Select(t => t.Name));
				Assert.All(types, t => Assert.Equal(t.Name, Assert.IsType<OracleDataTypeInfo>(((Declaration)t).DataTypeInfo).Name));
			}
		}
	}
}
