/*
 * Wraps an image in nested grids and raises Cliquer, with itself as sender, when the inner grid or
 * the image is tapped. Its write-only properties set the image source and the outer and inner grid
 * backgrounds.
 */
using System;

using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace TAKUZU {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class BtnMagic : ContentView {

		public event EventHandler Cliquer;

		public BtnMagic ()
		{
			InitializeComponent ();

			TapGestureRecognizer tapRecognizer = new TapGestureRecognizer();
			tapRecognizer.Tapped += (s, e) =>
			{
				if (Cliquer != null)
					this.Cliquer (this, e);

			};
			GridInterne.GestureRecognizers.Add(tapRecognizer);
			MyImage.GestureRecognizers.Add (tapRecognizer);
		}
		public ImageSource AfficheImage{
			set{MyImage.Source = value;}
		}

		public Color CouleurBorder{
			set{GridParent.BackgroundColor = value;}
		}

		public Color CouleurInterne{
			set{GridInterne.BackgroundColor = value;}
		}
	}
}
