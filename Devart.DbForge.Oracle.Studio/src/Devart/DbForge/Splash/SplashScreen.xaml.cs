/*
 * Code-behind for the WPF splash control. SetViewModel stores the view model, loads the resource
 * dictionaries, sizes the logo element to the imProductLogo placeholder, and only then sets the
 * view model as DataContext.
 */
using System;
using System.Windows;

namespace Devart.DbForge.Splash
{
	/// <summary>
	///     Interaction logic for SplashScreen.xaml
	/// </summary>
	public partial class SplashScreen
	{
		SplashViewModel _viewModel;

		public SplashScreen()
		{
			InitializeComponent();
		}

		internal SplashViewModel GetViewModel()
		{
			return _viewModel;
		}

		internal void SetViewModel(SplashViewModel value)
		{
			// This is assigned first because InitializeResources reads the view model through
			// GetViewModel.
			_viewModel = value;
			InitializeResources();
			DataContext = _viewModel;
		}

		void InitializeResources()
		{
			// Clearing first stops repeated calls from stacking copies of the dictionaries. The
			// view model's dictionary is added last, so its keys take precedence over the
			// assembly's dictionary.
			Resources.MergedDictionaries.Clear();
			var resource = new ResourceDictionary();
			resource.Source = new Uri(string.Format("/{0};component/SplashResources.xaml", System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location)), UriKind.Relative);
			Resources.MergedDictionaries.Add(resource);
			Resources.MergedDictionaries.Add(GetViewModel().GetResources());
			((FrameworkElement)GetViewModel().ProductLogo).Width = imProductLogo.Width;
			((FrameworkElement)GetViewModel().ProductLogo).Height = imProductLogo.Height;
		}
	}
}
