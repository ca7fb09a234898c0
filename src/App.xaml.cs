using System.Windows;

namespace dsudoku
{
    public partial class App : Application
    {
        /// <summary>
        /// Shows the page in a window sized to it.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Window window = new Window();
            window.Content = new Page();
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.Show();
        }
    }
}
