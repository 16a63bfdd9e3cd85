using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using Devart.Data.Oracle;
using Devart.DbForge;
using Devart.DbForge.DbObjects.Oracle;
using Devart.DbForge.Oracle;
using Devart.DbForge.Wcf;
using Devart.DbForge.Wcf.Oracle;
using Devart.Shell;
using ProcedureEditing;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The service that the studio hosts for outside programs, tried on the service object the studio hosts.
	/// </summary>
	public class AutomationTests
	{
		private static readonly string[] routines = { "Procedure", "Function" };

		/// <summary>
		/// The name of the active document, the line of its selection and the text selected.
		/// </summary>
		private static string Selection(Studio studio)
		{
			return studio.Invoke(() =>
			{
				IDocument document = ServiceManager.Documents.ActiveDocument;
				TextBoxBase editor = (TextBoxBase)document.Views["Code"].Control.Controls.Find("editor", true)[0];
				return document.Name + " " + editor.Text.Substring(0, editor.SelectionStart).Count(c => c == '\n') + " " + editor.SelectedText;
			});
		}

		[Fact]
		public void CompileSendsTheRoutinesStatementAndAsksBeforeCompilingAWholePackage()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				OracleWcfService service = OracleWcfService.Instance;
				studio.Invoke(() => service.Compile("Sales", routines, "SCOTT.RAISE_SALARY", true));
				Assert.Equal("ALTER PROCEDURE SCOTT.RAISE_SALARY COMPILE DEBUG", OracleServer.Executed(server));

				InvalidOperationException refused = Assert.Throws<InvalidOperationException>(() => studio.Invoke(() => service.Compile("Sales", routines, "SCOTT.EMP_MGMT.FIRE", false)));
				Assert.IsType<OperationCanceledException>(refused.InnerException);
				Assert.Equal(new[] { string.Format(OracleSR.CompilePackageQuestion, "EMP_MGMT") }, studio.Messages.Shown);
				Assert.Equal("ALTER PROCEDURE SCOTT.RAISE_SALARY COMPILE DEBUG", OracleServer.Executed(server));

				studio.Messages.Answer = true;
				studio.Invoke(() => service.Compile("Sales", routines, "SCOTT.EMP_MGMT.FIRE", false));
				Assert.Equal("ALTER PROCEDURE SCOTT.RAISE_SALARY COMPILE DEBUG|ALTER PACKAGE SCOTT.EMP_MGMT COMPILE", OracleServer.Executed(server));
				// The package's body is compiled with it, and its errors are told.
				Assert.Equal(2, studio.Messages.Shown.Count(text => text.StartsWith("PACKAGE BODY SCOTT.EMP_MGMT (5:", StringComparison.Ordinal)));
			}
		}

		[Fact]
		public void OpenEditorShowsARoutineOrItsPackageWithTheCaretOnTheRoutine()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				OracleWcfService service = OracleWcfService.Instance;
				studio.Invoke(() => service.OpenEditor("Sales", routines, "SCOTT.GET_DEPT_NAME"));
				Assert.Equal("SCOTT.GET_DEPT_NAME", studio.Invoke(() => ((IDbObjectDocument)ServiceManager.Documents.ActiveDocument).DbObject.FullName));

				studio.Invoke(() => service.OpenEditor("Sales", routines, "SCOTT.EMP_MGMT.HIRE"));
				Assert.Equal("SCOTT.EMP_MGMT (Package) 1 hire", Selection(studio));

				// The second HIRE is the second declaration of that name.
				studio.Invoke(() => ProcedureNavigator.TryOpenPackageBodyEditor(((OraclePackage)((IDbObjectDocument)ServiceManager.Documents.ActiveDocument).DbObject).ProcAndFunc.ElementAt(1), false));
				Assert.Equal("SCOTT.EMP_MGMT (Package) 3 hire", Selection(studio));

				studio.Invoke(() => ProcedureNavigator.TryNavigateToPackageProcedure(new NavigationPath("PROCEDURE", new NavigationPath("fire", null)), (IDbObjectDocument)ServiceManager.Documents.ActiveDocument));
				Assert.Equal("SCOTT.EMP_MGMT (Package) 5 fire", Selection(studio));
			}
		}

		[Fact]
		public void ACommandsParametersKeepTheProvidersTypeNumber()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				CommandParameter dummy = new CommandParameter { Name = "dummy", Type = (int)OracleDbType.Char, Direction = ParameterDirection.Input, Value = "Y" };
				CommandParameter[] result = studio.Invoke(() => OracleWcfService.Instance.ExecuteCommand("Sales", "UPDATE DUAL SET DUMMY = :dummy", new[] { dummy }));
				Assert.Equal((int)OracleDbType.Char, result.Single().Type);
				Assert.Equal("Y", OracleServer.Scalar(server, "SELECT DUMMY FROM DUAL"));
			}
		}

		/// <summary>
		/// No studio answers on the pipe until the client has started one; then the studio's own service answers.
		/// </summary>
		private sealed class Client : OracleDbForgeService
		{
			public string Started;

			protected override IDbForgeWcfService CreateChannel()
			{
				if (Started == null)
					throw new EndpointNotFoundException(ServiceUrl);
				return OracleWcfService.Instance;
			}

			protected override void StartApplication(string path)
			{
				Started = path;
			}
		}

		[Fact]
		public void TheClientStartsTheStudioBesideItWhenNoneAnswersAndTheStudioHostsItsService()
		{
			string server = OracleServer.Create();
			using (Studio studio = Studio.WithConnections(server, "Sales/scott/tiger"))
			{
				IDictionary<string, ServiceHost> hosts = (IDictionary<string, ServiceHost>)typeof(DbForgeWcfService).GetField("hosts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				Assert.Same(OracleWcfService.Instance, hosts[OracleDbForgeService.Url].SingletonInstance);

				Client client = new Client();
				studio.Invoke(() => client.Compile("Sales", routines, "SCOTT.GET_DEPT_NAME", false));
				Assert.Equal(Path.Combine(Programs.Folder, "dbforgeoracle.exe"), client.Started);
				Assert.True(File.Exists(client.Started));
				Assert.Equal("ALTER FUNCTION SCOTT.GET_DEPT_NAME COMPILE", OracleServer.Executed(server));
			}
		}
	}
}
