// The small view-model helpers of the WPF start page and splash.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Devart.Shell;
using Input = System.Windows.Input;

namespace ViewModels
{
	internal abstract class ViewModelBase : System.ComponentModel.INotifyPropertyChanged, IDisposable
	{
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		public virtual void Dispose()
		{
		}
	}
}

namespace Mvvm
{
	/// <summary>
	/// A command that can always run.
	/// </summary>
	internal abstract class CommandBase : Input.ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public virtual bool CanExecute(object parameter)
		{
			return true;
		}

		public abstract void Execute(object parameter);
	}
}

namespace ActionCommands
{
	internal class DelegateCommand : Mvvm.CommandBase
	{
		private readonly Action action;

		public DelegateCommand(Action action)
		{
			this.action = action;
		}

		public override void Execute(object parameter)
		{
			action();
		}
	}
}

namespace ConnectionCommands
{
	/// <summary>
	/// Runs the shell's New Connection command.
	/// </summary>
	internal class CreateCommand : Mvvm.CommandBase
	{
		public override void Execute(object parameter)
		{
			Devart.Shell.ICommand command = ServiceManager.Commands.FindCommand("NewConnectionNew", "DbForge");
			if (command != null)
				ServiceManager.Commands.InvokeCommand(command, null);
		}
	}
}

namespace WebLinks
{
	/// <summary>
	/// Opens a link in the browser; a link without a host goes to the host given.
	/// </summary>
	internal class LinkNavigator : Mvvm.CommandBase
	{
		private readonly string host;

		public LinkNavigator(string host)
		{
			this.host = host;
		}

		public override void Execute(object parameter)
		{
			string link = Convert.ToString(parameter);
			Uri uri;
			if (!Uri.TryCreate(link, UriKind.Absolute, out uri))
				uri = new Uri("https://" + host + "/" + link.TrimStart('/'));
			Process.Start(uri.ToString());
		}
	}
}

namespace StartPageItems
{
	/// <summary>
	/// A recently used file and the command that opens it.
	/// </summary>
	internal class RecentItem
	{
		public string FilePath { get; set; }
		public System.Windows.Media.ImageSource Image { get; set; }
		public string Name { get; set; }
		public string CommandCategory { get; set; }
		public string CommandName { get; set; }
	}
}

namespace ProductUpdates
{
	/// <summary>
	/// An update of the product, as the start page lists it.
	/// </summary>
	internal class Update
	{
	}
}

namespace Conversion
{
	internal static class WpfConverter
	{
		public static BitmapSource ToImageSource(Bitmap bitmap)
		{
			return Imaging.CreateBitmapSourceFromHBitmap(bitmap.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
		}

		public static System.Windows.Media.Color ToMediaColor(System.Drawing.Color color)
		{
			return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
		}
	}
}

/// <summary>
/// The splash's colour conversion; it stands in the global namespace so that the splash finds it
/// before the colour converters of System.Drawing and WPF.
/// </summary>
internal static class ColorConverter
{
	public static System.Windows.Media.Color ToWPFColor(System.Drawing.Color color)
	{
		return Conversion.WpfConverter.ToMediaColor(color);
	}
}

/// <summary>
/// The splash's product logo: the art is not part of the program, so it is a blank placeholder.
/// </summary>
internal static class SplashXamlSource
{
	public static string GetProductLogoGeometry()
	{
		return "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"48\" Height=\"48\" />";
	}
}
