/*
 * Drives the game end to end on the console host with no device: each test loads an App, types two
 * names, clicks the start page's only button and takes the single modal page as the game. Board
 * cells are buttons in the GameBoard grid, found by their CommandParameter position string and
 * clicked in order. Results are read from label colours and font sizes, from cell texts and from
 * the last alert that Telefon answered.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xox.Host;
using Xunit;

namespace Xox.Tests
{
    // Xamarin.Forms keeps static state, so every test stays in this one class and runs in turn.
    public class OyunTestleri
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own App, and Yukle
        /// also clears SonUyari, so an alert from an earlier test cannot satisfy these asserts.
        /// </summary>
        readonly App app = Telefon.Yukle();

        Page Baslat(string isim1, string isim2)
        {
            Page ana = app.MainPage;
            ana.FindByName<Entry>("entIsim1").Text = isim1;
            ana.FindByName<Entry>("entIsim2").Text = isim2;
            // Single fails the test unless the start page has exactly one button.
            Tikla(ana.Descendants().OfType<Button>().Single());
            return app.MainPage.Navigation.ModalStack.Single();
        }

        static Button[] Hucreler(Page oyun) => oyun.FindByName<Grid>("GameBoard").Children.OfType<Button>().ToArray();

        /// <summary>
        /// Single fails on a missing or duplicated position, so a wrong move string cannot be
        /// skipped silently.
        /// </summary>
        static Button Hucre(Page oyun, string konum) => Hucreler(oyun).Single(b => (string)b.CommandParameter == konum);

        /// <summary>
        /// Positions are separated by single spaces and alternate between players; in "00 10 01 11
        /// 02" the first player takes 00, 01 and 02.
        /// </summary>
        static void Oyna(Page oyun, string hamleler)
        {
            foreach (string konum in hamleler.Split(' '))
            {
                Tikla(Hucre(oyun, konum));
            }
        }

        static void Tikla(Button button) => ((IButtonController)button).SendClicked();

        static void SiradaOlan(Label label, bool sirada)
        {
            // The player to move is shown green, bold and Large; the other is shown red, plain and
            // Medium.
            Assert.Equal(sirada ? Color.Green : Color.Red, label.TextColor);
            Assert.Equal(sirada ? FontAttributes.Bold : FontAttributes.None, label.FontAttributes);
            // On this host GetNamedSize comes from PlatformServisleri, so the expected sizes are
            // 22 and 17.
            Assert.Equal(Device.GetNamedSize(sirada ? NamedSize.Large : NamedSize.Medium, typeof(Label)), label.FontSize);
        }

        async Task AnaSayfayaDoner()
        {
            // The game page closes itself after its end alert; this polls every 100 ms, at most 50
            // times (about 5 s), before asserting that it is gone.
            for (int i = 0; i < 50 && app.MainPage.Navigation.ModalStack.Count > 0; i++)
            {
                await Task.Delay(100);
            }
            Assert.Empty(app.MainPage.Navigation.ModalStack);
        }

        [Fact]
        public void OyunIkiIsimleBaslar()
        {
            Page oyun = Baslat("Ali", "Ayşe");
            Assert.Equal("Ali", oyun.FindByName<Label>("lblName1").Text);
            Assert.Equal("Ayşe", oyun.FindByName<Label>("lblName2").Text);
            SiradaOlan(oyun.FindByName<Label>("lblName1"), true);
        }

        [Fact]
        public void BosIsimlerYerineOyuncu1Oyuncu2Yazar()
        {
            // A name made only of spaces counts as empty, just like "".
            Page oyun = Baslat("", "  ");
            Assert.Equal("Oyuncu1", oyun.FindByName<Label>("lblName1").Text);
            Assert.Equal("Oyuncu2", oyun.FindByName<Label>("lblName2").Text);
        }

        [Fact]
        public void HamlelerSirayla()
        {
            Page oyun = Baslat("Ali", "Ayşe");
            Label isim1 = oyun.FindByName<Label>("lblName1"), isim2 = oyun.FindByName<Label>("lblName2");
            Oyna(oyun, "00");
            Assert.Equal("X", Hucre(oyun, "00").Text);
            SiradaOlan(isim1, false);
            SiradaOlan(isim2, true);

            // Clicking a taken cell leaves its mark and does not pass the turn.
            Oyna(oyun, "00");
            Assert.Equal("X", Hucre(oyun, "00").Text);
            SiradaOlan(isim2, true);

            Oyna(oyun, "11");
            Assert.Equal("O", Hucre(oyun, "11").Text);
            SiradaOlan(isim1, true);
            SiradaOlan(isim2, false);
        }

        [Theory]
        [InlineData("00 10 01 11 02", "Ali")]
        [InlineData("00 01 10 11 20", "Ali")]
        [InlineData("00 01 11 02 22", "Ali")]
        [InlineData("02 01 11 00 20", "Ali")]
        [InlineData("00 10 01 11 22 12", "Ayşe")]
        [InlineData("00 01 02 10 12 11 21 20 22", "Ali")]
        public async Task UcAyniIsaretKazanir(string hamleler, string kazanan)
        {
            Page oyun = Baslat("Ali", "Ayşe");
            Oyna(oyun, hamleler);
            Assert.Equal("OYUN TAMAMLANDI!", Telefon.SonUyari.Title);
            Assert.Equal("Tebrikler, " + kazanan, Telefon.SonUyari.Message);

            string[] tahta = Hucreler(oyun).Select(b => b.Text).ToArray();
            // Once the game is won, clicking every cell changes nothing on the board.
            Oyna(oyun, "00 01 02 10 11 12 20 21 22");
            Assert.Equal(tahta, Hucreler(oyun).Select(b => b.Text));
            await AnaSayfayaDoner();
        }

        [Fact]
        public async Task DoluTahtaBerabere()
        {
            Page oyun = Baslat("Ali", "Ayşe");
            // The first player gets 00, 02, 10, 21 and 22, the second gets 01, 11, 12 and 20, and
            // neither holds a full line.
            Oyna(oyun, "00 01 02 11 10 12 21 20 22");
            Assert.Equal("OYUN BİTTİ!", Telefon.SonUyari.Title);
            Assert.Equal("Kazanan olmadı.", Telefon.SonUyari.Message);
            await AnaSayfayaDoner();
        }
    }
}
