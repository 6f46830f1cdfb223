using Android.Gms.Ads;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Xaml;
namespace TAKUZU
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {	
		#region "Variables"
		#region "Gestion"

		private Random alea = new Random();

		private string colonne;

		private short nbCaseVide = 38;

		private List<string> incorrectes;
		private List<Carre> casesjeu;
		private List<string> combinaisons;
		private List<short> casesaleatoires = new List<short>();
		private List<string> lignes;
		private List<string> colonnes;
		private string[] grille;

		public InterstitialAd mInterstitialAd = new InterstitialAd(Forms.Context)
		{
			AdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID"
		};
		#endregion

		#region Variable utilise
		private byte taille = 8;
		private short nbcases;
		private short nbcombinaisons;

		private bool Fr;

		public bool Chrono;

		private int CompSec;
		private int CompPub;

		private char SolutionOrNewGame = 'C';

		private string msgWait = "wait please ...";
		private string MsgVoirSolution = "Would you like to see the solution ?";
		private string MsgNewGame = "Do you want to start another game ?";

		private byte taillePolice = 22;
		private byte TailleProvisoir;

		private short PubTime = 120;

		#endregion
		#endregion

		public MainPage()
		{
			InitializeComponent();
			LoadFonction();
		}
		#region "fonction simule basic"
		/// <summary>
		/// This takes a substring by a start position counted from 1. A start before 1 is treated
		/// as 1, a length that runs past the end is cut to the end, and a start past the end gives
		/// an empty string.
		/// </summary>
		private string Mid(string str, short _start, short _lenght)
		{
			string res;
			if (_start > str.Length)
			{
				str = "";
				res = str;
			}
			else if (_start <= 0)
			{
				_start = 1;
				res = str.Substring(_start - 1, _lenght);
			}
			else if (str.Length - (_start + _lenght - 1) < 0)
			{
				_lenght = Convert.ToInt16(str.Length - _start + 1);
				res = str.Substring(_start - 1, _lenght);
			}
			else
			{
				res = str.Substring(_start - 1, _lenght);
			}
			return res;
		}

		#endregion
		#region "ControlGrille"
		/// <summary>
		/// Affiche le jeu
		/// </summary>
		private void AffichageGrille()
		{
			try
			{
				// Cells are filled row by row: cell (i, un) sits at index i * taille + un, so
				// grille must hold nbcases entries before the loop writes into it.
				Array.Resize(ref grille, nbcases);
				short j;
				for (byte i = 0; i <= taille - 1; i++)
				{
					for (byte un = 0; un <= taille - 1; un++)
					{
						j = Convert.ToInt16(i * taille + un);
						casesjeu[j].LeText = lignes[i].Substring(un, 1);
						casesjeu[j].i = i;
						casesjeu[j].j = un;
						// Solution keeps the solved digit for the cell. The blanking in
						// Determinecasejeu only clears LeText, so the solution button and the magic
						// button can still read the answer.
						casesjeu[j].Solution = lignes[i].Substring(un, 1);
						casesjeu[j].TailePolice = taillePolice;
						// Each call of Initialisegrille creates new Carre objects, so this handler
						// is attached once per cell of the current grid.
						casesjeu[j].Cliquer += CliquerSurCarre;
						grille[j] = casesjeu[j].LeText;
					}
				}
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Qui permet d'enlever la couleur des carres autre que celui que l'on a cliquer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CliquerSurCarre(object sender, EventArgs e)
		{
			try
			{
				foreach (Carre ss in CanvasJeu.Children)
				{
					if (!ss.Fixe)
					{
						ss.GridColor = Color.White;
						ss.Active = false;
					}
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Choix de la langue de l'utilisateur
		/// </summary>
		private void ChoixLangue()
		{
			// The culture name starts with its language code, so any French culture, such as fr-FR
			// or fr-CA, switches the texts.
			if (Left(Convert.ToString(Thread.CurrentThread.CurrentUICulture), 2) == "fr")
			{
				Fr = true;
				RbNiveau1.LeText = "Très facile";
				RbNiveau2.LeText = "Facile";
				RbNiveau3.LeText = "Moyen";
				RbNiveau4.LeText = "Difficile";
				RbGrille6x6.LeText = "Grille 6x6";
				RbGrille8x8.LeText = "Grille 8x8";
				RbGrille10x10.LeText = "Grille 10x10";
				RbGrille12x12.LeText = "Grille 12x12";
				RbGrille14x14.LeText = "Grille 14x14";
				lblNiveau.Text = "Niveau";
				lblGrille.Text = "Grille";
				tbMessageGille14x14.Text = "   La création de cette grille, prend plus de temps";
				msgWait = "Patientez...";
				MsgVoirSolution = "Voulez-vous voir la solution ?";
				MsgNewGame = "Voulez-vous  recommencer une autre partie ?";
				BtnYes.Text = "Oui";
				BtnNo.Text = "Non";
			}
		}

		/// <summary>
		/// Toute les fonctions d'initialisation
		/// </summary>
		private void LoadFonction()
		{
			ChoixLangue();

			lblWait.Text = msgWait;
			
			TailleControl();

			EcrireMessageInfo();

			var banniere = new AdView(Forms.Context)
			{
				AdUnitId= "YOUR_BANNER_AD_UNIT_ID",
				AdSize = AdSize.Banner
			};
			
			GridPub.Children.Add(banniere);

			banniere.LoadAd(new AdRequest.Builder().Build());
			// The interstitial takes time to load, so each one is loaded ahead of the time it is shown.
			mInterstitialAd.LoadAd(new AdRequest.Builder().Build());

			RbNiveau2.Active = true;

			Chrono = true;
			MyTimer();
		}

		/// <summary>
		/// Test que le jeu est correct
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private bool Testegrille(short param)
		{
			bool reussi = true;

			try
			{
                string chnLignes, chnColonnes;
                var grilleligne = new List<string>();
				var grillecolonne = new List<string>();

				for (short i = 0; i <= taille - 1; i++)
				{
					chnLignes = "";
					chnColonnes = "";
					for (short j = 0; j <= taille - 1; j++)
					{
                        if (param == 1)
						{
							chnLignes += casesjeu[i * taille + j].LeText;
							chnColonnes += casesjeu[i + j * taille].LeText;
						}
						else
						{
							chnLignes += grille[i * taille + j];
							chnColonnes += grille[i + j * taille];
						}
					}
					if (!chnLignes.Contains(" "))
					{
						grilleligne.Add(chnLignes);
					}
					if (!chnColonnes.Contains(" "))
					{
						grillecolonne.Add(chnColonnes);
					}
				}
				// Verifie le test des lignes
				if (grilleligne.Count > 0)
				{
					for (short i = 0; i <= grilleligne.Count - 1; i++)
					{
						if ((grilleligne[i].Contains("000") || grilleligne[i].Contains("111") || (Comptagechaine("0", grilleligne[i]) > taille / 2)) || (Comptagechaine("1", grilleligne[i]) > taille / 2))
						{
							if (param == 1)
							{
								reussi = false;
								break;
							}
						}
					}
				}
				//Verifie le test des colonnes
				if (reussi && grillecolonne.Count > 0)
				{
					for (short i = 0; i <= grillecolonne.Count - 1; i++)
					{
						if ((grillecolonne[i].Contains("000") || grillecolonne[i].Contains("111") || (Comptagechaine("0", grillecolonne[i]) > taille / 2)) || (Comptagechaine("1", grillecolonne[i]) > taille / 2))
						{
							if (param == 1)
							{
								reussi = false;
								break;
							}
						}
					}
				}
				//Verifie que pas de doublon sur les lignes
				if (reussi && grilleligne.Count > 1)
				{
					for (short i = 0; i <= grilleligne.Count - 2; i++)
					{
						for (short j = Convert.ToInt16(i + 1); j <= grilleligne.Count - 1; j++)
						{
							if (grilleligne[i] == grilleligne[j] && param == 1)
							{
								reussi = false;
								break;
							}
						}
						if (!reussi) { break; }
					}
				}
				//Verifie que pas de doublon sur les colonnes
				if (reussi && grillecolonne.Count > 1)
				{
					for (short i = 0; i <= grillecolonne.Count - 2; i++)
					{
						for (short j = Convert.ToInt16(i + 1); j <= grillecolonne.Count - 1; j++)
						{
							if ((grillecolonne[i] == grillecolonne[j] && param == 1))
							{
								reussi = false;
								break;
							}
						}
						if (!reussi) { break; }
					}
				}
				return reussi;
			}
			catch (Exception)
			{
				return reussi;
			}
		}

		/// <summary>
		/// Initialiser le jeu
		/// </summary>
		private void Initialisegrille()
		{
			try
			{
				// Every binary string of length taille is a candidate row. For 14x14 this is 2^14
				// = 16384 values, which still fits in a short.
				nbcombinaisons = Convert.ToInt16(Math.Pow(2, taille));
				// The number of cells: 14 * 14 = 196 at the largest size.
				nbcases = Convert.ToInt16(Math.Pow(taille, 2));

				CanvasJeu.Children.Clear();

				casesjeu = new List<Carre>();
				Carre carre = null;
				for (short i = 0; i <= taille - 1; i++)
				{
					for (short j = 0; j <= taille - 1; j++)
					{
						carre = new Carre();
						carre.Nom = "Case" + i + j;
						carre.BtnDisponible = true;
						carre.LeText = " ";
						carre.Solution = " ";
						casesjeu.Add(carre);
						// Grid.Children.Add takes the column first and then the row, so the square
						// at casesjeu index i * taille + j is placed in column i, row j.
						CanvasJeu.Children.Add(carre, i, j);
					}
				}
				CanvasJeu.IsVisible = true;
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Compte le nombre d'occurrences d'un caractère dans une chaîne
		/// </summary>
		/// <param name="caractere"></param>
		/// <param name="chn"></param>
		/// <returns></returns>
		private short Comptagechaine(string caractere, string chn)
		{
			short compteur = 0;
			try
			{
				for (int i = 0; i <= chn.Length - 1; i++)
				{
					if (chn.Substring(i, 1) == caractere)
					{
						compteur = Convert.ToInt16(compteur + 1);
					}
				}
				return compteur;
			}
			catch (Exception)
			{
				return compteur;
			}
		}

		/// <summary>
		/// Test si la chaîne de caractère que l'on veut rajouter respecte les règles
		/// </summary>
		/// <param name="nvligne"></param>
		/// <returns></returns>
		private bool TestColonnes(string nvligne)
		{
			bool reussi = true;
			try
			{
				// This checks each column made of the rows chosen so far plus the candidate row.
				// It rejects three equal digits in a row and any count above taille / 2. The count
				// is checked as it grows, so a column that already holds half zeros refuses
				// another zero.
				for (short i = 0; i <= taille - 1; i++)
				{
					colonne = "";
					for (short j = 0; j <= lignes.Count - 1; j++)
					{
						colonne += lignes[j].Substring(i, 1);
					}
					colonne += nvligne.Substring(i, 1);
					if ((colonne.Contains("000") || colonne.Contains("111") || Comptagechaine("0", colonne) > taille / 2) || (Comptagechaine("1", colonne) > taille / 2))
					{
						reussi = false;
						break;
					}
				}
				return reussi;
			}
			catch (Exception)
			{ return reussi; }
		}

		/// <summary>
		/// Tous les combinaisons possible suivant la taille du jeu
		/// </summary>
		private void Initialisecombinaisons()
		{
			try
			{
				combinaisons = new List<string>();
				string texte;
				for (short i = 0; i <= nbcombinaisons - 1; i++)
				{
					// Each number from 0 to 2^taille - 1 becomes a row pattern. Example with
					// taille 8: 5 gives "101", padded to "00000101", which is rejected because it
					// contains "000".
					texte = Convert.ToString(i, 2);
					texte = new string('0', taille - texte.Length) + texte;
					// A kept row has no three equal digits side by side and exactly taille / 2
					// zeros, so it also has taille / 2 ones.
					if (!texte.Contains("000") && !texte.Contains("111") && Comptagechaine("0", texte) == taille / 2)
					{
						combinaisons.Add(texte);
					}
				}
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Crée la grille du jeu
		/// </summary>
		private void Construiregrille()
		{
			// Rows are drawn at random from the valid patterns until taille rows are found whose
			// columns also respect the rules. Any dead end starts the whole build again.
			try
			{
				short rndigit;
				bool raz;
				do
				{
					lignes = new List<string>();
					// The pool of patterns is rebuilt on every attempt because earlier attempts
					// removed entries from it.
					Initialisecombinaisons();
					rndigit = Convert.ToInt16(alea.Next(0, combinaisons.Count));
					lignes.Add(combinaisons[rndigit]);
					// A drawn pattern is removed from the pool, so no two rows can be equal. Only
					// the columns need a duplicate check later.
					combinaisons.RemoveAt(rndigit);
					// The first two rows are taken without a column check. Two rows cannot form
					// three in a column or exceed half the column.
					rndigit = Convert.ToInt16(alea.Next(0, combinaisons.Count));
					lignes.Add(combinaisons[rndigit]);
					combinaisons.RemoveAt(rndigit);
					raz = false;
					incorrectes = new List<string>();
					// From the third row on, a candidate must keep every partial column valid.
					// Candidates that fail are parked in incorrectes and removed from the pool for
					// this row only.
					for (short j = 2; j <= taille - 1; j++)
					{
						// Patterns rejected for the previous row go back into the pool, because
						// they may fit once another row has been added.
						if (incorrectes.Count > 0)
						{
							for (short M = 0; M <= incorrectes.Count - 1; M++)
							{
								combinaisons.Add(incorrectes[M]);
							}
						}
						incorrectes = new List<string>();
						do
						{
							rndigit = Convert.ToInt16(alea.Next(0, combinaisons.Count));
							if (TestColonnes(combinaisons[rndigit]))
							{
								lignes.Add(combinaisons[rndigit]);
								combinaisons.RemoveAt(rndigit);
								break;
							}
							else
							{
								incorrectes.Add(combinaisons[rndigit]);
								combinaisons.RemoveAt(rndigit);
							}
						} while (combinaisons.Count != 0);
						// The pool emptied without any candidate fitting, so this row cannot be
						// completed and the build restarts from scratch.
						if (combinaisons.Count == 0) { raz = true; break; }
					}

					//pas de doublon
					if (lignes.Count == taille && !raz)
					{
						colonnes = new List<string>();
						for (short M = 0; M <= taille - 1; M++)
						{
							colonne = "";
							for (short p = 0; p <= taille - 1; p++)
							{
								colonne += lignes[p].Substring(M, 1);
							}
							colonnes.Add(colonne);
						}
						// Sorting puts identical columns next to each other, so comparing
						// neighbours is enough to find any duplicate column.
						colonnes.Sort();
						raz = false;
						for (short m = 0; m <= taille - 2; m++)
						{
							if (colonnes[m] == colonnes[m + 1])
							{
								raz = true;
								break;
							}
						}
					}
				} while (raz);
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Affiche les chiffres du clavier en fonction des regle du taquzu sous forme de chiffre ou vide
		/// </summary>
		private void NouvelleGrille()
		{
			try
			{
				CanvasJeu.Children.Clear();
				// Building, showing and checking are repeated as a whole while the check on grille
				// reports failure.
				do
				{
					Initialisegrille();
					Construiregrille();
					AffichageGrille();
				} while (!Testegrille(0));

				// Cells are blanked only after the full solution has been placed in every cell.
				Determinecasejeu();

				// The clock restarts at zero for each new grid, and the timer's tick reads
				// App.DemarreChrono to decide whether to count.
				CompSec = 0;
				lbltime.Text = "00:00:00";
                App.DemarreChrono = true;
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Determine les cases dans un clavier à afficher vide
		/// </summary>
		private void Determinecasejeu()
		{
			try
			{
				// The pool holds every cell index once, and each pick is removed from it. This way
				// nbCaseVide distinct cells are blanked, which requires nbCaseVide <= nbcases. The
				// largest setting, 136, is below 196.
				casesaleatoires = new List<short>();

				short rndigit;
				for (short i = 0; i <= nbcases - 1; i++)
				{
                    casesaleatoires.Add(i);
				}
				alea = new Random();
				for (short i = 0; i <= nbCaseVide - 1; i++)
				{
					rndigit = Convert.ToInt16(alea.Next(0, casesaleatoires.Count));
					casesjeu[casesaleatoires[rndigit]].LeText = " ";
					// Blanked cells are the only ones marked not fixed, so they are the only ones
					// the player can select and the only ones Solution refills.
					casesjeu[casesaleatoires[rndigit]].Fixe = false;
					casesjeu[casesaleatoires[rndigit]].GridColor = Color.White;
					casesjeu[casesaleatoires[rndigit]].BackgroundColor = Color.White;
					casesaleatoires.Remove(casesaleatoires[rndigit]);
				}
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Gestion la tailles
		/// </summary>
		private void TailleControl()
		{
			GridExterne.WidthRequest = App.ScreenWidth;
			GridExterne.HeightRequest = App.ScreenWidth;

			CanvasJeu.WidthRequest = App.ScreenWidth;
			CanvasJeu.HeightRequest = App.ScreenWidth;

		}

		/// <summary>
		/// Place une valeur
		/// </summary>
		/// <param name="x"></param>
		private void PlacerValeur(string x)
		{
			// This flag becomes true when at least one blank cell remains. The grid is checked
			// only once no cell is blank.
			bool caseVide = false;
			try
			{
				foreach (Carre ss in CanvasJeu.Children)
				{
					if (ss.Active)
					{
						// Only the selected cell receives the value, but the blank scan still
						// covers every cell.
						ss.LeText = x;
					}
					if (ss.LeText == " ")
					{
						caseVide = true;
					}
				}
				if (!caseVide)
				{
					// VeriferLaGrille returns true when a rule is broken, so a false result means
					// the grid is correct.
					if (!VeriferLaGrille())
					{
						GrilleClavier.IsVisible = false;
						lblMessageCorrect.IsVisible = true;
						ImgVoirSolution.IsEnabled = false;
                        App.DemarreChrono = false;
						MessageGrilleCorrecte();
					}
					else
					{
						MessageGrilleNonCorrecte();
						lblMessageCorrect.IsVisible = true;
					}
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Renvoit _lenght caractère depuis la gauche.
		/// exemple: Left("peronne", 2) renvoit pe
		/// </summary>
		/// <param name="str"></param>
		/// <param name="_lenght"></param>
		/// <returns></returns>
		private string Left(string str, short _lenght)
		{
			// A length longer than the string is clamped, so the whole string is returned instead
			// of throwing an exception.
			if (_lenght > str.Length) { _lenght = Convert.ToInt16(str.Length); }
			return str.Substring(0, _lenght);
		}

		/// <summary>
		/// changement de text si la grille correct
		/// </summary>
		private void MessageGrilleCorrecte()
		{
			try
			{
				lblMessageCorrect.TextColor = Color.YellowGreen;
				if (Left(Convert.ToString(Thread.CurrentThread.CurrentUICulture), 2) == "fr") { lblMessageCorrect.Text = "Grille correcte"; }
				else { lblMessageCorrect.Text = "Correct's grid"; }
			}
			catch (Exception) {}
		}

		/// <summary>
		/// changement de text si la grille est pas correct
		/// </summary>
		private void MessageGrilleNonCorrecte()
		{
			try
			{
				lblMessageCorrect.TextColor = Color.Red;
				if (Left(Convert.ToString(Thread.CurrentThread.CurrentUICulture), 2) == "fr") { lblMessageCorrect.Text = "Grille n'est pas correcte"; }
				else { lblMessageCorrect.Text = "Grid is not correct"; }
			}
			catch (Exception) { }
		}
		#endregion
		#region "Onglet Chrono"
		/// <summary>
		/// Declanche le chrono
		/// </summary>
		public void MyTimer()
		{
			// The timer ticks every second for as long as the callback returns true. Once Chrono
			// is false, the next tick returns false and stops the timer for good.
			Device.StartTimer(TimeSpan.FromSeconds(1),
				() =>
				{
					if (Chrono)
					{
						FonctionTemps();
						return true;
					}
					return false;
				});
		}

		/// <summary>
		/// Permet de declancher le chronométrage,l'affichge le temps et la publicité.
		/// </summary>
		private void FonctionTemps()
		{

			try
			{
                // The tick still fires while a game is paused or finished, but nothing counts
                // unless App.DemarreChrono is set.
                if (App.DemarreChrono)
                {
                    int reste = 0;
                    if (CompSec <= 0)
                    {
                        lbltime.Text = "00:00:00";
                    }
                    else if (CompSec < 60)
                    {
                        // The label shows the value before it is incremented below, so the first
                        // counted tick shows 00:00:00.
                        lbltime.Text = "00:00:" + string.Format("{0:00}",CompSec);
                    }
                    else if (CompSec < 3600)
                    {
                        reste = CompSec - (60 * (CompSec / 60));
                        lbltime.Text = "00:" + string.Format("{0:00}", (CompSec / 60)) + ":" + string.Format("{0:00}", reste);
                    }
                    else if (CompSec >= 3600 && CompSec < 86401)
                    {
                        // Worked example: CompSec 3725 gives 3725 / 3600 = 1 hour with a remainder
                        // of 125. 125 / 60 = 2 minutes and 125 - 120 = 5 seconds, so the label
                        // reads 01:02:05.
                        reste = CompSec - (3600 * (CompSec / 3600));
                        lbltime.Text = string.Format("{0:00}", CompSec / 3600) + ":" + string.Format("{0:00}", (reste / 60)) + ":" + string.Format("{0:00}", reste - (60 * (reste / 60)));
                    }
                    else if (CompSec >= 86401)
                    {
                        App.DemarreChrono = false;
                        return;
                    }
                    CompSec++;
                    CompPub++;
                    // An interstitial ad is shown every PubTime counted seconds, 120 by default.
                    // CompPub goes back to zero after each ad, and also whenever a button shows an
                    // ad itself.
                    if (CompPub == PubTime)
                    {
                        mInterstitialAd.Show();
                        mInterstitialAd.LoadAd(new AdRequest.Builder().Build());
                    }
                    if (CompPub == PubTime) { CompPub = 0; }
                }
			}
			catch (Exception) {}
		}
		#endregion
		#region "Choix niveau et taille grille"

		/// <summary>
		/// Gère la taille des grilles et les niveau pour 8x8 minimum 30 et maxi 50
		///                                              10x10 minimum 50 et maxi 80
		/// </summary>
		private void GestionNiveauTailleGrille()
		{
			// A size chosen in the menu is held in TailleProvisoir and applied only here, when Go
			// is pressed. The value 0 means no size change is pending.
			if (TailleProvisoir != 0) { taille = TailleProvisoir; TailleProvisoir = 0; }
			// The number of blank cells grows with the level. For example, the 8x8 grid at the
			// second level blanks 38 of its 64 cells.
			if (taille == 6)
			{
				if (RbNiveau1.Active) { nbCaseVide = 18; }
				else if (RbNiveau2.Active) { nbCaseVide = 22; }
				else if (RbNiveau3.Active) { nbCaseVide = 26; }
				else if (RbNiveau4.Active) { nbCaseVide = 30; }
			}
			else if (taille == 8)
			{
				if (RbNiveau1.Active) { nbCaseVide = 30; }
				else if (RbNiveau2.Active) { nbCaseVide = 38; }
				else if (RbNiveau3.Active) { nbCaseVide = 44; }
				else if (RbNiveau4.Active) { nbCaseVide = 50; }
			}
			else if (taille == 10)
			{
				if (RbNiveau1.Active) { nbCaseVide = 50; }
				else if (RbNiveau2.Active) { nbCaseVide = 60; }
				else if (RbNiveau3.Active) { nbCaseVide = 73; }
				else if (RbNiveau4.Active) { nbCaseVide = 80; }
			}
			else if (taille == 12)
			{
				if (RbNiveau1.Active) { nbCaseVide = 60; }
				else if (RbNiveau2.Active) { nbCaseVide = 75; }
				else if (RbNiveau3.Active) { nbCaseVide = 90; }
				else if (RbNiveau4.Active) { nbCaseVide = 98; }
			}
			else if (taille == 14)
			{
				if (RbNiveau1.Active) { nbCaseVide = 80; }
				else if (RbNiveau2.Active) { nbCaseVide = 100; }
				else if (RbNiveau3.Active) { nbCaseVide = 120; }
				else if (RbNiveau4.Active) { nbCaseVide = 136; }
			}
		}

		/// <summary>
		/// Gestion du niveau
		/// </summary>
		private void CliquerNiveau()
		{
			foreach (MyRadioButton ss in GridNiveau.Children)
			{
				ss.Active = false;
				// All level buttons are cleared here. The button that was tapped is expected to
				// mark itself afterwards.
				ss.Checked = "NotChecked.png";
			}
		}

		/// <summary> 
		/// Gestion des tailles de la grille
		/// </summary>
		private void CliquerTailleGrid()
		{
			foreach (MyRadioButton ss in GridTailleGrid.Children)
			{
				ss.Active = false;
				ss.Checked = "NotChecked.png";
			}
		}
		#endregion
		#region "Cliquer combo taille grille"
		/// <summary>
		/// Cliquer le bouton 6x6, gère la taille du grille,taille polie en fonction de la grille et le message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbGrille6x6_Cliquer(object sender, EventArgs e)
		{
			TailleProvisoir = 6;
			taillePolice = 30;
			CliquerTailleGrid();
			tbMessageGille14x14.IsVisible = false;
		}

		/// <summary>
		/// Cliquer le bouton 8x8, gère la taille du grille,taille polie en fonction de la grille et le message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbGrille8x8_Cliquer(object sender, EventArgs e)
		{
			TailleProvisoir = 8;
			taillePolice = 26;
			tbMessageGille14x14.IsVisible = false;
			CliquerTailleGrid();
		}

		/// <summary>
		/// Cliquer le bouton 10x10, gère la taille du grille,taille polie en fonction de la grille et le message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbGrille10x10_Cliquer(object sender, EventArgs e)
		{
			TailleProvisoir = 10;
			taillePolice = 24;
			tbMessageGille14x14.IsVisible = false;
			CliquerTailleGrid();
		}

		/// <summary>
		/// Cliquer le bouton 12x12, gère la taille du grille,taille polie en fonction de la grille et le message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbGrille12x12_Cliquer(object sender, EventArgs e)
		{
			TailleProvisoir = 12;
			taillePolice = 19;
			tbMessageGille14x14.IsVisible = true;
			CliquerTailleGrid();
		}

		/// <summary>
		/// Cliquer le bouton 14x14, gère la taille du grille,taille polie en fonction de la grille et le message
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbGrille14x14_Cliquer(object sender, EventArgs e)
		{
			TailleProvisoir = 14;
			taillePolice = 15;
			tbMessageGille14x14.IsVisible = true;
			CliquerTailleGrid();
		}
		#endregion
		#region "Cliquer Combo Niveau"
		/// <summary>
		/// Cliquer le niveau tres facile
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbNiveau1_Cliquer(object sender, EventArgs e)
		{
			CliquerNiveau();
		}

		/// <summary>
		/// Cliquer le niveau facile
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbNiveau2_Cliquer(object sender, EventArgs e)
		{
			CliquerNiveau();
		}

		/// <summary>
		/// Cliquer le niveau moyen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbNiveau3_Cliquer(object sender, EventArgs e)
		{
			CliquerNiveau();
		}

		/// <summary>
		/// Cliquer le niveau difficile.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbNiveau4_Cliquer(object sender, EventArgs e)
		{
			CliquerNiveau();
		}

		#endregion
		#region "Verification grille"
		/// <summary>
		/// Verification de la grille, renvoie vrai si une règle n'est pas respectée
		/// </summary>
		/// <returns></returns>
		private bool VeriferLaGrille()
		{
			string strValeurColmn = string.Empty;
			string strValeurRow = string.Empty;
			bool blnErreur = false;
			Byte cmptZeroRow = 0;
			Byte cmptunRow = 0;
			Byte cmptZeroCol = 0;
			Byte cmptunCol = 0;
			var valeursColmn = new List<string>();
			var valeursRow = new List<string>();

            // For each index i, this collects the cells whose i field equals it and, separately,
            // the cells whose j field equals it. Each group is then checked for three equal digits
            // side by side, for equal counts and against the earlier groups of its kind.
            for (byte i = 0; i <= taille - 1; i++)
			{
				foreach (Carre item in CanvasJeu.Children)
				{
					if (item.i == i)
					{
						strValeurRow += item.LeText;
						// Any text other than "0" is counted as a one. Once the grid is full the
						// only texts are "0" and "1".
						if (item.LeText == "0")
                        {
							cmptZeroRow = System.Convert.ToByte(cmptZeroRow + 1);
						}
						else
                        {
							cmptunRow = System.Convert.ToByte(cmptunRow + 1);
						}
					}
					if (item.j == i)
					{
						strValeurColmn += item.LeText;
						if (item.LeText == "0")
                        {
							cmptZeroCol = System.Convert.ToByte(cmptZeroCol + 1);
						}
						else
                        {
							cmptunCol = System.Convert.ToByte(cmptunCol + 1);
						}
					}
				}
				if (strValeurRow.IndexOf("111") >= 0) { blnErreur = true; }
				if (strValeurRow.IndexOf("000") >= 0) { blnErreur = true; }
				if (cmptZeroRow != cmptunRow) { blnErreur = true; }

				if (strValeurColmn.IndexOf("111") >= 0) { blnErreur = true; }
				if (strValeurColmn.IndexOf("000") >= 0) { blnErreur = true; }
				if (cmptZeroCol != cmptunCol) { blnErreur = true; }
				if (valeursRow.Contains(strValeurRow) || valeursColmn.Contains(strValeurColmn)) { blnErreur = true; }
				valeursColmn.Add(strValeurColmn);
				valeursRow.Add(strValeurRow);
				// The counters and strings are reset so that each index is judged on its own
				// cells.
				cmptZeroRow = 0;
				cmptunRow = 0;
				cmptZeroCol = 0;
				cmptunCol = 0;
				strValeurColmn = "";
				strValeurRow = "";
			}
			// True means at least one rule is broken.
			return blnErreur;
		}
		#endregion
		#region "Gestion boutons"

		/// <summary>
		/// Production du button 0
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Btn0_Cliquer(object sender, EventArgs e)
		{
			PlacerValeur("0");
		}

		/// <summary>
		/// Production du button 1
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Btn1_Cliquer(object sender, EventArgs e)
		{
			PlacerValeur("1");
		}

		/// <summary>
		/// Production du button de nouvelle grille
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private async void BtnNewGrid_Cliquer(object sender, EventArgs e)
		{
			mInterstitialAd.Show();
			mInterstitialAd.LoadAd(new AdRequest.Builder().Build());
			CompPub = 0;
            // A running game asks for confirmation through the Yes/No panel first. Otherwise a new
            // grid is built at once.
            if (App.DemarreChrono)
            {
                SolutionOrNewGame = 'N';
                lblMessageSOrNG.Text = MsgNewGame;
                GridMessagesVoirSolution.IsVisible = true;
            }
            else
            {
                GridBtnNorV.IsVisible = false;
                GridWait.IsVisible = true;
                await Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        NouvelleGrille();
                    });
                    await Task.Delay(1000);
                });
                GridBtnNorV.IsVisible = true;
                GridWait.IsVisible = false;
                ImgVoirSolution.IsEnabled = true;
                GrilleClavier.IsVisible = true;
                lblMessageCorrect.IsVisible = false;
            }
		}

		/// <summary>
		/// Voir la solution
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnSolution_Cliquer(object sender, EventArgs e)
		{
			// Asking for the solution is only offered while the clock is running, that is, while a
			// game is still being played.
			if (!App.DemarreChrono) { return; }
			mInterstitialAd.Show();
			mInterstitialAd.LoadAd(new AdRequest.Builder().Build());
			CompPub = 0;
			// 'S' and 'N' tell BtnYes_Cliquer which action to confirm. The initial 'C' matches
			// neither, so Yes does nothing until one of them is set.
			SolutionOrNewGame = 'S';
			lblMessageSOrNG.Text = MsgVoirSolution;
			GridMessagesVoirSolution.IsVisible = true;
		}

		/// <summary>
		/// Declanche la montre de la solution.
		/// </summary>
		private void Solution()
		{
			lblMessageCorrect.IsVisible = false;
            // Stopping the clock also blocks a second solution request and makes the new-grid
            // button skip its confirmation.
            App.DemarreChrono = false;
			foreach (Carre ss in CanvasJeu.Children)
			{
				if (!ss.Fixe)
				{
					ss.GridColor = Color.White;
					ss.Foreground = Color.Black;
					ss.Active = false;
					ss.Fixe = true;
					// Only the cells the player could edit are rewritten with the stored solution
					// digit, and they are locked afterwards.
					ss.LeText = ss.Solution;
				}
			}
			ImgVoirSolution.IsEnabled = false;
		}

		/// <summary>
		/// bouton du menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnMenu_Cliquer(object sender, EventArgs e)
		{
			PageMenu.IsVisible = true;
            App.DemarreChrono = false;
		}

		/// <summary>
		/// Gestion du bouton Go démare le jeu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private async void BtnGO_Cliquer(object sender, EventArgs e)
		{
			GestionNiveauTailleGrille();
			string texte = BtnGO.Text;
			BtnGO.Text = msgWait;
			BtnGO.IsEnabled = false;
			// NouvelleGrille touches the views, so it is sent back to the main thread. The
			// one-second delay keeps the wait text visible while it runs.
			await Task.Run(async () =>
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					NouvelleGrille();
				});
				await Task.Delay(1000);
			});
			BtnGO.Text = texte;
			BtnGO.IsEnabled = true;
			PageMenu.IsVisible = false;
			GridPage1.IsVisible = true;
			lblMessageCorrect.IsVisible = false;
			ImgVoirSolution.IsEnabled = true;
			GrilleClavier.IsVisible = true;
			BtnReteur.IsVisible = true;
		}

		/// <summary>
		/// Bouton retour.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnReteur_Cliquer(object sender, EventArgs e)
		{
			// A size picked before pressing return is dropped, so it never takes effect later
			// through GestionNiveauTailleGrille. Its font size goes back to the one of the grid shown.
			TailleProvisoir = 0;
			taillePolice = casesjeu[0].TailePolice;
			PageMenu.IsVisible = false;
			GridPage1.IsVisible = true;
		}

		/// <summary>
		/// booton magique placer la valeur de la solution
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MyBtnMagic_Cliquer(object sender, EventArgs e)
		{
			foreach (Carre ss in CanvasJeu.Children)
			{
				if (ss.Active)
				{
					// The value goes through PlacerValeur, so filling the last blank cell this way
					// still triggers the grid check.
					PlacerValeur(ss.Solution);
				}
			}
		}

		/// <summary>
		/// Gestion du belle bouton de la gomme
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnGomme_Cliquer(object sender, EventArgs e)
		{
			// A blank value makes the grid incomplete again, so the result label is hidden.
			PlacerValeur(" ");
			lblMessageCorrect.IsVisible = false;
		}

		/// <summary>
		/// Onglet information
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnInformation_Cliquer(object sender, EventArgs e)
		{
			GridMessages.IsVisible = true;
		}

		/// <summary>
		/// Ferme l'onglet information
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnFermerMessage_Clicked(object sender, EventArgs e)
		{
			GridMessages.IsVisible = false;
		}

		/// <summary>
		/// Ecrire le message d'information
		/// </summary>
		private void EcrireMessageInfo()
		{
			FormattedString fs = new FormattedString();
			if (Fr)
			{
				fs.Spans.Add(new Span { Text = "01 App: \n", ForegroundColor = Color.DarkBlue, Font = Font.SystemFontOfSize(16), FontAttributes = FontAttributes.Bold });
				fs.Spans.Add(new Span { Text = "Un jeu de réflexion d'origine belge,le jeu est déposé au début sous le nom de Binairo. Il est basé sur la logique un peu comme le sudoku.\n\n", Font = Font.SystemFontOfSize(14) });
				fs.Spans.Add(new Span { Text = "Régle: \n", ForegroundColor = Color.DarkBlue, Font = Font.SystemFontOfSize(16), FontAttributes = FontAttributes.Bold });
				fs.Spans.Add(new Span { Text = "Autant de 1 et de 0 sur chaque ligne et sur chaque colonne.\n", Font = Font.SystemFontOfSize(14) });
				fs.Spans.Add(new Span { Text = "Pas plus de 2 chiffres identiques côte à côte.\n", Font = Font.SystemFontOfSize(14) });
				fs.Spans.Add(new Span { Text = "2 lignes ou 2 colonnes ne peuvent être identiques.\n\n", Font = Font.SystemFontOfSize(14) });
			}
			else
			{
				fs.Spans.Add(new Span { Text = "01 App: \n", ForegroundColor = Color.DarkBlue, Font = Font.SystemFontOfSize(16), FontAttributes = FontAttributes.Bold });
				fs.Spans.Add(new Span { Text = "Is a puzzle game of Belgian origin, the game is initially deposited under the name of Binairo. It's based on logic a lot like sudoku\n\n", Font = Font.SystemFontOfSize(14) });
				fs.Spans.Add(new Span { Text = "settlement: \n", ForegroundColor = Color.DarkBlue, Font = Font.SystemFontOfSize(16), FontAttributes = FontAttributes.Bold });
				fs.Spans.Add(new Span { Text = "As many as 1 and 0 on each line and on each column.\n", Font = Font.SystemFontOfSize(14) });
				fs.Spans.Add(new Span { Text = "No more than 2 identical digits side by side.\n", Font = Font.SystemFontOfSize(14) });
				fs.Spans.Add(new Span { Text = "2 rows or 2 columns can not be identical.\n\n", Font = Font.SystemFontOfSize(14) });
			}
			lblMessage.FormattedText = fs;
		}

		/// <summary>
		/// Bouton de partage de l'application
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnShard_Cliquer(object sender, EventArgs e)
		{
			Android.Content.Intent shareIntent = new Android.Content.Intent(Android.Content.Intent.ActionSend);

			shareIntent.PutExtra(Android.Content.Intent.ExtraSubject, "01 App");
			shareIntent.PutExtra(Android.Content.Intent.ExtraText, "01 App  \rhttps://play.google.com/store/apps/details?id=com.example.x01App");
			// The share text itself is plain text, as set by the type just below.
			shareIntent.PutExtra(Android.Content.Intent.ExtraHtmlText, true);
			shareIntent.SetType("text/plain");
			Forms.Context.StartActivity(Android.Content.Intent.CreateChooser(shareIntent, "Nom Application"));
		}

		/// <summary>
		/// Bouton Oui: montre la solution ou commence une nouvelle partie.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private async void BtnYes_Cliquer(object sender, EventArgs e)
		{

			if (SolutionOrNewGame == 'S')
			{
				Solution();
				GridMessagesVoirSolution.IsVisible = false;
				GrilleClavier.IsVisible = false;
			}
			else if (SolutionOrNewGame == 'N')
			{
				GridMessagesVoirSolution.IsVisible = false;
				GridBtnNorV.IsVisible = false;
				GridWait.IsVisible = true;
				await Task.Run(async () =>
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						NouvelleGrille();
					});
					await Task.Delay(1000);
				});
				GridBtnNorV.IsVisible = true;
				GridWait.IsVisible = false;
				ImgVoirSolution.IsEnabled = true;
				GrilleClavier.IsVisible = true;
			}
		}

		/// <summary>
		/// bouton de retour.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnNo_Cliquer(object sender, EventArgs e)
		{
			GridMessagesVoirSolution.IsVisible = false;
		}

		#endregion
	}
}
