/*
 * DevExpress splash form that hosts the WPF SplashScreen control in an ElementHost and binds it to
 * the shared SplashViewModel. It scales its designed size by the display factor and passes splash
 * commands on to the view model's message.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

/// <summary>
/// Represents the form for the DevartSplash.
/// </summary>
internal class SplashHostForm : DevExpress.XtraSplashScreen.SplashScreen
{
	private ElementHost elementHost;

	public SplashHostForm()
	{
		InitializeComponent();
		var control = new Devart.DbForge.Splash.SplashScreen();
		// Initialize must run before SetViewModel, because SetViewModel casts ProductLogo and
		// merges the view model's resources.
		SplashViewModel.GetInstance().Initialize(Devart.Shell.ServiceManager.Shell.ProductInfo);
		control.SetViewModel(SplashViewModel.GetInstance());
		elementHost.Child = control;
		// The designed 540x360 size is multiplied by the scale factor and truncated. For example,
		// a factor of 1.5 gives 810x540.
		var newWidth = (int)(Width * Devart.Shell.Common.Utils.WinUtils.ScaleFactor);
		var newHeight = (int)(Height * Devart.Shell.Common.Utils.WinUtils.ScaleFactor);
		elementHost.Size = new Size(newWidth, newHeight);
		ClientSize = new Size(newWidth, newHeight);
	}

	protected override void OnHandleCreated(System.EventArgs e)
	{
		base.OnHandleCreated(e);
	}

	private void InitializeComponent()
	{
		elementHost = new System.Windows.Forms.Integration.ElementHost();
		SuspendLayout();
		elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
		elementHost.Location = new System.Drawing.Point(0, 0);
		elementHost.Name = "elementHost";
		elementHost.Size = new System.Drawing.Size(540, 360);
		elementHost.TabIndex = 0;
		ClientSize = new System.Drawing.Size(540, 360);
		Controls.Add(elementHost);
		Name = "SplashScreenForm";
		ResumeLayout(false);
	}

	public override void ProcessCommand(System.Enum cmd, object data)
	{
		// The message is updated before the base class handles the command.
		SplashViewModel.GetInstance().ShowCommandMessage(cmd, data);
		base.ProcessCommand(cmd, data);
	}
}
