/*
 * Runs a two-player game of X and O on a 3×3 board held in a char array, with '-' marking an empty
 * cell. The constructor clears the board and shows the players' names, falling back to default
 * names for blank input. Each button tap goes to HamleYapma, which places the current mark, then
 * asks OyunSonu whether that mark won and TahtaDolu whether the board is full. If neither is true,
 * the turn passes and the name labels are restyled. Either ending shows an alert, waits three
 * seconds and closes this modal page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xox
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePage : ContentPage
    {
        /// <summary>
        /// Player names after the blank-name fallback; p1 plays X and p2 plays O.
        /// </summary>
        string p1, p2;
        /// <summary>
        /// Cleared once a win is found, so taps made during the closing alert and delay are
        /// ignored.
        /// </summary>
        bool oyunDevam = true;
        char hamleSirasi = 'X';
        string kazanan = string.Empty;
        char[,] board = new char[3, 3];

        /// <summary>
        /// Blank or whitespace-only names are replaced so the labels and the win message always
        /// show a name.
        /// </summary>
        public GamePage(string isim1, string isim2)
        {
            InitializeComponent();
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    board[i, j] = '-';
                }
            }

            if (string.IsNullOrWhiteSpace(isim1))
            {
                isim1 = "Oyuncu1";
            }
            if (string.IsNullOrWhiteSpace(isim2))
            {
                isim2 = "Oyuncu2";
            }
            lblName1.Text = isim1;
            lblName2.Text = isim2;
            p1 = isim1;
            p2 = isim2;

        }

        /// <summary>
        /// Shared handler for all nine cell buttons; it is async void because it awaits the alert
        /// and page navigation.
        /// </summary>
        private async void HamleYapma(object sender,EventArgs e)
        {
            if (!oyunDevam)
            {
                return;
            }
            Button button = (Button)sender;
            // CommandParameter is read as a two-digit "row col" string, so "12" means row 1,
            // column 2.
            string rowcol = (String)button.CommandParameter;
            int row = int.Parse(rowcol.Substring(0, 1));
            int col = int.Parse(rowcol.Substring(1, 1));

            // Occupied cells are ignored, so the turn only passes after a legal move.
            if (board[row, col] != '-')
            {
                return;
            }

            board[row, col] = hamleSirasi;

            button.Text = hamleSirasi.ToString();

            // The win check runs before the turn switches, so hamleSirasi still holds the mark
            // that just moved and picks the winner's name.
            bool result = OyunSonu(board);

            if (result)//satır ve sutun aynı ise ya da aynı sira ya da aynı column da 3 aynı x veya o varsa yazdıran blok
            {
                oyunDevam = !result;
                if (hamleSirasi == 'X')
                {
                    await DisplayAlert("OYUN TAMAMLANDI!", "Tebrikler, " + p1, "OK");
                    await Task.Delay(3000);
                    await Navigation.PopModalAsync();
                }
                else
                {
                    await DisplayAlert("OYUN TAMAMLANDI!", "Tebrikler, " + p2, "OK");
                    await Task.Delay(3000);
                    await Navigation.PopModalAsync();
                }
            }
            else
            {
                // On a full board with no winner, every later tap stops at the occupied-cell
                // check.
                if (TahtaDolu(board))
                {
                    await DisplayAlert("OYUN BİTTİ!", "Kazanan olmadı.", "OK");
                    await Task.Delay(3000);
                    await Navigation.PopModalAsync();
                }
                else
                {
                    // The player to move is shown in large bold green, and the other player in
                    // medium red.
                    if (hamleSirasi == 'X')
                    {
                        hamleSirasi = 'O';
                        lblName1.TextColor = Color.Red;
                        lblName1.FontAttributes = FontAttributes.None;
                        lblName1.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

                        lblName2.TextColor = Color.Green;
                        lblName2.FontAttributes = FontAttributes.Bold;
                        lblName2.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                    }
                    else
                    {
                        hamleSirasi = 'X';
                        lblName1.TextColor = Color.Green;
                        lblName1.FontAttributes = FontAttributes.Bold;
                        lblName1.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                        lblName2.TextColor = Color.Red;
                        lblName2.FontAttributes = FontAttributes.None;
                        lblName2.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                    }
                }
            }
        }

        /// <summary>
        /// Starts the modal pop without awaiting it and reports true.
        /// </summary>
        bool ReturnMainpage()
        {
            Navigation.PopModalAsync();
            return true;
        }


        /// <summary>
        /// A line wins when both adjacent pairs match and are not '-'. For a row "X X -", the first
        /// pair sets true, then X≠- resets it to false and breaks. A winning row makes both outer
        /// loops break at once, so the result stays true. The diagonal checks can only set the
        /// result to true.
        /// </summary>
        bool OyunSonu(char[,] board)
        {
            bool sonuc = false;
            for (int i = 0; i < 3; i++)
            {
                if (sonuc)
                    break;
                for (int j = 0; j < 2; j++)
                {
                    if (board[i, j] == board[i, j + 1] && board[i, j] != '-')
                    {
                        sonuc = true;
                    }
                    else
                    {
                        sonuc = false;
                        break;
                    }
                }
            } //satır doluluk kontrolları

            for (int i = 0; i < 3; i++)
            {
                if (sonuc) break;
                for (int j = 0; j < 2; j++)
                {
                    if (board[j, i] == board[j + 1, i] && board[j, i] != '-')
                    {
                        sonuc = true;

                    }
                    else
                    {
                        sonuc = false;
                        break;
                    }
                }
            } //sutun dolulukk kontrolları

            if (board[0, 0] == board[1, 1] && board[1, 1] == board[2, 2] && board[0, 0] != '-')
            {
                sonuc = true;
            }
            if (board[2, 0] == board[1, 1] && board[1, 1] == board[0, 2] && board[2, 0] != '-')
            {
                sonuc = true;
            } //çapraz aynı doluluk kontrolları
            return sonuc;
        }

        /// <summary>
        /// Returns false at the first empty cell it finds, and true only when all nine cells are
        /// filled.
        /// </summary>
        bool TahtaDolu(char[,] board)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (board[i, j] == '-')
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
