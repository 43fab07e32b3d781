// Stand-in for the phone: loads the app as the platform does, answers its alerts, and shows the
// current page as text on the console, where a line taps a button or types into an entry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xox.Host
{
    public static class Telefon
    {
        // MessagingCenter holds its subscribers weakly, so this one is kept here.
        static readonly object uyariAbonesi = new object();

        public static AlertArguments SonUyari { get; private set; }

        static Telefon()
        {
            var servisler = new PlatformServisleri();
            Device.PlatformServices = servisler;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(servisler);
            MessagingCenter.Subscribe<Page, AlertArguments>(uyariAbonesi, Page.AlertSignalName, UyariyiCevapla);
        }

        public static App Yukle()
        {
            SonUyari = null;
            var app = new App();
            // A real platform sets IsPlatformEnabled when it builds renderers for a page; here it
            // is set by hand for the main page and for each modal page as it is pushed.
            app.MainPage.IsPlatformEnabled = true;
            app.ModalPushed += (s, e) => e.Modal.IsPlatformEnabled = true;
            return app;
        }

        static void UyariyiCevapla(Page sayfa, AlertArguments uyari)
        {
            Console.WriteLine($"{uyari.Title} {uyari.Message} [{uyari.Accept ?? uyari.Cancel}]");
            SonUyari = uyari;
            // Answers every alert at once with no user input, as if Accept were tapped when there
            // is one and Cancel otherwise, and keeps the alert in SonUyari for the tests.
            uyari.SetResult(uyari.Accept != null);
        }

        public static void Main()
        {
            App app = Yukle();
            app.ModalPopped += (s, e) => Goster(app);
            Goster(app);
            for (string satir; (satir = Console.ReadLine()) != null; Goster(app))
            {
                Isle(app, satir);
            }
        }

        static List<View> Gorunumler(App app)
        {
            Page sayfa = app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
            return Agac(sayfa).OfType<View>().Where(v => v is Label || v is Entry || v is Button).ToList();
        }

        static IEnumerable<Element> Agac(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => new[] { c }.Concat(Agac(c)));

        static void Goster(App app)
        {
            List<View> gorunumler = Gorunumler(app);
            Console.WriteLine("--------");
            for (int i = 0; i < gorunumler.Count; i++)
            {
                switch (gorunumler[i])
                {
                    case Label label:
                        Console.WriteLine($"{i + 1} Label {label.Text} {Renk(label.TextColor)} {label.FontAttributes}");
                        break;
                    case Entry entry:
                        Console.WriteLine($"{i + 1} Entry " + (string.IsNullOrEmpty(entry.Text) ? $"({entry.Placeholder})" : entry.Text));
                        break;
                    case Button button:
                        Console.WriteLine($"{i + 1} Button {button.CommandParameter} {button.Text}");
                        break;
                }
            }
        }

        static string Renk(Color renk) =>
            typeof(Color).GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.GetValue(null).Equals(renk))?.Name ?? renk.ToHex();

        static void Isle(App app, string satir)
        {
            string[] parcalar = satir.Split(' ', 2);
            List<View> gorunumler = Gorunumler(app);
            if (!int.TryParse(parcalar[0], out int no) || no < 1 || no > gorunumler.Count)
            {
                return;
            }
            if (gorunumler[no - 1] is Entry entry && parcalar.Length == 2)
            {
                entry.Text = parcalar[1];
            }
            else if (gorunumler[no - 1] is Button button && parcalar.Length == 1)
            {
                ((IButtonController)button).SendClicked();
            }
        }
    }
}
