/*
 * Drives the app through xUnit, each test starting it as the example does with Lanceur.Demarrer,
 * then tapping or clicking views by name and reading back view state, the Carre cells of the grid,
 * the static App.DemarreChrono flag, or what was written to standard output. Most tests first
 * press GO through Jouer, which polls until the menu hides, because the game's handlers finish
 * after a delay. Ads and sharing are observed only through the lines their classes write to the
 * console.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Ads;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace TAKUZU.Tests {
	/// <summary>
	/// Chaque travail du jeu, lancé comme l'exemple le lance.
	/// </summary>
	public class JeuTests {

		/// <summary>
		/// A radio button counts as checked only when its Checked image is the file Checked.png;
		/// the cast throws if Checked is not a FileImageSource.
		/// </summary>
		static bool Coche (MyRadioButton rb) => ((FileImageSource)rb.Checked).File == "Checked.png";

		/// <summary>
		/// Remplit chaque case vide avec le chiffre d'un bouton du clavier.
		/// </summary>
		static void Remplir (MainPage page, string bouton)
		{
			// Tapping a non-fixed cell makes it the active one, so the keyboard button then writes
			// into it; with MyBtnMagic every blank gets its solution, with Btn0 every blank gets
			// 0.
			foreach (var carre in page.Cases ().Where (c => !c.Fixe)) {
				Lanceur.Taper (carre);
				page.Taper (bouton);
			}
		}

		[Fact]
		public void Demarrage_OuvreLeMenuEtLaBanniere ()
		{
			var page = Lanceur.Demarrer ();

			Assert.Same (page, Application.Current.MainPage);
			// The phone's 1080 pixels at density 3 give 1080 / 3 = 360 density-independent units.
			Assert.Equal (360, App.ScreenWidth);
			Assert.True (page.Vue<View> ("PageMenu").IsVisible);
			Assert.False (page.Vue<View> ("GridPage1").IsVisible);
			// The banner is added to GridPub as a native AdView, so its only child is the wrapper
			// around it.
			var banniere = (NativeViewWrapper)page.Vue<StackLayout> ("GridPub").Children.Single ();
			Assert.IsType<AdView> (banniere.NativeView);
		}

		[Fact]
		public async Task Langue_FrancaisSelonLaCulture ()
		{
			var page = Lanceur.Demarrer ("fr-FR");

			Assert.Equal ("Niveau", page.Vue<Label> ("lblNiveau").Text);
			Assert.Equal ("Très facile", page.Vue<MyRadioButton> ("RbNiveau1").LeText);
			Assert.Equal ("Grille 6x6", page.Vue<MyRadioButton> ("RbGrille6x6").LeText);
			Assert.Equal ("Oui", page.Vue<Button> ("BtnYes").Text);
			Assert.Equal ("Patientez...", page.Vue<Label> ("lblWait").Text);
			// FormattedText joins the spans, so the app name and the start of the French
			// description read as one string.
			Assert.StartsWith ("01 App: \nUn jeu", page.Vue<Label> ("lblMessage").FormattedText.ToString ());
			await page.Jouer ();
			Remplir (page, "MyBtnMagic");
			// Filling every blank with its solution makes the grid correct, and the verdict also
			// comes in French.
			Assert.Equal ("Grille correcte", page.Vue<Label> ("lblMessageCorrect").Text);
		}

		[Fact]
		public async Task Menu_TailleEtNiveau_GOConstruitLaGrille ()
		{
			var page = Lanceur.Demarrer ();
			var tailles = page.Vue<StackLayout> ("GridTailleGrid").Children.Cast<MyRadioButton> ().ToList ();
			var message = page.Vue<Label> ("tbMessageGille14x14");

			// Choosing 14x14 shows a size warning and choosing 6x6 hides it; afterwards only the
			// first size button is both checked and active.
			page.Taper ("RbGrille14x14");
			Assert.True (message.IsVisible);
			page.Taper ("RbGrille6x6");
			Assert.False (message.IsVisible);
			Assert.Equal (new[] { true, false, false, false, false }, tailles.Select (Coche));
			Assert.Equal (new[] { true, false, false, false, false }, tailles.Select (rb => rb.Active));
			page.Taper ("RbNiveau1");
			var niveaux = page.Vue<StackLayout> ("GridNiveau").Children.Cast<MyRadioButton> ();
			Assert.Equal (new[] { true, false, false, false }, niveaux.Select (rb => rb.Active && Coche (rb)));

			await page.Jouer ();

			Assert.True (page.Vue<View> ("GridPage1").IsVisible);
			Assert.True (App.DemarreChrono);
			var cases = page.Cases ();
			Assert.Equal (36, cases.Count);
			// At level 1 half of the 36 cells, 18, start blank and editable, and each given cell
			// shows its solution.
			Assert.Equal (18, cases.Count (c => c.LeText == " " && !c.Fixe));
			Assert.All (cases.Where (c => c.Fixe), c => Assert.Equal (c.Solution, c.LeText));
			var lignes = Enumerable.Range (0, 6).Select (n => string.Concat (cases.Where (c => c.i == n).OrderBy (c => c.j).Select (c => c.Solution)));
			var colonnes = Enumerable.Range (0, 6).Select (n => string.Concat (cases.Where (c => c.j == n).OrderBy (c => c.i).Select (c => c.Solution)));
			// Takuzu rules checked on both rows and columns of the solution: all six distinct,
			// three 0s (so three 1s) each, and never three equal digits side by side.
			foreach (var suite in new[] { lignes.ToList (), colonnes.ToList () }) {
				Assert.Equal (6, suite.Distinct ().Count ());
				Assert.All (suite, s => Assert.Equal (3, s.Count (ch => ch == '0')));
				Assert.All (suite, s => Assert.DoesNotContain ("000", s));
				Assert.All (suite, s => Assert.DoesNotContain ("111", s));
			}
		}

		[Fact]
		public async Task Jeu_SelectionClavierGommeEtMagique ()
		{
			var page = Lanceur.Demarrer ();
			await page.Jouer ();
			var vides = page.Cases ().Where (c => !c.Fixe).ToList ();
			var donnee = page.Cases ().First (c => c.Fixe);

			Lanceur.Taper (vides[0]);
			Assert.True (vides[0].Active);
			// The selected cell is highlighted in pale yellow; tapping a given cell does not
			// select it, and selecting another blank resets the first to white.
			Assert.Equal (Color.FromRgb (251, 255, 181), ((Grid)vides[0].Content).BackgroundColor);
			Lanceur.Taper (donnee);
			Assert.False (donnee.Active);
			Lanceur.Taper (vides[1]);
			Assert.False (vides[0].Active);
			Assert.Equal (Color.White, ((Grid)vides[0].Content).BackgroundColor);

			// Keys write only into the active cell: vides[0] stays a space while vides[1] changes.
			page.Taper ("Btn0");
			Assert.Equal ("0", vides[1].LeText);
			page.Taper ("Btn1");
			Assert.Equal ("1", vides[1].LeText);
			Assert.Equal (" ", vides[0].LeText);
			page.Taper ("BtnGomme");
			Assert.Equal (" ", vides[1].LeText);
			page.Taper ("MyBtnMagic");
			Assert.Equal (vides[1].Solution, vides[1].LeText);
		}

		[Fact]
		public async Task Verification_FaussepuisCorrecte ()
		{
			var page = Lanceur.Demarrer ();
			await page.Jouer ();
			var resultat = page.Vue<Label> ("lblMessageCorrect");

			// With every blank set to 0 the grid fails, but the keyboard stays and the timer keeps
			// running.
			Remplir (page, "Btn0");
			Assert.Equal ("Grid is not correct", resultat.Text);
			Assert.True (resultat.IsVisible);
			Assert.True (page.Vue<View> ("GrilleClavier").IsVisible);
			Assert.True (App.DemarreChrono);

			page.Taper ("BtnGomme");
			Assert.False (resultat.IsVisible);

			// Autant de 0 que de 1, jamais trois côte à côte, mais des lignes et des colonnes identiques.
			var active = page.Cases ().Single (c => c.Active);
			// (i + j / 2) % 2 on eight columns gives row 0 = 00110011 and row 1 = 11001100:
			// balanced and no triple, yet rows 0 and 2 and columns 0 and 1 are identical.
			foreach (var carre in page.Cases ())
				carre.LeText = (carre.i + carre.j / 2) % 2 == 0 ? "0" : "1";
			// Typing the active cell's own digit changes nothing but makes the page check the grid
			// again.
			page.Taper (active.LeText == "0" ? "Btn0" : "Btn1");
			Assert.Equal ("Grid is not correct", resultat.Text);
			// Given cells are put back to their solutions, and the rest are then filled with the
			// magic button.
			foreach (var carre in page.Cases ().Where (c => c.Fixe))
				carre.LeText = carre.Solution;

			Remplir (page, "MyBtnMagic");
			Assert.Equal ("Correct's grid", resultat.Text);
			// Once correct, the keyboard hides, the timer stops and the solution button is
			// disabled.
			Assert.False (page.Vue<View> ("GrilleClavier").IsVisible);
			Assert.False (App.DemarreChrono);
			Assert.False (page.Vue<View> ("ImgVoirSolution").IsEnabled);
		}

		[Fact]
		public async Task Solution_NonPuisOui ()
		{
			var page = Lanceur.Demarrer ();
			await page.Jouer ();
			var question = page.Vue<View> ("GridMessagesVoirSolution");

			// The interstitial writes its line only when an ad has finished loading, so this also
			// shows one was loaded.
			Assert.Contains ("Interstitial shown", Lanceur.Sortie (() => page.Taper ("ImgVoirSolution")));
			Assert.Equal ("Would you like to see the solution ?", page.Vue<Label> ("lblMessageSOrNG").Text);
			Assert.True (question.IsVisible);
			page.Cliquer ("BtnNo");
			Assert.False (question.IsVisible);
			Assert.Contains (page.Cases (), c => c.LeText == " ");

			page.Taper ("ImgVoirSolution");
			page.Cliquer ("BtnYes");
			Assert.All (page.Cases (), c => Assert.Equal (c.Solution, c.LeText));
			Assert.All (page.Cases (), c => Assert.True (c.Fixe));
			Assert.False (page.Vue<View> ("GrilleClavier").IsVisible);
			Assert.False (App.DemarreChrono);

			// After the solution is shown, a further tap shows neither an ad nor the question.
			Assert.Equal ("", Lanceur.Sortie (() => page.Taper ("ImgVoirSolution")));
			Assert.False (question.IsVisible);
		}

		[Fact]
		public async Task NouvelleGrille_DemandeEnCoursPuisDirecte ()
		{
			var page = Lanceur.Demarrer ();
			await page.Jouer ();
			var attente = page.Vue<View> ("GridWait");
			var premiere = page.Cases ()[0];

			// While a game is in progress a new grid is asked for first; Yes shows GridWait until
			// the new cells replace the old ones.
			Assert.Contains ("Interstitial shown", Lanceur.Sortie (() => page.Taper ("BtnNewGrid")));
			Assert.Equal ("Do you want to start another game ?", page.Vue<Label> ("lblMessageSOrNG").Text);
			page.Cliquer ("BtnYes");
			await Lanceur.Attendre (() => !attente.IsVisible);
			Assert.DoesNotContain (premiere, page.Cases ());
			Assert.Equal (64, page.Cases ().Count);

			page.Taper ("ImgVoirSolution");
			page.Cliquer ("BtnYes");
			var seconde = page.Cases ()[0];
			// After the solution the game is over, so BtnNewGrid skips the question and starts the
			// next grid directly.
			page.Taper ("BtnNewGrid");
			Assert.False (page.Vue<View> ("GridMessagesVoirSolution").IsVisible);
			await Lanceur.Attendre (() => !attente.IsVisible);
			Assert.DoesNotContain (seconde, page.Cases ());
			Assert.True (page.Vue<View> ("GrilleClavier").IsVisible);
			Assert.True (App.DemarreChrono);
		}

		[Fact]
		public async Task Chrono_CompteChaqueSeconde_RepartDeZero ()
		{
			var page = Lanceur.Demarrer ();
			var chrono = page.Vue<Label> ("lbltime");
			await page.Jouer ();

			// The timer reads hours:minutes:seconds; Attendre allows up to ten seconds for it to
			// reach two.
			await Lanceur.Attendre (() => chrono.Text == "00:00:02");
			page.Taper ("BtnMenu");
			await page.Jouer ();
			// GO attend une seconde: le chrono, remis à zéro, a pu compter une fois.
			Assert.Contains (chrono.Text, new[] { "00:00:00", "00:00:01" });
		}

		[Fact]
		public void Information_OuvreEtFerme ()
		{
			var page = Lanceur.Demarrer ();
			var messages = page.Vue<StackLayout> ("GridMessages");

			page.Taper ("BtnInformation");
			Assert.True (messages.IsVisible);
			Assert.Contains ("No more than 2 identical digits side by side.", page.Vue<Label> ("lblMessage").FormattedText.ToString ());
			// The information panel holds a single button, which closes it.
			messages.Children.OfType<Button> ().Single ().SendClicked ();
			Assert.False (messages.IsVisible);
		}

		[Fact]
		public void Partage_OuvreLeSelecteur ()
		{
			var page = Lanceur.Demarrer ();

			// Sharing opens the chooser, whose output line gives its title, the SEND action, the
			// text type, and each extra.
			var sortie = Lanceur.Sortie (() => page.Taper ("BtnShard"));

			Assert.Contains ("Chooser \"Nom Application\": android.intent.action.SEND text/plain", sortie);
			Assert.Contains ("android.intent.extra.SUBJECT = 01 App\n", sortie);
			Assert.Contains ("https://play.google.com/store/apps/details?id=com.example.x01App", sortie);
		}

		[Fact]
		public async Task MenuEtRetour_ArreteLeChronoEtOublieLaTaille ()
		{
			var page = Lanceur.Demarrer ();
			await page.Jouer ();

			// Going to the menu stops the timer; a size picked and then left with BtnReteur is
			// discarded, so the next GO builds 64 cells again.
			page.Taper ("BtnMenu");
			Assert.True (page.Vue<View> ("PageMenu").IsVisible);
			Assert.False (App.DemarreChrono);
			page.Taper ("RbGrille6x6");
			page.Cliquer ("BtnReteur");
			Assert.False (page.Vue<View> ("PageMenu").IsVisible);

			page.Taper ("BtnMenu");
			await page.Jouer ();
			Assert.Equal (64, page.Cases ().Count);
		}
	}
}
