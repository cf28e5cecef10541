using System.Windows;

namespace IxsaTia
{
	/// <summary>
	/// Logique d'interaction pour App.xaml
	/// </summary>
	public partial class App : Application
	{
	}
}
