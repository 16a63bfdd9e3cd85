/*
 * A WPF Decorator subclass that adds nothing to its base class.
 */
namespace Devart.DbForge.Splash
{
	public class DpiDecorator : System.Windows.Controls.Decorator
	{
		public DpiDecorator()
		{
		}
	}
}
