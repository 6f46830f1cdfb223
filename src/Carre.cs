/*
 * A cell view that wraps a button in a grid and exposes the button's text, enabled state, font
 * size and text color. A tap on either the button or the grid raises Cliquer first. Then, only
 * when Fixe is false, the cell sets Active and turns its grid light yellow. Fixe starts true, so
 * callers must clear it before taps highlight the cell.
 */
using System;





using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace TAKUZU {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Carre : ContentView {

		public string Nom;
		public byte i, j;
		public bool Active;
		public string Solution=" ";
		public bool Fixe = true;
		public event EventHandler Cliquer;

		public Carre ()	{
			InitializeComponent ();
			Btn.FontFamily = Device.OnPlatform<string> (null, "times.ttf#Times New Roman", null);

			TapGestureRecognizer tapRecognizer = new TapGestureRecognizer();
			tapRecognizer.Tapped += (s, e) => {
				if (Cliquer != null)
					this.Cliquer(this, e);
				if (Fixe == false) {
					Active = true;
					GridParent.BackgroundColor = Color.FromRgb (251, 255, 181);
				}
			};
			Btn.GestureRecognizers.Add(tapRecognizer);
			GridParent.GestureRecognizers.Add(tapRecognizer);
		}

		public bool BtnDisponible
		{
			get{
				return Btn.IsEnabled;}
			set{Btn.IsEnabled = value;}
		}

		public string LeText{
			get{return (Btn.Text);}
			set{Btn.Text = value;}
		}

		public byte TailePolice{
			// Convert.ToByte rounds the double size to the nearest even value, so 14.5 gives 14,
			// and throws above 255.
			get{return (Convert.ToByte(Btn.FontSize));}
			set{Btn.FontSize = value;}
		}

		public Color Foreground{
			get{return (Btn.TextColor);}
			set{Btn.TextColor = value;}
		}

		public Color GridColor{
			set{GridParent.BackgroundColor = value;}
		}
	}
}
