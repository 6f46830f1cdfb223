using Xamarin.Forms;

namespace TAKUZU {
	/// <summary>
	/// L'application: ouvre la page du jeu.
	/// </summary>
	public class App : Application {

		/// <summary>
		/// Taille de l'écran en unités indépendantes de la densité, donnée par MainActivity.
		/// </summary>
		public static int ScreenWidth, ScreenHeight;

		/// <summary>
		/// Vrai quand le chrono compte: une partie est en cours.
		/// </summary>
		public static bool DemarreChrono;

		public App ()
		{
			MainPage = new MainPage ();
		}
	}
}
