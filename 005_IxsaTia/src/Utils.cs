/*
 * Shows the profile dialog modally with the unrecognized text and returns the SelectedProfile set
 * when it closes.
 */
namespace IxsaTia
{
	public class Utils
	{
		public static MainWindow mainWindow;
		
		public static string OpenMainWindow(string UnrecognizedProfile)
		{
			mainWindow = new IxsaTia.MainWindow();
			mainWindow.UnrecognizedProfileTextBlockCtrl.Text = UnrecognizedProfile;
			mainWindow.ShowDialog();
			return mainWindow.SelectedProfile;
		}
	}
}
