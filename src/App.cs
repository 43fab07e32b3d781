/*
 * Builds the application with the game's start page as its main page.
 */
using Xamarin.Forms;

namespace Xox
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }
    }
}
