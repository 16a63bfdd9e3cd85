/*
 * Singleton view model that the splash view binds to. Initialize sets the product names, edition,
 * version and beta flag. It parses a logo element from XAML and fills a resource dictionary with
 * colors and brushes taken from the current visual style. Only Message raises PropertyChanged. The
 * other setters notify nothing, so their values reach the view only if they are set before it
 * binds. ShowCommandMessage turns splash command data into Message text.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using System;
using System.ComponentModel;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Color = System.Drawing.Color;
using System.Drawing;

/// <summary>
///     Represents the ViewModel for the SplashScreen.
/// </summary>
internal class SplashViewModel : INotifyPropertyChanged
{
	private static SplashViewModel _instance;

	protected SplashViewModel()
	{
		_resources = new ResourceDictionary();
		ProductName1FontSize = 32;
		ProductName2FontSize = 21;
		EditionVisible = Visibility.Collapsed;
	}

	/// <summary>
	/// Creates the shared instance on the first call. Later calls return that same object.
	/// </summary>
	public static SplashViewModel GetInstance()
	{
		if (_instance == null)
			_instance = new SplashViewModel();
		return _instance;
	}

	public string Copyright
	{
		// The inner Format inserts the current year. The outer call has no arguments, so it
		// returns that text unchanged.
		get { return string.Format(string.Format("© {0} Devart. All rights reserved.", DateTime.Now.Year), new object[0]); }
	}

	public void Initialize(
		IProductInfo productInfo)
	{
		// The second name line comes from the ProductInfoAttribute on the executing assembly.
		// Everything else comes from productInfo.
		var attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(ProductInfoAttribute)) as ProductInfoAttribute;
		ProductName1 = productInfo.GetString(ProductInfoString.ProductName);
		ProductName2 = attribute.ProductPrefix;
		// The XAML string is parsed into a live element. The view later sets its width and height.
		var productLogo = XamlReader.Load(XmlReader.Create(new System.IO.StringReader(SplashXamlSource.GetProductLogoGeometry()))) as FrameworkElement;
		ProductLogo = productLogo;
		// The edition is upper-cased both for display and for the color lookup.
		Edition = productInfo.GetString(ProductInfoString.Edition).ToString().ToUpperInvariant();
		var color = EditionColorMap.GetColor(Edition);
		// Only R, G and B are copied, so this TitleGradientBrush is fully opaque.
		var brush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(color.R, color.G, color.B));
		// For major 2, minor 1 and build 5 this gives the glossary label followed by 2.1.5. The
		// revision number is left out.
		Version = string.Format("{0} {1}.{2}.{3}", GlossaryRes.Version, productInfo.Version.Major, productInfo.Version.Minor, productInfo.Version.Build);
		BetaVisibility = productInfo.BuildType == BuildType.Beta ? Visibility.Visible : Visibility.Collapsed;
		var visualStyleService = ServiceManager.GetService<IVisualStyleService>();
		// ResourceDictionary.Add throws on a key that already exists. Because the singleton keeps
		// this dictionary, Initialize can succeed only once.
		_resources.Add("BackgroundColor", ColorConverter.ToWPFColor(visualStyleService.GetColor(SkinColors.Control)));
		_resources.Add("BorderColor", ColorConverter.ToWPFColor(visualStyleService.GetColor(SkinColors.Edit)));
		// An alpha of 50 out of 255 makes the grid lines a faint tint of the edit color.
		_resources.Add("GridLinesColor", ColorConverter.ToWPFColor(Color.FromArgb(50, visualStyleService.GetColor(SkinColors.Edit))));
		// The first three keys hold plain colors, while these text keys hold brushes, so the XAML
		// must use each key as the matching type.
		_resources.Add("HintTextColor", new SolidColorBrush(ColorConverter.ToWPFColor(visualStyleService.GetColor(SkinColors.Label))));
		_resources.Add("TextColor", new SolidColorBrush(ColorConverter.ToWPFColor(visualStyleService.GetColor(SkinColors.Edit))));
		_resources.Add("TitleGradientBrush", brush);
	}

	public event PropertyChangedEventHandler PropertyChanged;

	private void NotifyPropertyChanged(string nameProperty)
	{
		// The event is raised only when a handler is attached.
		if (PropertyChanged != null)
			PropertyChanged(this, new PropertyChangedEventArgs(nameProperty));
	}

	private string _message;

	public string Message
	{
		get { return _message; }
		set
		{
			// Assigning an equal string raises no notification.
			if (_message != value)
			{
				_message = value;
				NotifyPropertyChanged("Message");
			}
		}
	}

	private Visibility _editionVisible = Visibility.Collapsed;

	public Visibility EditionVisible
	{
		get { return _editionVisible; }
		set { _editionVisible = value; }
	}

	private string _productName1;

	public string ProductName1
	{
		get { return _productName1; }
		set { _productName1 = value; }
	}

	private string _productName2;

	public string ProductName2
	{
		get { return _productName2; }
		set { _productName2 = value; }
	}

	private int _productName1FontSize;

	public int ProductName1FontSize
	{
		get { return _productName1FontSize; }
		set { _productName1FontSize = value; }
	}

	private int _productName2FontSize;

	public int ProductName2FontSize
	{
		get { return _productName2FontSize; }
		set { _productName2FontSize = value; }
	}

	private string _edition;

	public string Edition
	{
		get { return _edition; }
		set { _edition = value; }
	}

	private string _version;

	public string Version
	{
		get { return _version; }
		set { _version = value; }
	}

	private Visibility _betaVisibility;

	public Visibility BetaVisibility
	{
		get { return _betaVisibility; }
		set { _betaVisibility = value; }
	}

	private object _productLogo;

	public object ProductLogo
	{
		get { return _productLogo; }
		private set { _productLogo = value; }
	}

	private ResourceDictionary _resources;

	public ResourceDictionary GetResources()
	{
		return _resources;
	}

	internal void ShowCommandMessage(
		Enum identification, object data)
	{
		// Only the data's text is shown, and the command value is not used. The data must not be
		// null.
		Message = data.ToString();
	}
}
