using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.DbObjects.Oracle;
using Devart.Shell;
using Xunit;

namespace Tests
{
	public class ObjectModelTests
	{
		private static IDataConnectionSupport Connect(Studio studio, string server)
		{
			return studio.Invoke(() => ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Add("Sales", server, "scott", "tiger").ConnectionSupport);
		}

		private static string Script(Studio studio, IDataConnectionSupport connection, string name, string type)
		{
			return studio.Invoke(() => ((DataConnectionSupport)connection).DescribeDatabaseObject(name, true, new[] { type }).GetDdlText(null));
		}

		/// <summary>
		/// Double-clicks an object in the Database Explorer and returns the text of the document it opens.
		/// </summary>
		private static string Open(Studio studio, string path)
		{
			return studio.Invoke(() =>
			{
				IHierarchy explorer = (IHierarchy)ServiceManager.GetService<IDataConnectionService>();
				INode node = explorer.ExpandPath(path, true, true, true);
				TreeView tree = (TreeView)((Control)ServiceManager.Windows.FindToolWindow(CommonModules.ObjectExplorerGuid).Control).Controls[0];
				typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.SelectedNode, MouseButtons.Left, 2, 0, 0) });
				ISqlDocument document = (ISqlDocument)ServiceManager.Documents.ActiveDocument;
				Assert.Same(node.NodeObject, ((IDbObjectDocument)document).DbObject);
				return document.Text.Replace(Environment.NewLine, "\n");
			});
		}

		[Fact]
		public void ObjectsOpenFromTheExplorerIntoTheirCreateScripts()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				Connect(studio, server);
				string table = Open(studio, "Sales\\SCOTT\\Tables\\EMP");
				Assert.StartsWith("CREATE TABLE SCOTT.EMP (\n  EMPNO NUMBER(4) NOT NULL,\n  ENAME VARCHAR2(10),", table);
				Assert.Contains("  HIREDATE DATE DEFAULT SYSDATE,\n  SAL NUMBER(7,2),", table);
				Assert.Contains("  CONSTRAINT PK_EMP PRIMARY KEY (EMPNO),\n", table);
				Assert.Contains("  CONSTRAINT FK_DEPTNO FOREIGN KEY (DEPTNO) REFERENCES SCOTT.DEPT (DEPTNO),\n", table);
				Assert.True(studio.Invoke(() => ((TextBoxBase)ServiceManager.Documents.ActiveDocument.GetViewControl().Controls["editor"]).ReadOnly));
				Assert.StartsWith("CREATE OR REPLACE VIEW SCOTT.EMP_DETAILS_VIEW (EMPNO, ENAME, DNAME) AS\nSELECT ", Open(studio, "Sales\\SCOTT\\Views\\EMP_DETAILS_VIEW"));
				string package = Open(studio, "Sales\\SCOTT\\Packages\\EMP_MGMT");
				Assert.StartsWith("CREATE OR REPLACE PACKAGE SCOTT.EMP_MGMT AS\n", package);
				Assert.Contains("/\n\nCREATE OR REPLACE PACKAGE BODY SCOTT.EMP_MGMT AS\n", package);
				Assert.StartsWith("CREATE OR REPLACE PROCEDURE SCOTT.RAISE_SALARY (p_empno IN NUMBER, p_amount IN NUMBER)\n", Open(studio, "Sales\\SCOTT\\Procedures\\RAISE_SALARY"));

				// The script is read again from the server when the object is opened again.
				studio.Invoke(() => ServiceManager.Documents.FindDocument("SCOTT.EMP (Table)").Window.Close());
				OracleServer.Execute(server, "UPDATE ALL_TAB_COLUMNS SET DATA_PRECISION = 9 WHERE OWNER = 'SCOTT' AND TABLE_NAME = 'EMP' AND COLUMN_NAME = 'SAL'");
				Assert.Contains("  SAL NUMBER(9,2),", Open(studio, "Sales\\SCOTT\\Tables\\EMP"));
			}
		}

		[Fact]
		public void APackagedRoutineIsFoundByNameAndOverload()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				IDataConnectionSupport connection = Connect(studio, server);
				OracleProcedure hire = (OracleProcedure)studio.Invoke(() => ((DataConnectionSupport)connection).DescribeDatabaseObject("scott.emp_mgmt.hire", true, new[] { "Procedure", "Function" }));
				Assert.Equal("EMP_MGMT", hire.Package.Name);
				Assert.Same(hire.Package, hire.OwnerObject);
				Assert.Equal(new[] { "HIRE 1 PROCEDURE", "HIRE 2 PROCEDURE", "GET_SALARY  FUNCTION", "FIRE  PROCEDURE" },
					hire.Package.ProcAndFunc.Select(p => p.Name + " " + p.Overload + " " + p.TypeName).ToArray());
				ISchemaObjectNameConverter names = studio.Invoke(() => ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<ISchemaObjectNameConverter>());
				ValidateOptions exact = ValidateOptions.CompareQuoteSettings | ValidateOptions.CompareWordRegister;
				Assert.Equal(new[] { "1", "2" }, hire.Package.ProcAndFunc.Where(p => names.Compare(p.Name, "hire", exact) == 0).Select(p => p.Overload).ToArray());
				Assert.DoesNotContain(hire.Package.ProcAndFunc, p => names.Compare(p.Name, "\"hire\"", exact) == 0);
				Assert.Null(studio.Invoke(() => ((DataConnectionSupport)connection).DescribeDatabaseObject("SCOTT.EMP_MGMT.GET_SALARY", true, new[] { "Procedure" })));
			}
		}

		[Fact]
		public void EachKindIsScriptedFromTheDictionary()
		{
			OracleServer.ClearConnections();
			string server = OracleServer.Create();
			using (Studio studio = new Studio())
			{
				IDataConnectionSupport connection = Connect(studio, server);
				Assert.Equal("CREATE OR REPLACE TYPE HR.PHONE_LIST_T AS VARRAY(5) OF VARCHAR2(25);\n/\n", Script(studio, connection, "HR.PHONE_LIST_T", "ArrayType"));
				Assert.Equal("CREATE OR REPLACE TYPE HR.EMP_ID_TAB_T AS TABLE OF NUMBER;\n/\n", Script(studio, connection, "HR.EMP_ID_TAB_T", "TableType"));
				Assert.Contains("/\n\nCREATE OR REPLACE TYPE BODY SCOTT.ADDRESS_T AS\n", Script(studio, connection, "SCOTT.ADDRESS_T", "ObjectType"));
				Assert.Equal("CREATE SEQUENCE SCOTT.EMP_SEQ\n  MINVALUE 1\n  MAXVALUE 9999\n  INCREMENT BY 1\n  START WITH 8020\n  CACHE 20\n  NOORDER\n  NOCYCLE;\n", Script(studio, connection, "SCOTT.EMP_SEQ", "Sequence"));
				Assert.Equal("CREATE OR REPLACE PUBLIC SYNONYM EMP FOR SCOTT.EMP;\n", Script(studio, connection, "PUBLIC.EMP", "Synonym"));
				Assert.Equal("CREATE OR REPLACE SYNONYM SCOTT.STAFF FOR HR.EMPLOYEES;\n", Script(studio, connection, "STAFF", "Synonym"));
				Assert.StartsWith("CREATE MATERIALIZED VIEW HR.EMP_COUNT_BY_DEPT_MV\nBUILD IMMEDIATE\nREFRESH COMPLETE ON DEMAND\nAS\nSELECT ", Script(studio, connection, "HR.EMP_COUNT_BY_DEPT_MV", "MaterializedView"));
				string departments = Script(studio, connection, "HR.DEPARTMENTS", "Table");
				Assert.Contains("FOREIGN KEY (MANAGER_ID) REFERENCES HR.EMPLOYEES (EMPLOYEE_ID) DISABLE\n", departments);
				Assert.Contains("FOREIGN KEY (COUNTRY_ID) REFERENCES HR.COUNTRIES (COUNTRY_ID) ON DELETE CASCADE\n", Script(studio, connection, "HR.LOCATIONS", "Table"));
				OracleServer.Execute(server, "UPDATE ALL_TRIGGERS SET STATUS = 'DISABLED' WHERE TRIGGER_NAME = 'EMP_AUDIT_TRG'");
				Assert.EndsWith("END;\n/\nALTER TRIGGER SCOTT.EMP_AUDIT_TRG DISABLE;\n", Script(studio, connection, "SCOTT.EMP_AUDIT_TRG", "Trigger"));
				Assert.Null(studio.Invoke(() => ((DataConnectionSupport)connection).DescribeDatabaseObject("SCOTT.EMP", true, new[] { "View" })));
				// The search scripts an object as a change from nothing.
				Devart.DbForge.Compare.IComparisonService comparison = studio.Invoke(() => ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<Devart.DbForge.Compare.IComparisonService>());
				IDbObject emp = studio.Invoke(() => ((DataConnectionSupport)connection).DescribeDatabaseObject("SCOTT.EMP", true, new[] { "Table" }));
				Assert.Equal(Script(studio, connection, "SCOTT.EMP", "Table"), studio.Invoke(() => comparison.GetAlterScript(emp, null, comparison.Container.Resolve<ISchemaComparisonOptions>(), false, false, false)));
			}
		}

		[Fact]
		public void NamesAreQuotedSplitAndComparedAsOracleWritesThem()
		{
			ISchemaObjectNameConverter names = new OracleNameConverter();
			Assert.Equal("SCOTT.EMP", names.Build(new[] { "SCOTT", "EMP" }));
			Assert.Equal("SCOTT.\"Mixed Case\".\"TABLE\"", names.Build(new[] { "SCOTT", "Mixed Case", "TABLE" }));
			Assert.Equal("\"EMP\"", names.Validate("EMP", ValidateOptions.QuoteAlways));
			Assert.Equal(new[] { "SCOTT", "a\"b.c" }, names.Split("scott.\"a\"\"b.c\""));
			Assert.Equal("a\"b", names.ClearQuotes("\"a\"\"b\""));
			Assert.Equal("O''Neil", names.DoubleStringQuote("O'Neil"));
			Assert.Equal(0, names.Compare("emp", "EMP", ValidateOptions.None));
			Assert.NotEqual(0, names.Compare("emp", "EMP", ValidateOptions.CompareWordRegister));
			Assert.Equal(0, names.Compare("emp", "EMP", ValidateOptions.CompareQuoteSettings | ValidateOptions.CompareWordRegister));
		}
	}
}
