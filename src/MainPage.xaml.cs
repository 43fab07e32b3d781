/*
 * Start-page code-behind: its button handler opens the game page modally and passes it the raw
 * text of the two name entries, without checking it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xox
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private async void OyunuBaslat(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new GamePage(entIsim1.Text, entIsim2.Text));
        }
    }
}
