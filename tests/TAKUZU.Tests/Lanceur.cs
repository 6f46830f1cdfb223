using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using TAKUZU.Droid;
using Xamarin.Forms;
using Xunit;

// L'état de l'application est statique (App.DemarreChrono, Forms.Context): un test à la fois.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace TAKUZU.Tests {
	/// <summary>
	/// Démarre l'application comme l'exemple et touche ses vues comme une personne.
	/// </summary>
	static class Lanceur {

		public static MainPage Demarrer (string culture = "en-US")
		{
			CultureInfo.CurrentUICulture = new CultureInfo (culture);
			// Un nouveau processus: aucune partie en cours.
			App.DemarreChrono = false;
			new Context ().StartActivity (typeof (DebartActivite));
			return (MainPage)Application.Current.MainPage;
		}

		public static T Vue<T> (this MainPage page, string nom) where T : Element
		{
			return page.FindByName<T> (nom);
		}

		public static List<Carre> Cases (this MainPage page)
		{
			return page.Vue<Grid> ("CanvasJeu").Children.Cast<Carre> ().ToList ();
		}

		/// <summary>
		/// Touche la vue qui porte le TapGestureRecognizer d'un contrôle.
		/// </summary>
		public static void Taper (this MainPage page, string nom)
		{
			Taper (page.Vue<View> (nom));
		}

		public static void Taper (View vue)
		{
			var cible = ((ContentView)vue).Content;
			while (cible.GestureRecognizers.Count == 0)
				cible = ((Layout<View>)cible).Children[0];
			((TapGestureRecognizer)cible.GestureRecognizers[0]).SendTapped (cible);
		}

		public static void Cliquer (this MainPage page, string nom)
		{
			page.Vue<Button> (nom).SendClicked ();
		}

		/// <summary>
		/// Attend, dix secondes au plus, la fin d'un gestionnaire async.
		/// </summary>
		public static async Task Attendre (Func<bool> condition)
		{
			for (int n = 0; n < 200 && !condition (); n++)
				await Task.Delay (50);
			Assert.True (condition ());
		}

		/// <summary>
		/// Menu, puis GO: une grille de la taille et du niveau choisis.
		/// </summary>
		public static async Task Jouer (this MainPage page)
		{
			page.Cliquer ("BtnGO");
			await Attendre (() => !page.Vue<View> ("PageMenu").IsVisible);
		}

		/// <summary>
		/// Ce que l'action écrit sur la sortie standard.
		/// </summary>
		public static string Sortie (Action action)
		{
			var ancienne = Console.Out;
			var sortie = new StringWriter ();
			Console.SetOut (sortie);
			try {
				action ();
			} finally {
				Console.SetOut (ancienne);
			}
			return sortie.ToString ();
		}
	}
}
